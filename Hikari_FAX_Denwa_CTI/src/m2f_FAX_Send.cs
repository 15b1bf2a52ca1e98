/*
 * Lets the user pick a document file and a destination FAX number, then queues one FAX through the
 * owning Main form. The send click runs in a fixed order: validate the input, ask for
 * confirmation, copy the file into the application-data folder, insert a waiting row into
 * m2f_rireki, and call SendFax. A failed insert stops before anything is sent. The form closes
 * only when SendFax returns true.
 */
using System;
using System.Data.SqlServerCe;
using System.IO;
using System.Windows.Forms;

namespace Hikari_FAX_Denwa_CTI
{
#pragma warning disable IDE1006 // 命名スタイル

    /// <summary>
    /// メールtoFAXの経路でFAXを送信する。メールで受け付けた場合と同じく m2f_rireki に行を作り、
    /// Main の SendFax で送信する（送信トレイに入ったジョブの情報は Main がこの行に書き込む）。
    /// </summary>
    public partial class m2f_FAX_Send : Form
#pragma warning restore IDE1006 // 命名スタイル
    {
        public m2f_FAX_Send()
        {
            InitializeComponent();
        }

        //文書ファイルの参照
        private void btn_sansyou_Click(object sender, EventArgs e)
        {
            try
            {
                using (OpenFileDialog ofd = new OpenFileDialog())
                {
                    ofd.Title = "送信する文書ファイル";
                    ofd.Filter = "すべてのファイル(*.*)|*.*";
                    // Only OK stores the path. On Cancel the text box keeps whatever it already
                    // held.
                    if (ofd.ShowDialog(this) == DialogResult.OK)
                    {
                        this.txt_bunsyo_fpath.Text = ofd.FileName;
                    }
                }
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        //送信
        private void btn_soushin_Click(object sender, EventArgs e)
        {
            try
            {
                // Trimming rejects a number made only of spaces; the same trimmed value is what
                // gets stored in rx_fax_number.
                if (this.txt_rx_fax_number.Text.Trim().Length == 0)
                {
                    Logs_MessageBox.Show("送信先FAX番号を入力してください。", "確認", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    this.txt_rx_fax_number.Focus();
                    return;
                }
                // File.Exists is false for an empty box, a folder path or a deleted file, so one
                // check covers all three.
                if (!File.Exists(this.txt_bunsyo_fpath.Text))
                {
                    Logs_MessageBox.Show("送信する文書ファイルを指定してください。", "確認", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    this.txt_bunsyo_fpath.Focus();
                    return;
                }
                // Any answer other than OK, including closing the box, sends nothing and leaves
                // the inputs as they are.
                if (Logs_MessageBox.Show("FAXを送信してもよろしいですか？", "確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
                {
                    return;
                }

                // Each later exit puts the cursor back: the failed insert, the normal path after
                // SendFax, and the catch block.
                Cursor.Current = Cursors.WaitCursor;

                //文書ファイルは、メールの添付ファイルと同じく送信時にファイル名で探すフォルダへ置く
                string fname = Path.GetFileName(this.txt_bunsyo_fpath.Text);
                // The target folder is not created here. If it is absent, File.Copy throws and the
                // catch below shows the message.
                string save_dir = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\AGRIMO.JP\ひかりFAX電話CTI\";
                string save_file_name = save_dir + fname;
                // Picking a file that already sits in the save folder would copy it onto itself,
                // so the copy is skipped in that case; otherwise any same-named file there is
                // overwritten.
                if (!string.Equals(Path.GetFullPath(this.txt_bunsyo_fpath.Text), Path.GetFullPath(save_file_name), StringComparison.OrdinalIgnoreCase))
                {
                    File.Copy(this.txt_bunsyo_fpath.Text, save_file_name, true);
                }

                m2f_Class m2f = new m2f_Class();
                // The fixed-width, zero-padded format makes later text comparisons of m2f_bi
                // follow time order.
                m2f.m2f_bi = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss");
                m2f.rx_fax_number = this.txt_rx_fax_number.Text.Trim();
                m2f.rx_name = this.txt_rx_name.Text;
                m2f.cov_kenmei = this.txt_kenmei.Text;
                m2f.bunsyo_name = fname;
                m2f.bunsyo_fname = fname;

                //m2f履歴に登録（送信待ち）
                if (!insert_m2f_rireki_db(m2f))
                {
                    // The insert has already shown its own error, so this exit only resets the
                    // cursor and keeps the form open.
                    Cursor.Current = Cursors.Default;
                    return;
                }

                //FAX送信
                bool ret = ((Main)this.Owner).SendFax(m2f);
                // A cast fails when the owner is not a Main, or yields null when there is no
                // owner; either case ends in the catch block.
                Cursor.Current = Cursors.Default;

                if (ret)
                {
                    Logs_MessageBox.Show("FAXの送信を受け付けました。", "確認", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    this.Close();
                }
                else
                {
                    // The form stays open for a retry. Every click inserts a fresh row, so a retry
                    // adds another row.
                    Logs_MessageBox.Show("FAXの送信に失敗しました。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception ex)
            {
                Cursor.Current = Cursors.Default;
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        //m2f履歴DB登録（メールで受け付けた行と同じ列。uid はメールがないので NULL）
        private bool insert_m2f_rireki_db(m2f_Class m2f)
        {
            bool bRet = false;
            SqlCeConnection cn = new SqlCeConnection(Properties.Settings.Default.App_Data);
            // Opening sits outside the try, so a connection failure propagates to the caller's
            // catch rather than returning false.
            cn.Open();
            SqlCeTransaction dataBaseTransaction = cn.BeginTransaction();
            SqlCeCommand cmd = cn.CreateCommand();
            cmd.Transaction = dataBaseTransaction;
            try
            {
                cmd.CommandText =
                      "INSERT m2f_rireki (\r\n" +
                      "m2f_bi,\r\n" +
                      "kbn,\r\n" +
                      "kenmei\r\n" +
                      ") VALUES (\r\n" +
                      "@m2f_bi,\r\n" +
                      "@kbn,\r\n" +
                      "@kenmei\r\n" +
                      ")\r\n";
                cmd.Parameters.AddWithValue("@m2f_bi", m2f.m2f_bi);
                // kbn is fixed to "1" for every row this form creates.
                cmd.Parameters.AddWithValue("@kbn", "1");
                // A null subject is written as DBNull, because AddWithValue cannot bind a null
                // reference.
                cmd.Parameters.AddWithValue("@kenmei", (object)m2f.cov_kenmei ?? DBNull.Value);
                cmd.ExecuteNonQuery();
                dataBaseTransaction.Commit(); //トランザクション COMMIT
                bRet = true;
            }
            catch (Exception ex)
            {
                // Rolls back, then reports the error; the false result makes the caller stop
                // before SendFax.
                dataBaseTransaction.Rollback(); //トランザクション ROLLBACK
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                bRet = false;
            }
            finally
            {
                cn.Close();
            }
            return bRet;
        }

        private void btn_close_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
