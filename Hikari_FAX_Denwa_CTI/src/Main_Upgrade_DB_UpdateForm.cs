/*
 * Shows a dialog and, once it is visible, fills in the customer id of call-history rows that have
 * none by matching their phone number against the customer phone fields. The Shown handler starts
 * the background worker. DoWork runs convert_tyakushin_rireki, passes its progress to the progress
 * bar through Invoke, and closes the form in finally. The conversion method is static and can run
 * without the form by passing null for progress. All of its reads and updates run in one
 * transaction, which is committed only after the last phone number.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlServerCe;
using System.Windows.Forms;

namespace Hikari_FAX_Denwa_CTI
{
    public partial class Main_Upgrade_DB_UpdateForm : Form
    {
        public Main_Upgrade_DB_UpdateForm()
        {
            InitializeComponent();
        }

        // 画面表示後にデータベースの更新を開始する
        private void Main_Upgrade_DB_UpdateForm_Shown(object sender, EventArgs e)
        {
            // The wait cursor is reset in DoWork's finally block, on the UI thread.
            Cursor = Cursors.WaitCursor;
            backgroundWorker1.RunWorkerAsync();
        }

        // バックグラウンド処理で実行する
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // The callback runs on the worker thread, so it marshals to the UI with Invoke.
                // Maximum is set before Value, so the first call (0, total) sets the range before
                // any value is assigned within it.
                convert_tyakushin_rireki(delegate (int done, int total)
                {
                    this.Invoke(new MethodInvoker(delegate
                    {
                        progressBar1.Maximum = total;
                        progressBar1.Value = done;
                    }));
                });
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // 処理が終わったら画面を閉じる
                this.Invoke(new MethodInvoker(delegate
                {
                    Cursor = Cursors.Default;
                    Close();
                }));
            }
        }

        /// <summary>
        /// 着信履歴(tyakushin_rireki)の顧客ID(id)が未設定の行に、電話番号が一致する顧客(m_kokyaku)のIDを設定する。
        /// 電話番号はハイフンを除いて比較する。(tel1～tel3、携帯、IP電話)
        /// </summary>
        /// <param name="progress">進捗(処理済み件数, 全件数)。不要な場合は null</param>
        /// <returns>更新した着信履歴の件数</returns>
        public static int convert_tyakushin_rireki(Action<int, int> progress)
        {
            int count = 0;

            SqlCeConnection conn = new SqlCeConnection(Hikari_FAX_Denwa_CTI.Properties.Settings.Default.App_Data);
            conn.Open();

            // Every query and update uses this transaction, so the updates take effect only after
            // Commit.
            SqlCeTransaction tran = conn.BeginTransaction();
            try
            {
                // 顧客IDが未設定の着信履歴の電話番号一覧
                DataSet ds = new DataSet();
                // DISTINCT makes each phone number count once, and one UPDATE per number covers
                // all of its rows.
                using (SqlCeDataAdapter da = new SqlCeDataAdapter("SELECT DISTINCT tel_no FROM tyakushin_rireki WHERE id IS NULL", conn))
                {
                    da.SelectCommand.Transaction = tran;
                    da.Fill(ds);
                    da.Dispose();
                }

                // total is the count of distinct numbers, not of rows. For example, 3 numbers
                // where one matches 5 rows end with progress at 3/3 and a return value of 5.
                int total = ds.Tables[0].Rows.Count;
                if (progress != null)
                {
                    progress(0, total);
                }

                for (int i = 0; i < total; i++)
                {
                    string tel_no = ds.Tables[0].Rows[i]["tel_no"].ToString();
                    // "12-34" becomes "1234", which is compared with customer numbers stripped of
                    // hyphens in the same way in SQL.
                    string tel = tel_no.Replace("-", "");

                    // 番号のない着信(非通知など)は対象外
                    if (!string.IsNullOrEmpty(tel))
                    {
                        // 電話番号から顧客を検索する
                        DataSet ds_kokyaku = new DataSet();
                        // ORDER BY id makes Rows[0] the smallest id when several customers share
                        // the number.
                        using (SqlCeDataAdapter da = new SqlCeDataAdapter(
                            "SELECT id FROM m_kokyaku WHERE\r\n" +
                            "replace(tel1, '-', '') = @tel OR\r\n" +
                            "replace(tel2, '-', '') = @tel OR\r\n" +
                            "replace(tel3, '-', '') = @tel OR\r\n" +
                            "replace(mobile, '-', '') = @tel OR\r\n" +
                            "replace(ip_tel, '-', '') = @tel\r\n" +
                            "ORDER BY id", conn))
                        {
                            da.SelectCommand.Transaction = tran;
                            da.SelectCommand.Parameters.AddWithValue("@tel", tel);
                            da.Fill(ds_kokyaku);
                            da.Dispose();
                        }

                        // 最初に一致した顧客のIDを設定する
                        if (ds_kokyaku.Tables[0].Rows.Count > 0)
                        {
                            SqlCeCommand cmd = conn.CreateCommand();
                            cmd.Transaction = tran;
                            // The WHERE clause uses the original tel_no, hyphens included, and id
                            // IS NULL, so rows that already have a customer id are left unchanged.
                            cmd.CommandText = "UPDATE tyakushin_rireki SET id = @id WHERE id IS NULL AND tel_no = @tel_no";
                            cmd.Parameters.AddWithValue("@id", ds_kokyaku.Tables[0].Rows[0]["id"]);
                            cmd.Parameters.AddWithValue("@tel_no", tel_no);
                            count += cmd.ExecuteNonQuery();
                        }
                    }

                    if (progress != null)
                    {
                        // Progress advances for every number, including empty and unmatched ones,
                        // so the bar reaches total.
                        progress(i + 1, total);
                    }
                }

                tran.Commit();
            }
            catch
            {
                // After the rollback the exception is rethrown to the caller, and finally still
                // closes the connection.
                tran.Rollback();
                throw;
            }
            finally
            {
                conn.Close();
            }

            return count;
        }
    }
}
