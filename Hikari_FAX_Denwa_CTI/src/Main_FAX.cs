/*
 * Records fax send and receive events in the local SQL Server Compact database and relays them as
 * LINE notices and as JSON to connected clients. For a received fax with no sender number, the
 * sender number, own number and start time are filled from the latest fax-type call row at or
 * before fax_bi in tyakushin_rireki. The other party's number is then matched against m_kokyaku to
 * get the customer id, company and contact name. Hozon_to_DB_fax_rireki counts rows with the same
 * id and fax_bi and then inserts or updates; send_fax_line builds and posts the notice;
 * FAX_data_send_by_json reads the saved row back and pushes it through the form's send path. Each
 * database helper opens its own connection from the App_Data setting and shows errors in a message
 * box marshalled to the UI thread with Invoke.
 */
namespace Hikari_FAX_Denwa_CTI
{
    using log4net;
    using System;
    using System.Data;
    using System.Data.SqlServerCe;
    using System.Net;
    using System.Web;
    using System.Windows.Forms;
    using System.Xml;
    using Newtonsoft.Json;
    using FAXCOMEXLib;
    using System.Data.Common;
    using System.ServiceModel;
    using AutoUpdaterDotNET;

    public partial class Main : System.Windows.Forms.Form
    {
        /// <summary>
        /// Builds one LINE notice for a fax event and posts it to each enabled slot out of three.
        /// kbn "1" means received; any other value is handled as sent, which decides whose number
        /// identifies the customer and appears as the other party. Returns false when the template
        /// load fails or any step throws. Returns true when fax_bi does not parse as a date, in
        /// which case nothing is posted.
        /// </summary>
        private bool send_fax_line(string fax_bi, string kbn, string kenmei, string fax_id, string sx_fax_no, string rx_fax_no, int pages, int size, string device_name, string tran_start, string tran_end, IFaxIncomingMessage ifim, IFaxOutgoingMessage ifom)
        {
            // The cursor goes back to default on every return path below, including the early
            // template-failure return and the catch.
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                string id = "", corp_name = "", name = "";
                // For a received fax the sender number identifies the customer; for a sent fax it
                // is the receiver number.
                if (kbn == "1")//受信
                {
                    // The call history is consulted only when the sender number is missing, and
                    // rx_fax_no and tran_start are filled from it only when they are empty
                    // themselves, so values passed in are kept.
                    if (String.IsNullOrEmpty(sx_fax_no))
                    {
                        string taiou_bi = "", moto_tel_no = "";
                        // Returns the caller number and sets taiou_bi and moto_tel_no from the
                        // newest fax-type call row not later than fax_bi; all three come back
                        // empty when no row matches.
                        string tel_no = get_fax_no_from_tyakusin_rireki(fax_bi, ref taiou_bi, ref moto_tel_no);

                        if (String.IsNullOrEmpty(sx_fax_no))
                        {
                            sx_fax_no = tel_no;
                        }

                        if (String.IsNullOrEmpty(rx_fax_no))
                        {
                            rx_fax_no = moto_tel_no;
                        }

                        // A tran_start equal to "1899/12/30 00:00:00" is handled like an empty
                        // one, so the call row's taiou_bi replaces it.
                        if (String.IsNullOrEmpty(tran_start) || tran_start == "1899/12/30 00:00:00")
                        {
                            tran_start = taiou_bi;
                        }
                    }

                    // An empty sx_fax_no still runs the lookup; with no matching customer the id
                    // comes back empty and corp_name and name are cleared.
                    id = get_id_from_fax_no(sx_fax_no, ref corp_name, ref name);
                }
                else
                {
                    id = get_id_from_fax_no(rx_fax_no, ref corp_name, ref name);
                }

                DateTime chk = new DateTime();
                // Building and posting happen only when fax_bi parses as a date. The parsed value
                // chk is what the notice shows, in year-month-day-hour-minute-second form with
                // Japanese unit labels.
                if (DateTime.TryParse(fax_bi, out chk) == true)
                {
                    // Missing either the id or the company name sets all three customer fields to
                    // 未登録, so a customer row with a blank company is reported as unregistered too.
                    if (String.IsNullOrEmpty(id) || String.IsNullOrEmpty(corp_name))
                    {
                        id = "未登録";
                        corp_name = "未登録";
                        name = "未登録";
                    }

                    // search_str collects one block per enabled search site, up to five. Each
                    // block is a ▽ line with the site name, then that site's URL template with
                    // %caller_id% replaced by the other party's number. Example: with sites 1 and
                    // 3 enabled it holds four lines; with none enabled it stays empty.
                    string search_str = "";
                    if (Hikari_FAX_Denwa_CTI.Properties.Settings.Default.chk_web_1 == "1")
                    {
                        search_str += "▽" + Hikari_FAX_Denwa_CTI.Properties.Settings.Default.site_1 + "\r\n";
                        search_str += Hikari_FAX_Denwa_CTI.Properties.Settings.Default.url_str_1.Replace("%caller_id%", (kbn == "1" ? sx_fax_no : rx_fax_no)) + "\r\n";
                    }

                    if (Hikari_FAX_Denwa_CTI.Properties.Settings.Default.chk_web_2 == "1")
                    {
                        search_str += "▽" + Hikari_FAX_Denwa_CTI.Properties.Settings.Default.site_2 + "\r\n";
                        search_str += Hikari_FAX_Denwa_CTI.Properties.Settings.Default.url_str_2.Replace("%caller_id%", (kbn == "1" ? sx_fax_no : rx_fax_no)) + "\r\n";
                    }

                    if (Hikari_FAX_Denwa_CTI.Properties.Settings.Default.chk_web_3 == "1")
                    {
                        search_str += "▽" + Hikari_FAX_Denwa_CTI.Properties.Settings.Default.site_3 + "\r\n";
                        search_str += Hikari_FAX_Denwa_CTI.Properties.Settings.Default.url_str_3.Replace("%caller_id%", (kbn == "1" ? sx_fax_no : rx_fax_no)) + "\r\n";
                    }

                    if (Hikari_FAX_Denwa_CTI.Properties.Settings.Default.chk_web_4 == "1")
                    {
                        search_str += "▽" + Hikari_FAX_Denwa_CTI.Properties.Settings.Default.site_4 + "\r\n";
                        search_str += Hikari_FAX_Denwa_CTI.Properties.Settings.Default.url_str_4.Replace("%caller_id%", (kbn == "1" ? sx_fax_no : rx_fax_no)) + "\r\n";
                    }

                    if (Hikari_FAX_Denwa_CTI.Properties.Settings.Default.chk_web_5 == "1")
                    {
                        search_str += "▽" + Hikari_FAX_Denwa_CTI.Properties.Settings.Default.site_5 + "\r\n";
                        search_str += Hikari_FAX_Denwa_CTI.Properties.Settings.Default.url_str_5.Replace("%caller_id%", (kbn == "1" ? sx_fax_no : rx_fax_no)) + "\r\n";
                    }

                    string Line_Title = "";
                    string Line_Message = "";
                    // "1" selects the fixed notice format; any other value uses the subject and
                    // body template from M_SOUSHIN_BUNSHO_FAX_LINE.
                    if (Hikari_FAX_Denwa_CTI.Properties.Settings.Default.Line_chk_tsuuchi_houhou == "1")
                    {
                        Line_Title = Hikari_FAX_Denwa_CTI.Properties.Settings.Default.Line_Title_FAX;
                        // The fixed format shows the other party's number under FAX番号 and the own
                        // number under 自局FAX番号: for kbn "1" that is sx_fax_no then rx_fax_no, and
                        // for a sent fax the reverse.
                        Line_Message = "★ひかりFAX電話CTI　ＦＡＸ送受信通知★\r\n\r\nFAX日時    ：" + chk.ToString("yyyy年MM月dd日 HH時mm分ss秒") + "\r\n\r\nFAX番号    ：" + (kbn == "1" ? sx_fax_no : rx_fax_no) + "\r\n送受信区分 ：" + (kbn == "1" ? "受信" : "送信") + "\r\n件名       ：" + kenmei + "\r\nページ数   ：" + pages.ToString() + "\r\n顧客ID     ：" + id + "\r\n会社名     ：" + corp_name + "\r\n担当者名   ：" + name + "\r\n\r\n自局FAX番号：" + (kbn == "1" ? rx_fax_no : sx_fax_no) + "\r\n";
                        // Search-site links are added in this format only for received faxes and
                        // only when at least one site is enabled.
                        if (kbn == "1")
                        {
                            if (!String.IsNullOrEmpty(search_str))
                            {
                                Line_Message += "\r\n";
                                Line_Message += "電話番号検索サイト：\r\n";
                                Line_Message += search_str;
                            }
                        }
                    }
                    else
                    {
                        // Loads pKenmei and pHonbun from the LINE template table; a failure
                        // returns false before anything is posted. An empty table yields empty
                        // strings, so the notice then carries only the newline that joins title
                        // and body.
                        if (get_fax_info("M_SOUSHIN_BUNSHO_FAX_LINE") == false)
                        {
                            Cursor.Current = Cursors.Default;
                            return false;
                        }
                        // Each {{...}} placeholder is replaced with the same value in both title
                        // and body, and any placeholder not listed stays as literal text. Example:
                        // a title of {{会社名}} {{ページ数}}枚 for a registered customer and a 3-page fax
                        // becomes the company name followed by 3枚.
                        Line_Title = pKenmei;
                        Line_Title = Line_Title.Replace("{{FAX日時}}", chk.ToString("yyyy年MM月dd日 HH時mm分ss秒"));
                        Line_Title = Line_Title.Replace("{{FAX番号}}", (kbn == "1" ? sx_fax_no : rx_fax_no));
                        Line_Title = Line_Title.Replace("{{顧客ID}}", id);
                        Line_Title = Line_Title.Replace("{{会社名}}", corp_name);
                        Line_Title = Line_Title.Replace("{{担当者名}}", name);
                        Line_Title = Line_Title.Replace("{{自局FAX番号}}", (kbn == "1" ? rx_fax_no : sx_fax_no));
                        Line_Title = Line_Title.Replace("{{送受信区分}}", (kbn == "1" ? "受信" : "送信"));
                        Line_Title = Line_Title.Replace("{{件名}}", kenmei);
                        Line_Title = Line_Title.Replace("{{ページ数}}", pages.ToString());
                        Line_Title = Line_Title.Replace("{{FAXID}}", fax_id);
                        Line_Title = Line_Title.Replace("{{サイズ}}", size.ToString());
                        Line_Title = Line_Title.Replace("{{通信デバイス名}}", device_name);
                        Line_Title = Line_Title.Replace("{{通信開始日時}}", tran_start);
                        Line_Title = Line_Title.Replace("{{通信終了日時}}", tran_end);
                        // In the template path the search links are inserted for both directions,
                        // unlike the fixed format.
                        Line_Title = Line_Title.Replace("{{電話番号検索サイトのリンク}}", search_str);

                        Line_Message = pHonbun;
                        Line_Message = Line_Message.Replace("{{FAX日時}}", chk.ToString("yyyy年MM月dd日 HH時mm分ss秒"));
                        Line_Message = Line_Message.Replace("{{FAX番号}}", (kbn == "1" ? sx_fax_no : rx_fax_no));
                        Line_Message = Line_Message.Replace("{{顧客ID}}", id);
                        Line_Message = Line_Message.Replace("{{会社名}}", corp_name);
                        Line_Message = Line_Message.Replace("{{担当者名}}", name);
                        Line_Message = Line_Message.Replace("{{自局FAX番号}}", (kbn == "1" ? rx_fax_no : sx_fax_no));
                        Line_Message = Line_Message.Replace("{{送受信区分}}", (kbn == "1" ? "受信" : "送信"));
                        Line_Message = Line_Message.Replace("{{件名}}", kenmei);
                        Line_Message = Line_Message.Replace("{{ページ数}}", pages.ToString());
                        Line_Message = Line_Message.Replace("{{FAXID}}", fax_id);
                        Line_Message = Line_Message.Replace("{{サイズ}}", size.ToString());
                        Line_Message = Line_Message.Replace("{{通信デバイス名}}", device_name);
                        Line_Message = Line_Message.Replace("{{通信開始日時}}", tran_start);
                        Line_Message = Line_Message.Replace("{{通信終了日時}}", tran_end);
                        Line_Message = Line_Message.Replace("{{電話番号検索サイトのリンク}}", search_str);
                    }


                    // Each of the three notice slots posts on its own when its switch is "1" and
                    // its type is FAXのみ or 両方; the same title and message go to every enabled
                    // token. If one post throws, the later slots are skipped and the catch returns
                    // false.
                    if (Hikari_FAX_Denwa_CTI.Properties.Settings.Default.Line_Tsuuchi1 == "1" && (Hikari_FAX_Denwa_CTI.Properties.Settings.Default.Line_Syurui1 == "FAXのみ" || Hikari_FAX_Denwa_CTI.Properties.Settings.Default.Line_Syurui1 == "両方"))
                    {
                        string acc_token = Hikari_FAX_Denwa_CTI.Properties.Settings.Default.Line_AccessToken1;
                        string api_url = @"https://notify-api.line.me/api/notify";
                        System.Text.Encoding enc = System.Text.Encoding.UTF8;
                        // The title and message are joined by a newline and URL-encoded as UTF-8
                        // into a single form field named message.
                        string param = @"message=" + HttpUtility.UrlEncode(Line_Title + "\r\n" + Line_Message, enc);
                        // A new WebClient is created and disposed for each post.
                        using (WebClient client = new WebClient())
                        {
                            client.Encoding = enc;
                            client.Headers.Add("Content-Type", "application/x-www-form-urlencoded");
                            // The token from settings is sent as a Bearer credential.
                            // resultMessage is never read, so only an exception from UploadString,
                            // such as the WebException raised for an HTTP error status, counts as
                            // failure.
                            client.Headers.Add("Authorization", "Bearer " + acc_token);
                            string resultMessage = client.UploadString(api_url, param);
                        }
                    }
                    if (Hikari_FAX_Denwa_CTI.Properties.Settings.Default.Line_Tsuuchi2 == "1" && (Hikari_FAX_Denwa_CTI.Properties.Settings.Default.Line_Syurui2 == "FAXのみ" || Hikari_FAX_Denwa_CTI.Properties.Settings.Default.Line_Syurui2 == "両方"))
                    {
                        string acc_token = Hikari_FAX_Denwa_CTI.Properties.Settings.Default.Line_AccessToken2;
                        string api_url = @"https://notify-api.line.me/api/notify";
                        System.Text.Encoding enc = System.Text.Encoding.UTF8;
                        string param = @"message=" + HttpUtility.UrlEncode(Line_Title + "\r\n" + Line_Message, enc);
                        using (WebClient client = new WebClient())
                        {
                            client.Encoding = enc;
                            client.Headers.Add("Content-Type", "application/x-www-form-urlencoded");
                            client.Headers.Add("Authorization", "Bearer " + acc_token);
                            string resultMessage = client.UploadString(api_url, param);
                        }
                    }
                    if (Hikari_FAX_Denwa_CTI.Properties.Settings.Default.Line_Tsuuchi3 == "1" && (Hikari_FAX_Denwa_CTI.Properties.Settings.Default.Line_Syurui3 == "FAXのみ" || Hikari_FAX_Denwa_CTI.Properties.Settings.Default.Line_Syurui3 == "両方"))
                    {
                        string acc_token = Hikari_FAX_Denwa_CTI.Properties.Settings.Default.Line_AccessToken3;
                        string api_url = @"https://notify-api.line.me/api/notify";
                        System.Text.Encoding enc = System.Text.Encoding.UTF8;
                        string param = @"message=" + HttpUtility.UrlEncode(Line_Title + "\r\n" + Line_Message, enc);
                        using (WebClient client = new WebClient())
                        {
                            client.Encoding = enc;
                            client.Headers.Add("Content-Type", "application/x-www-form-urlencoded");
                            client.Headers.Add("Authorization", "Bearer " + acc_token);
                            string resultMessage = client.UploadString(api_url, param);
                        }
                    }
                }

                Cursor.Current = Cursors.Default;
                return true;
            }
            catch
            {
                // Any exception from the lookups, formatting or posting lands here. The message
                // box is shown through Invoke so that it runs on the UI thread.
                this.Invoke(new Action(() =>
                {
                    Logs_MessageBox.Show("LINEメッセージ送信処理に失敗しました。\r\nメールアカウント設定または着信時・FAX送受信時LINE通知を確認してください。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }));

                Cursor.Current = Cursors.Default;
                return false;
            }
        }

        /// <summary>
        /// Certificate validation callback that accepts a server certificate only when the TLS
        /// handshake reported no policy errors of any kind.
        /// </summary>
        private bool OnRemoteCertificateValidationCallback(object sender, System.Security.Cryptography.X509Certificates.X509Certificate certificate, System.Security.Cryptography.X509Certificates.X509Chain chain, System.Net.Security.SslPolicyErrors sslPolicyErrors)
        {
            return sslPolicyErrors == System.Net.Security.SslPolicyErrors.None;
        }

        /// <summary>
        /// Reads back the fax_rireki rows matching fax_bi, kbn and fax_id and wraps the JSON
        /// between [FAX_JSON_DATA_START] and [FAX_JSON_DATA_END] markers. It then writes the result
        /// to textBoxWrite and calls onclick_soushin after selecting every entry in listBoxClient.
        /// </summary>
        private void FAX_data_send_by_json(string fax_bi, string kbn, string fax_id)
        {
            string sql = "SELECT" + "\r\n";
            sql += "id," + "\r\n";
            sql += "fax_bi," + "\r\n";
            sql += "kbn," + "\r\n";
            sql += "kenmei," + "\r\n";
            sql += "fax_id," + "\r\n";
            sql += "SX_FAX_No," + "\r\n";
            sql += "RX_FAX_No," + "\r\n";
            sql += "Pages," + "\r\n";
            sql += "Size," + "\r\n";
            sql += "DeviceName," + "\r\n";
            sql += "TransmissionStart," + "\r\n";
            sql += "TransmissionEnd" + "\r\n";
            sql += "FROM fax_rireki" + "\r\n";
            sql += "WHERE" + "\r\n";
            sql += "fax_bi = " + sql_atai(fax_bi, 1) + " AND" + "\r\n";
            sql += "kbn = " + sql_atai(kbn, 1) + " AND" + "\r\n";
            sql += "fax_id = " + sql_atai(fax_id, 1) + "\r\n";

            string send_data = "";

            string json_data = DB_SQL_Query_for_FAX(sql);
            // A JSON result always contains {, while NO_DATA does not. An error message without {
            // is also dropped, so nothing is sent in those cases.
            if (json_data.IndexOf('{') >= 0)
            {
                send_data = "[FAX_JSON_DATA_START]" + json_data + "[FAX_JSON_DATA_END]";

                // The text box, the list selection and the send call touch controls, so they run
                // on the UI thread via Invoke. The box is cleared first so it holds only this
                // payload, and every listed client is selected before onclick_soushin runs.
                this.Invoke(new Action(() =>
                {
                    textBoxWrite.Clear();
                    textBoxWrite.AppendText(send_data + "\r\n");

                    listBoxClient.ClearSelected();
                    for (int i = 0; i < listBoxClient.Items.Count; i++)
                    {
                        listBoxClient.SetSelected(i, true);
                    }

                    onclick_soushin();
                }));
            }
        }

        /// <summary>
        /// Runs one query and returns the whole DataSet as JSON, shaped as {"データ":[{row},...]}. The
        /// result is NO_DATA when there are no rows and the exception text when anything throws.
        /// </summary>
        private string DB_SQL_Query_for_FAX(string sql)
        {
            string result = "";

            // The connection is closed and disposed in finally whether the query succeeds or
            // throws.
            SqlCeConnection conn = new SqlCeConnection(Hikari_FAX_Denwa_CTI.Properties.Settings.Default.App_Data);
            try
            {
                conn.Open();

                DataSet ds = new DataSet();
                using (SqlCeDataAdapter adapter = new SqlCeDataAdapter(sql, conn))
                {
                    adapter.Fill(ds);
                    adapter.Dispose();
                }
                // The table name becomes the JSON key that the rows appear under.
                ds.Tables[0].TableName = "データ";

                if (ds.Tables[0].Rows.Count > 0)
                {
                    result = JsonConvert.SerializeObject(ds, Newtonsoft.Json.Formatting.Indented);
                }
                else if (ds.Tables[0].Rows.Count == 0)
                {
                    result = "NO_DATA";
                }
            }
            catch (Exception e)
            {
                result = e.Message;
            }
            finally
            {
                if (conn != null)
                {
                    conn.Close();
                    conn.Dispose();
                }
            }
            // Carriage returns and line feeds are removed from every result, so the indented JSON
            // collapses to one line while keeping its indentation spaces.
            return result.Replace("\r", "").Replace("\n", "");
        }

        /// <summary>
        /// Deletes fax_rireki rows with the given fax_id in one transaction and returns true once
        /// committed. With a null or empty FAXID the WHERE clause is left off, so every row in
        /// fax_rireki is deleted.
        /// </summary>
        private bool delete_fax_rireki_db(string FAXID)
        {
            bool result = false;

            SqlCeConnection cn = new SqlCeConnection(Hikari_FAX_Denwa_CTI.Properties.Settings.Default.App_Data);
            // Open, BeginTransaction and CreateCommand run before the try, so a failure there
            // throws to the caller without a message box or rollback.
            cn.Open();
            SqlCeTransaction tr = cn.BeginTransaction();
            SqlCeCommand cm = cn.CreateCommand();
            cm.Transaction = tr;

            try
            {
                string sql = "";
                sql = "DELETE FROM fax_rireki" + "\r\n";
                if (!string.IsNullOrEmpty(FAXID))
                {
                    sql = sql + "WHERE fax_id = " + sql_atai(FAXID, 1);
                }

                cm.CommandText = sql;
                cm.ExecuteNonQuery();
                tr.Commit();

                result = true;
            }
            catch (System.Exception e)
            {
                // Rolling back leaves fax_rireki as it was before the delete; the error text is
                // then shown on the UI thread and false is returned.
                tr.Rollback();

                this.Invoke(new Action(() =>
                {
                    Logs_MessageBox.Show(e.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }));

                result = false;
            }
            finally { cn.Close(); }

            return result;
        }

        /// <summary>
        /// Loads the fax notice template from the first row of the given table (the mail template
        /// M_SOUSHIN_BUNSHO_FAX, or the LINE template M_SOUSHIN_BUNSHO_FAX_LINE, which has no
        /// Send_Mode and so gives "2") into pKenmei, pHonbun and pSendMode. Returns false only when
        /// the query throws; an Open failure throws to the caller.
        /// </summary>
        private bool get_fax_info(string table = "M_SOUSHIN_BUNSHO_FAX")
        {
            bool result = false;

            SqlCeConnection conn = new SqlCeConnection(Hikari_FAX_Denwa_CTI.Properties.Settings.Default.App_Data);
            conn.Open();
            try
            {
                string sql = "SELECT * FROM " + table + "\r\n";
                DataSet dataSet = new DataSet();
                using (SqlCeDataAdapter adapter = new SqlCeDataAdapter(sql, conn))
                {
                    adapter.Fill(dataSet);
                    adapter.Dispose();
                }

                if (dataSet.Tables[0].Rows.Count > 0)
                {
                    // Only the first row is read, and any further template rows are ignored.
                    pKenmei = dataSet.Tables[0].Rows[0]["Kenmei"].ToString();
                    pHonbun = dataSet.Tables[0].Rows[0]["Honbun"].ToString();
                    pSendMode = dataSet.Tables[0].Columns.Contains("Send_Mode") ? dataSet.Tables[0].Rows[0]["Send_Mode"].ToString() : "2";
                }
                else
                {
                    pKenmei = "";
                    pHonbun = "";
                    pSendMode = "2";
                }

                result = true;
            }
            catch (System.Exception e)
            {
                this.Invoke(new Action(() =>
                {
                    Logs_MessageBox.Show(e.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }));
            }
            finally { conn.Close(); }

            return result;
        }

        /// <summary>
        /// Returns the id of the customer whose fax column equals fax_no once hyphens are removed,
        /// and sets corp_name and name from the same row. When several customers match, the first
        /// row returned is used. On an exception the result is empty and corp_name and name keep
        /// their incoming values.
        /// </summary>
        private string get_id_from_fax_no(string fax_no, ref string corp_name, ref string name)
        {
            string result = "";

            SqlCeConnection conn = new SqlCeConnection(Hikari_FAX_Denwa_CTI.Properties.Settings.Default.App_Data);
            conn.Open();
            try
            {
                string sql = "SELECT * FROM m_kokyaku WHERE" + "\r\n";
                // Only the stored column has its hyphens removed, and fax_no is compared as given.
                // Example: a stored 03-1234-5678 matches 0312345678 but not 03-1234-5678.
                sql += "replace(fax, '-', '') = " + sql_atai(fax_no, 1) + "\r\n";
                DataSet dataSet = new DataSet();
                using (SqlCeDataAdapter adapter = new SqlCeDataAdapter(sql, conn))
                {
                    adapter.Fill(dataSet);
                    adapter.Dispose();
                }

                if (dataSet.Tables[0].Rows.Count > 0)
                {
                    result = dataSet.Tables[0].Rows[0]["id"].ToString();
                    corp_name = dataSet.Tables[0].Rows[0]["corp_name"].ToString();
                    name = dataSet.Tables[0].Rows[0]["name"].ToString();
                }
                else
                {
                    corp_name = "";
                    name = "";
                }
            }
            catch (System.Exception e)
            {
                this.Invoke(new Action(() =>
                {
                    Logs_MessageBox.Show(e.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }));
            }
            finally { conn.Close(); }

            return result;
        }

        /// <summary>
        /// Saves or updates one fax history row keyed by customer id and fax_bi. Returns 1 when
        /// saved for a registered customer, 0 when saved under "-99999" or when a received fax has
        /// no sender number, and -1 on any failure; the notices for registered customers only
        /// (Oshirase "2") go out on 1.
        /// </summary>
        private int Hozon_to_DB_fax_rireki(string fax_bi, string kbn, string kenmei, string fax_id, string sx_fax_no, string rx_fax_no, int pages, int size, string device_name, string tran_start, string tran_end)
        {
            int result = 0;
            try
            {
                string id = "", corp_name = "", name = "";
                if (kbn == "1")
                {
                    if (String.IsNullOrEmpty(sx_fax_no))
                    {
                        string taiou_bi = "", moto_tel_no = "";
                        string tel_no = get_fax_no_from_tyakusin_rireki(fax_bi, ref taiou_bi, ref moto_tel_no);

                        if (String.IsNullOrEmpty(sx_fax_no))
                        {
                            sx_fax_no = tel_no;
                        }

                        if (String.IsNullOrEmpty(rx_fax_no))
                        {
                            rx_fax_no = moto_tel_no;
                        }

                        if (String.IsNullOrEmpty(tran_start) || tran_start == "1899/12/30 00:00:00")
                        {
                            tran_start = taiou_bi;
                        }

                        // After the call-history fallback, a received fax still lacking a sender
                        // number is not saved and returns 0, the same value an unregistered sender
                        // gets.
                        if (String.IsNullOrEmpty(sx_fax_no))
                        {
                            return 0;
                        }
                    }

                    id = get_id_from_fax_no(sx_fax_no, ref corp_name, ref name);
                }
                else
                {
                    id = get_id_from_fax_no(rx_fax_no, ref corp_name, ref name);
                }
                // Unmatched numbers are saved under the id -99999, so every row still has an id
                // for the existence check keyed on id and fax_bi.
                if (String.IsNullOrEmpty(id))
                {
                    id = "-99999";
                }

                // The check returns -1 on a query error and the row count otherwise; a count of 1
                // or more takes the update branch.
                int recCount = exist_check_fax_rireki_for_DB(id, fax_bi);
                if (recCount < 0)
                {
                    Cursor.Current = Cursors.Default;
                    return -1;
                }

                if (recCount == 0)
                {
                    //create
                    if (insert_fax_rireki_db(id, fax_bi, kbn, kenmei, fax_id, sx_fax_no, rx_fax_no, pages, size, device_name, tran_start, tran_end) == false)
                    {
                        Cursor.Current = Cursors.Default;
                        return -1;
                    }
                }
                else
                {
                    //update
                    if (update_fax_rireki_db(id, fax_bi, kbn, kenmei, fax_id, sx_fax_no, rx_fax_no, pages, size, device_name, tran_start, tran_end) == false)
                    {
                        Cursor.Current = Cursors.Default;
                        return -1;
                    }
                }

                // A row saved under -99999 yields 0 even though the save succeeded.
                result = (id == "-99999") ? 0 : 1;
            }
            catch (System.Exception e)
            {
                this.Invoke(new Action(() =>
                {
                    Logs_MessageBox.Show(e.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }));
                result = -1;
            }
            return result;
        }

        /// <summary>
        /// Returns the tel_no of the newest call row whose youto contains FAX in half-width or
        /// full-width letters and whose taiou_bi is not later than fax_bi, and sets taiou_bi and
        /// jikyoku_tel_no from that row. On an exception the result is empty and both ref values
        /// keep what was passed in.
        /// </summary>
        private string get_fax_no_from_tyakusin_rireki(string fax_bi, ref string taiou_bi, ref string jikyoku_tel_no)
        {
            string result = "";

            SqlCeConnection conn = new SqlCeConnection(Hikari_FAX_Denwa_CTI.Properties.Settings.Default.App_Data);
            conn.Open();
            try
            {
                // TOP(1) with ORDER BY taiou_bi DESC picks the latest qualifying call. Example:
                // with fax-type calls at 10:00 and 10:05 and fax_bi at 10:07, the 10:05 call is
                // used, and a call at 10:08 is ignored.
                string sql = "SELECT TOP(1) tel_no, taiou_bi, jikyoku_tel_no FROM tyakushin_rireki WHERE ((youto like '%FAX%') OR (youto like '%ＦＡＸ%')) AND taiou_bi <= " + sql_atai(fax_bi, 1) + "ORDER BY taiou_bi DESC";
                DataSet dataSet = new DataSet();
                using (SqlCeDataAdapter adapter = new SqlCeDataAdapter(sql, conn))
                {
                    adapter.Fill(dataSet);
                    adapter.Dispose();
                }

                if (dataSet.Tables[0].Rows.Count > 0)
                {
                    result = dataSet.Tables[0].Rows[0]["tel_no"].ToString();
                    taiou_bi = dataSet.Tables[0].Rows[0]["taiou_bi"].ToString();
                    jikyoku_tel_no = dataSet.Tables[0].Rows[0]["jikyoku_tel_no"].ToString();
                }
                else
                {
                    result = "";
                    taiou_bi = "";
                    jikyoku_tel_no = "";
                }
            }
            catch (System.Exception e)
            {
                this.Invoke(new Action(() =>
                {
                    Logs_MessageBox.Show(e.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }));
            }
            finally { conn.Close(); }

            return result;
        }

        /// <summary>
        /// Counts fax_rireki rows with the given id and fax_bi, returning -1 when the query throws;
        /// Hozon_to_DB_fax_rireki treats -1 as failure. Open is outside the try, so a failure to
        /// open throws to the caller instead of returning -1.
        /// </summary>
        private int exist_check_fax_rireki_for_DB(string id, string fax_bi)
        {
            int result = -1;

            SqlCeConnection conn = new SqlCeConnection(Hikari_FAX_Denwa_CTI.Properties.Settings.Default.App_Data);
            conn.Open();
            try
            {
                string sql = "SELECT id FROM fax_rireki WHERE id = " + sql_atai(id, 1) + " AND fax_bi = " + sql_atai(fax_bi, 1);
                DataSet dataSet = new DataSet();
                using (SqlCeDataAdapter adapter = new SqlCeDataAdapter(sql, conn))
                {
                    adapter.Fill(dataSet);
                    adapter.Dispose();
                }

                result = dataSet.Tables[0].Rows.Count;
            }
            catch (System.Exception e)
            {
                this.Invoke(new Action(() =>
                {
                    Logs_MessageBox.Show(e.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }));
                result = -1;
            }
            finally { conn.Close(); }

            return result;
        }

        /// <summary>
        /// Inserts one fax_rireki row in its own transaction. Text fields go through sql_atai with
        /// 1 and pages and size with 2, matching the calls in the update and the queries. Any
        /// exception rolls back, shows the error on the UI thread and returns false.
        /// </summary>
        private bool insert_fax_rireki_db(string id, string fax_bi, string kbn, string kenmei, string fax_id, string sx_fax_no, string rx_fax_no, int pages, int size, string device_name, string tran_start, string tran_end)
        {
            bool result = false;

            SqlCeConnection cn = new SqlCeConnection(Hikari_FAX_Denwa_CTI.Properties.Settings.Default.App_Data);
            // Open, BeginTransaction and CreateCommand sit outside the try, so a failure there
            // throws to the caller instead of returning false.
            cn.Open();
            SqlCeTransaction tr = cn.BeginTransaction();
            SqlCeCommand cm = cn.CreateCommand();
            cm.Transaction = tr;

            try
            {
                cm.CommandText = "INSERT fax_rireki (" + "\r\n";
                cm.CommandText += "id," + "\r\n";
                cm.CommandText += "fax_bi," + "\r\n";
                cm.CommandText += "kbn," + "\r\n";
                cm.CommandText += "kenmei," + "\r\n";
                cm.CommandText += "fax_id," + "\r\n";
                cm.CommandText += "SX_FAX_No," + "\r\n";
                cm.CommandText += "RX_FAX_No," + "\r\n";
                cm.CommandText += "Pages," + "\r\n";
                cm.CommandText += "Size," + "\r\n";
                cm.CommandText += "DeviceName," + "\r\n";
                cm.CommandText += "TransmissionStart," + "\r\n";
                cm.CommandText += "TransmissionEnd" + "\r\n";
                cm.CommandText += ") VALUES (" + "\r\n";
                cm.CommandText += sql_atai(id, 1) + "," + "\r\n";
                cm.CommandText += sql_atai(fax_bi, 1) + "," + "\r\n";
                cm.CommandText += sql_atai(kbn, 1) + "," + "\r\n";
                cm.CommandText += sql_atai(kenmei, 1) + "," + "\r\n";
                cm.CommandText += sql_atai(fax_id, 1) + "," + "\r\n";
                cm.CommandText += sql_atai(sx_fax_no, 1) + "," + "\r\n";
                cm.CommandText += sql_atai(rx_fax_no, 1) + "," + "\r\n";
                cm.CommandText += sql_atai(pages, 2) + "," + "\r\n";
                cm.CommandText += sql_atai(size, 2) + "," + "\r\n";
                cm.CommandText += sql_atai(device_name, 1) + "," + "\r\n";
                cm.CommandText += sql_atai(tran_start, 1) + "," + "\r\n";
                cm.CommandText += sql_atai(tran_end, 1) + "\r\n";
                cm.CommandText += ")" + "\r\n";

                cm.ExecuteNonQuery();
                tr.Commit();

                result = true;
            }
            catch (System.Exception e)
            {
                tr.Rollback();

                this.Invoke(new Action(() =>
                {
                    Logs_MessageBox.Show(e.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }));

                result = false;
            }
            finally { cn.Close(); }

            return result;
        }

        /// <summary>
        /// Overwrites every column except the key pair id and fax_bi on the matching rows, so a
        /// re-saved event replaces the earlier details. The affected row count is not checked, so
        /// an update that matches no row still returns true.
        /// </summary>
        private bool update_fax_rireki_db(string id, string fax_bi, string kbn, string kenmei, string fax_id, string sx_fax_no, string rx_fax_no, int pages, int size, string device_name, string tran_start, string tran_end)
        {
            bool result = false;

            SqlCeConnection cn = new SqlCeConnection(Hikari_FAX_Denwa_CTI.Properties.Settings.Default.App_Data);
            cn.Open();
            SqlCeTransaction tr = cn.BeginTransaction();
            SqlCeCommand cm = cn.CreateCommand();
            cm.Transaction = tr;

            try
            {
                cm.CommandText = "UPDATE fax_rireki SET" + "\r\n";
                cm.CommandText += "kbn = " + sql_atai(kbn, 1) + "," + "\r\n";
                cm.CommandText += "kenmei = " + sql_atai(kenmei, 1) + "," + "\r\n";
                cm.CommandText += "fax_id = " + sql_atai(fax_id, 1) + "," + "\r\n";
                cm.CommandText += "SX_FAX_No = " + sql_atai(sx_fax_no, 1) + "," + "\r\n";
                cm.CommandText += "RX_FAX_No = " + sql_atai(rx_fax_no, 1) + "," + "\r\n";
                cm.CommandText += "Pages = " + sql_atai(pages, 2) + "," + "\r\n";
                cm.CommandText += "Size = " + sql_atai(size, 2) + "," + "\r\n";
                cm.CommandText += "DeviceName = " + sql_atai(device_name, 1) + "," + "\r\n";
                cm.CommandText += "TransmissionStart = " + sql_atai(tran_start, 1) + "," + "\r\n";
                cm.CommandText += "TransmissionEnd = " + sql_atai(tran_end, 1) + "\r\n";
                // The key pair is the same one exist_check_fax_rireki_for_DB counted, which is
                // what routes a repeated event to this update rather than a second insert.
                cm.CommandText += "WHERE id = " + sql_atai(id, 1) + " AND fax_bi = " + sql_atai(fax_bi, 1);

                cm.ExecuteNonQuery();
                tr.Commit();

                result = true;
            }
            catch (System.Exception e)
            {
                // A failed update is rolled back so the earlier row stays intact, and the error is
                // shown on the UI thread before false is returned.
                tr.Rollback();

                this.Invoke(new Action(() =>
                {
                    Logs_MessageBox.Show(e.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }));

                result = false;
            }
            finally { cn.Close(); }

            return result;
        }
    }
}
