/*
 * Lists the Pjsua_ log files in the application's Logs folder under the roaming application-data
 * directory, shows the one the user picks, and deletes the ones no other process holds open.
 * Loading the form, the refresh button and the clear button all rebuild the list through
 * flie_list_update and blank the text box. Choosing a list entry reads the file with that name
 * into the read-only text box. Clearing asks for confirmation first, then flie_list_delete removes
 * each file that IsFileLocked reports as free. Each handler catches exceptions and shows the
 * message in an error box instead of letting them escape.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace Hikari_FAX_Denwa_CTI
{
#pragma warning disable IDE1006 // 命名スタイル

    public partial class Log_PJSUA : Form
#pragma warning restore IDE1006 // 命名スタイル
    {
        public Log_PJSUA()
        {
            InitializeComponent();
        }

        private void btn_close_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void Log_Sysytem_Load(object sender, EventArgs e)
        {
            try
            {
                flie_list_update();
                this.txt_log.Clear();
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Clears the list before filling it, so repeated calls never duplicate entries; if the
        /// folder does not exist the list is simply left empty.
        /// </summary>
        private void flie_list_update()
        {
            try
            {
                this.lst_log_fname.Items.Clear();
                // The same folder path is built the same way in three methods, so moving the log
                // folder means changing all three.
                string sPath = Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + "\\AGRIMO.JP\\ひかりFAX電話CTI\\Logs";
                if (!Directory.Exists(sPath))
                {
                    return;
                }

                IEnumerable<string> files = Directory.EnumerateFiles(sPath, "Pjsua_*", SearchOption.TopDirectoryOnly);
                // Sorts by full path, and every entry is in the same folder, so this is descending
                // order of file name, e.g. Pjsua_b is listed above Pjsua_a.
                files = files.OrderByDescending(n => n.ToString());
                foreach (string fname in files)
                {
                    // Only the bare file name is shown; the selection handler matches files by
                    // this name.
                    this.lst_log_fname.Items.Add(Path.GetFileName(fname));
                }
            }
            catch (Exception e)
            {
                Logs_MessageBox.Show(e.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Deletes only top-level files matching Pjsua_* and skips those still held open elsewhere,
        /// so the current log survives a clear.
        /// </summary>
        private void flie_list_delete()
        {
            try
            {
                string sPath = Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + "\\AGRIMO.JP\\ひかりFAX電話CTI\\Logs";
                if (!Directory.Exists(sPath))
                {
                    return;
                }

                IEnumerable<string> files = Directory.EnumerateFiles(sPath, "Pjsua_*", SearchOption.TopDirectoryOnly);
                foreach (string fname in files)
                {
                    // アクセス可能かどうか
                    if (!IsFileLocked(fname))
                    {
                        File.Delete(fname);
                    }
                }
            }
            catch (Exception e)
            {
                Logs_MessageBox.Show(e.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btn_disp_update_Click(object sender, EventArgs e)
        {
            try
            {
                flie_list_update();
                this.txt_log.Clear();
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void Log_Sysytem_Shown(object sender, EventArgs e)
        {
            this.btn_close.Focus();
        }

        private void btn_disp_clear_Click(object sender, EventArgs e)
        {
            try
            {
                if (Logs_MessageBox.Show("ログをクリアしてもよろしいですか？" +
                        Environment.NewLine + 
                        "但し、現在使用中のログはクリアされません。",
                        "確認",
                        MessageBoxButtons.OKCancel,
                        MessageBoxIcon.Question) != DialogResult.OK)
                {
                    return;
                }

                // Deletes first and then rebuilds the list so it shows only the files that remain,
                // and blanks the text because the shown file may be gone.
                flie_list_delete();
                flie_list_update();
                this.txt_log.Clear();
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        // ロックされているかどうか
        private bool IsFileLocked(string path)
        {
            FileStream fileStream = null;
            try
            {
                // Opening for read-write with FileShare.None fails while any other handle is open;
                // any exception, including a missing file or denied access, counts as locked, so
                // that file is left alone.
                fileStream = new FileStream(path, FileMode.Open, FileAccess.ReadWrite, FileShare.None);
            }
            catch
            {
                return true; // ロックされている
            }
            finally
            {
                // Closes the test stream so the check itself does not hold the file open when
                // File.Delete runs next.
                if (fileStream != null)
                {
                    fileStream.Close();
                }
            }
            return false; // ロックされていない（アクセス可能な）ファイル
        }

        private void lst_log_fname_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // SelectedItem is null when nothing is selected, for example after the list has
                // been cleared and refilled.
                if (this.lst_log_fname.SelectedItem == null)
                {
                    return;
                }

                string sFName = this.lst_log_fname.SelectedItem.ToString();

                string sPath = Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + "\\AGRIMO.JP\\ひかりFAX電話CTI\\Logs";
                if (!Directory.Exists(sPath))
                {
                    return;
                }

                // Enumerates every file in the folder and reads only the one whose bare name
                // equals the selected entry.
                IEnumerable<string> files = Directory.EnumerateFiles(sPath, "*", SearchOption.TopDirectoryOnly);
                foreach (string fn in files)
                {
                    if (Path.GetFileName(fn) != sFName)
                    {
                        continue;
                    }

                    // FileShare.ReadWrite lets this open a log that another process is still
                    // writing to.
                    using (FileStream rf = new FileStream(fn, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    using (TextReader rd = new StreamReader(rf, Encoding.GetEncoding("shift-jis")))
                    {
                        string readLine;
                        string sLog = string.Empty;

                        // ReadLine drops line endings, so each line gets Environment.NewLine
                        // appended; the shown text always ends with a newline.
                        while ((readLine = rd.ReadLine()) != null)
                        {
                            sLog += readLine + Environment.NewLine;
                        }

                        this.txt_log.Text = sLog;
                    }
                }
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
