/*
 * Turns queued mail-to-fax requests into outgoing fax jobs and keeps the m2f_rireki history table
 * and connected clients in step with the fax queue. m2f_mail_to_fax reads pending rows, loads each
 * saved .eml file, parses the tagged lines of its text body into an m2f_Class, saves the named
 * document and cover attachments to the application-data folder, and passes the object to SendFax.
 * When the fax service reports a new outgoing job, the added-job handler takes the pending history
 * key from p_m2f_bi, fills the row with job details, copies the job's TIFF and broadcasts the row
 * as JSON. Job-changed events update the status and broadcast again. The fax_id column links these
 * steps: it is NULL while a row waits, holds the job id once the job is queued, and holds a fixed
 * dash string after a mail error. Each database method opens its own SQL Server Compact connection
 * and reports errors through Invoke on the form's thread.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlServerCe;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Text;
using System.Web;
using System.Windows.Forms;
using System.Xml;
using FAXCOMEXLib;
using Hikari_FAX_Denwa_CTI.Properties;
using log4net;
using log4net.Appender;
using MailKit;
using MailKit.Net.Imap;
using MailKit.Net.Pop3;
using MailKit.Net.Smtp;
using MailKit.Security;
using MailKit.Search;
using MimeKit;
using MimeKit.Utils;
using Newtonsoft.Json;

namespace Hikari_FAX_Denwa_CTI
{
    public partial class Main : Form
    {
        /// <summary>
        /// Processes every m2f_rireki row that has an m2f_bi but no fax_id yet, sending one fax per
        /// row. Returns true when all rows ran without an exception, even if SendFax returned false
        /// for some of them. Returns false when MyExitException or any other exception stops the
        /// batch part-way; rows after the failing one are not attempted in that call.
        /// </summary>
        private bool m2f_mail_to_fax()
        {
            bool ret = false;

            // The connection is opened before the try, so a failure to open is not caught here and
            // goes to the caller instead of the message box.
            var clientToServer = new SqlCeConnection(Settings.Default.App_Data);
            clientToServer.Open();

            try
            {
                //FAXSenderからのメール受付
                string SQL = "SELECT * FROM m2f_rireki WHERE m2f_bi IS NOT NULL AND fax_id IS NULL";
                DataSet ds = new DataSet();
                using (SqlCeDataAdapter adapter = new SqlCeDataAdapter(SQL, clientToServer))
                {
                    adapter.Fill(ds);
                    adapter.Dispose();
                }

                // When no rows are pending, the loop is skipped and the method still returns true.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    String userpath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                    string msg_file_path = userpath + @"\Hikari FAX Denwa CTI\m2f\INBOX\";

                    // Each pending row's mail must already be stored in the INBOX folder as
                    // <uid>.eml. A missing or unreadable file makes MimeMessage.Load throw, which
                    // ends the whole batch through the catch below.
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        //メール読込
                        var msg_file_path2 = msg_file_path + ds.Tables[0].Rows[i]["uid"].ToString() + ".eml";

                        //読み込むファイル名
                        var message = MimeMessage.Load(msg_file_path2);

                        //ここから情報取得処理-------------------------------------
                        m2f_Class m2f_clss = new m2f_Class();

                        // The row's m2f_bi and uid are carried on the object together with the
                        // fields parsed from the mail body.
                        m2f_clss.m2f_bi = ds.Tables[0].Rows[i]["m2f_bi"].ToString();
                        m2f_clss.uid = ds.Tables[0].Rows[i]["uid"].ToString();

                        //Textを取得
                        MemoryStream ms = new MemoryStream(Encoding.GetEncoding(Settings.Default.m2f_Cmb_MojiCode).GetBytes(message.TextBody ?? ""));
                        // The text body is encoded with the configured code page and read back
                        // with the same one, so this round trip only serves to split the body into
                        // lines. A mail with no text part yields an empty body, and every field
                        // stays unset.
                        StreamReader sr = new StreamReader(ms, Encoding.GetEncoding(Settings.Default.m2f_Cmb_MojiCode));

                        // Peek returns -1 at the end of the stream, so every line is visited.
                        while (sr.Peek() > -1)
                        {
                            string str = sr.ReadLine();
                            // Whitespace is trimmed so that indented tag lines still match. The
                            // tag must start the line, and Replace then removes every occurrence
                            // of the tag, leaving the value; for example, "[優先度]高" gives "高". If a
                            // tag appears twice, the later line overwrites the earlier value.
                            str = str.Trim();

                            // Only the first matching branch runs for a line, and lines without a
                            // known tag are ignored. Every tag ends in ']', so no tag can be
                            // mistaken for the start of another.
                            if (str.StartsWith("[受信者::名前]"))
                            {
                                m2f_clss.rx_name = str.Replace("[受信者::名前]", "");
                            }
                            else
                            if (str.StartsWith("[受信者::FAX番号]"))
                            {
                                m2f_clss.rx_fax_number = str.Replace("[受信者::FAX番号]", "");
                            }
                            else
                            if (str.StartsWith("[送信者::名前]"))
                            {
                                m2f_clss.tx_name = str.Replace("[送信者::名前]", "");
                            }
                            else
                            if (str.StartsWith("[送信者::FAX番号]"))
                            {
                                m2f_clss.tx_fax_number = str.Replace("[送信者::FAX番号]", "");
                            }
                            else
                            if (str.StartsWith("[送信者::会社名]"))
                            {
                                m2f_clss.tx_corp_name = str.Replace("[送信者::会社名]", "");
                            }
                            else
                            if (str.StartsWith("[送信者::住所]"))
                            {
                                // A multi-line address arrives on one line, with the two-character
                                // text backslash-r-backslash-n as the separator. That text is
                                // turned back into a real CRLF here; the cover memo below gets the
                                // same treatment, and no other field does.
                                m2f_clss.tx_addr = str.Replace("[送信者::住所]", "").Replace(@"\r\n", "\r\n");
                            }
                            else
                            if (str.StartsWith("[送信者::役職]"))
                            {
                                m2f_clss.tx_yakusyoku = str.Replace("[送信者::役職]", "");
                            }
                            else
                            if (str.StartsWith("[送信者::部署]"))
                            {
                                m2f_clss.tx_busyo = str.Replace("[送信者::部署]", "");
                            }
                            else
                            if (str.StartsWith("[送信者::勤務先所在地]"))
                            {
                                m2f_clss.tx_corp_addr = str.Replace("[送信者::勤務先所在地]", "");
                            }
                            else
                            if (str.StartsWith("[送信者::自宅電話番号]"))
                            {
                                m2f_clss.tx_home_tel = str.Replace("[送信者::自宅電話番号]", "");
                            }
                            else
                            if (str.StartsWith("[送信者::勤務先電話番号]"))
                            {
                                m2f_clss.tx_corp_tel = str.Replace("[送信者::勤務先電話番号]", "");
                            }
                            else
                            if (str.StartsWith("[送信者::電子メール]"))
                            {
                                m2f_clss.tx_email = str.Replace("[送信者::電子メール]", "");
                            }
                            else
                            if (str.StartsWith("[送付状::テンプレート名]"))
                            {
                                m2f_clss.cov_template = str.Replace("[送付状::テンプレート名]", "");
                            }
                            else
                            if (str.StartsWith("[送付状::ファイル名]"))
                            {
                                m2f_clss.cov_fname = str.Replace("[送付状::ファイル名]", "");
                            }
                            else
                            if (str.StartsWith("[送付状::メモ]"))
                            {
                                m2f_clss.cov_memo = str.Replace("[送付状::メモ]", "").Replace(@"\r\n", "\r\n");
                            }
                            else
                            if (str.StartsWith("[送付状::件名]"))
                            {
                                m2f_clss.cov_kenmei = str.Replace("[送付状::件名]", "");
                            }
                            else
                            if (str.StartsWith("[文書::名前]"))
                            {
                                m2f_clss.bunsyo_name = str.Replace("[文書::名前]", "");
                            }
                            else
                            if (str.StartsWith("[文書::ファイル名]"))
                            {
                                m2f_clss.bunsyo_fname = str.Replace("[文書::ファイル名]", "");
                            }
                            else
                            if (str.StartsWith("[時間指定]"))
                            {
                                m2f_clss.jikan_shitei = str.Replace("[時間指定]", "");
                            }
                            else
                            if (str.StartsWith("[優先度]"))
                            {
                                m2f_clss.yuusendo = str.Replace("[優先度]", "");
                            }
                        }
                        sr.Close();

                        //添付ファイルの抽出とコピー
                        foreach (var entity in message.Attachments)
                        {
                            // Attached whole messages (MessagePart) are skipped. The cast below
                            // treats every other attachment as a MimePart.
                            if (entity is MessagePart)
                                continue;

                            var part = (MimePart)entity;

                            // FileName may be null or empty. Such a part never matches below,
                            // because each comparison runs only when the name from the body is
                            // non-empty.
                            var fileName = part.FileName;

                            //文書ファイルか送付状ファイルの場合はファイルを保存する
                            if (!string.IsNullOrEmpty(m2f_clss.bunsyo_fname) && fileName == m2f_clss.bunsyo_fname || !string.IsNullOrEmpty(m2f_clss.cov_fname) && fileName == m2f_clss.cov_fname)
                            {
                                //保存ファイル
                                var save_dir = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\AGRIMO.JP\ひかりFAX電話CTI\";
                                // Only attachments whose name exactly matches the document or
                                // cover file name given in the body are saved. Because && binds
                                // tighter than ||, each name is checked only when it was supplied.
                                // The file keeps the attachment's own name inside the
                                // application-data folder.
                                var save_file_name = save_dir + fileName;

                                //保存先フォルダ外への書き込みは行わない
                                if (!is_path_in_folder(save_dir, save_file_name))
                                {
                                    // A name that resolves outside save_dir, such as "..\x.tif" or
                                    // a rooted path, is skipped without any error, and that file
                                    // is simply not saved.
                                    continue;
                                }

                                //存在チェック
                                if (File.Exists(save_file_name))
                                {
                                    // Any earlier file with the same name is removed first. A
                                    // re-sent request, or two attachments sharing one name,
                                    // therefore leaves only the last copy.
                                    File.Delete(save_file_name);
                                }

                                // DecodeTo writes the decoded content, with base64 or
                                // quoted-printable undone, not the raw MIME text. File.Create does
                                // not create missing folders; if save_dir does not exist it throws
                                // and the batch ends.
                                using (var stream = File.Create(save_file_name))
                                    part.Content.DecodeTo(stream);
                            }
                        }

                        //FAX送信
                        if (!SendFax(m2f_clss))
                        {
                            // A false result from SendFax neither stops the loop nor changes the
                            // return value, so the next row is still processed.
                            continue;
                        }
                    }
                }
                // This is reached only if every row finished without throwing.
                ret = true;
            }
            catch (MyExitException)
            {
                //何もしない
            }
            catch (Exception ex)
            {
                // Invoke runs the message box on the thread that owns the form, which is required
                // whenever this method runs off that thread. Invoke returns only after the
                // delegate has finished.
                this.Invoke((MethodInvoker)delegate
                {
                    Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                });
            }
            finally
            {
                // The connection is closed on every path, including MyExitException.
                clientToServer.Close();
            }
            return ret;
        }

        /// <summary>
        /// パスが指定フォルダ内にあるかを確認する
        /// </summary>
        /// <param name="baseFolder"></param>
        /// <param name="path"></param>
        /// <returns></returns>
        private static bool is_path_in_folder(string baseFolder, string path)
        {
            try
            {
                // Both paths are made absolute and normalized. The base gets exactly one trailing
                // separator, so a sibling folder such as "...\CTI2" does not pass a prefix test
                // against "...\CTI". Example: base "C:\d\" and path "C:\d\..\e.tif" give the full
                // path "C:\e.tif", which does not start with "C:\d\", so the result is false.
                string baseFull = Path.GetFullPath(baseFolder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
                string full = Path.GetFullPath(path);
                // The comparison ignores case, so "C:\D\x" and "c:\d\x" both count as inside
                // "c:\d\".
                return full.StartsWith(baseFull, StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception)
            {
                // A null, malformed or over-long path makes GetFullPath throw, and it is then
                // treated as outside the folder.
                return false;
            }
        }

        /// <summary>
        /// メールエラー時にm2f履歴の状態を更新する
        /// </summary>
        /// <param name="m2f_bi"></param>
        /// <param name="sts"></param>
        /// <param name="ex_sts_cd"></param>
        private bool update_m2f_rireki_db_for_mail_error(string m2f_bi, string sts, string ex_sts_cd)
        {
            // Marks a history row as failed before any fax job existed. It writes the given status
            // and extended status code, clears ext_status, and puts a fixed dash string in fax_id.
            // Because m2f_mail_to_fax only picks rows whose fax_id is NULL, this removes the row
            // from later passes. Returns true after commit, or false after rollback and an error
            // box.
            bool ret = false;

            var clientToServer = new SqlCeConnection(Settings.Default.App_Data);
            clientToServer.Open();
            // The single UPDATE runs in its own transaction on its own connection. Open is outside
            // the try, so a connection failure propagates to the caller.
            SqlCeTransaction trans = clientToServer.BeginTransaction();

            var clientCommand = clientToServer.CreateCommand();
            clientCommand.Transaction = trans;

            try
            {
                // Each value goes through sql_atai with mode 1 and is concatenated into the
                // statement text. If no row has this m2f_bi, nothing changes, but the transaction
                // still commits and the method returns true.
                string SQL = "UPDATE m2f_rireki SET\r\n" +
                "fax_id = " + sql_atai("---------------", 1) + ",\r\n" +
                "ext_status = '',\r\n" +
                "ext_status_code = " + sql_atai(ex_sts_cd, 1) + ",\r\n" +
                "status = " + sql_atai(sts, 1) + "\r\n" +
                "WHERE m2f_bi = " + sql_atai(m2f_bi, 1);

                clientCommand.CommandText = SQL;
                clientCommand.ExecuteNonQuery();
                trans.Commit();

                ret = true;
            }
            catch (Exception ex)
            {
                trans.Rollback();
                this.Invoke((MethodInvoker)delegate
                {
                    Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                });
                ret = false;
            }
            finally
            {
                clientToServer.Close();
            }
            return ret;
        }

        /// <summary>
        /// m2f履歴をJSONで接続中のクライアントに送信する
        /// </summary>
        /// <param name="m2f_bi"></param>
        private void M2F_data_send_by_json(string m2f_bi)
        {
            // Reads one history row by m2f_bi and pushes it to every client listed in
            // listBoxClient. The explicit column list fixes the field names the clients receive in
            // the JSON.
            string strSql = "SELECT\r\n" +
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
"FROM m2f_rireki\r\n" +
"WHERE m2f_bi = " + sql_atai(m2f_bi, 1);

            string send_data = "";

            // The helper returns JSON, "NO_DATA" or an exception message, and only the JSON form
            // contains '{'. Nothing is sent when the row is missing or the query failed.
            string json_str = DB_SQL_Query_for_M2F(strSql);
            if (json_str.IndexOf('{') >= 0)
            {
                // The payload is framed by start and end markers; the JSON between them has
                // already been flattened to a single line.
                send_data = "[M2F_JSON_DATA_START]"
                 + json_str
                 + "[M2F_JSON_DATA_END]";

                // All control access happens inside Invoke on the form's thread. The text box is
                // replaced, then every client is selected, and only then does onclick_soushin run,
                // so it sees this payload and the full client list. Keeping more than one item
                // selected requires listBoxClient to allow multiple selection.
                this.Invoke((MethodInvoker)delegate
                {
                    textBoxWrite.Clear();
                    //送信テキスト
                    textBoxWrite.AppendText(send_data + "\r\n");

                    //送信先を選択
                    listBoxClient.ClearSelected();
                    for (int i = 0; i < listBoxClient.Items.Count; i++)
                    {
                        listBoxClient.SetSelected(i, true);
                    }

                    //送信する
                    onclick_soushin();
                });
            }
        }

        /// <summary>
        /// FAX IDで検索したm2f履歴をJSONで接続中のクライアントに送信する
        /// </summary>
        /// <param name="fax_id"></param>
        private void M2F_data_send_by_json_FAXID(string fax_id)
        {
            // Works like M2F_data_send_by_json but selects by fax_id, the job id written by
            // update_m2f_rireki_db. The job events use it because they only know the job id. Every
            // row carrying that fax_id is included in the JSON.
            string strSql = "SELECT\r\n" +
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
"FROM m2f_rireki\r\n" +
"WHERE fax_id = " + sql_atai(fax_id, 1);

            string send_data = "";

            // The same rule applies here: data is sent only when the result contains '{'.
            string json_str = DB_SQL_Query_for_M2F(strSql);
            if (json_str.IndexOf('{') >= 0)
            {
                send_data = "[M2F_JSON_DATA_START]"
                 + json_str
                 + "[M2F_JSON_DATA_END]";

                this.Invoke((MethodInvoker)delegate
                {
                    textBoxWrite.Clear();
                    //送信テキスト
                    textBoxWrite.AppendText(send_data + "\r\n");

                    //送信先を選択
                    listBoxClient.ClearSelected();
                    for (int i = 0; i < listBoxClient.Items.Count; i++)
                    {
                        listBoxClient.SetSelected(i, true);
                    }

                    //送信する
                    onclick_soushin();
                });
            }

        }

        /// <summary>
        /// データベースからデータを取得する
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        private string DB_SQL_Query_for_M2F(string sql)
        {
            // Runs the query and returns its first table as one-line JSON. It returns "NO_DATA"
            // when that table has no rows, or the exception message when anything fails. Callers
            // tell these cases apart by looking for '{'.
            string ret = "";
            SqlCeConnection connection = new SqlCeConnection(Settings.Default.App_Data);

            try
            {

                string SQL = sql;

                connection.Open();
                DataSet ds = new DataSet();
                using (SqlCeDataAdapter adapter = new SqlCeDataAdapter(SQL, connection))
                {
                    adapter.Fill(ds);
                    adapter.Dispose();
                }
                // Renaming the table sets the JSON key. Json.NET writes a DataSet as an object
                // keyed by table name, giving {"データ":[{...row...}]}.
                ds.Tables[0].TableName = "データ";

                if (ds.Tables[0].Rows.Count > 0)
                {
                    // Indented output is produced here and flattened at the end. Line breaks
                    // inside string values survive, because JSON escapes them as \r\n. Only the
                    // formatting line breaks are removed; the indent spaces remain.
                    ret = JsonConvert.SerializeObject(ds, Newtonsoft.Json.Formatting.Indented);
                }
                else
                if (ds.Tables[0].Rows.Count == 0)
                {
                    ret = "NO_DATA";
                }
            }
            catch (Exception ex)
            {
                // The error text is returned as data rather than shown, and it also passes through
                // the line-break removal below.
                ret = ex.Message;
            }
            finally
            {
                if (connection != null)
                {
                    connection.Close();
                    connection.Dispose();
                }
            }
            // Every CR and LF is removed, so the caller can append its own CRLF after a
            // single-line payload.
            return ret.Replace("\r", "").Replace("\n", "");
        }

        /// <summary>
        /// 送信トレイにジョブが追加された場合
        /// </summary>
        /// <param name="pFaxServer"></param>
        /// <param name="bstrJobId"></param>
        private void Fxs_OnOutgoingJobAdded(FaxServer pFaxServer, string bstrJobId)
        {
            //送信したメールの履歴キーを受け取り、SendFax に次の送信を許す
            string m2f_bi = p_m2f_bi;
            // p_m2f_bi is read into a local before the signal, so a value assigned after Set does
            // not change which history row this job is tied to. Signalling before any database or
            // fax work means a failure below never leaves m2f_job_added unset.
            m2f_job_added.Set();
            try
            {
                pFaxServer.Folders.OutgoingQueue.Refresh();

                IFaxOutgoingJob ifoj = pFaxServer.Folders.OutgoingQueue.GetJob(bstrJobId);

                //同期
                if (!update_m2f_rireki_db(m2f_bi, ifoj))
                {
                    //エラー
                    return;
                }

                //文書TIFFファイルの保存先
                String userpath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                // The TIFF is saved under the job id, so each job keeps its own image. The copy
                // happens only after the row update succeeded; a failed update returns early, with
                // neither the copy nor the broadcast.
                string msg_file_path = userpath + @"\Hikari FAX Denwa CTI\m2f\fax\";

                //文書TIFFファイルをコピー
                ifoj.CopyTiff(msg_file_path + ifoj.Id + ".tiff");

                // The broadcast looks the row up by fax id, which the update has just written, so
                // it must come after the update.
                M2F_data_send_by_json_FAXID(ifoj.Id);

            }
            catch (Exception ex)
            {
                this.Invoke((MethodInvoker)delegate
                {
                    Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                });
            }
        }

        /// <summary>
        /// 送信トレイにジョブが変更された場合
        /// </summary>
        /// <param name="pFaxServer"></param>
        /// <param name="bstrJobId"></param>
        /// <param name="pJobStatus"></param>
        private void Fxs_OnOutgoingJobChanged(FaxServer pFaxServer, string bstrJobId, FaxJobStatus pJobStatus)
        {
            // On each status change, write_db_FaxStatus records the job's new state. The row is
            // broadcast again by job id only when that call returns true; any exception is shown
            // in an error box.
            try
            {
                pFaxServer.Folders.OutgoingQueue.Refresh();

                //DBに書き込み
                if (!write_db_FaxStatus(bstrJobId, pJobStatus))
                {
                    return;
                }

                M2F_data_send_by_json_FAXID(bstrJobId);
            }
            catch (Exception ex)
            {
                this.Invoke((MethodInvoker)delegate
                {
                    Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                });
            }
        }

        /// <summary>
        /// 送信トレイからジョブが消去された場合
        /// </summary>
        /// <param name="pFaxServer"></param>
        /// <param name="bstrJobId"></param>
        private void Fxs_OnOutgoingJobRemoved(FaxServer pFaxServer, string bstrJobId)
        {

        }

        /// <summary>
        /// ジョブ情報でm2f履歴を更新する
        /// </summary>
        /// <returns></returns>
        private bool update_m2f_rireki_db(string m2f_bi, IFaxOutgoingJob ifoj)
        {
            // Copies the job's details into the history row with the given m2f_bi, using one
            // UPDATE inside one transaction. Text forms of the status, extended status and
            // priority are built here. The recipient's fax number is looked up in the customer
            // master to fill the id column. Returns false after rollback and an error box.
            Boolean ret = false;

            //SQLいろいろ
            var clientToServer = new SqlCeConnection(Settings.Default.App_Data);
            clientToServer.Open();
            SqlCeTransaction trans = clientToServer.BeginTransaction();

            var clientCommand = clientToServer.CreateCommand();
            clientCommand.Transaction = trans;

            try
            {
                //処理
                string FaxBinDate = ifoj.SubmissionTime.ToString("yyyy/MM/dd HH:mm:ss");
                // fax_kbn is always "2" for rows written by this method.
                string fax_kbn = "2";
                string fax_kenmei = ifoj.Subject;
                string fax_id = ifoj.Id;
                string SX_FAX_No = ifoj.Sender.FaxNumber;
                string RX_FAX_No = ifoj.Recipient.FaxNumber;
                string SX_FAX_Name = ifoj.Sender.Name;
                string RX_FAX_Name = ifoj.Recipient.Name;
                string DocumentName = ifoj.DocumentName;
                int Pages = ifoj.Pages;
                int Size = ifoj.Size;
                string Device_ID = ifoj.DeviceId.ToString();
                string ext_status = ifoj.ExtendedStatus;

                //状態
                logger.Debug("送信トレイにジョブが追加");
                // Status is a set of flags. Each flag present adds its label, and labels are
                // joined with "、" in the order of the checks below; for example, CANCELING and
                // PENDING together give "キャンセル中、延期". When no listed flag is set, the status is
                // empty.
                string fax_status = "";
                if ((ifoj.Status & FAX_JOB_STATUS_ENUM.fjsCANCELED) == FAX_JOB_STATUS_ENUM.fjsCANCELED)
                {
                    // A separator is added only when a label is already present, so the text never
                    // starts with "、".
                    if (!string.IsNullOrEmpty(fax_status)) fax_status += "、";
                    fax_status += "キャンセル";
                }
                if ((ifoj.Status & FAX_JOB_STATUS_ENUM.fjsCANCELING) == FAX_JOB_STATUS_ENUM.fjsCANCELING)
                {
                    if (!string.IsNullOrEmpty(fax_status)) fax_status += "、";
                    fax_status += "キャンセル中";
                }
                if ((ifoj.Status & FAX_JOB_STATUS_ENUM.fjsCOMPLETED) == FAX_JOB_STATUS_ENUM.fjsCOMPLETED)
                {
                    if (!string.IsNullOrEmpty(fax_status)) fax_status += "、";
                    fax_status += "送信完了";
                }
                if ((ifoj.Status & FAX_JOB_STATUS_ENUM.fjsFAILED) == FAX_JOB_STATUS_ENUM.fjsFAILED)
                {
                    if (!string.IsNullOrEmpty(fax_status)) fax_status += "、";
                    fax_status += "送信失敗";
                }
                if ((ifoj.Status & FAX_JOB_STATUS_ENUM.fjsINPROGRESS) == FAX_JOB_STATUS_ENUM.fjsINPROGRESS)
                {
                    if (!string.IsNullOrEmpty(fax_status)) fax_status += "、";
                    fax_status += "進行中";
                }
                if ((ifoj.Status & FAX_JOB_STATUS_ENUM.fjsNOLINE) == FAX_JOB_STATUS_ENUM.fjsNOLINE)
                {
                    if (!string.IsNullOrEmpty(fax_status)) fax_status += "、";
                    fax_status += "回線なし";
                }
                if ((ifoj.Status & FAX_JOB_STATUS_ENUM.fjsPAUSED) == FAX_JOB_STATUS_ENUM.fjsPAUSED)
                {
                    if (!string.IsNullOrEmpty(fax_status)) fax_status += "、";
                    fax_status += "保留";
                }
                if ((ifoj.Status & FAX_JOB_STATUS_ENUM.fjsPENDING) == FAX_JOB_STATUS_ENUM.fjsPENDING)
                {
                    if (!string.IsNullOrEmpty(fax_status)) fax_status += "、";
                    fax_status += "延期";
                }
                if ((ifoj.Status & FAX_JOB_STATUS_ENUM.fjsRETRIES_EXCEEDED) == FAX_JOB_STATUS_ENUM.fjsRETRIES_EXCEEDED)
                {
                    if (!string.IsNullOrEmpty(fax_status)) fax_status += "、";
                    fax_status += "再試行超過";
                }
                if ((ifoj.Status & FAX_JOB_STATUS_ENUM.fjsRETRYING) == FAX_JOB_STATUS_ENUM.fjsRETRYING)
                {
                    if (!string.IsNullOrEmpty(fax_status)) fax_status += "、";
                    fax_status += "再試行中";
                }
                if ((ifoj.Status & FAX_JOB_STATUS_ENUM.fjsROUTING) == FAX_JOB_STATUS_ENUM.fjsROUTING)
                {
                    if (!string.IsNullOrEmpty(fax_status)) fax_status += "、";
                    fax_status += "ルーティング中";
                }
                logger.Debug("ifoj.Status = " + ifoj.Status.ToString());
                logger.Debug("fax_status = " + fax_status);

                //拡張状態
                string ext_status_code = "";
                // ExtendedStatusCode holds a single value, so at most one label is chosen. A code
                // not listed here leaves ext_status_code empty. The job's own ExtendedStatus text
                // is stored separately in ext_status.
                if (ifoj.ExtendedStatusCode == FAX_JOB_EXTENDED_STATUS_ENUM.fjesANSWERED)
                {
                    ext_status_code = "応答";
                }
                else
                if (ifoj.ExtendedStatusCode == FAX_JOB_EXTENDED_STATUS_ENUM.fjesBAD_ADDRESS)
                {
                    ext_status_code = "番号間違い";
                }
                else
                if (ifoj.ExtendedStatusCode == FAX_JOB_EXTENDED_STATUS_ENUM.fjesBUSY)
                {
                    ext_status_code = "ビジー";
                }
                else
                if (ifoj.ExtendedStatusCode == FAX_JOB_EXTENDED_STATUS_ENUM.fjesCALL_ABORTED)
                {
                    ext_status_code = "失敗";
                }
                else
                if (ifoj.ExtendedStatusCode == FAX_JOB_EXTENDED_STATUS_ENUM.fjesCALL_BLACKLISTED)
                {
                    ext_status_code = "ブラックリスト";
                }
                else
                if (ifoj.ExtendedStatusCode == FAX_JOB_EXTENDED_STATUS_ENUM.fjesCALL_COMPLETED)
                {
                    ext_status_code = "呼出完了";
                }
                else
                if (ifoj.ExtendedStatusCode == FAX_JOB_EXTENDED_STATUS_ENUM.fjesCALL_DELAYED)
                {
                    ext_status_code = "呼出遅延";
                }
                else
                if (ifoj.ExtendedStatusCode == FAX_JOB_EXTENDED_STATUS_ENUM.fjesDIALING)
                {
                    ext_status_code = "ダイヤル中";
                }
                else
                if (ifoj.ExtendedStatusCode == FAX_JOB_EXTENDED_STATUS_ENUM.fjesDISCONNECTED)
                {
                    ext_status_code = "回線切断";
                }
                else
                if (ifoj.ExtendedStatusCode == FAX_JOB_EXTENDED_STATUS_ENUM.fjesFATAL_ERROR)
                {
                    ext_status_code = "致命的なエラー";
                }
                else
                if (ifoj.ExtendedStatusCode == FAX_JOB_EXTENDED_STATUS_ENUM.fjesHANDLED)
                {
                    ext_status_code = "ハンドル";
                }
                else
                if (ifoj.ExtendedStatusCode == FAX_JOB_EXTENDED_STATUS_ENUM.fjesINITIALIZING)
                {
                    ext_status_code = "初期化中";
                }
                else
                if (ifoj.ExtendedStatusCode == FAX_JOB_EXTENDED_STATUS_ENUM.fjesLINE_UNAVAILABLE)
                {
                    ext_status_code = "回線利用不可";
                }
                else
                if (ifoj.ExtendedStatusCode == FAX_JOB_EXTENDED_STATUS_ENUM.fjesNOT_FAX_CALL)
                {
                    ext_status_code = "FAXの呼出でない";
                }
                else
                if (ifoj.ExtendedStatusCode == FAX_JOB_EXTENDED_STATUS_ENUM.fjesNO_ANSWER)
                {
                    ext_status_code = "応答なし";
                }
                else
                if (ifoj.ExtendedStatusCode == FAX_JOB_EXTENDED_STATUS_ENUM.fjesNO_DIAL_TONE)
                {
                    ext_status_code = "トーンなし";
                }
                else
                if (ifoj.ExtendedStatusCode == FAX_JOB_EXTENDED_STATUS_ENUM.fjesPARTIALLY_RECEIVED)
                {
                    ext_status_code = "優先順位を受信";
                }
                else
                if (ifoj.ExtendedStatusCode == FAX_JOB_EXTENDED_STATUS_ENUM.fjesRECEIVING)
                {
                    ext_status_code = "着信中";
                }
                else
                if (ifoj.ExtendedStatusCode == FAX_JOB_EXTENDED_STATUS_ENUM.fjesTRANSMITTING)
                {
                    ext_status_code = "送信中";
                }
                logger.Debug("ifoj.ExtendedStatusCode = " + ifoj.ExtendedStatusCode.ToString());
                logger.Debug("ext_status_code = " + ext_status_code);

                //優先度
                string priority = "";
                // Any priority other than high or low, including unknown values, is stored as
                // normal.
                switch (ifoj.Priority)
                {
                    case FAX_PRIORITY_TYPE_ENUM.fptNORMAL:
                        priority = "通常";
                        break;
                    case FAX_PRIORITY_TYPE_ENUM.fptHIGH:
                        priority = "高";
                        break;
                    case FAX_PRIORITY_TYPE_ENUM.fptLOW:
                        priority = "低";
                        break;
                    default:
                        priority = "通常";
                        break;
                }

                //送信開始時刻
                string TransmissionStart;
                // Each time is read in its own try. A time that cannot be read or formatted leaves
                // only that column empty instead of failing the whole update.
                try
                {
                    // In this custom format, '/' and ':' are the current culture's date and time
                    // separators, not literal characters.
                    TransmissionStart = ifoj.TransmissionStart.ToString("yyyy/MM/dd HH:mm:ss");
                }
                catch
                {
                    TransmissionStart = "";
                }
                //送信終了時刻
                string TransmissionEnd;
                try
                {
                    TransmissionEnd = ifoj.TransmissionEnd.ToString("yyyy/MM/dd HH:mm:ss");
                }
                catch
                {
                    TransmissionEnd = "";
                }

                //IDを検索
                string id = "";
                string name_kanji = "";
                string name_kana = "";
                // The customer lookup uses the recipient's fax number. The kanji and kana names
                // filled through the ref parameters are not used here. A number with no match
                // stores "-99999" as the id.
                id = get_id_from_fax_no(RX_FAX_No, ref name_kanji, ref name_kana);
                if (string.IsNullOrEmpty(id))
                {
                    //顧客マスターに登録されていない
                    id = "-99999";
                }

                //更新
                string SQL3 = "UPDATE m2f_rireki SET\r\n" +
                 "id = " + sql_atai(id, 1) + ",\r\n" +
                 "fax_bi = " + sql_atai(FaxBinDate, 1) + ",\r\n" +
                 "fax_kbn = " + sql_atai(fax_kbn, 1) + ",\r\n" +
                 "fax_kenmei = " + sql_atai(fax_kenmei, 1) + ",\r\n" +
                 "fax_id = " + sql_atai(fax_id, 1) + ",\r\n" +
                 "SX_FAX_No = " + sql_atai(SX_FAX_No, 1) + ",\r\n" +
                 "SX_FAX_Name = " + sql_atai(SX_FAX_Name, 1) + ",\r\n" +
                 "RX_FAX_No = " + sql_atai(RX_FAX_No, 1) + ",\r\n" +
                 "RX_FAX_Name = " + sql_atai(RX_FAX_Name, 1) + ",\r\n" +
                 "doc_name = " + sql_atai(DocumentName, 1) + ",\r\n" +
                 "Pages = " + sql_atai(Pages, 2) + ",\r\n" +
                 "Size = " + sql_atai(Size, 2) + ",\r\n" +
                 "Device_ID = " + sql_atai(Device_ID, 1) + ",\r\n" +
                 "TransmissionStart = " + sql_atai(TransmissionStart, 1) + ",\r\n" +
                 "TransmissionEnd = " + sql_atai(TransmissionEnd, 1) + ",\r\n" +
                 "ext_status = " + sql_atai(ext_status, 1) + ",\r\n" +
                 "ext_status_code = " + sql_atai(ext_status_code, 1) + ",\r\n" +
                 "status = " + sql_atai(fax_status, 1) + ",\r\n" +
                 "priority = " + sql_atai(priority, 1) + "\r\n" +
                 "WHERE m2f_bi = " + sql_atai(m2f_bi, 1);

                // Pages and Size go through sql_atai with mode 2, and every other value with mode
                // 1. If no row has this m2f_bi, nothing changes but the transaction still commits
                // and true is returned; the later lookup by fax_id then finds nothing to send.
                clientCommand.CommandText = SQL3;
                clientCommand.ExecuteNonQuery();
                trans.Commit();
                ret = true;
            }
            catch (Exception ex)
            {
                trans.Rollback();
                this.Invoke((MethodInvoker)delegate
                {
                    Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                });
                ret = false;
            }
            finally
            {
                clientToServer.Close();
            }
            return ret;
        }

    }
}
