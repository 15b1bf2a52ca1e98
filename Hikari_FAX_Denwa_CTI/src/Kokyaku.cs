/*
 * Shows the customers in the m_kokyaku table of a SQL Server Compact database and lets the user
 * insert, update or delete one customer at a time. The column names in retsu and the text boxes in
 * koumoku are parallel arrays: index i of one always pairs with index i of the other, and the
 * load, insert and update code all loop over both together, so the two must keep the same length
 * and order. Clicking a grid row loads that customer into the boxes and sets txt_id. Update and
 * delete act on whatever ID txt_id holds, and every successful write refreshes the grid
 * afterwards. Each database action opens and closes its own connection, and each write runs in a
 * transaction that is rolled back and rethrown on failure so the outer handler can show the
 * message.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Windows.Forms;

namespace Hikari_FAX_Denwa_CTI
{
    /// <summary>
    /// 顧客マスター（m_kokyaku）の一覧と登録・変更・削除。
    /// </summary>
    public partial class Kokyaku : Form
    {
        //画面の入力項目に対応する列名（txt_ に続く名前と同じ）
        private readonly string[] retsu = {
            "name", "name_kana", "corp_name", "corp_name_kana", "busyo", "yakusyoku",
            "yubin_no", "jyusho1", "jyusho2", "tel1", "tel2", "tel3", "fax", "mobile",
            "email", "email2", "url", "biko" };

        //retsu と同じ並びの入力項目
        private readonly TextBox[] koumoku;

        public Kokyaku()
        {
            InitializeComponent();

            // This must come after InitializeComponent, because the text box fields are only
            // created there; built earlier, the array would hold nulls.
            koumoku = new TextBox[] {
                txt_name, txt_name_kana, txt_corp_name, txt_corp_name_kana, txt_busyo, txt_yakusyoku,
                txt_yubin_no, txt_jyusho1, txt_jyusho2, txt_tel1, txt_tel2, txt_tel3, txt_fax, txt_mobile,
                txt_email, txt_email2, txt_url, txt_biko };
        }

        private void Kokyaku_Load(object sender, EventArgs e)
        {
            try
            {
                // A failure here, such as an unreachable database file, is shown in a message box
                // and the form still opens with an empty grid.
                select_kokyaku_from_DB();
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        //顧客一覧をDBから取得
        private void select_kokyaku_from_DB()
        {
            // The finally block closes this connection even when the query or the grid binding
            // throws.
            SqlCeConnection dbcon = new SqlCeConnection(Properties.Settings.Default.App_Data);
            dbcon.Open();
            try
            {
                // The aliases become the grid's column headers, and the cell click handler reads
                // the cell named "ID", so that alias cannot be renamed on its own.
                String sql = @"SELECT
id as ID,
name as 氏名,
name_kana as フリガナ,
corp_name as 会社名,
tel1 as 電話番号,
fax as FAX番号,
email as メールアドレス
FROM m_kokyaku
ORDER BY id ASC
";

                DataSet dataset = new DataSet();
                using (SqlCeDataAdapter adapter = new SqlCeDataAdapter(sql, dbcon))
                {
                    adapter.Fill(dataset);
                    adapter.Dispose();
                }

                dgv_ichiran.DataSource = dataset.Tables[0];
                dgv_ichiran.AutoResizeColumns();
                // Clearing the current cell leaves no row highlighted after a refresh, so nothing
                // looks selected while the boxes may hold other data.
                dgv_ichiran.CurrentCell = null;
            }
            finally
            {
                dbcon.Close();
            }
        }

        //一覧で選んだ顧客を入力項目に表示
        private void dgv_ichiran_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Clicks on the column header arrive with RowIndex -1, and indexing Rows with -1
                // would throw.
                if (e.RowIndex < 0)
                {
                    return;
                }

                string id = dgv_ichiran.Rows[e.RowIndex].Cells["ID"].Value.ToString();

                SqlCeConnection dbcon = new SqlCeConnection(Properties.Settings.Default.App_Data);
                dbcon.Open();
                try
                {
                    DataSet dataset = new DataSet();
                    using (SqlCeDataAdapter adapter = new SqlCeDataAdapter("SELECT * FROM m_kokyaku WHERE id = @id", dbcon))
                    {
                        // The grid value goes through text and back to an int so the query
                        // parameter is typed as an integer.
                        adapter.SelectCommand.Parameters.AddWithValue("@id", int.Parse(id));
                        adapter.Fill(dataset);
                        adapter.Dispose();
                    }

                    // The customer may have been deleted since the grid was filled; in that case
                    // the boxes keep their current contents.
                    if (dataset.Tables[0].Rows.Count == 0)
                    {
                        return;
                    }

                    DataRow dr = dataset.Tables[0].Rows[0];
                    txt_id.Text = dr["id"].ToString();
                    for (int i = 0; i < retsu.Length; i++)
                    {
                        // A NULL column comes back as DBNull, whose ToString is an empty string,
                        // so values stored as NULL by atai show as blank boxes.
                        koumoku[i].Text = dr[retsu[i]].ToString();
                    }
                }
                finally
                {
                    dbcon.Close();
                }
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        //入力チェック
        private bool input_check()
        {
            // The check passes if either box has non-space text; for example, a name of "  " with
            // a company name of "ABC" passes.
            if (txt_name.Text.Trim().Length == 0 && txt_corp_name.Text.Trim().Length == 0)
            {
                Logs_MessageBox.Show("氏名または会社名を入力してください。", "確認", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                txt_name.Focus();
                return false;
            }
            return true;
        }

        //空欄はNULLで保存する（FAX番号やメールアドレスの照合で空欄同士が一致しないように）
        private object atai(TextBox txt)
        {
            // Only the emptiness test trims. Non-blank text is returned untrimmed, so " 03 " is
            // stored with its spaces, while "   " becomes NULL.
            if (txt.Text.Trim().Length == 0)
            {
                return DBNull.Value;
            }
            return txt.Text;
        }

        //新規ボタン：入力項目をクリア
        private void btn_new_Click(object sender, EventArgs e)
        {
            // With txt_id empty, the update and delete buttons refuse to run until a row is picked
            // again.
            txt_id.Text = "";
            foreach (TextBox txt in koumoku)
            {
                txt.Text = "";
            }
            dgv_ichiran.CurrentCell = null;
            txt_name.Focus();
        }

        //登録ボタン：新しいIDで追加
        private void btn_insert_Click(object sender, EventArgs e)
        {
            try
            {
                if (!input_check())
                {
                    return;
                }

                Cursor.Current = Cursors.WaitCursor;

                SqlCeConnection sqlConnection = new SqlCeConnection(Properties.Settings.Default.App_Data);
                sqlConnection.Open();
                SqlCeTransaction sqlTrans = sqlConnection.BeginTransaction();
                try
                {
                    //ID新規算出
                    SqlCeCommand cmd_max = sqlConnection.CreateCommand();
                    cmd_max.Transaction = sqlTrans;
                    // The next ID is read inside the same transaction as the insert. For IDs 1, 2
                    // and 5 it gives 6. An empty table gives NULL, which the next line turns into
                    // 1.
                    cmd_max.CommandText = "SELECT max(id) + 1 FROM m_kokyaku";
                    object max_id = cmd_max.ExecuteScalar();
                    int id = (max_id == null || max_id == DBNull.Value) ? 1 : Convert.ToInt32(max_id);

                    SqlCeCommand cmd = sqlConnection.CreateCommand();
                    cmd.Transaction = sqlTrans;
                    // Column list and parameter names both come from retsu, giving "INSERT INTO
                    // m_kokyaku (id, name, name_kana, ...) VALUES (@id, @name, @name_kana, ...)",
                    // so their order always matches the loop below.
                    cmd.CommandText = "INSERT INTO m_kokyaku (id, " + string.Join(", ", retsu) + ")\r\n" +
                                      "VALUES (@id, @" + string.Join(", @", retsu) + ")";
                    cmd.Parameters.AddWithValue("@id", id);
                    for (int i = 0; i < retsu.Length; i++)
                    {
                        cmd.Parameters.AddWithValue("@" + retsu[i], atai(koumoku[i]));
                    }
                    cmd.ExecuteNonQuery();
                    sqlTrans.Commit();

                    // Showing the new ID means a following press of the update button changes the
                    // record that was just inserted.
                    txt_id.Text = id.ToString();
                }
                catch
                {
                    // After the rollback, the rethrow skips the refresh and the success message,
                    // and the outer catch restores the cursor and shows the error.
                    sqlTrans.Rollback();
                    throw;
                }
                finally
                {
                    sqlConnection.Close();
                }

                select_kokyaku_from_DB();
                Cursor.Current = Cursors.Default;
                Logs_MessageBox.Show("顧客情報を登録しました。", "確認", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                Cursor.Current = Cursors.Default;
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        //変更ボタン：表示中のIDの顧客を更新
        private void btn_update_Click(object sender, EventArgs e)
        {
            try
            {
                // This tests only that an ID is present. The text is parsed as an integer when the
                // parameters are added.
                if (txt_id.Text.Length == 0)
                {
                    Logs_MessageBox.Show("変更する顧客を一覧から選択してください。", "確認", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                if (!input_check())
                {
                    return;
                }

                Cursor.Current = Cursors.WaitCursor;

                SqlCeConnection sqlConnection = new SqlCeConnection(Properties.Settings.Default.App_Data);
                sqlConnection.Open();
                SqlCeTransaction sqlTrans = sqlConnection.BeginTransaction();
                SqlCeCommand cmd = sqlConnection.CreateCommand();
                cmd.Transaction = sqlTrans;
                try
                {
                    string set_str = "";
                    for (int i = 0; i < retsu.Length; i++)
                    {
                        // The separator goes in front of every column except the first, producing
                        // "name = @name,\r\nname_kana = @name_kana, ..." with no trailing comma.
                        set_str += (i == 0 ? "" : ",\r\n") + retsu[i] + " = @" + retsu[i];
                        cmd.Parameters.AddWithValue("@" + retsu[i], atai(koumoku[i]));
                    }
                    // The parameters were added inside the loop before this text was set; the
                    // command matches them by name, so the order is not a problem.
                    cmd.CommandText = "UPDATE m_kokyaku SET\r\n" + set_str + "\r\nWHERE id = @id";
                    cmd.Parameters.AddWithValue("@id", int.Parse(txt_id.Text));
                    cmd.ExecuteNonQuery();
                    sqlTrans.Commit();
                }
                catch
                {
                    sqlTrans.Rollback();
                    throw;
                }
                finally
                {
                    sqlConnection.Close();
                }

                select_kokyaku_from_DB();
                Cursor.Current = Cursors.Default;
                Logs_MessageBox.Show("顧客情報を変更しました。", "確認", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                Cursor.Current = Cursors.Default;
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        //削除ボタン：表示中のIDの顧客を削除
        private void btn_delete_Click(object sender, EventArgs e)
        {
            try
            {
                if (txt_id.Text.Length == 0)
                {
                    Logs_MessageBox.Show("削除する顧客を一覧から選択してください。", "確認", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                // Anything other than OK, including closing the dialog, returns before a
                // connection is opened.
                if (Logs_MessageBox.Show("ID：" + txt_id.Text + " の顧客情報を削除してもよろしいですか？", "確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
                {
                    return;
                }

                Cursor.Current = Cursors.WaitCursor;

                SqlCeConnection sqlConnection = new SqlCeConnection(Properties.Settings.Default.App_Data);
                sqlConnection.Open();
                SqlCeTransaction sqlTrans = sqlConnection.BeginTransaction();
                SqlCeCommand cmd = sqlConnection.CreateCommand();
                cmd.Transaction = sqlTrans;
                try
                {
                    cmd.CommandText = "DELETE FROM m_kokyaku WHERE id = @id";
                    cmd.Parameters.AddWithValue("@id", int.Parse(txt_id.Text));
                    cmd.ExecuteNonQuery();
                    sqlTrans.Commit();
                }
                catch
                {
                    sqlTrans.Rollback();
                    throw;
                }
                finally
                {
                    sqlConnection.Close();
                }

                // Reusing the New button handler clears the boxes and txt_id, so the deleted ID
                // cannot be sent to update or delete again.
                btn_new_Click(sender, e);
                select_kokyaku_from_DB();
                Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
                Cursor.Current = Cursors.Default;
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btn_close_Click(object sender, EventArgs e)
        {
            // Closing the form ends this screen. No state is saved here, since every change was
            // committed when its button was pressed.
            this.Close();
        }
    }
}
