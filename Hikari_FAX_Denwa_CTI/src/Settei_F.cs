/*
 * Maintains two master tables in a local SQL Server Compact database from the settings form:
 * status entries in m_status and own-line numbers in m_gaisen. A register button checks the ID box
 * (present, numeric, not negative) and the required fields. It then counts rows with that ID to
 * choose between INSERT and UPDATE, asks for confirmation, writes in a short transaction and
 * reloads the list. A delete button checks the ID the same way, confirms, and makes sure the row
 * exists; for statuses it also requires that no taiou_rireki row carries the status text. A new
 * button clears the inputs and proposes max(id) + 1 as the next ID, with most DB helpers opening
 * their own connection and returning false or -1 after showing an error so the handler can stop.
 */
using System;
using System.Data.SqlServerCe;
using System.Windows.Forms;
using Hikari_FAX_Denwa_CTI.Properties;

namespace Hikari_FAX_Denwa_CTI
{
    public partial class Settei : Form
    {
        #region 各ボタン押下時の動作

        #region 状態一覧

        //削除ボタン押下時の処理
        private void btn_status_delete_Click(object sender, EventArgs e)
        {
            // Everything below lands in the catch at the end, which shows the message and restores
            // the cursor. That includes exceptions thrown by the DB helpers, whose connection Open
            // sits outside their own try.
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                //入力チェック---------------------------------
                //未入力
                if (string.IsNullOrEmpty(txt_status_id.Text))
                {
                    // Only an empty string is refused here. A whitespace-only ID passes on to the
                    // numeric check, which sees the trimmed text.
                    Logs_MessageBox.Show("IDが未入力のため、削除できません。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txt_status_id.Focus();
                    Cursor.Current = Cursors.Default;
                    return;
                }

                //数値かどうか
                if (!Validation.IsNumeric(txt_status_id.Text.Trim()))
                {
                    MessageBox.Show(this, "IDが数値ではありません。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txt_status_id.Focus();
                    Cursor.Current = Cursors.Default;
                    return;
                }

                // The trimmed text has already passed IsNumeric. Zero is accepted and negatives
                // are refused. If the digits exceed the long range, long.Parse throws and the
                // outer catch shows the exception message.
                if (long.Parse(txt_status_id.Text.Trim()) < 0)
                {
                    MessageBox.Show(this, "IDにマイナス値は使用できません。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txt_status_id.Focus();
                    Cursor.Current = Cursors.Default;
                    return;
                }

                //削除確認
                DialogResult ret = Logs_MessageBox.Show("このステータスを削除しますか？", "確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                // On Cancel nothing else runs and the cursor is restored at the end. The database
                // checks only start after the user agrees.
                if (ret == DialogResult.OK)
                {

                    //存在チェック
                    int ExistCheck3 = exist_check_status_for_DB(txt_status_id.Text);
                    // A negative count means the helper has already shown its own error dialog, so
                    // the handler only restores the cursor and stops.
                    if (ExistCheck3 < 0)
                    {
                        Cursor.Current = Cursors.Default;
                        return;
                    }
                    // No row has this ID, so there is nothing to delete; the handler warns and
                    // returns before taiou_rireki is queried.
                    if (ExistCheck3 == 0)
                    {
                        Logs_MessageBox.Show("IDが存在しません。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        txt_status_id.Focus();
                        Cursor.Current = Cursors.Default;
                        return;
                    }

                    //存在チェック応対履歴
                    int ExistCheck = exist_check_status_of_taiou_rireki_for_DB(select_status_text_for_DB(txt_status_id.Text));
                    // The usage check goes by status text, not by ID: the name is first read from
                    // m_status and then counted in taiou_rireki. A null status column gives a null
                    // name, which is counted as an empty string.
                    if (ExistCheck < 0)
                    {
                        Cursor.Current = Cursors.Default;
                        return;
                    }

                    //（応対履歴に存在しない場合のみ削除可能とする）
                    if (ExistCheck == 0)
                    {

                        //削除
                        if (!delete_status_db())
                        {
                            // delete_status_db takes the ID from txt_status_id itself, so the text
                            // boxes are cleared only after it succeeds. On failure it has already
                            // rolled back and shown the error, and the inputs stay filled for
                            // another try.
                            Cursor.Current = Cursors.Default;
                            return;
                        }

                        //項目初期化
                        txt_status_id.Text = "";
                        txt_status.Text = "";

                        //再度リスト表示
                        if (!select_status_from_DB())
                        {
                            // If the reload fails, the success message is skipped even though the
                            // row is already deleted and committed.
                            Cursor.Current = Cursors.Default;
                            return;
                        }


                    }
                    else
                    {
                        // At least one taiou_rireki row still carries this status text, so the
                        // m_status row is kept.
                        Logs_MessageBox.Show("このステータスは使用中のため、削除できません。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Cursor.Current = Cursors.Default;
                        return;
                    }
                    // Reached only when the delete and the list reload both succeeded.
                    Logs_MessageBox.Show("削除しました。", "確認", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Cursor.Current = Cursors.Default;
            }
        }

        //登録済みステータス名取得
        private string select_status_text_for_DB(string id)
        {
            // Returns the status text for the ID, or null when no row matches or the column is
            // null. This helper has no catch, so a bad ID or a database error is thrown to the
            // calling handler's catch; the using block disposes the connection either way.
            using (SqlCeConnection sqlConnection = new SqlCeConnection(Settings.Default.App_Data))
            {
                SqlCeCommand cmd = sqlConnection.CreateCommand();
                sqlConnection.Open();
                cmd.CommandText = "SELECT status FROM m_status WHERE id = @id";
                // The trimmed ID is parsed to long and bound as a parameter, so " 12 " is looked
                // up as 12.
                cmd.Parameters.AddWithValue("@id", long.Parse(id.Trim()));
                object val = cmd.ExecuteScalar();
                // ExecuteScalar gives null when no row matches and DBNull when the column holds
                // null; both cases become null.
                return (val == null || val is DBNull) ? null : val.ToString();
            }
        }

        //DB存在チェック
        private int exist_check_status_of_taiou_rireki_for_DB(string status)
        {
            // -1 is the failure value. Callers treat any negative count as "already reported,
            // stop".
            int ret_cnt = -1;

            // Open runs before the try, so a connection failure is not turned into -1 but thrown
            // to the caller.
            SqlCeConnection sqlConnection = new SqlCeConnection(Settings.Default.App_Data);
            sqlConnection.Open();

            try
            {
                #region SQL文

                // The status text is bound as @status. Only the number of returned rows is used,
                // not the id values.
                string sql_str = "SELECT id FROM taiou_rireki WHERE status = @status";


                #endregion

                //データ取得
                var dataSet = new System.Data.DataSet();
                using (var da = new SqlCeDataAdapter(sql_str, sqlConnection))
                {
                    // A null name from select_status_text_for_DB is sent as an empty string.
                    da.SelectCommand.Parameters.AddWithValue("@status", status ?? "");
                    da.Fill(dataSet);
                    da.Dispose();
                }
                // The result is the number of taiou_rireki rows using this status. For example, 3
                // rows with that status give 3, and the delete handler then refuses.
                ret_cnt = dataSet.Tables[0].Rows.Count;
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                ret_cnt = -1;
            }
            finally
            {
                sqlConnection.Close();
            }

            return ret_cnt;
        }

        //DB存在チェック
        private int exist_check_status_for_DB(string id)
        {
            // Returns how many m_status rows have this ID, or -1 after an error dialog. Callers
            // only tell apart negative, zero and above zero.
            int ret_cnt = -1;

            SqlCeConnection sqlConnection = new SqlCeConnection(Settings.Default.App_Data);
            sqlConnection.Open();

            try
            {
                #region SQL文

                // The ID goes through sql_atai(id, 2), the same form the delete, insert and update
                // commands use, so the check and the writes match the same value.
                string sql_str = "SELECT id FROM m_status WHERE id = " + sql_atai(id, 2);


                #endregion

                //データ取得
                var dataSet = new System.Data.DataSet();
                using (var da = new SqlCeDataAdapter(sql_str, sqlConnection))
                {
                    da.Fill(dataSet);
                    da.Dispose();
                }
                ret_cnt = dataSet.Tables[0].Rows.Count;
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                ret_cnt = -1;
            }
            finally
            {
                sqlConnection.Close();
            }

            return ret_cnt;
        }

        //削除実行
        private bool delete_status_db()
        {
            // Returns true only after the commit. Any failure in the command rolls back, shows the
            // error and returns false.
            bool ret = false;
            SqlCeConnection sqlConnection = new SqlCeConnection(Settings.Default.App_Data);
            // Opening the connection and starting the transaction happen before the try. A failure
            // there is thrown to the calling handler instead of returning false.
            sqlConnection.Open();
            SqlCeTransaction sqlTrans = sqlConnection.BeginTransaction();
            SqlCeCommand cmd = sqlConnection.CreateCommand();
            cmd.Transaction = sqlTrans;
            try
            {
                // Deletes by the ID currently in txt_status_id rather than by an argument, so the
                // caller must not clear that box beforehand.
                cmd.CommandText = "DELETE FROM m_status WHERE id = " + sql_atai(txt_status_id.Text, 2);
                cmd.ExecuteNonQuery();
                sqlTrans.Commit();
                ret = true;
            }
            catch (Exception ex)
            {
                sqlTrans.Rollback();
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                ret = false;
            }
            finally
            {
                // Close runs on both paths. By then the transaction is already committed or rolled
                // back.
                sqlConnection.Close();
            }

            return ret;
        }


        //登録更新処理
        private void btn_status_insert_Click(object sender, EventArgs e)
        {
            try
            {

                Cursor.Current = Cursors.WaitCursor;

                //入力チェック---------------------------------
                //未入力
                if (string.IsNullOrEmpty(txt_status_id.Text.Trim()))
                {
                    // Unlike the delete handler, this check trims first, so a whitespace-only ID
                    // is refused here with the "not entered" message.
                    Logs_MessageBox.Show("IDが未入力のため、登録できません。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txt_status_id.Focus();
                    Cursor.Current = Cursors.Default;
                    return;
                }

                //数値かどうか
                if (!Validation.IsNumeric(txt_status_id.Text.Trim()))
                {
                    MessageBox.Show(this, "IDが数値ではありません。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txt_status_id.Focus();
                    Cursor.Current = Cursors.Default;
                    return;
                }

                // Same range rule as on delete: zero is allowed and negatives are refused; a value
                // too large for long throws into the outer catch.
                if (long.Parse(txt_status_id.Text.Trim()) < 0)
                {
                    MessageBox.Show(this, "IDにマイナス値は使用できません。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txt_status_id.Focus();
                    Cursor.Current = Cursors.Default;
                    return;
                }

                //未入力
                if (string.IsNullOrEmpty(txt_status.Text.Trim()))
                {
                    // Only the ID and the status text are required. The emptiness test uses the
                    // trimmed text, but the raw text is what gets stored.
                    Logs_MessageBox.Show("ステータスが未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txt_status.Focus();
                    Cursor.Current = Cursors.Default;
                    return;
                }


                //変更確認
                int ExistCheck = exist_check_status_for_DB(txt_status_id.Text);
                // The count picks the path: above zero means UPDATE after confirming the
                // overwrite, and zero means INSERT.
                if (ExistCheck > 0)
                {

                    DialogResult ret = Logs_MessageBox.Show("このIDは既に登録済みです。更新しますか？", "確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                    if (ret != DialogResult.OK)
                    {
                        Cursor.Current = Cursors.Default;
                        return;
                    }

                }
                else
                {
                    // A failed check (-1) also falls into this branch, so the register prompt
                    // appears after the error dialog. The negative test below then stops before
                    // any write.
                    DialogResult ret = Logs_MessageBox.Show("このステータスを登録しますか？", "確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                    if (ret != DialogResult.OK)
                    {
                        Cursor.Current = Cursors.Default;
                        return;
                    }
                }

                //DB存在チェック
                if (ExistCheck < 0)
                {
                    Cursor.Current = Cursors.Default;
                    return;
                }

                //----------------------------------------------

                //DBに存在しない場合は新規登録処理
                if (ExistCheck == 0)
                {
                    // On false the helper has already rolled back and shown its error, so the list
                    // reload and the success message are skipped.
                    if (!insert_status_db())
                    {
                        Cursor.Current = Cursors.Default;
                        return;
                    }
                }
                else //DBに存在したら更新処理
                {

                    if (!update_status_db())
                    {
                        Cursor.Current = Cursors.Default;
                        return;
                    }
                }

                //再度リスト表示
                if (!select_status_from_DB())
                {
                    Cursor.Current = Cursors.Default;
                    return;
                }

                // ExistCheck cannot be negative here, so "registered" means the insert case (0);
                // above zero the row was updated.
                if (ExistCheck <= 0)
                {
                    Logs_MessageBox.Show("登録しました。", "確認", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    Logs_MessageBox.Show("更新しました。", "確認", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

                Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Cursor.Current = Cursors.Default;
            }
        }

        //新規登録処理
        private bool insert_status_db()
        {
            // Same transaction pattern as delete_status_db: commit and true on success, rollback,
            // error dialog and false on failure.
            bool ret = false;
            SqlCeConnection sqlConnection = new SqlCeConnection(Settings.Default.App_Data);
            sqlConnection.Open();
            SqlCeTransaction sqlTrans = sqlConnection.BeginTransaction();
            SqlCeCommand cmd = sqlConnection.CreateCommand();
            cmd.Transaction = sqlTrans;
            try
            {
                // Builds INSERT m_status (id, status) VALUES (sql_atai of the ID, @status). The
                // CRLF pieces only format the SQL text.
                cmd.CommandText = "INSERT m_status (" + "\r\n" +
                                  "id," + "\r\n" +
                                  "status" + "\r\n" +
                                  ") VALUES (" + sql_atai(txt_status_id.Text, 2) + ",\r\n" +
                                                 "@status" + "\r\n" +
                                                 ")" + "\r\n";
                // The status is stored exactly as typed, including any surrounding spaces.
                cmd.Parameters.AddWithValue("@status", txt_status.Text);

                cmd.ExecuteNonQuery();
                sqlTrans.Commit();
                ret = true;
            }
            catch (Exception ex)
            {
                sqlTrans.Rollback();
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                ret = false;
            }
            finally
            {
                sqlConnection.Close();
            }

            return ret;
        }

        //更新処理
        private bool update_status_db()
        {
            bool ret = false;
            SqlCeConnection sqlConnection = new SqlCeConnection(Settings.Default.App_Data);
            sqlConnection.Open();
            SqlCeTransaction sqlTrans = sqlConnection.BeginTransaction();
            SqlCeCommand cmd = sqlConnection.CreateCommand();
            cmd.Transaction = sqlTrans;
            try
            {
                // Only the status column changes; the ID from txt_status_id selects the row, in
                // the same sql_atai form as the existence check.
                cmd.CommandText = "UPDATE m_status SET" + "\r\n" +
                                                   "status = @status" + "\r\n" +
                                                   "WHERE id = " + sql_atai(txt_status_id.Text, 2) + "\r\n";
                // The status is bound as a parameter and stored untrimmed, as on insert.
                cmd.Parameters.AddWithValue("@status", txt_status.Text);

                cmd.ExecuteNonQuery();
                sqlTrans.Commit();
                ret = true;
            }
            catch (Exception ex)
            {
                sqlTrans.Rollback();
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                ret = false;
            }
            finally
            {
                sqlConnection.Close();
            }

            return ret;
        }

        //新規ボタン押下時の処理
        private void btn_status_new_Click(object sender, EventArgs e)
        {
            // Both inputs are cleared first, so a failed max lookup leaves the ID box empty rather
            // than showing the previous value.
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                //項目初期化
                txt_status_id.Text = "";
                txt_status.Text = "";

                //ID新規算出
                if (!select_id_max_from_DB())
                {
                    Cursor.Current = Cursors.Default;
                    return;
                }

                Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Cursor.Current = Cursors.Default;
            }
        }

        //DBから最大ID検索
        private bool select_id_max_from_DB()
        {
            bool ret = false;
            SqlCeConnection sqlConnection = new SqlCeConnection(Settings.Default.App_Data);
            sqlConnection.Open();

            try
            {
                #region SQL文

                // Yields one row and one column: the highest ID plus one, so IDs 1, 2 and 5 give
                // 6. On an empty table max is NULL and NULL + 1 stays NULL.
                string sql_str = "SELECT max(id) + 1 FROM m_status";
                #endregion

                //データ取得
                var dataSet = new System.Data.DataSet();
                using (var da = new SqlCeDataAdapter(sql_str, sqlConnection))
                {
                    da.Fill(dataSet);
                    da.Dispose();
                }

                // DBNull reads as an empty string, which only happens for an empty table, so
                // numbering then starts at 1.
                if (!string.IsNullOrEmpty(dataSet.Tables[0].Rows[0][0].ToString()))
                {
                    // The proposed ID is only shown in the box. Nothing is written until the
                    // register button is pressed.
                    txt_status_id.Text = dataSet.Tables[0].Rows[0][0].ToString();
                }
                else
                {
                    txt_status_id.Text = "1";
                }

                ret = true;
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                ret = false;
            }
            finally
            {
                sqlConnection.Close();
            }

            return ret;
        }

        #endregion

        #region 接続設定

        //画面表示完了時処理
        private void Settei_Shown(object sender, EventArgs e)
        {
            //IPアドレスにフォーカスを当てる
            txt_sip_svr_addr.Focus();

            //表示初期化
            dgv_ichiran.CurrentCell = null;

            //「接続設定」を選択
            select_gamen("接続設定");
            // Keeps the selector list on 接続設定, the same label just passed to select_gamen.
            lst_selector.SelectedItem = "接続設定";
        }

        #endregion

        #region 自局番号

        //新規ボタン押下時の処理
        private void btn_gaisen_new_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                //項目初期化
                txt_gaisen_id.Text = "";
                // Four inputs are cleared, then the next ID is proposed from m_gaisen by the same
                // max + 1 rule as for statuses.
                txt_gaisen_tel.Text = "";
                txt_gaisen_daihyou_tel.Text = "";
                txt_gaisen_youto.Text = "";

                //ID新規算出
                if (!select_gaisen_id_max_from_DB())
                {
                    Cursor.Current = Cursors.Default;
                    return;
                }

                Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Cursor.Current = Cursors.Default;
            }
        }

        //DBから最大ID検索
        private bool select_gaisen_id_max_from_DB()
        {
            bool ret = false;
            SqlCeConnection sqlConnection = new SqlCeConnection(Settings.Default.App_Data);
            sqlConnection.Open();

            try
            {
                #region SQL文

                // An empty m_gaisen gives NULL, which is read as empty text, and the ID becomes 1;
                // otherwise IDs 3 and 4 give 5.
                string sql_str = "SELECT max(id) + 1 FROM m_gaisen";
                #endregion

                //データ取得
                var dataSet = new System.Data.DataSet();
                using (var da = new SqlCeDataAdapter(sql_str, sqlConnection))
                {
                    da.Fill(dataSet);
                    da.Dispose();
                }

                if (!string.IsNullOrEmpty(dataSet.Tables[0].Rows[0][0].ToString()))
                {
                    txt_gaisen_id.Text = dataSet.Tables[0].Rows[0][0].ToString();
                }
                else
                {
                    txt_gaisen_id.Text = "1";
                }

                ret = true;
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                ret = false;
            }
            finally
            {
                sqlConnection.Close();
            }

            return ret;
        }

        //グリッドクリック時処理
        private void dgv_gaisen_ichiran_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex is -1 for the column header row, which has no data to copy.
            int index = e.RowIndex;

            //ヘッダ行なら処理を抜ける
            if (index < 0)
            {
                return;
            }

            if (dgv_gaisen_ichiran.RowCount > 0)
            {
                // Copies the clicked row into the edit boxes by column name. 表示電話番号 fills
                // txt_gaisen_daihyou_tel and 種別 fills txt_gaisen_youto.
                txt_gaisen_id.Text = dgv_gaisen_ichiran.Rows[index].Cells["ID"].Value.ToString();
                txt_gaisen_tel.Text = dgv_gaisen_ichiran.Rows[index].Cells["電話番号"].Value.ToString();
                txt_gaisen_daihyou_tel.Text = dgv_gaisen_ichiran.Rows[index].Cells["表示電話番号"].Value.ToString();
                txt_gaisen_youto.Text = dgv_gaisen_ichiran.Rows[index].Cells["種別"].Value.ToString();
            }
        }

        //削除ボタン押下時処理
        private void btn_gaisen_delete_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                //入力チェック---------------------------------
                //未入力
                if (string.IsNullOrEmpty(txt_gaisen_id.Text))
                {
                    // As in status deletion, only an empty string is refused here; whitespace
                    // reaches IsNumeric trimmed.
                    Logs_MessageBox.Show("IDが未入力のため、削除できません。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txt_gaisen_id.Focus();
                    Cursor.Current = Cursors.Default;
                    return;
                }

                //数値かどうか
                if (!Validation.IsNumeric(txt_gaisen_id.Text.Trim()))
                {
                    MessageBox.Show(this, "IDが数値ではありません。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txt_gaisen_id.Focus();
                    Cursor.Current = Cursors.Default;
                    return;
                }

                if (long.Parse(txt_gaisen_id.Text.Trim()) < 0)
                {
                    MessageBox.Show(this, "IDにマイナス値は使用できません。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txt_gaisen_id.Focus();
                    Cursor.Current = Cursors.Default;
                    return;
                }

                //削除確認
                DialogResult ret = Logs_MessageBox.Show("この自局番号を削除しますか？", "確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                // Unlike status deletion, no other table is checked for references before the row
                // is deleted.
                if (ret == DialogResult.OK)
                {
                    //存在チェック
                    int ExistCheck = exist_check_gaisen_for_DB(txt_gaisen_id.Text);
                    // A negative count means exist_check_gaisen_for_DB has already shown its error
                    // dialog, so the handler only stops.
                    if (ExistCheck < 0)
                    {
                        Cursor.Current = Cursors.Default;
                        return;
                    }
                    if (ExistCheck == 0)
                    {
                        Logs_MessageBox.Show("IDが存在しません。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        txt_gaisen_id.Focus();
                        Cursor.Current = Cursors.Default;
                        return;
                    }

                    //削除
                    if (!delete_gaisen_db())
                    {
                        // delete_gaisen_db reads the ID from txt_gaisen_id, so the four boxes are
                        // cleared only after it succeeds.
                        Cursor.Current = Cursors.Default;
                        return;
                    }

                    //項目初期化
                    txt_gaisen_id.Text = "";
                    txt_gaisen_tel.Text = "";
                    txt_gaisen_daihyou_tel.Text = "";
                    txt_gaisen_youto.Text = "";

                    //再度リスト表示
                    if (!select_gaisen_from_DB())
                    {
                        Cursor.Current = Cursors.Default;
                        return;
                    }

                    // Shown only when both the delete and the list reload succeeded.
                    Logs_MessageBox.Show("削除しました。", "確認", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Cursor.Current = Cursors.Default;
            }
        }

        //DB存在チェック
        private int exist_check_gaisen_for_DB(string id)
        {
            // Counts m_gaisen rows with this ID, or -1 after an error dialog. A failure to open
            // the connection is thrown to the caller instead.
            int ret_cnt = -1;

            SqlCeConnection sqlConnection = new SqlCeConnection(Settings.Default.App_Data);
            sqlConnection.Open();

            try
            {
                #region SQL文

                // Uses the same sql_atai(id, 2) form as the delete, so the check and the delete
                // match the same row.
                string sql_str = "SELECT id FROM m_gaisen WHERE id = " + sql_atai(id, 2);

                #endregion

                //データ取得
                var dataSet = new System.Data.DataSet();
                using (var da = new SqlCeDataAdapter(sql_str, sqlConnection))
                {
                    da.Fill(dataSet);
                    da.Dispose();
                }
                ret_cnt = dataSet.Tables[0].Rows.Count;
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                ret_cnt = -1;
            }
            finally
            {
                sqlConnection.Close();
            }

            return ret_cnt;
        }

        //削除実行
        private bool delete_gaisen_db()
        {
            // Returns true only after the commit. The connection and transaction are set up before
            // the try, so failures there reach the caller as exceptions.
            bool ret = false;
            SqlCeConnection sqlConnection = new SqlCeConnection(Settings.Default.App_Data);
            sqlConnection.Open();
            SqlCeTransaction sqlTrans = sqlConnection.BeginTransaction();
            SqlCeCommand cmd = sqlConnection.CreateCommand();
            cmd.Transaction = sqlTrans;
            try
            {
                // Deletes by the ID in txt_gaisen_id rather than by an argument.
                cmd.CommandText = "DELETE FROM m_gaisen WHERE id = " + sql_atai(txt_gaisen_id.Text, 2);
                cmd.ExecuteNonQuery();
                sqlTrans.Commit();
                ret = true;
            }
            catch (Exception ex)
            {
                // Rolls back before showing the error, so a failed delete leaves m_gaisen
                // unchanged.
                sqlTrans.Rollback();
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                ret = false;
            }
            finally
            {
                sqlConnection.Close();
            }

            return ret;
        }

        //登録更新処理
        private void btn_gaisen_insert_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                //入力チェック---------------------------------
                //未入力
                if (string.IsNullOrEmpty(txt_gaisen_id.Text.Trim()))
                {
                    // The trimmed ID must be present, numeric and not negative, as for statuses.
                    Logs_MessageBox.Show("IDが未入力のため、登録できません。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txt_gaisen_id.Focus();
                    Cursor.Current = Cursors.Default;
                    return;
                }

                //数値かどうか
                if (!Validation.IsNumeric(txt_gaisen_id.Text.Trim()))
                {
                    MessageBox.Show(this, "IDが数値ではありません。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txt_gaisen_id.Focus();
                    Cursor.Current = Cursors.Default;
                    return;
                }

                if (long.Parse(txt_gaisen_id.Text.Trim()) < 0)
                {
                    MessageBox.Show(this, "IDにマイナス値は使用できません。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txt_gaisen_id.Focus();
                    Cursor.Current = Cursors.Default;
                    return;
                }

                //未入力
                if (string.IsNullOrEmpty(txt_gaisen_tel.Text.Trim()))
                {
                    // Required fields are checked in the order phone number, type, display number,
                    // after the ID. Focus goes to the first empty one.
                    Logs_MessageBox.Show("電話番号が未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txt_gaisen_tel.Focus();
                    Cursor.Current = Cursors.Default;
                    return;
                }

                //未入力
                if (string.IsNullOrEmpty(txt_gaisen_youto.Text.Trim()))
                {
                    Logs_MessageBox.Show("種別が未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txt_gaisen_youto.Focus();
                    Cursor.Current = Cursors.Default;
                    return;
                }

                //未入力
                if (string.IsNullOrEmpty(txt_gaisen_daihyou_tel.Text.Trim()))
                {
                    Logs_MessageBox.Show("表示電話番号が未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txt_gaisen_daihyou_tel.Focus();
                    Cursor.Current = Cursors.Default;
                    return;
                }


                //変更確認
                int ExistCheck = exist_check_gaisen_for_DB(txt_gaisen_id.Text);
                // Same decision as for statuses: above zero updates after confirmation and zero
                // inserts. -1 passes through the register prompt, then stops at the negative test
                // below.
                if (ExistCheck > 0)
                {
                    DialogResult ret = Logs_MessageBox.Show("このIDは既に登録済みです。更新しますか？", "確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                    if (ret != DialogResult.OK)
                    {
                        Cursor.Current = Cursors.Default;
                        return;
                    }
                }
                else
                {
                    DialogResult ret = Logs_MessageBox.Show("この自局番号を登録しますか？", "確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                    if (ret != DialogResult.OK)
                    {
                        Cursor.Current = Cursors.Default;
                        return;
                    }
                }

                //DB存在チェック
                if (ExistCheck < 0)
                {
                    Cursor.Current = Cursors.Default;
                    return;
                }

                //----------------------------------------------

                //DBに存在しない場合は新規登録処理
                if (ExistCheck == 0)
                {
                    // On false the handler stops before the list reload and the success message.
                    if (!insert_gaisen_db())
                    {
                        Cursor.Current = Cursors.Default;
                        return;
                    }
                }
                else //DBに存在したら更新処理
                {
                    if (!update_gaisen_db())
                    {
                        Cursor.Current = Cursors.Default;
                        return;
                    }
                }

                //再度リスト表示
                if (!select_gaisen_from_DB())
                {
                    Cursor.Current = Cursors.Default;
                    return;
                }

                // Zero here means a new row was inserted; above zero the existing row was updated.
                if (ExistCheck <= 0)
                {
                    Logs_MessageBox.Show("登録しました。", "確認", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    Logs_MessageBox.Show("更新しました。", "確認", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

                Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Cursor.Current = Cursors.Default;
            }
        }

        #endregion

        #endregion
    }
}
