/*
 * Pulls the server's data folder and backup database down to this client, then merges the backup's
 * tables and settings into the local application database. When the form is shown, a version query
 * goes out through fps on the owner. sql_query_callback reads the reply into dbver and sends a
 * folder-listing request the same way. The Start button runs the background worker. The worker
 * opens a WCF channel and reads the listing that fps holds. It downloads new or changed files,
 * deletes local files the listing no longer matches, and then calls the CopyData imports against
 * the downloaded backup in a fixed order. dbver, the port setting and the owner's receive_jsondata
 * are shared by every stage, and endStatus turns true only when the run reaches its end and the
 * settings reload succeeds.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlServerCe;
using System.Drawing;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Windows.Forms;

namespace Hikari_FAX_Denwa_CTI
{
    public partial class WCF_Connect : Form
    {
        /// <summary>
        /// Assigned in only two places: false in Load and true after a successful settings reload.
        /// A cancelled or failed run therefore leaves the false that Load set.
        /// </summary>
        public bool endStatus = false;
        /// <summary>
        /// Holds the server's database version as a number and is filled by sql_query_callback
        /// through TryParse. On a failed parse TryParse also writes 0 to it, because an out
        /// argument is always assigned. Besides the table imports, it gates the toast-template
        /// import for port 54215 at 3.0.
        /// </summary>
        public double dbver = 0;

        /// <summary>
        /// Builds only the controls. No query or connection starts until the Shown handler runs.
        /// </summary>
        public WCF_Connect()
        {
            InitializeComponent();
        }

        private void btn_cancel_Click(object sender, EventArgs e)
        {
            // Closing the form here leaves endStatus false, so the caller treats the run as not
            // done.
            Close();
        }

        /// <summary>
        /// The handler only hands off to chk_cti_folder_callback. That method is public, so the
        /// same start path can be triggered without the button.
        /// </summary>
        private void btn_start_Click(object sender, EventArgs e)
        {
            chk_cti_folder_callback();
        }

        // CTI上のファイルを調査し、ローカルにコピーするかどうか確認する
        public void chk_cti_folder_callback()
        {
            // RunWorkerAsync throws if the worker is already busy, so a second Start press while a
            // copy runs is ignored.
            if (backgroundWorker1.IsBusy) return;
            // The worker raises DoWork on a thread-pool thread and this call returns at once, so
            // the dialog stays responsive while files are copied and tables imported.
            backgroundWorker1.RunWorkerAsync();
        }

        // バックグラウンド処理で実行する
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            // One catch covers the WCF calls, the file loop and every import call. Any exception
            // that escapes them ends the run with a dialog and a closed form, with nothing rolled
            // back at this level.
            try
            {
                // DoWork runs on a worker thread, so every control access here goes through Invoke
                // onto the UI thread.
                this.Invoke(new MethodInvoker(delegate { label1.Text = "CTIサーバーからファイルをコピーしています。"; }));
                // A value made only of spaces passes this test, because IsNullOrEmpty does not
                // trim, and goes on into the address built below.
                if (string.IsNullOrEmpty(Hikari_FAX_Denwa_CTI.Properties.Settings.Default.svr_copy_ip_addr) == true)
                {
                    // The form stays open after this message, so the user can enter an address in
                    // the settings and press Start again once the worker has finished.
                    Logs_MessageBox.Show("CTIサーバーアドレスが設定されていません。",
                        "エラー",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    // Leaving here still ends the worker, but the form stays open and endStatus
                    // stays false.
                    return;
                }

                // Cursor.Current is set from the worker thread.
                Cursor.Current = Cursors.WaitCursor;


                String wcfhost = "";
                // Port 55315 selects the FAX service and its contract. Any other port uses the
                // file-manager contract. The same port test runs again at every branch below, so
                // the two services must keep these exact URL paths.
                if (Hikari_FAX_Denwa_CTI.Properties.Settings.Default.svr_copy_sc_port == "55315")
                {
                    //サービス参照で設定されたポート番号 ※55315
                    wcfhost = "http://" + Hikari_FAX_Denwa_CTI.Properties.Settings.Default.svr_copy_ip_addr + ":" + Hikari_FAX_Denwa_CTI.Properties.Settings.Default.svr_copy_sc_port + "/SmartConnectService_FAX_Library.SmartConnectService_FAXLibrary";
                }
                else
                {
                    // Any port text other than exactly "55315" lands here, including a blank one
                    // or one with extra spaces, because the test is a plain string comparison.
                    wcfhost = "http://" + Hikari_FAX_Denwa_CTI.Properties.Settings.Default.svr_copy_ip_addr + ":" + Hikari_FAX_Denwa_CTI.Properties.Settings.Default.svr_copy_sc_port + "/nsFileManagerServiceLibrary.FileManagerServiceLibrary";
                }

                // EndpointAddress parses the URL as a Uri. Text that does not form a valid URI
                // throws here, before any network traffic, and reaches the generic error dialog.
                System.ServiceModel.EndpointAddress endPointAddress = new EndpointAddress(wcfhost);
                // A new binding is made for each run, and it is fully configured before the two
                // channels are created from it below.
                System.ServiceModel.BasicHttpBinding binding = new System.ServiceModel.BasicHttpBinding();
                // 2147483647 is int.MaxValue, the largest message size the binding accepts, so
                // large streamed files are not rejected on size. The ten-minute send timeout
                // bounds each call.
                binding.MaxReceivedMessageSize = 2147483647;
                binding.SendTimeout = TimeSpan.Parse("00:10:00");
                // Streamed transfer lets GetStream hand over the file without buffering all of it
                // in memory. DownloadFileTo then reads it in 1 KB chunks.
                binding.TransferMode = TransferMode.Streamed;
                // Both channels are built on the same binding and address. Only the one whose
                // contract matches the port is ever called. The other is closed unused.
                Hikari_FAX_Denwa_CTI.SmartConnectServiceReference.ISmartConnectService_FAXLibraryChannel client = ChannelFactory<Hikari_FAX_Denwa_CTI.SmartConnectServiceReference.ISmartConnectService_FAXLibraryChannel>.CreateChannel(binding, endPointAddress);
                // CreateChannel does not contact the server. The first network traffic of the run
                // is the GetItem call below.
                Hikari_FAX_Denwa_CTI.FileManagerServiceReference.IFileManagerServiceLibraryChannel client2 = ChannelFactory<Hikari_FAX_Denwa_CTI.FileManagerServiceReference.IFileManagerServiceLibraryChannel>.CreateChannel(binding, endPointAddress);

                // Root folder of the server-side data as the service reports it. Every listed
                // server path is re-rooted onto it before it is requested.
                String re_datapath = "";
                // Only one of the two GetItem calls runs. It is chosen by the same port test as
                // the URL, so the contract matches the service path it was built for.
                if (Hikari_FAX_Denwa_CTI.Properties.Settings.Default.svr_copy_sc_port == "55315")
                {
                    // GetItem is the first call sent over the channel. A missing listener, a
                    // contract mismatch or a timeout therefore usually surfaces here, in the forms
                    // the catch block tells apart.
                    Hikari_FAX_Denwa_CTI.SmartConnectServiceReference.ItemInfo itemInfo = client.GetItem();
                    // MyDocument is joined directly in front of the "\Hikari..." tail below, with
                    // no separator added between them.
                    re_datapath = itemInfo.MyDocument;
                }
                else
                {
                    // The file-manager contract has its own ItemInfo type, but only its MyDocument
                    // value is used, just as on the FAX branch.
                    Hikari_FAX_Denwa_CTI.FileManagerServiceReference.ItemInfo itemInfo = client2.GetItem();
                    re_datapath = itemInfo.MyDocument;
                }

                // The server file listing is not fetched here. It is the reply text that the
                // socket helper on the owner form already received for the folder request sent in
                // sql_query_callback. The owner must be a Main form, otherwise this cast throws.
                string json_data = ((Main)Owner).fps.receive_jsondata;
                // Empty text skips the whole download and removal phase. The imports further down
                // still run against whatever backup database is already in the local db_backup
                // folder.
                if (!string.IsNullOrEmpty(json_data))
                {
                    // When the text cannot be deserialized, the table comes back empty and the
                    // copy phase is skipped. When it deserializes but holds no table named データ, dt
                    // is null and the next line throws into the catch.
                    DataTable dt = JSON_to_DataTable(json_data);
                    // A listing with zero rows also skips the removal pass, so no local file is
                    // deleted when the server reports nothing.
                    if (dt.Rows.Count > 0)
                    {
                        // Mono ではパスが「/」区切りになるので、Windows と同じ「\」区切りにそろえる（ローカルの一覧も同じ）
                        foreach (DataRow dr in dt.Rows) dr["path"] = dr["path"].ToString().Replace('/', '\\');
                        // SpecialFolder.Personal is the user's Documents folder on Windows. The
                        // download targets, the snapshot root and the backup database path are all
                        // built under it.
                        String mypicpath = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                        // This snapshot of the local files is taken before any download. The
                        // removal pass below relies on it, so its order relative to the copy loop
                        // matters. If enumeration fails, the helper shows a message and returns
                        // null, and reading Rows.Count on that null in the removal loop throws
                        // into the catch below.
                        DataTable dt_cli_file = get_File_Ichiran(mypicpath + "\\Hikari FAX Denwa CTI", "[CHK_CTI_FOLDER_ALL]");
                        // Invoke blocks the worker until the UI thread has applied the change, so
                        // the bar's range is set before the loop assigns its first Value.
                        this.Invoke(new MethodInvoker(delegate
                        {
                            // With N listed files the bar runs from 0 to N-1, and each loop turn
                            // sets it to the index just finished. For example, 10 files give a
                            // maximum of 9, and the last turn reaches 9.
                            progressBar1.Maximum = dt.Rows.Count - 1;
                            // With a single listed file, Maximum and Minimum are both 0, and the
                            // one Value of 0 fills the bar.
                            progressBar1.Minimum = 0;
                        }));

                        // Rows are handled in listing order, one at a time. An exception on any
                        // row ends the loop and the run, and files already downloaded stay in
                        // place.
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            // Slashes were turned into backslashes above, so the IndexOf searches
                            // that follow only need the backslash form.
                            String cpath = dt.Rows[i]["path"].ToString();
                            // The server path is re-rooted onto the server's own data folder:
                            // everything before the first "\Hikari" is dropped and replaced with
                            // re_datapath. For example, "D:\x\Hikari FAX Denwa CTI\fax\a.tif" with
                            // re_datapath "C:\Users\s\Documents" becomes
                            // "C:\Users\s\Documents\Hikari FAX Denwa CTI\fax\a.tif". If the listed
                            // path holds no "\Hikari", IndexOf returns -1 and Substring throws;
                            // the catch block turns that message into the "connection refused"
                            // dialog.
                            cpath = re_datapath + cpath.Substring(cpath.IndexOf("\\Hikari"));
                            // Any path containing "Thumbs.db" is never copied and never deleted.
                            if (cpath.IndexOf("Thumbs.db") < 0)
                            {
                                // A true flag means fetch this file. The checks below clear it for
                                // a destination outside the local folder or for a file that has
                                // not changed.
                                bool flag = true;

                                // Destination on this machine, worked out per row from the
                                // re-rooted server path.
                                String localpath = "";
                                // IndexOf finds the first occurrence anywhere in cpath. If
                                // re_datapath itself contains the same folder name, the cut starts
                                // inside re_datapath rather than at the tail.
                                if (Hikari_FAX_Denwa_CTI.Properties.Settings.Default.svr_copy_sc_port == "55315")
                                {
                                    // The local path keeps only the part after the folder name and
                                    // joins it under the user's Documents folder. For example,
                                    // "...\Hikari FAX Denwa CTI\fax\a.tif" becomes
                                    // "<Documents>\Hikari FAX Denwa CTI\fax\a.tif". Replace also
                                    // removes any later copy of the folder name, so a subfolder
                                    // carrying that exact name is flattened as well.
                                    localpath = mypicpath + "\\Hikari FAX Denwa CTI" + cpath.Substring(cpath.IndexOf("Hikari FAX Denwa CTI")).Replace("Hikari FAX Denwa CTI", "");
                                }
                                else
                                {
                                    // On the phone-only service the server folder is named "Hikari
                                    // Denwa CTI", but the local copy always lives under "Hikari
                                    // FAX Denwa CTI". Only the name is swapped here; the relative
                                    // part after it is kept as it is.
                                    localpath = mypicpath + "\\Hikari FAX Denwa CTI" + cpath.Substring(cpath.IndexOf("Hikari Denwa CTI")).Replace("Hikari Denwa CTI", "");
                                }
                                // The destination must stay inside the local data folder once
                                // GetFullPath has resolved it. A listed path that climbs out
                                // through ".." or that resolves to another root is never written.
                                if (!IsPathInFolder(localpath, mypicpath + "\\Hikari FAX Denwa CTI"))
                                {
                                    // A rejected destination is skipped without a message, and the
                                    // progress bar still advances for that row.
                                    flag = false;
                                }
                                else if (File.Exists(localpath))
                                {
                                    // FileInfo supplies the length. The last-write time is read
                                    // separately through File.GetLastWriteTime in the test below.
                                    FileInfo fileInfo = new FileInfo(localpath);
                                    // A file is skipped only when both its last-write time and its
                                    // byte length match the server listing. Because the write time
                                    // is set from upd_date after every download, a file copied on
                                    // an earlier run compares equal here and is not fetched again.
                                    // The length is compared as text, so the listing's number must
                                    // format exactly the same way as long.ToString().
                                    if (File.GetLastWriteTime(localpath) == DateTime.Parse(dt.Rows[i]["upd_date"].ToString()) &&
                                       dt.Rows[i]["length"].ToString() == fileInfo.Length.ToString())
                                    {
                                        // Unchanged file: nothing is fetched and its timestamps
                                        // are not rewritten.
                                        flag = false;
                                    }
                                }
                                // A new file, or one whose time or length differs, is fetched and
                                // written whole from its first byte. No partial transfer is
                                // resumed.
                                if (flag)
                                {
                                    // The same port test picks the channel that serves the stream,
                                    // so each file comes from the service whose contract matches
                                    // the address.
                                    if (Hikari_FAX_Denwa_CTI.Properties.Settings.Default.svr_copy_sc_port == "55315")
                                    {
                                        // The file is requested by its re-rooted server path, the
                                        // string built from re_datapath above, not by the raw
                                        // listing path.
                                        Stream ss = client.GetStream(cpath);
                                        // DownloadFileTo truncates an existing file before
                                        // writing. If the stream fails part way, the local file is
                                        // left shorter than the listing says. On the next run its
                                        // length no longer matches, so it is fetched again.
                                        DownloadFileTo(ss, localpath);
                                        // The stream is closed before the timestamps are set. This
                                        // releases the channel's response before the next
                                        // GetStream call on the same channel.
                                        ss.Close();
                                        ss.Dispose();
                                    }
                                    else
                                    {
                                        // The file-manager stream is handled the same way as on
                                        // the FAX branch: a full copy, then close.
                                        Stream ss = client2.GetStream(cpath);
                                        DownloadFileTo(ss, localpath);
                                        ss.Close();
                                        ss.Dispose();
                                    }
                                    // The timestamps are set after the stream is fully written and
                                    // closed. Writing the file afterwards would overwrite the
                                    // last-write time and break the skip test on the next run.
                                    // DateTime.Parse uses the current culture, so the listing's
                                    // date text must be in a format that culture can read.
                                    File.SetCreationTime(localpath, DateTime.Parse(dt.Rows[i]["cre_date"].ToString()));
                                    // SetLastWriteTime treats the parsed value as local time, the
                                    // same clock GetLastWriteTime reports in the skip test. Both
                                    // values come from the same listing text, so an unchanged
                                    // listing keeps comparing equal.
                                    File.SetLastWriteTime(localpath, DateTime.Parse(dt.Rows[i]["upd_date"].ToString()));
                                    // The access time is set last. Setting it does not move the
                                    // last-write time set just before.
                                    File.SetLastAccessTime(localpath, DateTime.Parse(dt.Rows[i]["acc_date"].ToString()));
                                }

                            }
                            // Invoke is synchronous, so the delegate reads i before the loop
                            // increments it. Every row, copied, skipped or rejected, moves the bar
                            // one step.
                            this.Invoke(new MethodInvoker(delegate { progressBar1.Value = i; }));
                        }
                        // This is the removal pass. Every local file whose relative path has no
                        // match in the server listing is deleted. It walks the snapshot taken
                        // before the downloads started, so files fetched in this run are never
                        // looked at here.
                        for (int i = 0; i < dt_cli_file.Rows.Count; i++)
                        {
                            // Snapshot paths come from get_File_Ichiran as full local paths
                            // already using backslashes.
                            String localpath = dt_cli_file.Rows[i]["path"].ToString();
                            // Thumbs.db files are left alone here as well, matching the copy loop.
                            if (localpath.IndexOf("Thumbs.db") < 0)
                            {
                                // With port 54215, local files under the fax Inbox and SentItems
                                // folders and the m2f INBOX and fax folders are kept, even when
                                // the server does not list them.
                                if (Hikari_FAX_Denwa_CTI.Properties.Settings.Default.svr_copy_sc_port == "54215"
                                    && (localpath.IndexOf("\\fax\\Inbox\\") >= 0 || localpath.IndexOf("\\fax\\SentItems\\") >= 0 || localpath.IndexOf("\\m2f\\INBOX\\") >= 0 || localpath.IndexOf("\\m2f\\fax\\") >= 0))
                                {
                                    //PHC設定時は対象としない
                                }
                                else
                                {
                                    // This cpath is a relative form used only for the lookup
                                    // below. It starts with a backslash and the server's folder
                                    // name.
                                    String cpath = "";
                                    if (Hikari_FAX_Denwa_CTI.Properties.Settings.Default.svr_copy_sc_port == "55315")
                                    {
                                        // Example: "<Documents>\Hikari FAX Denwa CTI\fax\a.tif"
                                        // becomes "\Hikari FAX Denwa CTI\fax\a.tif". That text is
                                        // a substring of the listed server path "...\Hikari FAX
                                        // Denwa CTI\fax\a.tif", so the local file is kept.
                                        cpath = "\\Hikari FAX Denwa CTI" + localpath.Substring(localpath.IndexOf("Hikari FAX Denwa CTI")).Replace("Hikari FAX Denwa CTI", "");
                                    }
                                    else
                                    {
                                        // The local folder name is mapped back to the server's
                                        // phone folder name, so the lookup against the listing
                                        // compares like with like.
                                        cpath = "\\Hikari Denwa CTI" + localpath.Substring(localpath.IndexOf("Hikari FAX Denwa CTI")).Replace("Hikari FAX Denwa CTI", "");
                                    }
                                    // The match is a substring LIKE against the listing's path
                                    // column, with single quotes doubled for the filter syntax.
                                    // Because it is a substring match, a server file whose path
                                    // contains this one, such as "a.tif.bak" containing "a.tif",
                                    // also keeps the local file. Brackets, % and * in names are
                                    // not escaped and keep their DataTable.Select meaning.
                                    DataRow[] st = dt.Select("path like '%" + cpath.Replace("'", "''") + "%'");
                                    // No listing row matched, so the file is treated as gone from
                                    // the server.
                                    if (st.Length == 0)
                                    {
                                        // The existence check avoids an exception for a file that
                                        // was removed after the snapshot was taken.
                                        if (File.Exists(localpath) == true)
                                        {
                                            // Only the file is removed. Folders emptied this way
                                            // stay in place.
                                            File.Delete(localpath);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                ((ICommunicationObject)client).Close();
                ((ICommunicationObject)client2).Close();

                // This marks the end of the file phase. The label change is the user's only sign
                // that the imports have begun.
                this.Invoke(new MethodInvoker(delegate
                {
                    label1.Text = "コピーしたファイルから必要なデータをインポートしています。";
                    // When the copy phase was skipped, Maximum still holds whatever value it had
                    // before, and the bar simply jumps to full.
                    progressBar1.Value = progressBar1.Maximum;
                }));

                //---------------------ファイルのコピー完了-----------------

                //アプリで使うデータベースファイル
                String db_file_name = "";
                // The backup file name follows the port: 55315 reads hd_fax_cti.sdf and any other
                // port reads hd_cti.sdf, both under <Documents>\Hikari FAX Denwa CTI\db_backup.
                if (Hikari_FAX_Denwa_CTI.Properties.Settings.Default.svr_copy_sc_port == "55315")
                {
                    db_file_name = "hd_fax_cti.sdf";
                }
                else
                {
                    db_file_name = "hd_cti.sdf";
                }
                // The imports run in a fixed sequence and each one commits its own transaction. A
                // later one failing does not undo earlier tables. The bool each returns is not
                // checked here; only read_setting_from_DB decides the failure dialog.
                CopyData_kokyaku_from_BackupDB_to_CurrentDB(db_file_name);
                // Each import returns false without touching the local table when the backup
                // database file is missing.
                CopyData_taiou_rireki_from_BackupDB_to_CurrentDB(db_file_name);
                // m_status has no version gate and is imported for every port.
                CopyData_status_from_BackupDB_to_CurrentDB(db_file_name);
                // For any port other than 55315, this import also opens a modal dialog after its
                // commit, so the run pauses here until that dialog is closed.
                CopyData_tyakushinRireki_from_BackupDB_to_CurrentDB(db_file_name);
                // mail_rireki is imported for every port. The second and third mail history tables
                // are imported only in the 55315 block below.
                CopyData_mail1_Rireki_from_BackupDB_to_CurrentDB(db_file_name);
                // Settings are merged before read_setting_from_DB reloads them into the
                // application settings. That reload reads the local database, so it must come
                // after this call.
                CopyData_setting_from_BackupDB_to_CurrentDB(db_file_name);
                // M_SOUSHIN_BUNSHO is replaced for every port. Its _FAX, _TOAST, _LINE and
                // _FAX_LINE variants follow in the port-specific blocks.
                CopyData_setting_message_from_BackupDB_to_CurrentDB(db_file_name);
                // m_gaisen is replaced for every port, with its id written as an unquoted number.
                CopyData_gaisen_from_BackupDB_to_CurrentDB(db_file_name);
                // The imports in this block run only for 55315, so their tables are read only from
                // hd_fax_cti.sdf.
                if (Hikari_FAX_Denwa_CTI.Properties.Settings.Default.svr_copy_sc_port == "55315")
                {
                    //FAXアプリのみ必要なデータ
                    CopyData_faxRireki_from_BackupDB_to_CurrentDB(db_file_name);
                    // Each import here commits on its own. A failure inside one shows its message
                    // and returns false, while the tables before and after it are still imported.
                    CopyData_m2fRireki_from_BackupDB_to_CurrentDB(db_file_name);
                    CopyData_m2f_SoushinsyaInfo_from_BackupDB_to_CurrentDB(db_file_name);
                    CopyData_mail2_Rireki_from_BackupDB_to_CurrentDB(db_file_name);
                    CopyData_mail3_Rireki_from_BackupDB_to_CurrentDB(db_file_name);
                    CopyData_setting_message_fax_from_BackupDB_to_CurrentDB(db_file_name);
                    CopyData_setting_message_toast_from_BackupDB_to_CurrentDB(db_file_name);
                    // m_client_access is replaced whole from the backup, so a client entry that
                    // exists only locally is removed.
                    CopyData_ca_from_BackupDB_to_CurrentDB(db_file_name);

                    // The two template tables imported here are reached only for 55315. Nothing
                    // for them runs on any other port.
                    CopyData_setting_message_line_from_BackupDB_to_CurrentDB(db_file_name);
                    CopyData_setting_message_fax_line_from_BackupDB_to_CurrentDB(db_file_name);
                }
                else
                {
                    //電話アプリのみ必要なデータ
                    if (Hikari_FAX_Denwa_CTI.Properties.Settings.Default.svr_copy_sc_port == "54215" && dbver >= 3.0)
                    {
                        // The toast-template import runs for 54215 only when dbver is at least
                        // 3.0. For example, dbver 2.9 skips it, and the local toast templates stay
                        // as they were.
                        CopyData_setting_message_toast_from_BackupDB_to_CurrentDB(db_file_name);
                    }
                }

                // This reloads the application settings from the merged local setting row and
                // persists them.
                if (read_setting_from_DB() == false)
                {
                    // Reached when the settings reload fails, for example when the local setting
                    // table has no row '01' or lacks a column it reads. Imports that already
                    // committed stay committed.
                    Logs_MessageBox.Show("CTIサーバーからのデータコピー処理に失敗しました。",
                        "エラー",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    Cursor.Current = Cursors.Default;
                    // Close runs on the UI thread through Invoke. endStatus is still false on this
                    // exit.
                    this.Invoke(new MethodInvoker(delegate { Close(); }));
                    return;
                }
                // Reached only after the reload returned true, whatever the individual imports
                // returned.
                Cursor.Current = Cursors.Default;
                // endStatus is the flag the caller can read after the form closes to tell a
                // completed copy from a cancelled or failed one.
                endStatus = true;
                // Invoke waits until Close has run on the UI thread, and then the worker returns
                // from DoWork.
                this.Invoke(new MethodInvoker(delegate { Close(); }));
            }
            catch (System.Exception ex)
            {
                // Errors are told apart by matching fragments of the localized exception message
                // text. The text must match the runtime's Japanese messages, and on any other UI
                // language every case falls through to the generic dialog.
                if (ex.Message.IndexOf("メッセージを受信できる") >= 0 &&
                    ex.Message.IndexOf("でリッスンしているエンドポイントがありませんでした") >= 0 &&
                    ex.Message.IndexOf("アドレスまたは SOAP アクションが正しくない場合に発生します") >= 0)
                {
                    // Each recognized case picks one of two wordings by the same port test as the
                    // URL: the 55315 text, or the text for any other port.
                    if (Hikari_FAX_Denwa_CTI.Properties.Settings.Default.svr_copy_sc_port == "55315")
                    {
                        // The service is named as not installed or not started. One case covers
                        // both, because both leave no listener at the address.
                        Logs_MessageBox.Show("ひかりFAX電話CTIスマートコネクトがインストールされていないか、\r\nサービスが開始されていないため、サーバー間コピー処理は完了できませんでした。",
                            "エラー",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Stop);
                    }
                    else
                    {
                        Logs_MessageBox.Show("ひかり電話ＣＴＩスマートコネクトがインストールされていないか、\r\nサービスが開始されていないため、サーバー間コピー処理は完了できませんでした。",
                            "エラー",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Stop);
                    }
                }
                else if (ex.Message.IndexOf("EndpointDispatcher で ContractFilter が一致していないため") >= 0 &&
                    ex.Message.IndexOf("受信側で処理できません。この原因としては、") >= 0 &&
                    ex.Message.IndexOf("送信側と受信側に同じコントラクトおよび") >= 0)
                {
                    // Matched when a service answers at the address but rejects the action, which
                    // is how WCF reports a client contract that the endpoint does not expose.
                    if (Hikari_FAX_Denwa_CTI.Properties.Settings.Default.svr_copy_sc_port == "55315")
                    {
                        Logs_MessageBox.Show("CTIサーバーのひかりFAX電話CTIスマートコネクトが古いバージョンです。\r\n新しいバージョンに更新してください。",
                            "エラー",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Stop);
                    }
                    else
                    {
                        Logs_MessageBox.Show("CTIサーバーのひかり電話ＣＴＩスマートコネクトが古いバージョンです。\r\n新しいバージョンに更新してください。",
                            "エラー",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Stop);
                    }
                }
                else if (ex.Message.IndexOf("要求チャネルは") >= 0 &&
                    ex.Message.IndexOf("タイムアウト") >= 0 &&
                    ex.Message.IndexOf("Binding") >= 0)
                {
                    // Matched for a request-channel timeout, such as a GetItem or GetStream call
                    // that runs past the binding's send timeout.
                    if (Hikari_FAX_Denwa_CTI.Properties.Settings.Default.svr_copy_sc_port == "55315")
                    {
                        Logs_MessageBox.Show("ひかりFAX電話CTIスマートコネクトによる通信がタイムアウトしました。",
                            "エラー",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Stop);
                    }
                    else
                    {
                        Logs_MessageBox.Show("ひかり電話ＣＴＩスマートコネクトによる通信がタイムアウトしました。",
                            "エラー",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Stop);
                    }
                }
                else if (ex.Message.IndexOf("StartIndex の値を 0 より小さくすることはできません。") >= 0)
                {
                    // This text comes from any Substring with a negative start anywhere in the try
                    // block. The two localpath branches can raise it too, not only the re-rooting
                    // step.
                    if (Hikari_FAX_Denwa_CTI.Properties.Settings.Default.svr_copy_sc_port == "55315")
                    {
                        Logs_MessageBox.Show("ひかりFAX電話CTIのCTIサーバーに接続しようとして拒否されました。",
                            "エラー",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Stop);
                    }
                    else
                    {
                        Logs_MessageBox.Show("ひかり電話ＣＴＩのCTIサーバーに接続しようとして拒否されました。",
                            "エラー",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Stop);
                    }
                }
                else
                {
                    // The raw message is shown unchanged, so its wording depends on the runtime's
                    // language.
                    Logs_MessageBox.Show(ex.Message,
                        "エラー",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Stop);
                }

                // The cursor is reset on this failure path before the form closes.
                Cursor.Current = Cursors.Default;
                // Every failure closes the form with endStatus still false.
                this.Invoke(new MethodInvoker(delegate { Close(); }));
            }

        }

        // FAXサーバーのDBバージョン取得完了後
        public void sql_query_callback()
        {

            // This method and the worker read the same receive_jsondata field. It must hold the
            // version reply when this method runs and the listing reply when the worker runs.
            string json_data = ((Main)Owner).fps.receive_jsondata;
            // Empty text shows the version failure message, and no listing request is sent.
            if (!string.IsNullOrEmpty(json_data))
            {
                // JSON_to_DataTable returns an empty table when parsing fails, which falls to the
                // failure message below. If the text parses but has no table named データ, dt is null
                // and dt.Rows throws out of this method.
                DataTable dt = JSON_to_DataTable(json_data);
                // Only the VERSION value of the first row is used. Any further rows are ignored.
                if (dt.Rows.Count > 0)
                {
                    //確認が終わったら、FAXサーバーのデータをコピーする。
                    //④FAXサーバーにコピー対象ファイル一覧を取得する。(今回の場合は、すべて子フォルダ含めすべてのファイルを取得してしまう)

                    String txt = dt.Rows[0]["VERSION"].ToString();
                    // This runs on the thread the owner's socket helper calls back on, and label1
                    // is set directly with no Invoke.
                    label1.Text = "CTIサーバーにコピーするファイルを問い合わせています。";
                    // A version starting with "FAX" always asks for the full folder listing. In
                    // that case dbver stays at its earlier value, 0 on a new form.
                    if (txt.StartsWith("FAX"))
                    {
                        ((Main)Owner).fps.textBoxWrite.Text = "[CHK_CTI_FOLDER_ALL]";
                        ((Main)Owner).fps.SendStringData();
                    }
                    else
                    {
                        // The prefix "FAX" and the suffix "-CL" are stripped before parsing. For
                        // example, "3.4-CL" gives dbver 3.4. That value gates the newer columns in
                        // the m_kokyaku, tyakushin_rireki and setting imports. TryParse uses the
                        // current culture's decimal separator.
                        bool chk = double.TryParse(txt.Replace("FAX", "").Replace("-CL", ""), out dbver);
                        // After a failed parse dbver is 0, but no request is sent, so that value
                        // picks no listing here.
                        if (chk)
                        {
                            // Databases below 3.0 get the narrower listing request.
                            // get_File_Ichiran drops the mail folders for that request name.
                            if (dbver >= 3.0)
                            {
                                ((Main)Owner).fps.textBoxWrite.Text = "[CHK_CTI_FOLDER_ALL]";
                                ((Main)Owner).fps.SendStringData();
                            }
                            else
                            {
                                ((Main)Owner).fps.textBoxWrite.Text = "[CHK_CTI_FOLDER]";
                                ((Main)Owner).fps.SendStringData();
                            }
                        }
                        else
                        {
                            // Three separate cases share this wording: a version that does not
                            // parse as a number here, a reply table with no rows, and a reply with
                            // no text at all.
                            Logs_MessageBox.Show("CTIサーバーのDBバージョン取得に失敗しました。",
                            "エラー",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Hand);
                        }
                    }
                }
                else
                {
                    // Reached when the reply parsed to a table with no rows.
                    Logs_MessageBox.Show("CTIサーバーのDBバージョン取得に失敗しました。",
                        "エラー",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Hand);
                }
            }
            else
            {
                // Reached when there was no reply text at all.
                Logs_MessageBox.Show("CTIサーバーのDBバージョン取得に失敗しました。",
                    "エラー",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Hand);
            }
        }

        //パスが指定フォルダ配下にあるか確認する
        private static bool IsPathInFolder(string path, string folder)
        {
            // GetFullPath resolves ".." and "." segments, so the prefix test sees the real target.
            string full = Path.GetFullPath(path);
            // Example: folder "C:\D\Hikari FAX Denwa CTI" becomes the root "C:\D\Hikari FAX Denwa
            // CTI\". The added separator stops a sibling such as "C:\D\Hikari FAX Denwa
            // CTI2\a.tif" from matching, and the folder path itself, with no trailing separator,
            // does not match either.
            string root = Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            // The comparison ignores case, which suits Windows paths where "C:\Docs" and "c:\docs"
            // name the same folder.
            return full.StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }

        //Streamからファイルへ保存
        public static void DownloadFileTo(Stream stm, string fileName)
        {
            // FileStream does not create missing folders, so a server file in a new subfolder gets
            // its folder first.
            Directory.CreateDirectory(Path.GetDirectoryName(fileName));
            // FileMode.Create replaces any existing file from byte zero. The using block closes
            // the file even when a read from the stream throws.
            using (FileStream fs = new FileStream(fileName, FileMode.Create, FileAccess.Write))
            {
                int len;
                // Example with a 1 KB buffer: if each read fills the buffer, a 3000-byte file
                // arrives as reads of 1024, 1024 and 952 bytes, and a fourth read of 0 ends the
                // loop.
                byte[] buf = new byte[1024];
                // Read returning 0 marks the end of the stream. Partial reads are written with
                // their actual length only.
                while ((len = stm.Read(buf, 0, buf.Length)) > 0)
                    fs.Write(buf, 0, len);
            }
        }

        //JSON形式文字をデータテーブル型へ変換する。
        public DataTable JSON_to_DataTable(String text)
        {
            // Starts as null. The success path can still return null when the deserialized set has
            // no table named データ.
            DataTable jsonIchiran = null;
            try
            {
                // Newtonsoft.Json builds a DataSet from a JSON object whose property names are
                // table names and whose values are arrays of row objects.
                System.Data.DataSet ds = Newtonsoft.Json.JsonConvert.DeserializeObject<System.Data.DataSet>(text);
                // Looking a table up by name returns null rather than throwing when the name is
                // missing.
                jsonIchiran = ds.Tables["データ"];
            }
            catch (System.Exception)
            {
                // Any parse failure yields an empty table with the same name, so callers see zero
                // rows instead of an exception.
                jsonIchiran = new DataTable("データ");
            }
            return jsonIchiran;
        }

        //ローカルのファイル情報一覧を作成
        private DataTable get_File_Ichiran(String path, String text)
        {
            // Null is returned only from the catch, and only after a message has been shown.
            DataTable ft_dataTable = null;

            try
            {
                //ローカルに存在するファイル一覧を取得し、サーバーのファイル一覧と突き合わせをおこなう。
                DirectoryInfo diInfo = new DirectoryInfo(path);
                //指定したパスの、すべてのファイルを取得する
                //IEnumerable<FileInfo>で列挙する
                IEnumerable<FileInfo> fileLists = diInfo.EnumerateFiles("*", System.IO.SearchOption.AllDirectories);

                //作成
                DataTable dtCreateDataTable = new DataTable("データ");
                // The table sits inside a DataSet, and Tables[0] of that set, the same table, is
                // what the method returns.
                DataSet dataset = new DataSet();
                dataset.Tables.Add(dtCreateDataTable);
                // These are the same column names the copy loop reads from the server listing:
                // path, cre_date, upd_date, acc_date and length.
                dtCreateDataTable.Columns.Add("id", Type.GetType("System.Int32"));
                dtCreateDataTable.Columns.Add("path", Type.GetType("System.String"));
                dtCreateDataTable.Columns.Add("cre_date", Type.GetType("System.DateTime"));
                dtCreateDataTable.Columns.Add("upd_date", Type.GetType("System.DateTime"));
                dtCreateDataTable.Columns.Add("acc_date", Type.GetType("System.DateTime"));
                // length is Int64, so a file of any size fits.
                dtCreateDataTable.Columns.Add("length", Type.GetType("System.Int64"));
                // id is a running counter used only as the primary key. Skipped mail files do not
                // use up a number.
                dtCreateDataTable.PrimaryKey = new System.Data.DataColumn[] {
                    dtCreateDataTable.Columns["id"],
                };

                int i = 0;
                // EnumerateFiles is lazy. An access error on a subfolder surfaces during this loop
                // and lands in the same catch, which discards the whole list.
                foreach (FileInfo f in fileLists)
                {
                    // StartsWith is used, so "[CHK_CTI_FOLDER_ALL]" also starts with
                    // "[CHK_CTI_FOLDER" but not with "[CHK_CTI_FOLDER]", because of the closing
                    // bracket. Only the exact narrow request name filters out the mail folders.
                    if (text.StartsWith("[CHK_CTI_FOLDER]"))
                    {
                        //上記サーバー側ファイル一覧取得でバージョンに関わらず送っているので、ローカルファイルでも対象外にする。
                        if (f.FullName.IndexOf("\\mail\\") >= 0 ||
                            f.FullName.IndexOf("\\mail2\\") >= 0 ||
                            f.FullName.IndexOf("\\mail3\\") >= 0)
                        {
                            continue;
                        }
                    }
                    DataRow drow = dtCreateDataTable.NewRow();
                    drow["id"] = i;
                    // Slashes become backslashes so that these paths use the same separators as
                    // the server listing after its own replacement.
                    drow["path"] = f.FullName.Replace('/', '\\');
                    drow["cre_date"] = f.CreationTime;
                    // The removal pass reads only the path column. The time and length columns are
                    // filled for completeness of the row.
                    drow["upd_date"] = f.LastWriteTime;
                    drow["acc_date"] = f.LastAccessTime;
                    drow["length"] = f.Length;
                    dtCreateDataTable.Rows.Add(drow);
                    i++;
                }
                ft_dataTable = dataset.Tables[0];

            }
            catch (System.Exception ex)
            {
                // The message is shown from whatever thread calls this method. In this form, the
                // caller is the worker.
                Logs_MessageBox.Show(ex.Message,
                    "エラー",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Hand);
                ft_dataTable = null;
            }

            return ft_dataTable;
        }

        //CTIサーバーのDBバージョン取得依頼
        private void WCF_Connect_Shown(object sender, EventArgs e)
        {
            // Shown sends the version query. The rest of the flow continues in sql_query_callback
            // when the reply arrives, and the worker starts only when the Start button is pressed.
            this.Cursor = Cursors.WaitCursor;
            // Shown runs on the UI thread, so the label and cursor are set directly here. The
            // reply to the fixed query must carry a VERSION column for sql_query_callback to read.
            label1.Text = "CTIサーバーにDBバージョンを問い合わせています。";
            ((Main)Owner).fps.textBoxWrite.Text = "[SQL_QUERY]SELECT VERSION FROM M_DB_VER WHERE ID = '01'";
            ((Main)Owner).fps.SendStringData();
        }

        /// <summary>
        /// Each CopyData method replaces one local table with the rows of the same table in the
        /// downloaded backup database, db_backup\&lt;db_file_name&gt;. It reads over conn1, the
        /// backup, and writes over conn2, the local application database, in a single transaction.
        /// The result is all rows or none, and it returns true only after the commit.
        /// </summary>
        private bool CopyData_kokyaku_from_BackupDB_to_CurrentDB(string db_file_name)
        {
            // Starts false and is set true only after Commit, so every early exit reports failure.
            bool result = false;
            String mypicpath = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            // Example: with db_file_name "hd_cti.sdf" this is <Documents>\Hikari FAX Denwa
            // CTI\db_backup\hd_cti.sdf. The download phase writes it there when the server lists
            // it under db_backup.
            string connection_db = mypicpath + "\\Hikari FAX Denwa CTI\\db_backup\\" + db_file_name;
            if (!File.Exists(connection_db))
            {
                // A missing backup returns false without a message, unlike the failures inside the
                // try, which show one.
                return false;
            }
            SqlCeConnection conn1 = new SqlCeConnection("Data Source="
                + connection_db);
            // Both Open calls sit outside the try, so a failure to open either database escapes to
            // the worker's catch instead of this method's message box.
            conn1.Open();
            SqlCeConnection conn2 = new SqlCeConnection(
                Hikari_FAX_Denwa_CTI.Properties.Settings.Default.App_Data);
            // conn2 is the local database named by the App_Data setting. Every change this method
            // makes goes through it.
            conn2.Open();

            // Only the writing connection is in a transaction. The backup database is only read.
            SqlCeTransaction transactionScope = conn2.BeginTransaction();
            // One command object is reused for the DELETE and for every INSERT. Setting
            // CommandText replaces the statement, while the @rownum parameter added below stays
            // attached.
            SqlCeCommand command = conn2.CreateCommand();
            command.Transaction = transactionScope;
            try
            {
                // 2. データテーブルにデータを読み込む
                string selectColumn = "SELECT * FROM m_kokyaku";
                DataSet ds = new DataSet();
                using (var da = new SqlCeDataAdapter(selectColumn, conn1))
                {
                    // A successful Fill creates Tables[0] with the backup's columns even when no
                    // rows come back, so Tables[0] can be read below without a null check.
                    da.Fill(ds);
                    da.Dispose();
                }

                //CTIサーバーのm_kokyakuと同じ、ローカル上のm_kokyakuを削除する
                command.CommandText = "DELETE FROM m_kokyaku";
                // The delete runs before any insert and inside the transaction. An empty backup
                // table leaves the local table empty after the commit, and a failed insert brings
                // the deleted rows back on rollback.
                command.ExecuteNonQuery();

                if (ds.Tables[0].Rows.Count > 0)
                {
                    SqlCeParameter param;
                    // rownum is bound as an 8-byte binary parameter and not written inline,
                    // because sql_atai can only render text and numbers.
                    param = new SqlCeParameter("@rownum", SqlDbType.VarBinary,
                                    8);
                    // The parameter is added once, outside the loop. Each row only assigns its
                    // Value.
                    command.Parameters.Add(param);

                    // Rows are inserted in the order Fill returned them.
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        // The FAX service, and the phone service at database 3.0 or higher, carry
                        // the pdf1 to pdf3 columns in the backup. Older phone backups have no such
                        // columns, and reading them would throw, so the other branch writes empty
                        // strings.
                        if (Hikari_FAX_Denwa_CTI.Properties.Settings.Default.svr_copy_sc_port == "55315" ||
                           (Hikari_FAX_Denwa_CTI.Properties.Settings.Default.svr_copy_sc_port == "54215" && dbver >= 3.0))
                        {
                            // id uses mode 2 and goes in unquoted, so it must be numeric text or
                            // blank. s_date uses mode 3 and goes in as quoted text, which the
                            // local database must be able to read as its column type.
                            command.CommandText = "INSERT m_kokyaku (\r\n" +
                                "id,\r\n" +
                                "name,\r\n" +
                                "name_kana,\r\n" +
                                "s_date,\r\n" +
                                "sex,\r\n" +
                                "corp_name,\r\n" +
                                "corp_name_kana,\r\n" +
                                "busyo,\r\n" +
                                "yakusyoku,\r\n" +
                                "renrakusaki,\r\n" +
                                "renraku_houhou,\r\n" +
                                "biko,\r\n" +
                                "yubin_no,\r\n" +
                                "jyusho1,\r\n" +
                                "jyusho2,\r\n" +
                                "tel1,\r\n" +
                                "tel2,\r\n" +
                                "tel3,\r\n" +
                                "fax,\r\n" +
                                "mobile,\r\n" +
                                "ip_tel,\r\n" +
                                "email,\r\n" +
                                "url,\r\n" +
                                "pict_file,\r\n" +
                                "tegakimemo1,\r\n" +
                                "tegakimemo2,\r\n" +
                                "tegakimemo3,\r\n" +
                                "gazoutemp1,\r\n" +
                                "gazoutemp2,\r\n" +
                                "gazoutemp3,\r\n" +
                                "pdf1,\r\n" +
                                "pdf2,\r\n" +
                                "pdf3,\r\n" +
                                "rownum\r\n" +
                                ") VALUES (" +
                                sql_atai(ds.Tables[0].Rows[i]["id"].ToString(), 2) + ",\r\n" +
                                sql_atai(ds.Tables[0].Rows[i]["name"].ToString(), 1) + ",\r\n" +
                                sql_atai(ds.Tables[0].Rows[i]["name_kana"].ToString(), 1) + ",\r\n" +
                                sql_atai(ds.Tables[0].Rows[i]["s_date"].ToString(), 3) + ",\r\n" +
                                sql_atai(ds.Tables[0].Rows[i]["sex"].ToString(), 1) + ",\r\n" +
                                sql_atai(ds.Tables[0].Rows[i]["corp_name"].ToString(), 1) + ",\r\n" +
                                sql_atai(ds.Tables[0].Rows[i]["corp_name_kana"].ToString(), 1) + ",\r\n" +
                                sql_atai(ds.Tables[0].Rows[i]["busyo"].ToString(), 1) + ",\r\n" +
                                sql_atai(ds.Tables[0].Rows[i]["yakusyoku"].ToString(), 1) + ",\r\n" +
                                sql_atai(ds.Tables[0].Rows[i]["renrakusaki"].ToString(), 1) + ",\r\n" +
                                sql_atai(ds.Tables[0].Rows[i]["renraku_houhou"].ToString(), 1) + ",\r\n" +
                                sql_atai(ds.Tables[0].Rows[i]["biko"].ToString(), 1) + ",\r\n" +
                                sql_atai(ds.Tables[0].Rows[i]["yubin_no"].ToString(), 1) + ",\r\n" +
                                sql_atai(ds.Tables[0].Rows[i]["jyusho1"].ToString(), 1) + ",\r\n" +
                                sql_atai(ds.Tables[0].Rows[i]["jyusho2"].ToString(), 1) + ",\r\n" +
                                sql_atai(ds.Tables[0].Rows[i]["tel1"].ToString(), 1) + ",\r\n" +
                                sql_atai(ds.Tables[0].Rows[i]["tel2"].ToString(), 1) + ",\r\n" +
                                sql_atai(ds.Tables[0].Rows[i]["tel3"].ToString(), 1) + ",\r\n" +
                                sql_atai(ds.Tables[0].Rows[i]["fax"].ToString(), 1) + ",\r\n" +
                                sql_atai(ds.Tables[0].Rows[i]["mobile"].ToString(), 1) + ",\r\n" +
                                sql_atai(ds.Tables[0].Rows[i]["ip_tel"].ToString(), 1) + ",\r\n" +
                                sql_atai(ds.Tables[0].Rows[i]["email"].ToString(), 1) + ",\r\n" +
                                sql_atai(ds.Tables[0].Rows[i]["url"].ToString(), 1) + ",\r\n" +
                                sql_atai(ds.Tables[0].Rows[i]["pict_file"].ToString(), 1) + ",\r\n" +
                                sql_atai(ds.Tables[0].Rows[i]["tegakimemo1"].ToString(), 1) + ",\r\n" +
                                sql_atai(ds.Tables[0].Rows[i]["tegakimemo2"].ToString(), 1) + ",\r\n" +
                                sql_atai(ds.Tables[0].Rows[i]["tegakimemo3"].ToString(), 1) + ",\r\n" +
                                sql_atai(ds.Tables[0].Rows[i]["gazoutemp1"].ToString(), 1) + ",\r\n" +
                                sql_atai(ds.Tables[0].Rows[i]["gazoutemp2"].ToString(), 1) + ",\r\n" +
                                sql_atai(ds.Tables[0].Rows[i]["gazoutemp3"].ToString(), 1) + ",\r\n" +
                                sql_atai(ds.Tables[0].Rows[i]["pdf1"].ToString(), 1) + ",\r\n" +
                                sql_atai(ds.Tables[0].Rows[i]["pdf2"].ToString(), 1) + ",\r\n" +
                                sql_atai(ds.Tables[0].Rows[i]["pdf3"].ToString(), 1) + ",\r\n" +
                                "@rownum\r\n" +
                                ")\r\n";

                            // rownum is passed as the backup row's own value, so the local row
                            // carries the same bytes. A null rownum goes in as DBNull.
                            command.Parameters["@rownum"].Value = ds.Tables[0].Rows[i]["rownum"];
                            command.ExecuteNonQuery();
                        }
                        else
                        {
                            // This branch fills pdf1 to pdf3 with empty strings instead of reading
                            // them from the backup row.
                            command.CommandText = "INSERT m_kokyaku (\r\n" +
                                "id,\r\n" +
                                "name,\r\n" +
                                "name_kana,\r\n" +
                                "s_date,\r\n" +
                                "sex,\r\n" +
                                "corp_name,\r\n" +
                                "corp_name_kana,\r\n" +
                                "busyo,\r\n" +
                                "yakusyoku,\r\n" +
                                "renrakusaki,\r\n" +
                                "renraku_houhou,\r\n" +
                                "biko,\r\n" +
                                "yubin_no,\r\n" +
                                "jyusho1,\r\n" +
                                "jyusho2,\r\n" +
                                "tel1,\r\n" +
                                "tel2,\r\n" +
                                "tel3,\r\n" +
                                "fax,\r\n" +
                                "mobile,\r\n" +
                                "ip_tel,\r\n" +
                                "email,\r\n" +
                                "url,\r\n" +
                                "pict_file,\r\n" +
                                "tegakimemo1,\r\n" +
                                "tegakimemo2,\r\n" +
                                "tegakimemo3,\r\n" +
                                "gazoutemp1,\r\n" +
                                "gazoutemp2,\r\n" +
                                "gazoutemp3,\r\n" +
                                "pdf1,\r\n" +
                                "pdf2,\r\n" +
                                "pdf3,\r\n" +
                                "rownum\r\n" +
                                ") VALUES (" +
                                sql_atai(ds.Tables[0].Rows[i]["id"].ToString(), 2) + ",\r\n" +
                                sql_atai(ds.Tables[0].Rows[i]["name"].ToString(), 1) + ",\r\n" +
                                sql_atai(ds.Tables[0].Rows[i]["name_kana"].ToString(), 1) + ",\r\n" +
                                sql_atai(ds.Tables[0].Rows[i]["s_date"].ToString(), 3) + ",\r\n" +
                                sql_atai(ds.Tables[0].Rows[i]["sex"].ToString(), 1) + ",\r\n" +
                                sql_atai(ds.Tables[0].Rows[i]["corp_name"].ToString(), 1) + ",\r\n" +
                                sql_atai(ds.Tables[0].Rows[i]["corp_name_kana"].ToString(), 1) + ",\r\n" +
                                sql_atai(ds.Tables[0].Rows[i]["busyo"].ToString(), 1) + ",\r\n" +
                                sql_atai(ds.Tables[0].Rows[i]["yakusyoku"].ToString(), 1) + ",\r\n" +
                                sql_atai(ds.Tables[0].Rows[i]["renrakusaki"].ToString(), 1) + ",\r\n" +
                                sql_atai(ds.Tables[0].Rows[i]["renraku_houhou"].ToString(), 1) + ",\r\n" +
                                sql_atai(ds.Tables[0].Rows[i]["biko"].ToString(), 1) + ",\r\n" +
                                sql_atai(ds.Tables[0].Rows[i]["yubin_no"].ToString(), 1) + ",\r\n" +
                                sql_atai(ds.Tables[0].Rows[i]["jyusho1"].ToString(), 1) + ",\r\n" +
                                sql_atai(ds.Tables[0].Rows[i]["jyusho2"].ToString(), 1) + ",\r\n" +
                                sql_atai(ds.Tables[0].Rows[i]["tel1"].ToString(), 1) + ",\r\n" +
                                sql_atai(ds.Tables[0].Rows[i]["tel2"].ToString(), 1) + ",\r\n" +
                                sql_atai(ds.Tables[0].Rows[i]["tel3"].ToString(), 1) + ",\r\n" +
                                sql_atai(ds.Tables[0].Rows[i]["fax"].ToString(), 1) + ",\r\n" +
                                sql_atai(ds.Tables[0].Rows[i]["mobile"].ToString(), 1) + ",\r\n" +
                                sql_atai(ds.Tables[0].Rows[i]["ip_tel"].ToString(), 1) + ",\r\n" +
                                sql_atai(ds.Tables[0].Rows[i]["email"].ToString(), 1) + ",\r\n" +
                                sql_atai(ds.Tables[0].Rows[i]["url"].ToString(), 1) + ",\r\n" +
                                sql_atai(ds.Tables[0].Rows[i]["pict_file"].ToString(), 1) + ",\r\n" +
                                sql_atai(ds.Tables[0].Rows[i]["tegakimemo1"].ToString(), 1) + ",\r\n" +
                                sql_atai(ds.Tables[0].Rows[i]["tegakimemo2"].ToString(), 1) + ",\r\n" +
                                sql_atai(ds.Tables[0].Rows[i]["tegakimemo3"].ToString(), 1) + ",\r\n" +
                                sql_atai(ds.Tables[0].Rows[i]["gazoutemp1"].ToString(), 1) + ",\r\n" +
                                sql_atai(ds.Tables[0].Rows[i]["gazoutemp2"].ToString(), 1) + ",\r\n" +
                                sql_atai(ds.Tables[0].Rows[i]["gazoutemp3"].ToString(), 1) + ",\r\n" +
                                "'',\r\n" +
                                "'',\r\n" +
                                "'',\r\n" +
                                "@rownum\r\n" +
                                ")\r\n";

                            // rownum is passed the same way as in the first branch.
                            command.Parameters["@rownum"].Value = ds.Tables[0].Rows[i]["rownum"];
                            command.ExecuteNonQuery();
                        }
                    }
                }

                // 3. コミットしてトランザクションを終了する
                transactionScope.Commit();
                result = true;
            }
            catch (Exception ex)
            {
                // 4. 失敗した場合はトランザクションをロールバックする
                transactionScope.Rollback();
                // Any failure is shown to the user and reported as false. The caller does not stop
                // on it.
                Logs_MessageBox.Show(ex.Message,
                    "エラー",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Hand);
                result = false;
            }
            finally
            {
                if (conn2 != null)
                {
                    conn2.Close();
                }
                if (conn1 != null)
                {
                    conn1.Close();
                }
            }

            return result;

        }
        private bool CopyData_taiou_rireki_from_BackupDB_to_CurrentDB(string db_file_name)
        {
            // Same shape as the m_kokyaku import: check the backup file, open both databases, then
            // delete and reinsert inside one transaction.
            bool result = false;
            String mypicpath = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            string connection_db = mypicpath + "\\Hikari FAX Denwa CTI\\db_backup\\" + db_file_name;
            if (!File.Exists(connection_db))
            {
                return false;
            }

            // conn1 opens the downloaded backup file directly by its path.
            SqlCeConnection conn1 = new SqlCeConnection("Data Source="
                + connection_db);
            conn1.Open();
            SqlCeConnection conn2 = new SqlCeConnection(
                Hikari_FAX_Denwa_CTI.Properties.Settings.Default.App_Data);
            conn2.Open();

            // The rollback in the catch also undoes the DELETE below, so a failed import keeps the
            // old taiou_rireki rows.
            SqlCeTransaction transactionScope = conn2.BeginTransaction();
            SqlCeCommand command = conn2.CreateCommand();
            command.Transaction = transactionScope;
            try
            {
                // 2. データテーブルにデータを読み込む
                string selectColumn = "SELECT * FROM taiou_rireki";
                DataSet ds = new DataSet();
                using (var da = new SqlCeDataAdapter(selectColumn, conn1))
                {
                    da.Fill(ds);
                    da.Dispose();
                }

                // taiou_rireki is replaced whole. id goes in as quoted text here, not as a number.
                command.CommandText = "DELETE FROM taiou_rireki";
                command.ExecuteNonQuery();

                if (ds.Tables[0].Rows.Count > 0)
                {
                    SqlCeParameter param;
                    // taiou_rireki carries a rownum column like m_kokyaku, so the same 8-byte
                    // binary parameter is prepared.
                    param = new SqlCeParameter("@rownum", SqlDbType.VarBinary,
                                    8);
                    command.Parameters.Add(param);

                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        // Every column here, taiou_bi included, uses mode 1. An empty value
                        // becomes null, and anything else goes in as quoted text.
                        command.CommandText = "INSERT taiou_rireki (\r\n" +
                            "id,\r\n" +
                            "taiou_bi,\r\n" +
                            "kenmei,\r\n" +
                            "naiyou,\r\n" +
                            "status,\r\n" +
                            "rownum\r\n" +
                            ") VALUES (" +
                            sql_atai(ds.Tables[0].Rows[i]["id"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds.Tables[0].Rows[i]["taiou_bi"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds.Tables[0].Rows[i]["kenmei"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds.Tables[0].Rows[i]["naiyou"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds.Tables[0].Rows[i]["status"].ToString(), 1) + ",\r\n" +
                            "@rownum\r\n" +
                            ")\r\n";

                        // The parameter keeps its last Value until it is overwritten, and each row
                        // overwrites it before the statement runs.
                        command.Parameters["@rownum"].Value = ds.Tables[0].Rows[i]["rownum"];
                        command.ExecuteNonQuery();
                    }
                }

                // 3. コミットしてトランザクションを終了する
                transactionScope.Commit();
                result = true;
            }
            catch (Exception ex)
            {
                // 4. 失敗した場合はトランザクションをロールバックする
                transactionScope.Rollback();
                Logs_MessageBox.Show(ex.Message,
                    "エラー",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Hand);
                result = false;
            }
            finally
            {
                if (conn2 != null)
                {
                    conn2.Close();
                }
                if (conn1 != null)
                {
                    conn1.Close();
                }
            }

            return result;

        }
        private bool CopyData_status_from_BackupDB_to_CurrentDB(string db_file_name)
        {
            // The smallest import: two columns and no rownum parameter.
            bool result = false;
            String mypicpath = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            string connection_db = mypicpath + "\\Hikari FAX Denwa CTI\\db_backup\\" + db_file_name;
            if (!File.Exists(connection_db))
            {
                return false;
            }

            SqlCeConnection conn1 = new SqlCeConnection("Data Source="
                + connection_db);
            conn1.Open();
            SqlCeConnection conn2 = new SqlCeConnection(
                Hikari_FAX_Denwa_CTI.Properties.Settings.Default.App_Data);
            conn2.Open();

            SqlCeTransaction transactionScope = conn2.BeginTransaction();
            SqlCeCommand command = conn2.CreateCommand();
            command.Transaction = transactionScope;
            try
            {
                // 2. データテーブルにデータを読み込む
                string selectColumn = "SELECT * FROM m_status";
                DataSet ds = new DataSet();
                using (var da = new SqlCeDataAdapter(selectColumn, conn1))
                {
                    da.Fill(ds);
                    da.Dispose();
                }

                // m_status has no rownum column, so no parameter is added.
                command.CommandText = "DELETE FROM m_status";
                // The delete runs even when the backup's m_status is empty, leaving the local
                // table empty.
                command.ExecuteNonQuery();

                if (ds.Tables[0].Rows.Count > 0)
                {
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        // id is unquoted (mode 2) and status is quoted (mode 1). A blank id
                        // becomes null.
                        command.CommandText = "INSERT m_status (\r\n" +
                            "id,\r\n" +
                            "status\r\n" +
                            ") VALUES (" +
                            sql_atai(ds.Tables[0].Rows[i]["id"].ToString(), 2) + ",\r\n" +
                            sql_atai(ds.Tables[0].Rows[i]["status"].ToString(), 1) + "\r\n" +
                            ")\r\n";

                        command.ExecuteNonQuery();
                    }
                }

                // 3. コミットしてトランザクションを終了する
                transactionScope.Commit();
                result = true;
            }
            catch (Exception ex)
            {
                // 4. 失敗した場合はトランザクションをロールバックする
                transactionScope.Rollback();
                Logs_MessageBox.Show(ex.Message,
                    "エラー",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Hand);
                result = false;
            }
            finally
            {
                if (conn2 != null)
                {
                    conn2.Close();
                }
                if (conn1 != null)
                {
                    conn1.Close();
                }
            }

            return result;

        }

        private bool CopyData_tyakushinRireki_from_BackupDB_to_CurrentDB(string db_file_name)
        {
            // Besides replacing tyakushin_rireki, this import is where the schema update dialog
            // opens for ports other than 55315.
            bool result = false;
            String mypicpath = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            string connection_db = mypicpath + "\\Hikari FAX Denwa CTI\\db_backup\\" + db_file_name;
            if (!File.Exists(connection_db))
            {
                return false;
            }
            SqlCeConnection conn1 = new SqlCeConnection("Data Source="
                + connection_db);
            conn1.Open();
            SqlCeConnection conn2 = new SqlCeConnection(
                Hikari_FAX_Denwa_CTI.Properties.Settings.Default.App_Data);
            conn2.Open();

            SqlCeTransaction transactionScope = conn2.BeginTransaction();
            SqlCeCommand command = conn2.CreateCommand();
            command.Transaction = transactionScope;
            try
            {
                // 2. データテーブルにデータを読み込む
                string selectColumn = "SELECT * FROM tyakushin_rireki";
                DataSet ds = new DataSet();
                using (var da = new SqlCeDataAdapter(selectColumn, conn1))
                {
                    da.Fill(ds);
                    da.Dispose();
                }

                // No rownum column here, so no parameter is added.
                command.CommandText = "DELETE FROM tyakushin_rireki";
                command.ExecuteNonQuery();

                if (ds.Tables[0].Rows.Count > 0)
                {
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        // The id column of tyakushin_rireki is copied only from the FAX service,
                        // or from phone databases 3.4 or higher. Older backups lack it, so the
                        // other branch leaves id to the local default.
                        if (Hikari_FAX_Denwa_CTI.Properties.Settings.Default.svr_copy_sc_port == "55315" ||
                            (Hikari_FAX_Denwa_CTI.Properties.Settings.Default.svr_copy_sc_port == "54215" && dbver >= 3.4))
                        {
                            // How the gate works out: port 55315 takes this branch with any dbver,
                            // and so does port 54215 with dbver 3.4. Port 54215 with 3.3, and any
                            // third port value, take the next branch.
                            command.CommandText = "INSERT tyakushin_rireki (\r\n" +
                                "taiou_bi,\r\n" +
                                "tel_no,\r\n" +
                                "jikyoku_tel_no,\r\n" +
                                "youto,\r\n" +
                                "id\r\n" +
                                ") VALUES (" +
                                sql_atai(ds.Tables[0].Rows[i]["taiou_bi"].ToString(), 1) + ",\r\n" +
                                sql_atai(ds.Tables[0].Rows[i]["tel_no"].ToString(), 1) + ",\r\n" +
                                sql_atai(ds.Tables[0].Rows[i]["jikyoku_tel_no"].ToString(), 1) + ",\r\n" +
                                sql_atai(ds.Tables[0].Rows[i]["youto"].ToString(), 1) + ",\r\n" +
                                sql_atai(ds.Tables[0].Rows[i]["id"].ToString(), 1) + "\r\n" +
                                ")\r\n";
                        }
                        else
                        {
                            command.CommandText = "INSERT tyakushin_rireki (\r\n" +
                                "taiou_bi,\r\n" +
                                "tel_no,\r\n" +
                                "jikyoku_tel_no,\r\n" +
                                "youto\r\n" +
                                ") VALUES (" +
                                sql_atai(ds.Tables[0].Rows[i]["taiou_bi"].ToString(), 1) + ",\r\n" +
                                sql_atai(ds.Tables[0].Rows[i]["tel_no"].ToString(), 1) + ",\r\n" +
                                sql_atai(ds.Tables[0].Rows[i]["jikyoku_tel_no"].ToString(), 1) + ",\r\n" +
                                sql_atai(ds.Tables[0].Rows[i]["youto"].ToString(), 1) + "\r\n" +
                                ")\r\n";
                        }


                        // One ExecuteNonQuery serves both branches, since only CommandText differs
                        // between them.
                        command.ExecuteNonQuery();
                    }
                }

                // 3. コミットしてトランザクションを終了する
                transactionScope.Commit();
                // The post-import schema update dialog runs only for the phone service. It is
                // shown modally from this worker thread, with this form as its owner.
                if (Hikari_FAX_Denwa_CTI.Properties.Settings.Default.svr_copy_sc_port == "55315")
                {
                    //CTIサーバーのコントロールパネルからDBの更新を行ってもらうため何もしない。(スマートコネクト起動前に既にローカルにあるデータベースは55315に更新されていない為)
                }
                else
                {
                    // This dialog opens after the commit. If it throws, the catch calls Rollback
                    // on a transaction that is already committed.
                    Main_Upgrade_DB_UpdateForm upg = new Main_Upgrade_DB_UpdateForm();
                    // ShowDialog(this) blocks this method until the user closes the dialog. Both
                    // connections stay open in the meantime.
                    upg.ShowDialog(this);

                    // Close and Dispose release the dialog once ShowDialog has returned.
                    upg.Close();
                    upg.Dispose();
                    upg = null;
                }
                // result is set only after the dialog returns, so a true result also means the
                // dialog finished without throwing.
                result = true;
            }
            catch (Exception ex)
            {
                // 4. 失敗した場合はトランザクションをロールバックする
                transactionScope.Rollback();
                Logs_MessageBox.Show(ex.Message,
                    "エラー",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Hand);
                result = false;
            }
            finally
            {
                if (conn2 != null)
                {
                    conn2.Close();
                }
                if (conn1 != null)
                {
                    conn1.Close();
                }
            }

            return result;

        }
        private bool CopyData_faxRireki_from_BackupDB_to_CurrentDB(string db_file_name)
        {
            // Called only for port 55315. It replaces fax_rireki from the backup.
            bool result = false;
            String mypicpath = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            string connection_db = mypicpath + "\\Hikari FAX Denwa CTI\\db_backup\\" + db_file_name;
            if (!File.Exists(connection_db))
            {
                return false;
            }
            SqlCeConnection conn1 = new SqlCeConnection("Data Source="
                + connection_db);
            conn1.Open();
            SqlCeConnection conn2 = new SqlCeConnection(
                Hikari_FAX_Denwa_CTI.Properties.Settings.Default.App_Data);
            conn2.Open();

            SqlCeTransaction transactionScope = conn2.BeginTransaction();
            SqlCeCommand command = conn2.CreateCommand();
            command.Transaction = transactionScope;
            try
            {
                // 2. データテーブルにデータを読み込む
                string selectColumn = "SELECT * FROM fax_rireki";
                DataSet ds = new DataSet();
                using (var da = new SqlCeDataAdapter(selectColumn, conn1))
                {
                    da.Fill(ds);
                    da.Dispose();
                }

                // fax_rireki has no rownum column, so only the delete and plain inserts run.
                command.CommandText = "DELETE FROM fax_rireki";
                command.ExecuteNonQuery();

                if (ds.Tables[0].Rows.Count > 0)
                {
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        // Pages and Size go in unquoted as numbers. Empty values become SQL null.
                        command.CommandText = "INSERT fax_rireki (\r\n" +
                            "id,\r\n" +
                            "fax_bi,\r\n" +
                            "kbn,\r\n" +
                            "kenmei,\r\n" +
                            "fax_id,\r\n" +
                            "SX_FAX_No,\r\n" +
                            "RX_FAX_No,\r\n" +
                            "Pages,\r\n" +
                            "Size,\r\n" +
                            "DeviceName,\r\n" +
                            "TransmissionStart,\r\n" +
                            "TransmissionEnd\r\n" +
                            ") VALUES (\r\n" +
                            sql_atai(ds.Tables[0].Rows[i]["id"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds.Tables[0].Rows[i]["fax_bi"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds.Tables[0].Rows[i]["kbn"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds.Tables[0].Rows[i]["kenmei"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds.Tables[0].Rows[i]["fax_id"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds.Tables[0].Rows[i]["SX_FAX_No"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds.Tables[0].Rows[i]["RX_FAX_No"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds.Tables[0].Rows[i]["Pages"].ToString(), 2) + ",\r\n" +
                            sql_atai(ds.Tables[0].Rows[i]["Size"].ToString(), 2) + ",\r\n" +
                            sql_atai(ds.Tables[0].Rows[i]["DeviceName"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds.Tables[0].Rows[i]["TransmissionStart"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds.Tables[0].Rows[i]["TransmissionEnd"].ToString(), 1) + "\r\n" +
                            ")\r\n";

                        // One statement per row. A failure on any row rolls back the whole table,
                        // the delete included.
                        command.ExecuteNonQuery();
                    }
                }

                // 3. コミットしてトランザクションを終了する
                transactionScope.Commit();
                result = true;
            }
            catch (Exception ex)
            {
                // 4. 失敗した場合はトランザクションをロールバックする
                transactionScope.Rollback();
                Logs_MessageBox.Show(ex.Message,
                    "エラー",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Hand);
                result = false;
            }
            finally
            {
                if (conn2 != null)
                {
                    conn2.Close();
                }
                if (conn1 != null)
                {
                    conn1.Close();
                }
            }

            return result;
        }
        private bool CopyData_mail1_Rireki_from_BackupDB_to_CurrentDB(string db_file_name)
        {
            // mail_rireki is copied for every port. It has the same eight columns as mail2_rireki
            // and mail3_rireki, which have their own imports.
            bool result = false;
            String mypicpath = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            string connection_db = mypicpath + "\\Hikari FAX Denwa CTI\\db_backup\\" + db_file_name;
            if (!File.Exists(connection_db))
            {
                return false;
            }
            SqlCeConnection conn1 = new SqlCeConnection("Data Source="
                + connection_db);
            conn1.Open();
            SqlCeConnection conn2 = new SqlCeConnection(
                Hikari_FAX_Denwa_CTI.Properties.Settings.Default.App_Data);
            conn2.Open();

            SqlCeTransaction transactionScope = conn2.BeginTransaction();
            SqlCeCommand command = conn2.CreateCommand();
            command.Transaction = transactionScope;
            try
            {
                // 2. データテーブルにデータを読み込む
                string selectColumn = "SELECT * FROM mail_rireki";
                DataSet ds = new DataSet();
                using (var da = new SqlCeDataAdapter(selectColumn, conn1))
                {
                    da.Fill(ds);
                    da.Dispose();
                }

                // The old mail history is cleared inside the transaction, before the backup rows
                // go in.
                command.CommandText = "DELETE FROM mail_rireki";
                command.ExecuteNonQuery();

                if (ds.Tables[0].Rows.Count > 0)
                {
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        // All eight columns use mode 1, so id and uid are written as quoted text
                        // and blanks as null.
                        command.CommandText = "INSERT mail_rireki (\r\n" +
                            "id,\r\n" +
                            "mail_bi,\r\n" +
                            "kbn,\r\n" +
                            "kenmei,\r\n" +
                            "uid,\r\n" +
                            "SX_MailAddr,\r\n" +
                            "RX_MailAddr,\r\n" +
                            "mail_box\r\n" +
                            ") VALUES (\r\n" +
                            sql_atai(ds.Tables[0].Rows[i]["id"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds.Tables[0].Rows[i]["mail_bi"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds.Tables[0].Rows[i]["kbn"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds.Tables[0].Rows[i]["kenmei"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds.Tables[0].Rows[i]["uid"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds.Tables[0].Rows[i]["SX_MailAddr"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds.Tables[0].Rows[i]["RX_MailAddr"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds.Tables[0].Rows[i]["mail_box"].ToString(), 1) + "\r\n" +
                            ")\r\n";

                        command.ExecuteNonQuery();
                    }
                }

                // 3. コミットしてトランザクションを終了する
                transactionScope.Commit();
                result = true;
            }
            catch (Exception ex)
            {
                // 4. 失敗した場合はトランザクションをロールバックする
                transactionScope.Rollback();
                Logs_MessageBox.Show(ex.Message,
                    "エラー",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Hand);
                result = false;
            }
            finally
            {
                if (conn2 != null)
                {
                    conn2.Close();
                }
                if (conn1 != null)
                {
                    conn1.Close();
                }
            }

            return result;
        }
        private bool CopyData_mail2_Rireki_from_BackupDB_to_CurrentDB(string db_file_name)
        {
            // Same column list as mail_rireki, applied to mail2_rireki. It is called only for port
            // 55315.
            bool result = false;
            String mypicpath = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            string connection_db = mypicpath + "\\Hikari FAX Denwa CTI\\db_backup\\" + db_file_name;
            if (!File.Exists(connection_db))
            {
                return false;
            }
            SqlCeConnection conn1 = new SqlCeConnection("Data Source="
                + connection_db);
            conn1.Open();
            SqlCeConnection conn2 = new SqlCeConnection(
                Hikari_FAX_Denwa_CTI.Properties.Settings.Default.App_Data);
            conn2.Open();

            SqlCeTransaction transactionScope = conn2.BeginTransaction();
            SqlCeCommand command = conn2.CreateCommand();
            command.Transaction = transactionScope;
            try
            {
                // 2. データテーブルにデータを読み込む
                string selectColumn = "SELECT * FROM mail2_rireki";
                DataSet ds = new DataSet();
                using (var da = new SqlCeDataAdapter(selectColumn, conn1))
                {
                    da.Fill(ds);
                    da.Dispose();
                }

                // A backup with no mail2_rireki rows leaves the local table empty after the
                // commit.
                command.CommandText = "DELETE FROM mail2_rireki";
                command.ExecuteNonQuery();

                if (ds.Tables[0].Rows.Count > 0)
                {
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        command.CommandText = "INSERT mail2_rireki (\r\n" +
                            "id,\r\n" +
                            "mail_bi,\r\n" +
                            "kbn,\r\n" +
                            "kenmei,\r\n" +
                            "uid,\r\n" +
                            "SX_MailAddr,\r\n" +
                            "RX_MailAddr,\r\n" +
                            "mail_box\r\n" +
                            ") VALUES (\r\n" +
                            sql_atai(ds.Tables[0].Rows[i]["id"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds.Tables[0].Rows[i]["mail_bi"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds.Tables[0].Rows[i]["kbn"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds.Tables[0].Rows[i]["kenmei"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds.Tables[0].Rows[i]["uid"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds.Tables[0].Rows[i]["SX_MailAddr"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds.Tables[0].Rows[i]["RX_MailAddr"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds.Tables[0].Rows[i]["mail_box"].ToString(), 1) + "\r\n" +
                            ")\r\n";

                        command.ExecuteNonQuery();
                    }
                }

                // 3. コミットしてトランザクションを終了する
                transactionScope.Commit();
                result = true;
            }
            catch (Exception ex)
            {
                // 4. 失敗した場合はトランザクションをロールバックする
                transactionScope.Rollback();
                Logs_MessageBox.Show(ex.Message,
                    "エラー",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Hand);
                result = false;
            }
            finally
            {
                if (conn2 != null)
                {
                    conn2.Close();
                }
                if (conn1 != null)
                {
                    conn1.Close();
                }
            }

            return result;
        }
        private bool CopyData_mail3_Rireki_from_BackupDB_to_CurrentDB(string db_file_name)
        {
            // Same column list again, applied to mail3_rireki. It is called only for port 55315.
            bool result = false;
            String mypicpath = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            string connection_db = mypicpath + "\\Hikari FAX Denwa CTI\\db_backup\\" + db_file_name;
            if (!File.Exists(connection_db))
            {
                return false;
            }
            SqlCeConnection conn1 = new SqlCeConnection("Data Source="
                + connection_db);
            conn1.Open();
            SqlCeConnection conn2 = new SqlCeConnection(
                Hikari_FAX_Denwa_CTI.Properties.Settings.Default.App_Data);
            conn2.Open();

            SqlCeTransaction transactionScope = conn2.BeginTransaction();
            SqlCeCommand command = conn2.CreateCommand();
            command.Transaction = transactionScope;
            try
            {
                // 2. データテーブルにデータを読み込む
                string selectColumn = "SELECT * FROM mail3_rireki";
                DataSet ds = new DataSet();
                using (var da = new SqlCeDataAdapter(selectColumn, conn1))
                {
                    da.Fill(ds);
                    da.Dispose();
                }

                // The delete and the inserts below share one transaction, so they take effect
                // together.
                command.CommandText = "DELETE FROM mail3_rireki";
                command.ExecuteNonQuery();

                if (ds.Tables[0].Rows.Count > 0)
                {
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        command.CommandText = "INSERT mail3_rireki (\r\n" +
                            "id,\r\n" +
                            "mail_bi,\r\n" +
                            "kbn,\r\n" +
                            "kenmei,\r\n" +
                            "uid,\r\n" +
                            "SX_MailAddr,\r\n" +
                            "RX_MailAddr,\r\n" +
                            "mail_box\r\n" +
                            ") VALUES (\r\n" +
                            sql_atai(ds.Tables[0].Rows[i]["id"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds.Tables[0].Rows[i]["mail_bi"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds.Tables[0].Rows[i]["kbn"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds.Tables[0].Rows[i]["kenmei"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds.Tables[0].Rows[i]["uid"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds.Tables[0].Rows[i]["SX_MailAddr"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds.Tables[0].Rows[i]["RX_MailAddr"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds.Tables[0].Rows[i]["mail_box"].ToString(), 1) + "\r\n" +
                            ")\r\n";

                        command.ExecuteNonQuery();
                    }
                }

                // 3. コミットしてトランザクションを終了する
                transactionScope.Commit();
                result = true;
            }
            catch (Exception ex)
            {
                // 4. 失敗した場合はトランザクションをロールバックする
                transactionScope.Rollback();
                Logs_MessageBox.Show(ex.Message,
                    "エラー",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Hand);
                result = false;
            }
            finally
            {
                if (conn2 != null)
                {
                    conn2.Close();
                }
                if (conn1 != null)
                {
                    conn1.Close();
                }
            }

            return result;
        }

        private bool CopyData_m2fRireki_from_BackupDB_to_CurrentDB(string db_file_name)
        {
            // Called only for port 55315. It replaces m2f_rireki from the backup.
            bool result = false;
            String mypicpath = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            string connection_db = mypicpath + "\\Hikari FAX Denwa CTI\\db_backup\\" + db_file_name;
            if (!File.Exists(connection_db))
            {
                return false;
            }
            SqlCeConnection conn1 = new SqlCeConnection("Data Source="
                + connection_db);
            conn1.Open();
            SqlCeConnection conn2 = new SqlCeConnection(
                Hikari_FAX_Denwa_CTI.Properties.Settings.Default.App_Data);
            conn2.Open();

            SqlCeTransaction transactionScope = conn2.BeginTransaction();
            SqlCeCommand command = conn2.CreateCommand();
            command.Transaction = transactionScope;
            try
            {
                // 2. データテーブルにデータを読み込む
                string selectColumn = "SELECT * FROM m2f_rireki";
                DataSet ds = new DataSet();
                using (var da = new SqlCeDataAdapter(selectColumn, conn1))
                {
                    da.Fill(ds);
                    da.Dispose();
                }

                // No rownum column in m2f_rireki, so no parameter is prepared.
                command.CommandText = "DELETE FROM m2f_rireki";
                command.ExecuteNonQuery();

                if (ds.Tables[0].Rows.Count > 0)
                {
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        // In m2f_rireki the Pages and Size columns are quoted as text, unlike in
                        // fax_rireki.
                        command.CommandText = "INSERT m2f_rireki (\r\n" +
                            "m2f_bi,\r\n" +
                            "id,\r\n" +
                            "kbn,\r\n" +
                            "kenmei,\r\n" +
                            "uid,\r\n" +
                            "SX_MailAddr,\r\n" +
                            "RX_MailAddr,\r\n" +
                            "mail_box,\r\n" +
                            "fax_bi,\r\n" +
                            "fax_kbn,\r\n" +
                            "fax_kenmei,\r\n" +
                            "fax_id,\r\n" +
                            "SX_FAX_No,\r\n" +
                            "SX_FAX_Name,\r\n" +
                            "RX_FAX_No,\r\n" +
                            "RX_FAX_Name,\r\n" +
                            "doc_name,\r\n" +
                            "Pages,\r\n" +
                            "Size,\r\n" +
                            "priority,\r\n" +
                            "Device_ID,\r\n" +
                            "TransmissionStart,\r\n" +
                            "TransmissionEnd,\r\n" +
                            "status,\r\n" +
                            "ext_status,\r\n" +
                            "ext_status_code\r\n" +
                            ") VALUES (\r\n" +
                            sql_atai(ds.Tables[0].Rows[i]["m2f_bi"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds.Tables[0].Rows[i]["id"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds.Tables[0].Rows[i]["kbn"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds.Tables[0].Rows[i]["kenmei"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds.Tables[0].Rows[i]["uid"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds.Tables[0].Rows[i]["SX_MailAddr"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds.Tables[0].Rows[i]["RX_MailAddr"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds.Tables[0].Rows[i]["mail_box"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds.Tables[0].Rows[i]["fax_bi"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds.Tables[0].Rows[i]["fax_kbn"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds.Tables[0].Rows[i]["fax_kenmei"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds.Tables[0].Rows[i]["fax_id"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds.Tables[0].Rows[i]["SX_FAX_No"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds.Tables[0].Rows[i]["SX_FAX_Name"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds.Tables[0].Rows[i]["RX_FAX_No"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds.Tables[0].Rows[i]["RX_FAX_Name"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds.Tables[0].Rows[i]["doc_name"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds.Tables[0].Rows[i]["Pages"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds.Tables[0].Rows[i]["Size"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds.Tables[0].Rows[i]["priority"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds.Tables[0].Rows[i]["Device_ID"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds.Tables[0].Rows[i]["TransmissionStart"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds.Tables[0].Rows[i]["TransmissionEnd"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds.Tables[0].Rows[i]["status"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds.Tables[0].Rows[i]["ext_status"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds.Tables[0].Rows[i]["ext_status_code"].ToString(), 1) + "\r\n" +
                            ")\r\n";

                        // A row that breaks the statement rolls back every insert and the delete
                        // for this table.
                        command.ExecuteNonQuery();
                    }
                }

                // 3. コミットしてトランザクションを終了する
                transactionScope.Commit();
                result = true;
            }
            catch (Exception ex)
            {
                // 4. 失敗した場合はトランザクションをロールバックする
                transactionScope.Rollback();
                Logs_MessageBox.Show(ex.Message,
                    "エラー",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Hand);
                result = false;
            }
            finally
            {
                if (conn2 != null)
                {
                    conn2.Close();
                }
                if (conn1 != null)
                {
                    conn1.Close();
                }
            }

            return result;
        }
        private bool CopyData_m2f_SoushinsyaInfo_from_BackupDB_to_CurrentDB(string db_file_name)
        {
            // Called only for port 55315. It replaces m2f_soushin_info from the backup.
            bool result = false;
            String mypicpath = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            string connection_db = mypicpath + "\\Hikari FAX Denwa CTI\\db_backup\\" + db_file_name;
            if (!File.Exists(connection_db))
            {
                return false;
            }
            SqlCeConnection conn1 = new SqlCeConnection("Data Source="
                + connection_db);
            conn1.Open();
            SqlCeConnection conn2 = new SqlCeConnection(
                Hikari_FAX_Denwa_CTI.Properties.Settings.Default.App_Data);
            conn2.Open();

            SqlCeTransaction transactionScope = conn2.BeginTransaction();
            SqlCeCommand command = conn2.CreateCommand();
            command.Transaction = transactionScope;
            try
            {
                // 2. データテーブルにデータを読み込む
                string selectColumn = "SELECT * FROM m2f_soushin_info";
                DataSet ds = new DataSet();
                using (var da = new SqlCeDataAdapter(selectColumn, conn1))
                {
                    da.Fill(ds);
                    da.Dispose();
                }

                command.CommandText = "DELETE FROM m2f_soushin_info";
                command.ExecuteNonQuery();

                if (ds.Tables[0].Rows.Count > 0)
                {
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        // All eleven columns use mode 1, with id quoted as text.
                        command.CommandText = "INSERT m2f_soushin_info (\r\n" +
                            "id,\r\n" +
                            "name,\r\n" +
                            "fax,\r\n" +
                            "email,\r\n" +
                            "corp_name,\r\n" +
                            "busyo,\r\n" +
                            "yakusyoku,\r\n" +
                            "kinmusaki,\r\n" +
                            "jyusyo,\r\n" +
                            "tel_jitaku,\r\n" +
                            "tel_kinmusaki\r\n" +
                            ") VALUES (\r\n" +
                            sql_atai(ds.Tables[0].Rows[i]["id"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds.Tables[0].Rows[i]["name"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds.Tables[0].Rows[i]["fax"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds.Tables[0].Rows[i]["email"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds.Tables[0].Rows[i]["corp_name"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds.Tables[0].Rows[i]["busyo"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds.Tables[0].Rows[i]["yakusyoku"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds.Tables[0].Rows[i]["kinmusaki"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds.Tables[0].Rows[i]["jyusyo"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds.Tables[0].Rows[i]["tel_jitaku"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds.Tables[0].Rows[i]["tel_kinmusaki"].ToString(), 1) + "\r\n" +
                            ")\r\n";

                        command.ExecuteNonQuery();
                    }
                }

                // 3. コミットしてトランザクションを終了する
                transactionScope.Commit();
                result = true;
            }
            catch (Exception ex)
            {
                // 4. 失敗した場合はトランザクションをロールバックする
                transactionScope.Rollback();
                Logs_MessageBox.Show(ex.Message,
                    "エラー",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Hand);
                result = false;
            }
            finally
            {
                if (conn2 != null)
                {
                    conn2.Close();
                }
                if (conn1 != null)
                {
                    conn1.Close();
                }
            }

            return result;
        }

        private bool CopyData_gaisen_from_BackupDB_to_CurrentDB(string db_file_name)
        {
            // Called for every port. It replaces m_gaisen from the backup.
            bool result = false;
            String mypicpath = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            string connection_db = mypicpath + "\\Hikari FAX Denwa CTI\\db_backup\\" + db_file_name;
            if (!File.Exists(connection_db))
            {
                return false;
            }
            SqlCeConnection conn1 = new SqlCeConnection("Data Source="
                + connection_db);
            conn1.Open();
            SqlCeConnection conn2 = new SqlCeConnection(
                Hikari_FAX_Denwa_CTI.Properties.Settings.Default.App_Data);
            conn2.Open();

            SqlCeTransaction transactionScope = conn2.BeginTransaction();
            SqlCeCommand command = conn2.CreateCommand();
            command.Transaction = transactionScope;
            try
            {
                // 2. データテーブルにデータを読み込む
                string selectColumn = "SELECT * FROM m_gaisen";
                DataSet ds = new DataSet();
                using (var da = new SqlCeDataAdapter(selectColumn, conn1))
                {
                    da.Fill(ds);
                    da.Dispose();
                }

                command.CommandText = "DELETE FROM m_gaisen";
                command.ExecuteNonQuery();

                if (ds.Tables[0].Rows.Count > 0)
                {
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        // id is unquoted (mode 2), and the other three columns are quoted text.
                        command.CommandText = "INSERT m_gaisen (\r\n" +
                            "id,\r\n" +
                            "gaisen_tel,\r\n" +
                            "daihyou_tel,\r\n" +
                            "youto\r\n" +
                            ") VALUES (" +
                            sql_atai(ds.Tables[0].Rows[i]["id"].ToString(), 2) + ",\r\n" +
                            sql_atai(ds.Tables[0].Rows[i]["gaisen_tel"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds.Tables[0].Rows[i]["daihyou_tel"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds.Tables[0].Rows[i]["youto"].ToString(), 1) + "\r\n" +
                            ")\r\n";

                        command.ExecuteNonQuery();
                    }
                }

                // 3. コミットしてトランザクションを終了する
                transactionScope.Commit();
                result = true;
            }
            catch (Exception ex)
            {
                // 4. 失敗した場合はトランザクションをロールバックする
                transactionScope.Rollback();
                Logs_MessageBox.Show(ex.Message,
                    "エラー",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Hand);
                result = false;
            }
            finally
            {
                if (conn2 != null)
                {
                    conn2.Close();
                }
                if (conn1 != null)
                {
                    conn1.Close();
                }
            }

            return result;
        }

        private bool CopyData_ca_from_BackupDB_to_CurrentDB(string db_file_name)
        {
            // Called only for port 55315. It replaces m_client_access from the backup.
            bool result = false;
            String mypicpath = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            string connection_db = mypicpath + "\\Hikari FAX Denwa CTI\\db_backup\\" + db_file_name;
            if (!File.Exists(connection_db))
            {
                return false;
            }
            SqlCeConnection conn1 = new SqlCeConnection("Data Source="
                + connection_db);
            conn1.Open();
            SqlCeConnection conn2 = new SqlCeConnection(
                Hikari_FAX_Denwa_CTI.Properties.Settings.Default.App_Data);
            conn2.Open();

            SqlCeTransaction transactionScope = conn2.BeginTransaction();
            SqlCeCommand command = conn2.CreateCommand();
            command.Transaction = transactionScope;
            try
            {
                // 2. データテーブルにデータを読み込む
                string selectColumn = "SELECT * FROM m_client_access";
                DataSet ds = new DataSet();
                using (var da = new SqlCeDataAdapter(selectColumn, conn1))
                {
                    da.Fill(ds);
                    da.Dispose();
                }

                // The local access list is cleared first inside the transaction. A failed insert
                // restores it on rollback.
                command.CommandText = "DELETE FROM m_client_access";
                command.ExecuteNonQuery();

                if (ds.Tables[0].Rows.Count > 0)
                {
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        // This copies the client access list, including the passwd column, exactly
                        // as it is stored in the backup.
                        command.CommandText = "INSERT m_client_access (\r\n" +
                            "id,\r\n" +
                            "ip_addr,\r\n" +
                            "mac_addr,\r\n" +
                            "passwd\r\n" +
                            ") VALUES (" +
                            sql_atai(ds.Tables[0].Rows[i]["id"].ToString(), 2) + ",\r\n" +
                            sql_atai(ds.Tables[0].Rows[i]["ip_addr"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds.Tables[0].Rows[i]["mac_addr"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds.Tables[0].Rows[i]["passwd"].ToString(), 1) + "\r\n" +
                            ")\r\n";

                        command.ExecuteNonQuery();
                    }
                }

                // 3. コミットしてトランザクションを終了する
                transactionScope.Commit();
                result = true;
            }
            catch (Exception ex)
            {
                // 4. 失敗した場合はトランザクションをロールバックする
                transactionScope.Rollback();
                Logs_MessageBox.Show(ex.Message,
                    "エラー",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Hand);
                result = false;
            }
            finally
            {
                if (conn2 != null)
                {
                    conn2.Close();
                }
                if (conn1 != null)
                {
                    conn1.Close();
                }
            }

            return result;
        }

        /// <summary>
        /// Unlike the other imports, this one never deletes. It updates only row id '01', one group
        /// of columns at a time. Each group is gated by its own copy checkbox in the application
        /// settings, so unchecked groups keep their local values. If either side has no row '01',
        /// nothing changes and the method still returns true.
        /// </summary>
        private bool CopyData_setting_from_BackupDB_to_CurrentDB(string db_file_name)
        {
            bool result = false;
            String mypicpath = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            string connection_db = mypicpath + "\\Hikari FAX Denwa CTI\\db_backup\\" + db_file_name;
            if (!File.Exists(connection_db))
            {
                return false;
            }
            SqlCeConnection conn1 = new SqlCeConnection("Data Source="
                + connection_db);
            conn1.Open();
            SqlCeConnection conn2 = new SqlCeConnection(
                Hikari_FAX_Denwa_CTI.Properties.Settings.Default.App_Data);
            conn2.Open();

            SqlCeTransaction transactionScope = conn2.BeginTransaction();
            SqlCeCommand command = conn2.CreateCommand();
            command.Transaction = transactionScope;
            try
            {
                // 2. データテーブルにデータを読み込む
                string selectColumn = "SELECT * FROM setting WHERE id = '01'";
                DataSet ds = new DataSet();
                using (var da = new SqlCeDataAdapter(selectColumn, conn1))
                {
                    // Only row '01' is read from the backup, so any other rows in its setting
                    // table are ignored.
                    da.Fill(ds);
                    da.Dispose();
                }

                // With zero rows nothing is written, yet the empty transaction still commits and
                // returns true.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // Each settings flag compares against the text "1". Any other value, including
                    // empty, skips that group.
                    if (Hikari_FAX_Denwa_CTI.Properties.Settings.Default.chk_popup == "1")
                    {
                        // This branch takes all nine popup columns from the backup, for 55315 or
                        // for 54215 at dbver 3.0 or higher. For example, 54215 at 2.5, or any
                        // third port value, uses the next branch.
                        if (Hikari_FAX_Denwa_CTI.Properties.Settings.Default.svr_copy_sc_port == "55315" ||
                            (Hikari_FAX_Denwa_CTI.Properties.Settings.Default.svr_copy_sc_port == "54215" && dbver >= 3.0))
                        {
                            command.CommandText = "UPDATE setting SET\r\n" +
                                "popup_disp = " + sql_atai(ds.Tables[0].Rows[0]["popup_disp"].ToString(), 1) + ",\r\n" +
                                "disp_posi_normal = " + sql_atai(ds.Tables[0].Rows[0]["disp_posi_normal"].ToString(), 1) + ",\r\n" +
                                "disp_poji_mini = " + sql_atai(ds.Tables[0].Rows[0]["disp_poji_mini"].ToString(), 1) + ",\r\n" +
                                "popupMini_box_argb = " + sql_atai(ds.Tables[0].Rows[0]["popupMini_box_argb"].ToString(), 1) + ",\r\n" +
                                "popupMini_back_argb = " + sql_atai(ds.Tables[0].Rows[0]["popupMini_back_argb"].ToString(), 1) + ",\r\n" +
                                "trb_toumeido = " + sql_atai(ds.Tables[0].Rows[0]["trb_toumeido"].ToString(), 2) + ",\r\n" +
                                "chk_no_disp_on_fax = " + sql_atai(ds.Tables[0].Rows[0]["chk_no_disp_on_fax"].ToString(), 1) + ",\r\n" +
                                "Toast_Title = " + sql_atai(ds.Tables[0].Rows[0]["Toast_Title"].ToString(), 1) + ",\r\n" +
                                "Toast_tuuchi = " + sql_atai(ds.Tables[0].Rows[0]["Toast_tuuchi"].ToString(), 1) + "\r\n" +
                                "WHERE id = '01'\r\n";

                            command.ExecuteNonQuery();
                        }
                        else
                        {
                            //54216ベータ版で追加した箇所はデータが存在しない為更新しない
                            command.CommandText = "UPDATE setting SET\r\n" +
                                "popup_disp = " + sql_atai(ds.Tables[0].Rows[0]["popup_disp"].ToString(), 1) + ",\r\n" +
                                "disp_posi_normal = " + sql_atai(ds.Tables[0].Rows[0]["disp_posi_normal"].ToString(), 1) + ",\r\n" +
                                "disp_poji_mini = " + sql_atai(ds.Tables[0].Rows[0]["disp_poji_mini"].ToString(), 1) + ",\r\n" +
                                "popupMini_box_argb = " + sql_atai(ds.Tables[0].Rows[0]["popupMini_box_argb"].ToString(), 1) + ",\r\n" +
                                "popupMini_back_argb = " + sql_atai(ds.Tables[0].Rows[0]["popupMini_back_argb"].ToString(), 1) + ",\r\n" +
                                "trb_toumeido = " + sql_atai(ds.Tables[0].Rows[0]["trb_toumeido"].ToString(), 2) + ",\r\n" +
                                "chk_no_disp_on_fax = " + sql_atai("1", 1) + ",\r\n" +
                                "Toast_Title = " + sql_atai("ひかりFAX電話CTI　着信通知", 1) + ",\r\n" +
                                "Toast_tuuchi = " + sql_atai("1", 1) + "\r\n" +
                                "WHERE id = '01'\r\n";

                            // That branch reads the first six popup columns and writes fixed
                            // values for chk_no_disp_on_fax, Toast_Title and Toast_tuuchi instead
                            // of reading them.
                            command.ExecuteNonQuery();
                        }
                    }
                    // This group has no schema branch, so both services must carry these columns.
                    if (Hikari_FAX_Denwa_CTI.Properties.Settings.Default.chk_tyakushin == "1")
                    {
                        // Seven columns. The two play counts are written unquoted through mode 2,
                        // and blanks become null.
                        command.CommandText = "UPDATE setting SET\r\n" +
                            "tyakushin_dousa = " + sql_atai(ds.Tables[0].Rows[0]["tyakushin_dousa"].ToString(), 1) + ",\r\n" +
                            "tou_mess = " + sql_atai(ds.Tables[0].Rows[0]["tou_mess"].ToString(), 1) + ",\r\n" +
                            "mitou_mess1 = " + sql_atai(ds.Tables[0].Rows[0]["mitou_mess1"].ToString(), 1) + ",\r\n" +
                            "mitou_mess2 = " + sql_atai(ds.Tables[0].Rows[0]["mitou_mess2"].ToString(), 1) + ",\r\n" +
                            "wav_file = " + sql_atai(ds.Tables[0].Rows[0]["wav_file"].ToString(), 1) + ",\r\n" +
                            "tou_saisei_kaisu = " + sql_atai(ds.Tables[0].Rows[0]["tou_saisei_kaisu"].ToString(), 2) + ",\r\n" +
                            "mitou_saisei_kaisu = " + sql_atai(ds.Tables[0].Rows[0]["mitou_saisei_kaisu"].ToString(), 2) + "\r\n" +
                            "WHERE id = '01'\r\n";

                        command.ExecuteNonQuery();
                    }
                    // The web-search columns have no version check either, and are read from any
                    // backup.
                    if (Hikari_FAX_Denwa_CTI.Properties.Settings.Default.chk_telno_kensaku == "1")
                    {
                        // Fifteen columns: five checkboxes, five site names and five URL strings,
                        // all quoted text.
                        command.CommandText = "UPDATE setting SET\r\n" +
                            "chk_web_1 = " + sql_atai(ds.Tables[0].Rows[0]["chk_web_1"].ToString(), 1) + ",\r\n" +
                            "chk_web_2 = " + sql_atai(ds.Tables[0].Rows[0]["chk_web_2"].ToString(), 1) + ",\r\n" +
                            "chk_web_3 = " + sql_atai(ds.Tables[0].Rows[0]["chk_web_3"].ToString(), 1) + ",\r\n" +
                            "chk_web_4 = " + sql_atai(ds.Tables[0].Rows[0]["chk_web_4"].ToString(), 1) + ",\r\n" +
                            "chk_web_5 = " + sql_atai(ds.Tables[0].Rows[0]["chk_web_5"].ToString(), 1) + ",\r\n" +
                            "site_1 = " + sql_atai(ds.Tables[0].Rows[0]["site_1"].ToString(), 1) + ",\r\n" +
                            "site_2 = " + sql_atai(ds.Tables[0].Rows[0]["site_2"].ToString(), 1) + ",\r\n" +
                            "site_3 = " + sql_atai(ds.Tables[0].Rows[0]["site_3"].ToString(), 1) + ",\r\n" +
                            "site_4 = " + sql_atai(ds.Tables[0].Rows[0]["site_4"].ToString(), 1) + ",\r\n" +
                            "site_5 = " + sql_atai(ds.Tables[0].Rows[0]["site_5"].ToString(), 1) + ",\r\n" +
                            "url_str_1 = " + sql_atai(ds.Tables[0].Rows[0]["url_str_1"].ToString(), 1) + ",\r\n" +
                            "url_str_2 = " + sql_atai(ds.Tables[0].Rows[0]["url_str_2"].ToString(), 1) + ",\r\n" +
                            "url_str_3 = " + sql_atai(ds.Tables[0].Rows[0]["url_str_3"].ToString(), 1) + ",\r\n" +
                            "url_str_4 = " + sql_atai(ds.Tables[0].Rows[0]["url_str_4"].ToString(), 1) + ",\r\n" +
                            "url_str_5 = " + sql_atai(ds.Tables[0].Rows[0]["url_str_5"].ToString(), 1) + "\r\n" +
                            "WHERE id = '01'\r\n";

                        command.ExecuteNonQuery();
                    }
                    if (Hikari_FAX_Denwa_CTI.Properties.Settings.Default.chk_mail_account == "1")
                    {
                        // The second and third mail accounts exist only in the FAX service's
                        // schema.
                        if (Hikari_FAX_Denwa_CTI.Properties.Settings.Default.svr_copy_sc_port == "55315")
                        {
                            // Sixteen columns for each of three accounts. The RecvPoring values
                            // are unquoted numbers, and the MPasswd columns are copied as stored.
                            command.CommandText = "UPDATE setting SET\r\n" +
                                "USER_NM = " + sql_atai(ds.Tables[0].Rows[0]["USER_NM"].ToString(), 1) + ",\r\n" +
                                "Mail = " + sql_atai(ds.Tables[0].Rows[0]["Mail"].ToString(), 1) + ",\r\n" +
                                "AccountKbn = " + sql_atai(ds.Tables[0].Rows[0]["AccountKbn"].ToString(), 1) + ",\r\n" +
                                "RecvSvr_Addr = " + sql_atai(ds.Tables[0].Rows[0]["RecvSvr_Addr"].ToString(), 1) + ",\r\n" +
                                "RecvSvr_Port = " + sql_atai(ds.Tables[0].Rows[0]["RecvSvr_Port"].ToString(), 1) + ",\r\n" +
                                "SendSvr_Addr = " + sql_atai(ds.Tables[0].Rows[0]["SendSvr_Addr"].ToString(), 1) + ",\r\n" +
                                "SendSvr_Port = " + sql_atai(ds.Tables[0].Rows[0]["SendSvr_Port"].ToString(), 1) + ",\r\n" +
                                "RecvSvr_SSL = " + sql_atai(ds.Tables[0].Rows[0]["RecvSvr_SSL"].ToString(), 1) + ",\r\n" +
                                "SendSvr_SSL = " + sql_atai(ds.Tables[0].Rows[0]["SendSvr_SSL"].ToString(), 1) + ",\r\n" +
                                "SMTP_Auth_Houshiki = " + sql_atai(ds.Tables[0].Rows[0]["SMTP_Auth_Houshiki"].ToString(), 1) + ",\r\n" +
                                "AccountNM = " + sql_atai(ds.Tables[0].Rows[0]["AccountNM"].ToString(), 1) + ",\r\n" +
                                "MPasswd = " + sql_atai(ds.Tables[0].Rows[0]["MPasswd"].ToString(), 1) + ",\r\n" +
                                "SMTP_Auth = " + sql_atai(ds.Tables[0].Rows[0]["SMTP_Auth"].ToString(), 1) + ",\r\n" +
                                "IMAP4_AccountNM = " + sql_atai(ds.Tables[0].Rows[0]["IMAP4_AccountNM"].ToString(), 1) + ",\r\n" +
                                "RecvPoring = " + sql_atai(ds.Tables[0].Rows[0]["RecvPoring"].ToString(), 2) + ",\r\n" +
                                "RecvPoringFlag = " + sql_atai(ds.Tables[0].Rows[0]["RecvPoringFlag"].ToString(), 1) + ",\r\n" +

                                "USER_NM2 = " + sql_atai(ds.Tables[0].Rows[0]["USER_NM2"].ToString(), 1) + ",\r\n" +
                                "Mail2 = " + sql_atai(ds.Tables[0].Rows[0]["Mail2"].ToString(), 1) + ",\r\n" +
                                "AccountKbn2 = " + sql_atai(ds.Tables[0].Rows[0]["AccountKbn2"].ToString(), 1) + ",\r\n" +
                                "RecvSvr_Addr2 = " + sql_atai(ds.Tables[0].Rows[0]["RecvSvr_Addr2"].ToString(), 1) + ",\r\n" +
                                "RecvSvr_Port2 = " + sql_atai(ds.Tables[0].Rows[0]["RecvSvr_Port2"].ToString(), 1) + ",\r\n" +
                                "SendSvr_Addr2 = " + sql_atai(ds.Tables[0].Rows[0]["SendSvr_Addr2"].ToString(), 1) + ",\r\n" +
                                "SendSvr_Port2 = " + sql_atai(ds.Tables[0].Rows[0]["SendSvr_Port2"].ToString(), 1) + ",\r\n" +
                                "RecvSvr_SSL2 = " + sql_atai(ds.Tables[0].Rows[0]["RecvSvr_SSL2"].ToString(), 1) + ",\r\n" +
                                "SendSvr_SSL2 = " + sql_atai(ds.Tables[0].Rows[0]["SendSvr_SSL2"].ToString(), 1) + ",\r\n" +
                                "SMTP_Auth_Houshiki2 = " + sql_atai(ds.Tables[0].Rows[0]["SMTP_Auth_Houshiki2"].ToString(), 1) + ",\r\n" +
                                "AccountNM2 = " + sql_atai(ds.Tables[0].Rows[0]["AccountNM2"].ToString(), 1) + ",\r\n" +
                                "MPasswd2 = " + sql_atai(ds.Tables[0].Rows[0]["MPasswd2"].ToString(), 1) + ",\r\n" +
                                "SMTP_Auth2 = " + sql_atai(ds.Tables[0].Rows[0]["SMTP_Auth2"].ToString(), 1) + ",\r\n" +
                                "IMAP4_AccountNM2 = " + sql_atai(ds.Tables[0].Rows[0]["IMAP4_AccountNM2"].ToString(), 1) + ",\r\n" +
                                "RecvPoring2 = " + sql_atai(ds.Tables[0].Rows[0]["RecvPoring2"].ToString(), 2) + ",\r\n" +
                                "RecvPoringFlag2 = " + sql_atai(ds.Tables[0].Rows[0]["RecvPoringFlag2"].ToString(), 1) + ",\r\n" +

                                "USER_NM3 = " + sql_atai(ds.Tables[0].Rows[0]["USER_NM3"].ToString(), 1) + ",\r\n" +
                                "Mail3 = " + sql_atai(ds.Tables[0].Rows[0]["Mail3"].ToString(), 1) + ",\r\n" +
                                "AccountKbn3 = " + sql_atai(ds.Tables[0].Rows[0]["AccountKbn3"].ToString(), 1) + ",\r\n" +
                                "RecvSvr_Addr3 = " + sql_atai(ds.Tables[0].Rows[0]["RecvSvr_Addr3"].ToString(), 1) + ",\r\n" +
                                "RecvSvr_Port3 = " + sql_atai(ds.Tables[0].Rows[0]["RecvSvr_Port3"].ToString(), 1) + ",\r\n" +
                                "SendSvr_Addr3 = " + sql_atai(ds.Tables[0].Rows[0]["SendSvr_Addr3"].ToString(), 1) + ",\r\n" +
                                "SendSvr_Port3 = " + sql_atai(ds.Tables[0].Rows[0]["SendSvr_Port3"].ToString(), 1) + ",\r\n" +
                                "RecvSvr_SSL3 = " + sql_atai(ds.Tables[0].Rows[0]["RecvSvr_SSL3"].ToString(), 1) + ",\r\n" +
                                "SendSvr_SSL3 = " + sql_atai(ds.Tables[0].Rows[0]["SendSvr_SSL3"].ToString(), 1) + ",\r\n" +
                                "SMTP_Auth_Houshiki3 = " + sql_atai(ds.Tables[0].Rows[0]["SMTP_Auth_Houshiki3"].ToString(), 1) + ",\r\n" +
                                "AccountNM3 = " + sql_atai(ds.Tables[0].Rows[0]["AccountNM3"].ToString(), 1) + ",\r\n" +
                                "MPasswd3 = " + sql_atai(ds.Tables[0].Rows[0]["MPasswd3"].ToString(), 1) + ",\r\n" +
                                "SMTP_Auth3 = " + sql_atai(ds.Tables[0].Rows[0]["SMTP_Auth3"].ToString(), 1) + ",\r\n" +
                                "IMAP4_AccountNM3 = " + sql_atai(ds.Tables[0].Rows[0]["IMAP4_AccountNM3"].ToString(), 1) + ",\r\n" +
                                "RecvPoring3 = " + sql_atai(ds.Tables[0].Rows[0]["RecvPoring3"].ToString(), 2) + ",\r\n" +
                                "RecvPoringFlag3 = " + sql_atai(ds.Tables[0].Rows[0]["RecvPoringFlag3"].ToString(), 1) + "\r\n" +
                            "WHERE id = '01'\r\n";

                            command.ExecuteNonQuery();
                        }
                        else
                        {
                            // For other ports only the first account's sixteen columns are
                            // written. The local USER_NM2 and later columns keep their values.
                            command.CommandText = "UPDATE setting SET\r\n" +
                                "USER_NM = " + sql_atai(ds.Tables[0].Rows[0]["USER_NM"].ToString(), 1) + ",\r\n" +
                                "Mail = " + sql_atai(ds.Tables[0].Rows[0]["Mail"].ToString(), 1) + ",\r\n" +
                                "AccountKbn = " + sql_atai(ds.Tables[0].Rows[0]["AccountKbn"].ToString(), 1) + ",\r\n" +
                                "RecvSvr_Addr = " + sql_atai(ds.Tables[0].Rows[0]["RecvSvr_Addr"].ToString(), 1) + ",\r\n" +
                                "RecvSvr_Port = " + sql_atai(ds.Tables[0].Rows[0]["RecvSvr_Port"].ToString(), 1) + ",\r\n" +
                                "SendSvr_Addr = " + sql_atai(ds.Tables[0].Rows[0]["SendSvr_Addr"].ToString(), 1) + ",\r\n" +
                                "SendSvr_Port = " + sql_atai(ds.Tables[0].Rows[0]["SendSvr_Port"].ToString(), 1) + ",\r\n" +
                                "RecvSvr_SSL = " + sql_atai(ds.Tables[0].Rows[0]["RecvSvr_SSL"].ToString(), 1) + ",\r\n" +
                                "SendSvr_SSL = " + sql_atai(ds.Tables[0].Rows[0]["SendSvr_SSL"].ToString(), 1) + ",\r\n" +
                                "SMTP_Auth_Houshiki = " + sql_atai(ds.Tables[0].Rows[0]["SMTP_Auth_Houshiki"].ToString(), 1) + ",\r\n" +
                                "AccountNM = " + sql_atai(ds.Tables[0].Rows[0]["AccountNM"].ToString(), 1) + ",\r\n" +
                                "MPasswd = " + sql_atai(ds.Tables[0].Rows[0]["MPasswd"].ToString(), 1) + ",\r\n" +
                                "SMTP_Auth = " + sql_atai(ds.Tables[0].Rows[0]["SMTP_Auth"].ToString(), 1) + ",\r\n" +
                                "IMAP4_AccountNM = " + sql_atai(ds.Tables[0].Rows[0]["IMAP4_AccountNM"].ToString(), 1) + ",\r\n" +
                                "RecvPoring = " + sql_atai(ds.Tables[0].Rows[0]["RecvPoring"].ToString(), 2) + ",\r\n" +
                                "RecvPoringFlag = " + sql_atai(ds.Tables[0].Rows[0]["RecvPoringFlag"].ToString(), 1) + "\r\n" +
                                "WHERE id = '01'\r\n";

                            command.ExecuteNonQuery();
                        }
                    }
                    if (Hikari_FAX_Denwa_CTI.Properties.Settings.Default.chk_tyakushin_mail == "1")
                    {
                        if (Hikari_FAX_Denwa_CTI.Properties.Settings.Default.svr_copy_sc_port == "55315")
                        {
                            // All eighteen notification columns come from the backup for 55315.
                            command.CommandText = "UPDATE setting SET\r\n" +
                                "Tsuuchi1 = " + sql_atai(ds.Tables[0].Rows[0]["Tsuuchi1"].ToString(), 1) + ",\r\n" +
                                "Tsuuchi2 = " + sql_atai(ds.Tables[0].Rows[0]["Tsuuchi2"].ToString(), 1) + ",\r\n" +
                                "Tsuuchi3 = " + sql_atai(ds.Tables[0].Rows[0]["Tsuuchi3"].ToString(), 1) + ",\r\n" +
                                "Tsuuchi_Maddr_1 = " + sql_atai(ds.Tables[0].Rows[0]["Tsuuchi_Maddr_1"].ToString(), 1) + ",\r\n" +
                                "Tsuuchi_Maddr_2 = " + sql_atai(ds.Tables[0].Rows[0]["Tsuuchi_Maddr_2"].ToString(), 1) + ",\r\n" +
                                "Tsuuchi_Maddr_3 = " + sql_atai(ds.Tables[0].Rows[0]["Tsuuchi_Maddr_3"].ToString(), 1) + ",\r\n" +
                                "MojiCode1 = " + sql_atai(ds.Tables[0].Rows[0]["MojiCode1"].ToString(), 1) + ",\r\n" +
                                "MojiCode2 = " + sql_atai(ds.Tables[0].Rows[0]["MojiCode2"].ToString(), 1) + ",\r\n" +
                                "MojiCode3 = " + sql_atai(ds.Tables[0].Rows[0]["MojiCode3"].ToString(), 1) + ",\r\n" +
                                "Syurui1 = " + sql_atai(ds.Tables[0].Rows[0]["Syurui1"].ToString(), 1) + ",\r\n" +
                                "Syurui2 = " + sql_atai(ds.Tables[0].Rows[0]["Syurui2"].ToString(), 1) + ",\r\n" +
                                "Syurui3 = " + sql_atai(ds.Tables[0].Rows[0]["Syurui3"].ToString(), 1) + ",\r\n" +
                                "Mail_Title = " + sql_atai(ds.Tables[0].Rows[0]["Mail_Title"].ToString(), 1) + ",\r\n" +
                                "Oshirase = " + sql_atai(ds.Tables[0].Rows[0]["Oshirase"].ToString(), 1) + ",\r\n" +
                                "chk_mail_tsuuchi_houhou = " + sql_atai(ds.Tables[0].Rows[0]["chk_mail_tsuuchi_houhou"].ToString(), 1) + ",\r\n" +
                                "Oshirase_FAX = " + sql_atai(ds.Tables[0].Rows[0]["Oshirase_FAX"].ToString(), 1) + ",\r\n" +
                                "chk_fax_tenpu = " + sql_atai(ds.Tables[0].Rows[0]["chk_fax_tenpu"].ToString(), 1) + ",\r\n" +
                                "Mail_Title_FAX = " + sql_atai(ds.Tables[0].Rows[0]["Mail_Title_FAX"].ToString(), 1) + "\r\n" +
                            "WHERE id = '01'\r\n";

                            command.ExecuteNonQuery();
                        }
                        else
                        {
                            // For other ports, Syurui1 to Syurui3 are set to the fixed text '両方',
                            // and Oshirase_FAX, chk_fax_tenpu and Mail_Title_FAX also get fixed
                            // values. The rest are read from the backup.
                            command.CommandText = "UPDATE setting SET\r\n" +
                                "Tsuuchi1 = " + sql_atai(ds.Tables[0].Rows[0]["Tsuuchi1"].ToString(), 1) + ",\r\n" +
                                "Tsuuchi2 = " + sql_atai(ds.Tables[0].Rows[0]["Tsuuchi2"].ToString(), 1) + ",\r\n" +
                                "Tsuuchi3 = " + sql_atai(ds.Tables[0].Rows[0]["Tsuuchi3"].ToString(), 1) + ",\r\n" +
                                "Tsuuchi_Maddr_1 = " + sql_atai(ds.Tables[0].Rows[0]["Tsuuchi_Maddr_1"].ToString(), 1) + ",\r\n" +
                                "Tsuuchi_Maddr_2 = " + sql_atai(ds.Tables[0].Rows[0]["Tsuuchi_Maddr_2"].ToString(), 1) + ",\r\n" +
                                "Tsuuchi_Maddr_3 = " + sql_atai(ds.Tables[0].Rows[0]["Tsuuchi_Maddr_3"].ToString(), 1) + ",\r\n" +

                                "MojiCode1 = " + sql_atai(ds.Tables[0].Rows[0]["MojiCode1"].ToString(), 1) + ",\r\n" +
                                "MojiCode2 = " + sql_atai(ds.Tables[0].Rows[0]["MojiCode2"].ToString(), 1) + ",\r\n" +
                                "MojiCode3 = " + sql_atai(ds.Tables[0].Rows[0]["MojiCode3"].ToString(), 1) + ",\r\n" +
                                "Syurui1 = '両方',\r\n" +
                                "Syurui2 = '両方',\r\n" +
                                "Syurui3 = '両方',\r\n" +
                                "Mail_Title = " + sql_atai(ds.Tables[0].Rows[0]["Mail_Title"].ToString(), 1) + ",\r\n" +
                                "Oshirase = " + sql_atai(ds.Tables[0].Rows[0]["Oshirase"].ToString(), 1) + ",\r\n" +
                                "chk_mail_tsuuchi_houhou = " + sql_atai(ds.Tables[0].Rows[0]["chk_mail_tsuuchi_houhou"].ToString(), 1) + ",\r\n" +
                                "Oshirase_FAX = '1',\r\n" +
                                "chk_fax_tenpu = '1',\r\n" +
                                "Mail_Title_FAX = 'ひかりFAX電話CTI　ＦＡＸ送受信通知メール'\r\n" +
                            "WHERE id = '01'\r\n";

                            command.ExecuteNonQuery();
                        }
                    }
                    if (Hikari_FAX_Denwa_CTI.Properties.Settings.Default.chk_mail_to_fax_copyflag == "1")
                    {
                        // The mail-to-FAX settings are copied only from the FAX service. On the
                        // phone service this flag has no effect.
                        if (Hikari_FAX_Denwa_CTI.Properties.Settings.Default.svr_copy_sc_port == "55315")
                        {
                            // The mail-to-FAX account, ten address texts and ten address
                            // checkboxes are copied, plus m2f_Cmb_MojiCode. m2f_RecvPoring is the
                            // only unquoted value.
                            command.CommandText = "UPDATE setting SET\r\n" +
                                "chk_mail_to_fax = " + sql_atai(ds.Tables[0].Rows[0]["chk_mail_to_fax"].ToString(), 1) + ",\r\n" +
                                "m2f_USER_NM = " + sql_atai(ds.Tables[0].Rows[0]["m2f_USER_NM"].ToString(), 1) + ",\r\n" +
                                "m2f_Mail = " + sql_atai(ds.Tables[0].Rows[0]["m2f_Mail"].ToString(), 1) + ",\r\n" +
                                "m2f_AccountKbn = " + sql_atai(ds.Tables[0].Rows[0]["m2f_AccountKbn"].ToString(), 1) + ",\r\n" +
                                "m2f_RecvSvr_Addr = " + sql_atai(ds.Tables[0].Rows[0]["m2f_RecvSvr_Addr"].ToString(), 1) + ",\r\n" +
                                "m2f_RecvSvr_Port = " + sql_atai(ds.Tables[0].Rows[0]["m2f_RecvSvr_Port"].ToString(), 1) + ",\r\n" +
                                "m2f_RecvSvr_SSL = " + sql_atai(ds.Tables[0].Rows[0]["m2f_RecvSvr_SSL"].ToString(), 1) + ",\r\n" +
                                "m2f_AccountNM = " + sql_atai(ds.Tables[0].Rows[0]["m2f_AccountNM"].ToString(), 1) + ",\r\n" +
                                "m2f_MPasswd = " + sql_atai(ds.Tables[0].Rows[0]["m2f_MPasswd"].ToString(), 1) + ",\r\n" +
                                "m2f_IMAP4_AccountNM = " + sql_atai(ds.Tables[0].Rows[0]["m2f_IMAP4_AccountNM"].ToString(), 1) + ",\r\n" +
                                "m2f_RecvPoring = " + sql_atai(ds.Tables[0].Rows[0]["m2f_RecvPoring"].ToString(), 2) + ",\r\n" +
                                "m2f_RecvPoringFlag = " + sql_atai(ds.Tables[0].Rows[0]["m2f_RecvPoringFlag"].ToString(), 1) + ",\r\n" +
                                "m2f_chk_delete_mail = " + sql_atai(ds.Tables[0].Rows[0]["m2f_chk_delete_mail"].ToString(), 1) + ",\r\n" +
                                "m2f_fax_uketsuke_sel = " + sql_atai(ds.Tables[0].Rows[0]["m2f_fax_uketsuke_sel"].ToString(), 1) + ",\r\n" +
                                "m2f_txt_maddr1 = " + sql_atai(ds.Tables[0].Rows[0]["m2f_txt_maddr1"].ToString(), 1) + ",\r\n" +
                                "m2f_txt_maddr2 = " + sql_atai(ds.Tables[0].Rows[0]["m2f_txt_maddr2"].ToString(), 1) + ",\r\n" +
                                "m2f_txt_maddr3 = " + sql_atai(ds.Tables[0].Rows[0]["m2f_txt_maddr3"].ToString(), 1) + ",\r\n" +
                                "m2f_txt_maddr4 = " + sql_atai(ds.Tables[0].Rows[0]["m2f_txt_maddr4"].ToString(), 1) + ",\r\n" +
                                "m2f_txt_maddr5 = " + sql_atai(ds.Tables[0].Rows[0]["m2f_txt_maddr5"].ToString(), 1) + ",\r\n" +
                                "m2f_txt_maddr6 = " + sql_atai(ds.Tables[0].Rows[0]["m2f_txt_maddr6"].ToString(), 1) + ",\r\n" +
                                "m2f_txt_maddr7 = " + sql_atai(ds.Tables[0].Rows[0]["m2f_txt_maddr7"].ToString(), 1) + ",\r\n" +
                                "m2f_txt_maddr8 = " + sql_atai(ds.Tables[0].Rows[0]["m2f_txt_maddr8"].ToString(), 1) + ",\r\n" +
                                "m2f_txt_maddr9 = " + sql_atai(ds.Tables[0].Rows[0]["m2f_txt_maddr9"].ToString(), 1) + ",\r\n" +
                                "m2f_txt_maddr10 = " + sql_atai(ds.Tables[0].Rows[0]["m2f_txt_maddr10"].ToString(), 1) + ",\r\n" +
                                "m2f_chk_maddr1 = " + sql_atai(ds.Tables[0].Rows[0]["m2f_chk_maddr1"].ToString(), 1) + ",\r\n" +
                                "m2f_chk_maddr2 = " + sql_atai(ds.Tables[0].Rows[0]["m2f_chk_maddr2"].ToString(), 1) + ",\r\n" +
                                "m2f_chk_maddr3 = " + sql_atai(ds.Tables[0].Rows[0]["m2f_chk_maddr3"].ToString(), 1) + ",\r\n" +
                                "m2f_chk_maddr4 = " + sql_atai(ds.Tables[0].Rows[0]["m2f_chk_maddr4"].ToString(), 1) + ",\r\n" +
                                "m2f_chk_maddr5 = " + sql_atai(ds.Tables[0].Rows[0]["m2f_chk_maddr5"].ToString(), 1) + ",\r\n" +
                                "m2f_chk_maddr6 = " + sql_atai(ds.Tables[0].Rows[0]["m2f_chk_maddr6"].ToString(), 1) + ",\r\n" +
                                "m2f_chk_maddr7 = " + sql_atai(ds.Tables[0].Rows[0]["m2f_chk_maddr7"].ToString(), 1) + ",\r\n" +
                                "m2f_chk_maddr8 = " + sql_atai(ds.Tables[0].Rows[0]["m2f_chk_maddr8"].ToString(), 1) + ",\r\n" +
                                "m2f_chk_maddr9 = " + sql_atai(ds.Tables[0].Rows[0]["m2f_chk_maddr9"].ToString(), 1) + ",\r\n" +
                                "m2f_chk_maddr10 = " + sql_atai(ds.Tables[0].Rows[0]["m2f_chk_maddr10"].ToString(), 1) + ",\r\n" +
                                "m2f_Cmb_MojiCode = " + sql_atai(ds.Tables[0].Rows[0]["m2f_Cmb_MojiCode"].ToString(), 1) + "\r\n" +
                            "WHERE id = '01'\r\n";

                            command.ExecuteNonQuery();
                        }
                    }
                    // Client access and auto-answer/forward settings are copied for the FAX
                    // service whatever the checkboxes say.
                    if (Hikari_FAX_Denwa_CTI.Properties.Settings.Default.svr_copy_sc_port == "55315")
                    {
                        // This is sent as its own statement ahead of the auto-answer group, and
                        // both run inside the same transaction.
                        command.CommandText = "UPDATE setting SET\r\n" +
                            "client_access_flag = " + sql_atai(ds.Tables[0].Rows[0]["client_access_flag"].ToString(), 1) + "\r\n" +
                            "WHERE id = '01'\r\n";

                        // client_access_flag is copied whatever the chk settings say.
                        // read_setting_from_DB later maps it to chk_access_seigen.
                        command.ExecuteNonQuery();

                        command.CommandText = "UPDATE setting SET\r\n" +
                            "jidou_outou_select = " + sql_atai(ds.Tables[0].Rows[0]["jidou_outou_select"].ToString(), 1) + ",\r\n" +
                            "txt_onsei_mongon = " + sql_atai(ds.Tables[0].Rows[0]["txt_onsei_mongon"].ToString(), 1) + ",\r\n" +
                            "txt_onsei_wav_fname = " + sql_atai(ds.Tables[0].Rows[0]["txt_onsei_wav_fname"].ToString(), 1) + ",\r\n" +
                            "chk_jidou_tensou = " + sql_atai(ds.Tables[0].Rows[0]["chk_jidou_tensou"].ToString(), 1) + ",\r\n" +
                            "txt_tensousaki_sip_addr = " + sql_atai(ds.Tables[0].Rows[0]["txt_tensousaki_sip_addr"].ToString(), 1) + "\r\n" +
                            "WHERE id = '01'\r\n";

                        // Five auto-answer and forwarding columns, all quoted text.
                        command.ExecuteNonQuery();
                    }
                    // The LINE notification settings are copied only for the FAX service, even
                    // when this checkbox is set.
                    if (Hikari_FAX_Denwa_CTI.Properties.Settings.Default.chk_tyakushin_line == "1")
                    {
                        if (Hikari_FAX_Denwa_CTI.Properties.Settings.Default.svr_copy_sc_port == "55315")
                        {
                            // Fourteen columns, the three access-token columns included, copied as
                            // stored.
                            command.CommandText = "UPDATE setting SET\r\n" +
                                "Line_Tsuuchi1 = " + sql_atai(ds.Tables[0].Rows[0]["Line_Tsuuchi1"].ToString(), 1) + ",\r\n" +
                                "Line_Tsuuchi2 = " + sql_atai(ds.Tables[0].Rows[0]["Line_Tsuuchi2"].ToString(), 1) + ",\r\n" +
                                "Line_Tsuuchi3 = " + sql_atai(ds.Tables[0].Rows[0]["Line_Tsuuchi3"].ToString(), 1) + ",\r\n" +
                                "Line_AccessToken1 = " + sql_atai(ds.Tables[0].Rows[0]["Line_AccessToken1"].ToString(), 1) + ",\r\n" +
                                "Line_AccessToken2 = " + sql_atai(ds.Tables[0].Rows[0]["Line_AccessToken2"].ToString(), 1) + ",\r\n" +
                                "Line_AccessToken3 = " + sql_atai(ds.Tables[0].Rows[0]["Line_AccessToken3"].ToString(), 1) + ",\r\n" +
                                "Line_Syurui1 = " + sql_atai(ds.Tables[0].Rows[0]["Line_Syurui1"].ToString(), 1) + ",\r\n" +
                                "Line_Syurui2 = " + sql_atai(ds.Tables[0].Rows[0]["Line_Syurui2"].ToString(), 1) + ",\r\n" +
                                "Line_Syurui3 = " + sql_atai(ds.Tables[0].Rows[0]["Line_Syurui3"].ToString(), 1) + ",\r\n" +
                                "Line_Title = " + sql_atai(ds.Tables[0].Rows[0]["Line_Title"].ToString(), 1) + ",\r\n" +
                                "Line_Oshirase = " + sql_atai(ds.Tables[0].Rows[0]["Line_Oshirase"].ToString(), 1) + ",\r\n" +
                                "Line_chk_tsuuchi_houhou = " + sql_atai(ds.Tables[0].Rows[0]["Line_chk_tsuuchi_houhou"].ToString(), 1) + ",\r\n" +
                                "Line_Oshirase_FAX = " + sql_atai(ds.Tables[0].Rows[0]["Line_Oshirase_FAX"].ToString(), 1) + ",\r\n" +
                                "Line_Title_FAX = " + sql_atai(ds.Tables[0].Rows[0]["Line_Title_FAX"].ToString(), 1) + "\r\n" +
                            "WHERE id = '01'\r\n";

                            command.ExecuteNonQuery();
                        }
                    }
                }
                // The commit covers every group updated above. A failure in any group undoes them
                // all.
                transactionScope.Commit();
                result = true;
            }
            catch (Exception ex)
            {
                // 4. 失敗した場合はトランザクションをロールバックする
                transactionScope.Rollback();
                Logs_MessageBox.Show(ex.Message,
                    "エラー",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Hand);
                result = false;
            }
            finally
            {
                if (conn2 != null)
                {
                    conn2.Close();
                }
                if (conn1 != null)
                {
                    conn1.Close();
                }
            }

            return result;
        }

        private bool CopyData_setting_message_from_BackupDB_to_CurrentDB(string db_file_name)
        {
            // Replaces M_SOUSHIN_BUNSHO for every port.
            bool result = false;
            String mypicpath = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            string connection_db = mypicpath + "\\Hikari FAX Denwa CTI\\db_backup\\" + db_file_name;
            if (!File.Exists(connection_db))
            {
                return false;
            }
            SqlCeConnection conn1 = new SqlCeConnection("Data Source="
                + connection_db);
            conn1.Open();
            SqlCeConnection conn2 = new SqlCeConnection(
                Hikari_FAX_Denwa_CTI.Properties.Settings.Default.App_Data);
            conn2.Open();

            SqlCeTransaction transactionScope = conn2.BeginTransaction();
            SqlCeCommand command = conn2.CreateCommand();
            command.Transaction = transactionScope;
            try
            {
                // 2. データテーブルにデータを読み込む
                string selectColumn = "SELECT * FROM M_SOUSHIN_BUNSHO";
                DataSet ds = new DataSet();
                using (var da = new SqlCeDataAdapter(selectColumn, conn1))
                {
                    da.Fill(ds);
                    da.Dispose();
                }

                command.CommandText = "DELETE FROM M_SOUSHIN_BUNSHO";
                command.ExecuteNonQuery();

                if (ds.Tables[0].Rows.Count > 0)
                {
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        // Ins_Date and Upd_Date go through mode 3 as the row's ToString text. For
                        // DateTime columns that text follows the current culture, so the local
                        // database must read that format.
                        command.CommandText = "INSERT M_SOUSHIN_BUNSHO (\r\n" +
                            "BUNSHO_ID,\r\n" +
                            "Kenmei,\r\n" +
                            "Honbun,\r\n" +
                            "Ins_Date,\r\n" +
                            "Upd_Date,\r\n" +
                            "Send_Mode\r\n" +
                            ") VALUES (" +
                            sql_atai(ds.Tables[0].Rows[i]["BUNSHO_ID"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds.Tables[0].Rows[i]["Kenmei"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds.Tables[0].Rows[i]["Honbun"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds.Tables[0].Rows[i]["Ins_Date"].ToString(), 3) + ",\r\n" +
                            sql_atai(ds.Tables[0].Rows[i]["Upd_Date"].ToString(), 3) + ",\r\n" +
                            sql_atai(ds.Tables[0].Rows[i]["Send_Mode"].ToString(), 1) + "\r\n" +
                            ")\r\n";

                        command.ExecuteNonQuery();
                    }
                }

                // 3. コミットしてトランザクションを終了する
                transactionScope.Commit();
                result = true;
            }
            catch (Exception ex)
            {
                // 4. 失敗した場合はトランザクションをロールバックする
                transactionScope.Rollback();
                Logs_MessageBox.Show(ex.Message,
                    "エラー",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Hand);
                result = false;
            }
            finally
            {
                if (conn2 != null)
                {
                    conn2.Close();
                }
                if (conn1 != null)
                {
                    conn1.Close();
                }
            }

            return result;
        }
        private bool CopyData_setting_message_fax_from_BackupDB_to_CurrentDB(string db_file_name)
        {
            // Called only for port 55315. It replaces M_SOUSHIN_BUNSHO_FAX.
            bool result = false;
            String mypicpath = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            string connection_db = mypicpath + "\\Hikari FAX Denwa CTI\\db_backup\\" + db_file_name;
            if (!File.Exists(connection_db))
            {
                return false;
            }
            SqlCeConnection conn1 = new SqlCeConnection("Data Source="
                + connection_db);
            conn1.Open();
            SqlCeConnection conn2 = new SqlCeConnection(
                Hikari_FAX_Denwa_CTI.Properties.Settings.Default.App_Data);
            conn2.Open();

            SqlCeTransaction transactionScope = conn2.BeginTransaction();
            SqlCeCommand command = conn2.CreateCommand();
            command.Transaction = transactionScope;
            try
            {
                // 2. データテーブルにデータを読み込む
                string selectColumn = "SELECT * FROM M_SOUSHIN_BUNSHO_FAX";
                DataSet ds = new DataSet();
                using (var da = new SqlCeDataAdapter(selectColumn, conn1))
                {
                    da.Fill(ds);
                    da.Dispose();
                }

                command.CommandText = "DELETE FROM M_SOUSHIN_BUNSHO_FAX";
                command.ExecuteNonQuery();

                if (ds.Tables[0].Rows.Count > 0)
                {
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        // The same six columns as M_SOUSHIN_BUNSHO, with the same date handling.
                        command.CommandText = "INSERT M_SOUSHIN_BUNSHO_FAX (\r\n" +
                            "BUNSHO_ID,\r\n" +
                            "Kenmei,\r\n" +
                            "Honbun,\r\n" +
                            "Ins_Date,\r\n" +
                            "Upd_Date,\r\n" +
                            "Send_Mode\r\n" +
                            ") VALUES (" +
                            sql_atai(ds.Tables[0].Rows[i]["BUNSHO_ID"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds.Tables[0].Rows[i]["Kenmei"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds.Tables[0].Rows[i]["Honbun"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds.Tables[0].Rows[i]["Ins_Date"].ToString(), 3) + ",\r\n" +
                            sql_atai(ds.Tables[0].Rows[i]["Upd_Date"].ToString(), 3) + ",\r\n" +
                            sql_atai(ds.Tables[0].Rows[i]["Send_Mode"].ToString(), 1) + "\r\n" +
                            ")\r\n";

                        command.ExecuteNonQuery();
                    }
                }

                // 3. コミットしてトランザクションを終了する
                transactionScope.Commit();
                result = true;
            }
            catch (Exception ex)
            {
                // 4. 失敗した場合はトランザクションをロールバックする
                transactionScope.Rollback();
                Logs_MessageBox.Show(ex.Message,
                    "エラー",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Hand);
                result = false;
            }
            finally
            {
                if (conn2 != null)
                {
                    conn2.Close();
                }
                if (conn1 != null)
                {
                    conn1.Close();
                }
            }

            return result;
        }
        private bool CopyData_setting_message_toast_from_BackupDB_to_CurrentDB(string db_file_name)
        {
            // Called for 55315 every time, and for 54215 only at dbver 3.0 or higher.
            bool result = false;
            String mypicpath = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            string connection_db = mypicpath + "\\Hikari FAX Denwa CTI\\db_backup\\" + db_file_name;
            if (!File.Exists(connection_db))
            {
                return false;
            }
            SqlCeConnection conn1 = new SqlCeConnection("Data Source="
                + connection_db);
            conn1.Open();
            SqlCeConnection conn2 = new SqlCeConnection(
                Hikari_FAX_Denwa_CTI.Properties.Settings.Default.App_Data);
            conn2.Open();

            SqlCeTransaction transactionScope = conn2.BeginTransaction();
            SqlCeCommand command = conn2.CreateCommand();
            command.Transaction = transactionScope;
            try
            {
                // 2. データテーブルにデータを読み込む
                string selectColumn = "SELECT * FROM M_SOUSHIN_BUNSHO_TOAST";
                DataSet ds = new DataSet();
                using (var da = new SqlCeDataAdapter(selectColumn, conn1))
                {
                    da.Fill(ds);
                    da.Dispose();
                }

                command.CommandText = "DELETE FROM M_SOUSHIN_BUNSHO_TOAST";
                command.ExecuteNonQuery();

                if (ds.Tables[0].Rows.Count > 0)
                {
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        // Adds byou to the six template columns, written as quoted text.
                        command.CommandText = "INSERT M_SOUSHIN_BUNSHO_TOAST (\r\n" +
                            "BUNSHO_ID,\r\n" +
                            "Kenmei,\r\n" +
                            "Honbun,\r\n" +
                            "Ins_Date,\r\n" +
                            "Upd_Date,\r\n" +
                            "Send_Mode,\r\n" +
                            "byou\r\n" +
                            ") VALUES (" +
                            sql_atai(ds.Tables[0].Rows[i]["BUNSHO_ID"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds.Tables[0].Rows[i]["Kenmei"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds.Tables[0].Rows[i]["Honbun"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds.Tables[0].Rows[i]["Ins_Date"].ToString(), 3) + ",\r\n" +
                            sql_atai(ds.Tables[0].Rows[i]["Upd_Date"].ToString(), 3) + ",\r\n" +
                            sql_atai(ds.Tables[0].Rows[i]["Send_Mode"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds.Tables[0].Rows[i]["byou"].ToString(), 1) + "\r\n" +
                            ")\r\n";

                        command.ExecuteNonQuery();
                    }
                }

                // 3. コミットしてトランザクションを終了する
                transactionScope.Commit();
                result = true;
            }
            catch (Exception ex)
            {
                // 4. 失敗した場合はトランザクションをロールバックする
                transactionScope.Rollback();
                Logs_MessageBox.Show(ex.Message,
                    "エラー",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Hand);
                result = false;
            }
            finally
            {
                if (conn2 != null)
                {
                    conn2.Close();
                }
                if (conn1 != null)
                {
                    conn1.Close();
                }
            }

            return result;
        }

        private bool CopyData_setting_message_line_from_BackupDB_to_CurrentDB(string db_file_name)
        {
            // Called only for port 55315. It replaces M_SOUSHIN_BUNSHO_LINE.
            bool result = false;
            String mypicpath = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            string connection_db = mypicpath + "\\Hikari FAX Denwa CTI\\db_backup\\" + db_file_name;
            if (!File.Exists(connection_db))
            {
                return false;
            }
            SqlCeConnection conn1 = new SqlCeConnection("Data Source="
                + connection_db);
            conn1.Open();
            SqlCeConnection conn2 = new SqlCeConnection(
                Hikari_FAX_Denwa_CTI.Properties.Settings.Default.App_Data);
            conn2.Open();

            SqlCeTransaction transactionScope = conn2.BeginTransaction();
            SqlCeCommand command = conn2.CreateCommand();
            command.Transaction = transactionScope;
            try
            {
                // 2. データテーブルにデータを読み込む
                string selectColumn = "SELECT * FROM M_SOUSHIN_BUNSHO_LINE";
                DataSet ds = new DataSet();
                using (var da = new SqlCeDataAdapter(selectColumn, conn1))
                {
                    da.Fill(ds);
                    da.Dispose();
                }

                command.CommandText = "DELETE FROM M_SOUSHIN_BUNSHO_LINE";
                command.ExecuteNonQuery();

                if (ds.Tables[0].Rows.Count > 0)
                {
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        // Five columns: this table has no Send_Mode, unlike the other template
                        // tables.
                        command.CommandText = "INSERT M_SOUSHIN_BUNSHO_LINE (\r\n" +
                            "BUNSHO_ID,\r\n" +
                            "Kenmei,\r\n" +
                            "Honbun,\r\n" +
                            "Ins_Date,\r\n" +
                            "Upd_Date\r\n" +
                            ") VALUES (" +
                            sql_atai(ds.Tables[0].Rows[i]["BUNSHO_ID"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds.Tables[0].Rows[i]["Kenmei"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds.Tables[0].Rows[i]["Honbun"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds.Tables[0].Rows[i]["Ins_Date"].ToString(), 3) + ",\r\n" +
                            sql_atai(ds.Tables[0].Rows[i]["Upd_Date"].ToString(), 3) + "\r\n" +
                            ")\r\n";

                        command.ExecuteNonQuery();
                    }
                }

                // 3. コミットしてトランザクションを終了する
                transactionScope.Commit();
                result = true;
            }
            catch (Exception ex)
            {
                // 4. 失敗した場合はトランザクションをロールバックする
                transactionScope.Rollback();
                Logs_MessageBox.Show(ex.Message,
                    "エラー",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Hand);
                result = false;
            }
            finally
            {
                if (conn2 != null)
                {
                    conn2.Close();
                }
                if (conn1 != null)
                {
                    conn1.Close();
                }
            }

            return result;
        }
        private bool CopyData_setting_message_fax_line_from_BackupDB_to_CurrentDB(string db_file_name)
        {
            // Called only for port 55315, last of all the imports. It replaces
            // M_SOUSHIN_BUNSHO_FAX_LINE.
            bool result = false;
            String mypicpath = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            string connection_db = mypicpath + "\\Hikari FAX Denwa CTI\\db_backup\\" + db_file_name;
            if (!File.Exists(connection_db))
            {
                return false;
            }
            SqlCeConnection conn1 = new SqlCeConnection("Data Source="
                + connection_db);
            conn1.Open();
            SqlCeConnection conn2 = new SqlCeConnection(
                Hikari_FAX_Denwa_CTI.Properties.Settings.Default.App_Data);
            conn2.Open();

            SqlCeTransaction transactionScope = conn2.BeginTransaction();
            SqlCeCommand command = conn2.CreateCommand();
            command.Transaction = transactionScope;
            try
            {
                // 2. データテーブルにデータを読み込む
                string selectColumn = "SELECT * FROM M_SOUSHIN_BUNSHO_FAX_LINE";
                DataSet ds = new DataSet();
                using (var da = new SqlCeDataAdapter(selectColumn, conn1))
                {
                    da.Fill(ds);
                    da.Dispose();
                }

                command.CommandText = "DELETE FROM M_SOUSHIN_BUNSHO_FAX_LINE";
                command.ExecuteNonQuery();

                if (ds.Tables[0].Rows.Count > 0)
                {
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        // Same five columns as M_SOUSHIN_BUNSHO_LINE.
                        command.CommandText = "INSERT M_SOUSHIN_BUNSHO_FAX_LINE (\r\n" +
                            "BUNSHO_ID,\r\n" +
                            "Kenmei,\r\n" +
                            "Honbun,\r\n" +
                            "Ins_Date,\r\n" +
                            "Upd_Date\r\n" +
                            ") VALUES (" +
                            sql_atai(ds.Tables[0].Rows[i]["BUNSHO_ID"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds.Tables[0].Rows[i]["Kenmei"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds.Tables[0].Rows[i]["Honbun"].ToString(), 1) + ",\r\n" +
                            sql_atai(ds.Tables[0].Rows[i]["Ins_Date"].ToString(), 3) + ",\r\n" +
                            sql_atai(ds.Tables[0].Rows[i]["Upd_Date"].ToString(), 3) + "\r\n" +
                            ")\r\n";

                        command.ExecuteNonQuery();
                    }
                }

                // 3. コミットしてトランザクションを終了する
                transactionScope.Commit();
                result = true;
            }
            catch (Exception ex)
            {
                // 4. 失敗した場合はトランザクションをロールバックする
                transactionScope.Rollback();
                Logs_MessageBox.Show(ex.Message,
                    "エラー",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Hand);
                result = false;
            }
            finally
            {
                if (conn2 != null)
                {
                    conn2.Close();
                }
                if (conn1 != null)
                {
                    conn1.Close();
                }
            }

            return result;
        }

        /// <summary>
        /// Renders a value as an SQL literal. A null, empty or all-blank value becomes the bare
        /// keyword null in every mode. Mode 1, mode 3 and any unknown mode quote the value and
        /// double its single quotes, so "O'Neil" becomes 'O''Neil'. Mode 2 puts the text in
        /// unquoted, so it must already be a valid number. Mode 4 re-formats a parsed date as the
        /// current culture's short date.
        /// </summary>
        private String sql_atai(Object atai, int mode)
        {
            String txt = "";
            // A value of only spaces counts as empty. "   " becomes null and never ''.
            if (atai != null && !String.IsNullOrEmpty(atai.ToString()) && atai.ToString().TrimEnd().Length != 0)
            {
                // The mode decides only the quoting. The check above has already turned blank
                // input into null.
                switch (mode)
                {
                    //文字列型
                    case 1:
                        // Mode 1 is used for most text columns, including the ids of several
                        // tables.
                        txt = "'" + atai.ToString().Replace("'", "''") + "'";
                        break;
                    //整数型、小数点型
                    case 2:
                        // No quoting and no escaping: a value such as 12 goes in as 12.
                        txt = atai.ToString();
                        break;
                    //日時型(YYYY/MM/DD hh:mm:ss)
                    case 3:
                        // Mode 3 behaves exactly like mode 1. Dates go in as their existing text,
                        // without reformatting.
                        txt = "'" + atai.ToString().Replace("'", "''") + "'";
                        break;
                    //日時型(YYYY/MM/DD)
                    case 4:
                        // Parse throws on text that the current culture cannot read as a date.
                        DateTime dt = DateTime.Parse(atai.ToString());
                        // ToShortDateString follows the current culture, so the stored text
                        // depends on the machine's regional settings.
                        txt = "'" + dt.ToShortDateString().ToString() + "'";
                        break;
                    // Any mode outside 1 to 4 behaves like mode 1.
                    default:
                        txt = "'" + atai.ToString().Replace("'", "''") + "'";
                        break;
                }
                return txt;
            }
            else
            {
                // The bare word null, so the column receives SQL NULL rather than the text 'null'.
                return "null";
            }
        }

        private void WCF_Connect_Load(object sender, EventArgs e)
        {
            // Reset on every load, so a reused form starts out as not completed.
            endStatus = false;
            this.Focus();
        }

        /// <summary>
        /// Copies the merged local setting row '01' into the application settings and saves them.
        /// Each group is copied only when its checkbox is "1", like the import. It returns false,
        /// with a message, if the row is missing, because Rows[0] throws, or if any named column is
        /// absent.
        /// </summary>
        private bool read_setting_from_DB()
        {
            bool result = false;
            // Reads only the local database, after the imports have merged the backup into it.
            SqlCeConnection conn1 = new SqlCeConnection(
                Hikari_FAX_Denwa_CTI.Properties.Settings.Default.App_Data);
            // Open is outside the try, so a failure to open escapes to the worker's catch instead
            // of returning false.
            conn1.Open();

            try
            {
                // 2. データテーブルにデータを読み込む
                string selectColumn = "SELECT * FROM setting WHERE id = '01'";
                DataSet ds = new DataSet();
                using (var da = new SqlCeDataAdapter(selectColumn, conn1))
                {
                    da.Fill(ds);
                    da.Dispose();
                }

                // These groups mirror the import gates. Changing a gate in one place without the
                // other leaves a setting imported but never reloaded, or the reverse.
                if (Hikari_FAX_Denwa_CTI.Properties.Settings.Default.chk_popup == "1")
                {
                    // Assigning a Settings property changes only the in-memory value until Save
                    // runs at the end.
                    Hikari_FAX_Denwa_CTI.Properties.Settings.Default.popup_disp =
                        ds.Tables[0].Rows[0]["popup_disp"].ToString();
                    Hikari_FAX_Denwa_CTI.Properties.Settings.Default.disp_posi_normal =
                        ds.Tables[0].Rows[0]["disp_posi_normal"].ToString();
                    Hikari_FAX_Denwa_CTI.Properties.Settings.Default.disp_poji_mini =
                        ds.Tables[0].Rows[0]["disp_poji_mini"].ToString();

                    Hikari_FAX_Denwa_CTI.Properties.Settings.Default.chk_no_disp_on_fax =
                        ds.Tables[0].Rows[0]["chk_no_disp_on_fax"].ToString();
                    Hikari_FAX_Denwa_CTI.Properties.Settings.Default.Toast_Title =
                        ds.Tables[0].Rows[0]["Toast_Title"].ToString();
                    Hikari_FAX_Denwa_CTI.Properties.Settings.Default.Toast_tuuchi =
                        ds.Tables[0].Rows[0]["Toast_tuuchi"].ToString();

                    int trb_value;
                    // A transparency that is not an integer falls back to 100.
                    if (int.TryParse(ds.Tables[0].Rows[0]["trb_toumeido"].ToString(), out trb_value) == true)
                    {
                        Hikari_FAX_Denwa_CTI.Properties.Settings.Default.trb_toumeido = trb_value;
                    }
                    else
                    {
                        // Example: an empty trb_toumeido, stored as null by the import, reads back
                        // as "" and falls back to 100.
                        Hikari_FAX_Denwa_CTI.Properties.Settings.Default.trb_toumeido = 100;
                    }
                    Hikari_FAX_Denwa_CTI.Properties.Settings.Default.popupMini_box_argb =
                        ds.Tables[0].Rows[0]["popupMini_box_argb"].ToString();
                    Hikari_FAX_Denwa_CTI.Properties.Settings.Default.popupMini_back_argb =
                        ds.Tables[0].Rows[0]["popupMini_back_argb"].ToString();
                }

                if (Hikari_FAX_Denwa_CTI.Properties.Settings.Default.chk_tyakushin == "1")
                {
                    Hikari_FAX_Denwa_CTI.Properties.Settings.Default.tyakushin_dousa =
                        ds.Tables[0].Rows[0]["tyakushin_dousa"].ToString();
                    Hikari_FAX_Denwa_CTI.Properties.Settings.Default.tou_mess =
                        ds.Tables[0].Rows[0]["tou_mess"].ToString();
                    Hikari_FAX_Denwa_CTI.Properties.Settings.Default.mitou_mess1 =
                        ds.Tables[0].Rows[0]["mitou_mess1"].ToString();
                    Hikari_FAX_Denwa_CTI.Properties.Settings.Default.mitou_mess2 =
                        ds.Tables[0].Rows[0]["mitou_mess2"].ToString();
                    Hikari_FAX_Denwa_CTI.Properties.Settings.Default.wav_file =
                        ds.Tables[0].Rows[0]["wav_file"].ToString();
                    // The play counts are assigned as text here, even though the import wrote them
                    // as numbers.
                    Hikari_FAX_Denwa_CTI.Properties.Settings.Default.tou_saisei_kaisu =
                        ds.Tables[0].Rows[0]["tou_saisei_kaisu"].ToString();
                    Hikari_FAX_Denwa_CTI.Properties.Settings.Default.mitou_saisei_kaisu =
                        ds.Tables[0].Rows[0]["mitou_saisei_kaisu"].ToString();
                }
                if (Hikari_FAX_Denwa_CTI.Properties.Settings.Default.chk_telno_kensaku == "1")
                {
                    Hikari_FAX_Denwa_CTI.Properties.Settings.Default.chk_web_1 =
                        ds.Tables[0].Rows[0]["chk_web_1"].ToString();
                    Hikari_FAX_Denwa_CTI.Properties.Settings.Default.chk_web_2 =
                        ds.Tables[0].Rows[0]["chk_web_2"].ToString();
                    Hikari_FAX_Denwa_CTI.Properties.Settings.Default.chk_web_3 =
                        ds.Tables[0].Rows[0]["chk_web_3"].ToString();
                    Hikari_FAX_Denwa_CTI.Properties.Settings.Default.chk_web_4 =
                        ds.Tables[0].Rows[0]["chk_web_4"].ToString();
                    Hikari_FAX_Denwa_CTI.Properties.Settings.Default.chk_web_5 =
                        ds.Tables[0].Rows[0]["chk_web_5"].ToString();

                    Hikari_FAX_Denwa_CTI.Properties.Settings.Default.site_1 =
                        ds.Tables[0].Rows[0]["site_1"].ToString();
                    Hikari_FAX_Denwa_CTI.Properties.Settings.Default.site_2 =
                        ds.Tables[0].Rows[0]["site_2"].ToString();
                    Hikari_FAX_Denwa_CTI.Properties.Settings.Default.site_3 =
                        ds.Tables[0].Rows[0]["site_3"].ToString();
                    Hikari_FAX_Denwa_CTI.Properties.Settings.Default.site_4 =
                        ds.Tables[0].Rows[0]["site_4"].ToString();
                    Hikari_FAX_Denwa_CTI.Properties.Settings.Default.site_5 =
                        ds.Tables[0].Rows[0]["site_5"].ToString();

                    Hikari_FAX_Denwa_CTI.Properties.Settings.Default.url_str_1 =
                        ds.Tables[0].Rows[0]["url_str_1"].ToString();
                    Hikari_FAX_Denwa_CTI.Properties.Settings.Default.url_str_2 =
                        ds.Tables[0].Rows[0]["url_str_2"].ToString();
                    Hikari_FAX_Denwa_CTI.Properties.Settings.Default.url_str_3 =
                        ds.Tables[0].Rows[0]["url_str_3"].ToString();
                    Hikari_FAX_Denwa_CTI.Properties.Settings.Default.url_str_4 =
                        ds.Tables[0].Rows[0]["url_str_4"].ToString();
                    Hikari_FAX_Denwa_CTI.Properties.Settings.Default.url_str_5 =
                        ds.Tables[0].Rows[0]["url_str_5"].ToString();
                }
                // All three accounts are read whatever the port. A local setting table without
                // USER_NM2 or the later columns makes this throw, and the reload fails.
                if (Hikari_FAX_Denwa_CTI.Properties.Settings.Default.chk_mail_account == "1")
                {
                    Hikari_FAX_Denwa_CTI.Properties.Settings.Default.USER_NM =
                        ds.Tables[0].Rows[0]["USER_NM"].ToString();
                    Hikari_FAX_Denwa_CTI.Properties.Settings.Default.Mail =
                        ds.Tables[0].Rows[0]["Mail"].ToString();
                    Hikari_FAX_Denwa_CTI.Properties.Settings.Default.AccountKbn =
                        ds.Tables[0].Rows[0]["AccountKbn"].ToString();
                    Hikari_FAX_Denwa_CTI.Properties.Settings.Default.RecvSvr_Addr =
                        ds.Tables[0].Rows[0]["RecvSvr_Addr"].ToString();
                    Hikari_FAX_Denwa_CTI.Properties.Settings.Default.RecvSvr_Port =
                        ds.Tables[0].Rows[0]["RecvSvr_Port"].ToString();
                    Hikari_FAX_Denwa_CTI.Properties.Settings.Default.SendSvr_Addr =
                        ds.Tables[0].Rows[0]["SendSvr_Addr"].ToString();
                    Hikari_FAX_Denwa_CTI.Properties.Settings.Default.SendSvr_Port =
                        ds.Tables[0].Rows[0]["SendSvr_Port"].ToString();
                    Hikari_FAX_Denwa_CTI.Properties.Settings.Default.RecvSvr_SSL =
                        ds.Tables[0].Rows[0]["RecvSvr_SSL"].ToString();
                    Hikari_FAX_Denwa_CTI.Properties.Settings.Default.SendSvr_SSL =
                        ds.Tables[0].Rows[0]["SendSvr_SSL"].ToString();
                    Hikari_FAX_Denwa_CTI.Properties.Settings.Default.SMTP_Auth_Houshiki =
                        ds.Tables[0].Rows[0]["SMTP_Auth_Houshiki"].ToString();
                    Hikari_FAX_Denwa_CTI.Properties.Settings.Default.AccountNM =
                        ds.Tables[0].Rows[0]["AccountNM"].ToString();
                    Hikari_FAX_Denwa_CTI.Properties.Settings.Default.MPasswd =
                        ds.Tables[0].Rows[0]["MPasswd"].ToString();
                    Hikari_FAX_Denwa_CTI.Properties.Settings.Default.SMTP_Auth =
                        ds.Tables[0].Rows[0]["SMTP_Auth"].ToString();
                    Hikari_FAX_Denwa_CTI.Properties.Settings.Default.IMAP4_AccountNM =
                        ds.Tables[0].Rows[0]["IMAP4_AccountNM"].ToString();
                    // The names differ here: column RecvPoring goes into the setting Recv_Poring,
                    // and the same pattern holds for accounts 2 and 3.
                    Hikari_FAX_Denwa_CTI.Properties.Settings.Default.Recv_Poring =
                        ds.Tables[0].Rows[0]["RecvPoring"].ToString();
                    // The stored flag "1" maps to "ON" and anything else to "OFF", which is the
                    // form these settings use.
                    if (ds.Tables[0].Rows[0]["RecvPoringFlag"].ToString() == "1")
                    {
                        Hikari_FAX_Denwa_CTI.Properties.Settings.Default.Recv_Poring_Flag = "ON";
                    }
                    else
                    {
                        Hikari_FAX_Denwa_CTI.Properties.Settings.Default.Recv_Poring_Flag = "OFF";
                    }

                    Hikari_FAX_Denwa_CTI.Properties.Settings.Default.USER_NM2 =
                        ds.Tables[0].Rows[0]["USER_NM2"].ToString();
                    Hikari_FAX_Denwa_CTI.Properties.Settings.Default.Mail2 =
                        ds.Tables[0].Rows[0]["Mail2"].ToString();
                    Hikari_FAX_Denwa_CTI.Properties.Settings.Default.AccountKbn2 =
                        ds.Tables[0].Rows[0]["AccountKbn2"].ToString();
                    Hikari_FAX_Denwa_CTI.Properties.Settings.Default.RecvSvr_Addr2 =
                        ds.Tables[0].Rows[0]["RecvSvr_Addr2"].ToString();
                    Hikari_FAX_Denwa_CTI.Properties.Settings.Default.RecvSvr_Port2 =
                        ds.Tables[0].Rows[0]["RecvSvr_Port2"].ToString();
                    Hikari_FAX_Denwa_CTI.Properties.Settings.Default.SendSvr_Addr2 =
                        ds.Tables[0].Rows[0]["SendSvr_Addr2"].ToString();
                    Hikari_FAX_Denwa_CTI.Properties.Settings.Default.SendSvr_Port2 =
                        ds.Tables[0].Rows[0]["SendSvr_Port2"].ToString();
                    Hikari_FAX_Denwa_CTI.Properties.Settings.Default.RecvSvr_SSL2 =
                        ds.Tables[0].Rows[0]["RecvSvr_SSL2"].ToString();
                    Hikari_FAX_Denwa_CTI.Properties.Settings.Default.SendSvr_SSL2 =
                        ds.Tables[0].Rows[0]["SendSvr_SSL2"].ToString();
                    Hikari_FAX_Denwa_CTI.Properties.Settings.Default.SMTP_Auth_Houshiki2 =
                        ds.Tables[0].Rows[0]["SMTP_Auth_Houshiki2"].ToString();
                    Hikari_FAX_Denwa_CTI.Properties.Settings.Default.AccountNM2 =
                        ds.Tables[0].Rows[0]["AccountNM2"].ToString();
                    Hikari_FAX_Denwa_CTI.Properties.Settings.Default.MPasswd2 =
                        ds.Tables[0].Rows[0]["MPasswd2"].ToString();
                    Hikari_FAX_Denwa_CTI.Properties.Settings.Default.SMTP_Auth2 =
                        ds.Tables[0].Rows[0]["SMTP_Auth2"].ToString();
                    Hikari_FAX_Denwa_CTI.Properties.Settings.Default.IMAP4_AccountNM2 =
                        ds.Tables[0].Rows[0]["IMAP4_AccountNM2"].ToString();
                    Hikari_FAX_Denwa_CTI.Properties.Settings.Default.Recv_Poring2 =
                        ds.Tables[0].Rows[0]["RecvPoring2"].ToString();
                    if (ds.Tables[0].Rows[0]["RecvPoringFlag2"].ToString() == "1")
                    {
                        Hikari_FAX_Denwa_CTI.Properties.Settings.Default.Recv_Poring_Flag2 = "ON";
                    }
                    else
                    {
                        Hikari_FAX_Denwa_CTI.Properties.Settings.Default.Recv_Poring_Flag2 = "OFF";
                    }

                    Hikari_FAX_Denwa_CTI.Properties.Settings.Default.USER_NM3 =
                        ds.Tables[0].Rows[0]["USER_NM3"].ToString();
                    Hikari_FAX_Denwa_CTI.Properties.Settings.Default.Mail3 =
                        ds.Tables[0].Rows[0]["Mail3"].ToString();
                    Hikari_FAX_Denwa_CTI.Properties.Settings.Default.AccountKbn3 =
                        ds.Tables[0].Rows[0]["AccountKbn3"].ToString();
                    Hikari_FAX_Denwa_CTI.Properties.Settings.Default.RecvSvr_Addr3 =
                        ds.Tables[0].Rows[0]["RecvSvr_Addr3"].ToString();
                    Hikari_FAX_Denwa_CTI.Properties.Settings.Default.RecvSvr_Port3 =
                        ds.Tables[0].Rows[0]["RecvSvr_Port3"].ToString();
                    Hikari_FAX_Denwa_CTI.Properties.Settings.Default.SendSvr_Addr3 =
                        ds.Tables[0].Rows[0]["SendSvr_Addr3"].ToString();
                    Hikari_FAX_Denwa_CTI.Properties.Settings.Default.SendSvr_Port3 =
                        ds.Tables[0].Rows[0]["SendSvr_Port3"].ToString();
                    Hikari_FAX_Denwa_CTI.Properties.Settings.Default.RecvSvr_SSL3 =
                        ds.Tables[0].Rows[0]["RecvSvr_SSL3"].ToString();
                    Hikari_FAX_Denwa_CTI.Properties.Settings.Default.SendSvr_SSL3 =
                        ds.Tables[0].Rows[0]["SendSvr_SSL3"].ToString();
                    Hikari_FAX_Denwa_CTI.Properties.Settings.Default.SMTP_Auth_Houshiki3 =
                        ds.Tables[0].Rows[0]["SMTP_Auth_Houshiki3"].ToString();
                    Hikari_FAX_Denwa_CTI.Properties.Settings.Default.AccountNM3 =
                        ds.Tables[0].Rows[0]["AccountNM3"].ToString();
                    Hikari_FAX_Denwa_CTI.Properties.Settings.Default.MPasswd3 =
                        ds.Tables[0].Rows[0]["MPasswd3"].ToString();
                    Hikari_FAX_Denwa_CTI.Properties.Settings.Default.SMTP_Auth3 =
                        ds.Tables[0].Rows[0]["SMTP_Auth3"].ToString();
                    Hikari_FAX_Denwa_CTI.Properties.Settings.Default.IMAP4_AccountNM3 =
                        ds.Tables[0].Rows[0]["IMAP4_AccountNM3"].ToString();
                    Hikari_FAX_Denwa_CTI.Properties.Settings.Default.Recv_Poring3 =
                        ds.Tables[0].Rows[0]["RecvPoring3"].ToString();
                    if (ds.Tables[0].Rows[0]["RecvPoringFlag3"].ToString() == "1")
                    {
                        Hikari_FAX_Denwa_CTI.Properties.Settings.Default.Recv_Poring_Flag3 = "ON";
                    }
                    else
                    {
                        Hikari_FAX_Denwa_CTI.Properties.Settings.Default.Recv_Poring_Flag3 = "OFF";
                    }
                }
                // This group also reads Mail_Title_FAX, Oshirase_FAX and chk_fax_tenpu, which the
                // import fills with fixed values on ports other than 55315.
                if (Hikari_FAX_Denwa_CTI.Properties.Settings.Default.chk_tyakushin_mail == "1")
                {
                    Hikari_FAX_Denwa_CTI.Properties.Settings.Default.Tsuuchi1 =
                        ds.Tables[0].Rows[0]["Tsuuchi1"].ToString();
                    Hikari_FAX_Denwa_CTI.Properties.Settings.Default.Tsuuchi2 =
                        ds.Tables[0].Rows[0]["Tsuuchi2"].ToString();
                    Hikari_FAX_Denwa_CTI.Properties.Settings.Default.Tsuuchi3 =
                        ds.Tables[0].Rows[0]["Tsuuchi3"].ToString();
                    Hikari_FAX_Denwa_CTI.Properties.Settings.Default.Tsuuchi_Maddr_1 =
                        ds.Tables[0].Rows[0]["Tsuuchi_Maddr_1"].ToString();
                    Hikari_FAX_Denwa_CTI.Properties.Settings.Default.Tsuuchi_Maddr_2 =
                        ds.Tables[0].Rows[0]["Tsuuchi_Maddr_2"].ToString();
                    Hikari_FAX_Denwa_CTI.Properties.Settings.Default.Tsuuchi_Maddr_3 =
                        ds.Tables[0].Rows[0]["Tsuuchi_Maddr_3"].ToString();
                    Hikari_FAX_Denwa_CTI.Properties.Settings.Default.MojiCode1 =
                        ds.Tables[0].Rows[0]["MojiCode1"].ToString();
                    Hikari_FAX_Denwa_CTI.Properties.Settings.Default.MojiCode2 =
                        ds.Tables[0].Rows[0]["MojiCode2"].ToString();
                    Hikari_FAX_Denwa_CTI.Properties.Settings.Default.MojiCode3 =
                        ds.Tables[0].Rows[0]["MojiCode3"].ToString();
                    Hikari_FAX_Denwa_CTI.Properties.Settings.Default.Syurui1 =
                        ds.Tables[0].Rows[0]["Syurui1"].ToString();
                    Hikari_FAX_Denwa_CTI.Properties.Settings.Default.Syurui2 =
                        ds.Tables[0].Rows[0]["Syurui2"].ToString();
                    Hikari_FAX_Denwa_CTI.Properties.Settings.Default.Syurui3 =
                        ds.Tables[0].Rows[0]["Syurui3"].ToString();

                    Hikari_FAX_Denwa_CTI.Properties.Settings.Default.Mail_Title =
                        ds.Tables[0].Rows[0]["Mail_Title"].ToString();
                    Hikari_FAX_Denwa_CTI.Properties.Settings.Default.Mail_Title_FAX =
                        ds.Tables[0].Rows[0]["Mail_Title_FAX"].ToString();
                    Hikari_FAX_Denwa_CTI.Properties.Settings.Default.Oshirase =
                        ds.Tables[0].Rows[0]["Oshirase"].ToString();
                    Hikari_FAX_Denwa_CTI.Properties.Settings.Default.Oshirase_FAX =
                        ds.Tables[0].Rows[0]["Oshirase_FAX"].ToString();

                    Hikari_FAX_Denwa_CTI.Properties.Settings.Default.chk_mail_tsuuchi_houhou =
                        ds.Tables[0].Rows[0]["chk_mail_tsuuchi_houhou"].ToString();
                    Hikari_FAX_Denwa_CTI.Properties.Settings.Default.chk_fax_tenpu =
                        ds.Tables[0].Rows[0]["chk_fax_tenpu"].ToString();
                }

                if (Hikari_FAX_Denwa_CTI.Properties.Settings.Default.chk_mail_to_fax_copyflag == "1")
                {
                    // The flag becomes "1" or the empty string. A stored "0" and a null both give
                    // the empty string.
                    if (ds.Tables[0].Rows[0]["chk_mail_to_fax"].ToString() == "1")
                    {
                        Hikari_FAX_Denwa_CTI.Properties.Settings.Default.chk_mail_to_fax = "1";
                    }
                    else
                    {
                        // Off is stored as an empty string, not "0".
                        Hikari_FAX_Denwa_CTI.Properties.Settings.Default.chk_mail_to_fax = "";
                    }
                    Hikari_FAX_Denwa_CTI.Properties.Settings.Default.m2f_USER_NM =
                        ds.Tables[0].Rows[0]["m2f_USER_NM"].ToString();
                    Hikari_FAX_Denwa_CTI.Properties.Settings.Default.m2f_Mail =
                        ds.Tables[0].Rows[0]["m2f_Mail"].ToString();
                    Hikari_FAX_Denwa_CTI.Properties.Settings.Default.m2f_AccountKbn =
                        ds.Tables[0].Rows[0]["m2f_AccountKbn"].ToString();
                    Hikari_FAX_Denwa_CTI.Properties.Settings.Default.m2f_RecvSvr_Addr =
                        ds.Tables[0].Rows[0]["m2f_RecvSvr_Addr"].ToString();
                    Hikari_FAX_Denwa_CTI.Properties.Settings.Default.m2f_RecvSvr_Port =
                        ds.Tables[0].Rows[0]["m2f_RecvSvr_Port"].ToString();
                    Hikari_FAX_Denwa_CTI.Properties.Settings.Default.m2f_RecvSvr_SSL =
                        ds.Tables[0].Rows[0]["m2f_RecvSvr_SSL"].ToString();
                    Hikari_FAX_Denwa_CTI.Properties.Settings.Default.m2f_AccountNM =
                        ds.Tables[0].Rows[0]["m2f_AccountNM"].ToString();
                    Hikari_FAX_Denwa_CTI.Properties.Settings.Default.m2f_MPasswd =
                        ds.Tables[0].Rows[0]["m2f_MPasswd"].ToString();
                    Hikari_FAX_Denwa_CTI.Properties.Settings.Default.m2f_IMAP4_AccountNM =
                        ds.Tables[0].Rows[0]["m2f_IMAP4_AccountNM"].ToString();
                    // m2f_RecvPoring goes into the setting m2f_Recv_Poring, with the same rename
                    // pattern as the main accounts.
                    Hikari_FAX_Denwa_CTI.Properties.Settings.Default.m2f_Recv_Poring =
                        ds.Tables[0].Rows[0]["m2f_RecvPoring"].ToString();
                    if (ds.Tables[0].Rows[0]["m2f_RecvPoringFlag"].ToString() == "1")
                    {
                        Hikari_FAX_Denwa_CTI.Properties.Settings.Default.m2f_Recv_Poring_Flag = "ON";
                    }
                    else
                    {
                        Hikari_FAX_Denwa_CTI.Properties.Settings.Default.m2f_Recv_Poring_Flag = "OFF";
                    }
                    Hikari_FAX_Denwa_CTI.Properties.Settings.Default.m2f_chk_delete_mail =
                        ds.Tables[0].Rows[0]["m2f_chk_delete_mail"].ToString();
                    Hikari_FAX_Denwa_CTI.Properties.Settings.Default.m2f_fax_uketsuke_sel =
                        ds.Tables[0].Rows[0]["m2f_fax_uketsuke_sel"].ToString();
                    Hikari_FAX_Denwa_CTI.Properties.Settings.Default.m2f_txt_maddr1 =
                        ds.Tables[0].Rows[0]["m2f_txt_maddr1"].ToString();
                    Hikari_FAX_Denwa_CTI.Properties.Settings.Default.m2f_txt_maddr2 =
                        ds.Tables[0].Rows[0]["m2f_txt_maddr2"].ToString();
                    Hikari_FAX_Denwa_CTI.Properties.Settings.Default.m2f_txt_maddr3 =
                        ds.Tables[0].Rows[0]["m2f_txt_maddr3"].ToString();
                    Hikari_FAX_Denwa_CTI.Properties.Settings.Default.m2f_txt_maddr4 =
                        ds.Tables[0].Rows[0]["m2f_txt_maddr4"].ToString();
                    Hikari_FAX_Denwa_CTI.Properties.Settings.Default.m2f_txt_maddr5 =
                        ds.Tables[0].Rows[0]["m2f_txt_maddr5"].ToString();
                    Hikari_FAX_Denwa_CTI.Properties.Settings.Default.m2f_txt_maddr6 =
                        ds.Tables[0].Rows[0]["m2f_txt_maddr6"].ToString();
                    Hikari_FAX_Denwa_CTI.Properties.Settings.Default.m2f_txt_maddr7 =
                        ds.Tables[0].Rows[0]["m2f_txt_maddr7"].ToString();
                    Hikari_FAX_Denwa_CTI.Properties.Settings.Default.m2f_txt_maddr8 =
                        ds.Tables[0].Rows[0]["m2f_txt_maddr8"].ToString();
                    Hikari_FAX_Denwa_CTI.Properties.Settings.Default.m2f_txt_maddr9 =
                        ds.Tables[0].Rows[0]["m2f_txt_maddr9"].ToString();
                    Hikari_FAX_Denwa_CTI.Properties.Settings.Default.m2f_txt_maddr10 =
                        ds.Tables[0].Rows[0]["m2f_txt_maddr10"].ToString();
                    Hikari_FAX_Denwa_CTI.Properties.Settings.Default.m2f_chk_maddr1 =
                        ds.Tables[0].Rows[0]["m2f_chk_maddr1"].ToString();
                    Hikari_FAX_Denwa_CTI.Properties.Settings.Default.m2f_chk_maddr2 =
                        ds.Tables[0].Rows[0]["m2f_chk_maddr2"].ToString();
                    Hikari_FAX_Denwa_CTI.Properties.Settings.Default.m2f_chk_maddr3 =
                        ds.Tables[0].Rows[0]["m2f_chk_maddr3"].ToString();
                    Hikari_FAX_Denwa_CTI.Properties.Settings.Default.m2f_chk_maddr4 =
                        ds.Tables[0].Rows[0]["m2f_chk_maddr4"].ToString();
                    Hikari_FAX_Denwa_CTI.Properties.Settings.Default.m2f_chk_maddr5 =
                        ds.Tables[0].Rows[0]["m2f_chk_maddr5"].ToString();
                    Hikari_FAX_Denwa_CTI.Properties.Settings.Default.m2f_chk_maddr6 =
                        ds.Tables[0].Rows[0]["m2f_chk_maddr6"].ToString();
                    Hikari_FAX_Denwa_CTI.Properties.Settings.Default.m2f_chk_maddr7 =
                        ds.Tables[0].Rows[0]["m2f_chk_maddr7"].ToString();
                    Hikari_FAX_Denwa_CTI.Properties.Settings.Default.m2f_chk_maddr8 =
                        ds.Tables[0].Rows[0]["m2f_chk_maddr8"].ToString();
                    Hikari_FAX_Denwa_CTI.Properties.Settings.Default.m2f_chk_maddr9 =
                        ds.Tables[0].Rows[0]["m2f_chk_maddr9"].ToString();
                    Hikari_FAX_Denwa_CTI.Properties.Settings.Default.m2f_chk_maddr10 =
                        ds.Tables[0].Rows[0]["m2f_chk_maddr10"].ToString();
                    Hikari_FAX_Denwa_CTI.Properties.Settings.Default.m2f_Cmb_MojiCode =
                        ds.Tables[0].Rows[0]["m2f_Cmb_MojiCode"].ToString();
                }

                // This block and the auto-answer fields below are read with no checkbox guard. The
                // setting table must always have these columns, including on the phone database.
                if (ds.Tables[0].Rows[0]["client_access_flag"].ToString() == "1")
                {
                    Hikari_FAX_Denwa_CTI.Properties.Settings.Default.chk_access_seigen = "1";
                }
                else
                {
                    Hikari_FAX_Denwa_CTI.Properties.Settings.Default.chk_access_seigen = "";
                }
                // These five values are reloaded on every run. For ports other than 55315 the
                // import did not touch them, so their local values are read back.
                Hikari_FAX_Denwa_CTI.Properties.Settings.Default.jidou_outou_select =
                    ds.Tables[0].Rows[0]["jidou_outou_select"].ToString();
                Hikari_FAX_Denwa_CTI.Properties.Settings.Default.txt_onsei_mongon =
                    ds.Tables[0].Rows[0]["txt_onsei_mongon"].ToString();
                Hikari_FAX_Denwa_CTI.Properties.Settings.Default.txt_onsei_wav_fname =
                    ds.Tables[0].Rows[0]["txt_onsei_wav_fname"].ToString();
                Hikari_FAX_Denwa_CTI.Properties.Settings.Default.chk_jidou_tensou =
                    ds.Tables[0].Rows[0]["chk_jidou_tensou"].ToString();
                Hikari_FAX_Denwa_CTI.Properties.Settings.Default.txt_tensousaki_sip_addr =
                    ds.Tables[0].Rows[0]["txt_tensousaki_sip_addr"].ToString();

                // These are loaded whenever the checkbox is "1". On the phone service, the import
                // above never wrote them, so the local values are the ones reloaded.
                if (Hikari_FAX_Denwa_CTI.Properties.Settings.Default.chk_tyakushin_line == "1")
                {
                    Hikari_FAX_Denwa_CTI.Properties.Settings.Default.Line_Tsuuchi1 =
                        ds.Tables[0].Rows[0]["Line_Tsuuchi1"].ToString();
                    Hikari_FAX_Denwa_CTI.Properties.Settings.Default.Line_Tsuuchi2 =
                        ds.Tables[0].Rows[0]["Line_Tsuuchi2"].ToString();
                    Hikari_FAX_Denwa_CTI.Properties.Settings.Default.Line_Tsuuchi3 =
                        ds.Tables[0].Rows[0]["Line_Tsuuchi3"].ToString();
                    Hikari_FAX_Denwa_CTI.Properties.Settings.Default.Line_AccessToken1 =
                        ds.Tables[0].Rows[0]["Line_AccessToken1"].ToString();
                    Hikari_FAX_Denwa_CTI.Properties.Settings.Default.Line_AccessToken2 =
                        ds.Tables[0].Rows[0]["Line_AccessToken2"].ToString();
                    Hikari_FAX_Denwa_CTI.Properties.Settings.Default.Line_AccessToken3 =
                        ds.Tables[0].Rows[0]["Line_AccessToken3"].ToString();
                    Hikari_FAX_Denwa_CTI.Properties.Settings.Default.Line_Syurui1 =
                        ds.Tables[0].Rows[0]["Line_Syurui1"].ToString();
                    Hikari_FAX_Denwa_CTI.Properties.Settings.Default.Line_Syurui2 =
                        ds.Tables[0].Rows[0]["Line_Syurui2"].ToString();
                    Hikari_FAX_Denwa_CTI.Properties.Settings.Default.Line_Syurui3 =
                        ds.Tables[0].Rows[0]["Line_Syurui3"].ToString();
                    Hikari_FAX_Denwa_CTI.Properties.Settings.Default.Line_Title =
                        ds.Tables[0].Rows[0]["Line_Title"].ToString();
                    Hikari_FAX_Denwa_CTI.Properties.Settings.Default.Line_Title_FAX =
                        ds.Tables[0].Rows[0]["Line_Title_FAX"].ToString();
                    Hikari_FAX_Denwa_CTI.Properties.Settings.Default.Line_Oshirase =
                        ds.Tables[0].Rows[0]["Line_Oshirase"].ToString();
                    Hikari_FAX_Denwa_CTI.Properties.Settings.Default.Line_Oshirase_FAX =
                        ds.Tables[0].Rows[0]["Line_Oshirase_FAX"].ToString();
                    Hikari_FAX_Denwa_CTI.Properties.Settings.Default.Line_chk_tsuuchi_houhou =
                        ds.Tables[0].Rows[0]["Line_chk_tsuuchi_houhou"].ToString();
                }
                // Save persists every value assigned above. Before it runs, an exception leaves
                // the in-memory settings partly updated but not saved.
                Hikari_FAX_Denwa_CTI.Properties.Settings.Default.Save();
                // true only after Save has returned.
                result = true;
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message,
                    "エラー",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Hand);
                result = false;
            }
            finally
            {
                // conn1 is closed on both outcomes. Nothing is written to the database in this
                // method.
                conn1.Close();
            }
            return result;
        }
    }
}
