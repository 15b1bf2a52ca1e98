/*
 * Serves one connected TCP client for the Main form. Bytes read from the socket are decoded as
 * Shift-JIS, shown on Main, and queued on a task chain that acts on bracketed command prefixes.
 * The commands run SQL against the local SQL Server Compact database, join non-query statements
 * that arrive over several reads, report the Documents path, or refresh a backup database and
 * return a JSON file listing. Replies go back through Main.WriteText_and_Send via Invoke, and
 * receive_sql_non_query carries partial statements from one read to the next. The caller must call
 * StartRead after construction to start the read loop.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlServerCe;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using System.Text;
using System.Speech.Synthesis;
using System.Speech.AudioFormat;
using System.Net.Mail;
using Newtonsoft.Json;
using System.Web;
using System.Runtime.Serialization.Json;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Hikari_FAX_Denwa_CTI
{
  /// <summary>
  /// Owns one client socket and the NetworkStream over it. Its read and write callbacks run on
  /// worker threads, so every call into the Main form goes through fomServer.Invoke.
  /// </summary>
  public class ClientHandler : Form
  {
    /// <summary>
    /// The same 256-byte buffer is reused by every BeginRead. A message longer than 256 bytes, or
    /// one split by TCP, therefore reaches SQL_QueryRun as several separate texts.
    /// </summary>
    private byte[] buffer;
    private Socket socket;
    private NetworkStream networkStream;
    private AsyncCallback callbackRead;
    private AsyncCallback callbackWrite;

    /// <summary>
    /// Main form that receives the received text, log lines, disconnect notices and outgoing
    /// replies.
    /// </summary>
    private Main fomServer = null;

    Encoding ecSjis = Encoding.GetEncoding("shift-jis"); // SJIS
    /// <summary>
    /// This decoder keeps its state between reads, so a two-byte Shift-JIS character cut at the
    /// buffer boundary is finished on the next read instead of being garbled. ecSjis is used here
    /// only to size the char array.
    /// </summary>
    Decoder sjisDecoder = Encoding.GetEncoding("shift-jis").GetDecoder();

    /// <summary>
    /// Starts as an already completed task. Each SQL_QueryRun chains a continuation onto it, so
    /// commands run one at a time in the order they arrived, and never on the read callback thread.
    /// </summary>
    private Task queryTask = Task.CompletedTask;

    /// <summary>
    /// Holds the pieces of a split non-query statement between reads. A [SQL_NON_QUERY_START]
    /// message replaces its contents, and the end-marker branches append to it.
    /// </summary>
    public string receive_sql_non_query = "";

    /// <summary>
    /// Only stores the socket and Main and prepares the stream and callbacks; no reading starts
    /// until StartRead is called.
    /// </summary>
    public ClientHandler(Socket socketForClient, Main _FomServer)
    {
      socket = socketForClient;
      fomServer = _FomServer;

      buffer = new byte[256];
      networkStream = new NetworkStream(socketForClient);
      callbackRead = new AsyncCallback(OnReadComplete);
      callbackWrite = new AsyncCallback(OnWriteComplete);
    }

    /// <summary>
    /// Returns the OS handle of the client socket. After a disconnect the socket field is null, so
    /// reading this throws.
    /// </summary>
    public IntPtr ClientHandle
    {
      get { return socket.Handle; }
    }

    //受信開始
    public void StartRead()
    {
      // Issues the first asynchronous read. OnReadComplete issues the next one, so at most one
      // read is pending at a time.
      networkStream.BeginRead(buffer, 0, buffer.Length, callbackRead, null);
    }

    /// <summary>
    /// Completes a read, passes the decoded text to Main and to SQL_QueryRun, then reads again. A
    /// zero-byte read means the peer closed, and the handler removes itself from Main. A
    /// SocketException or IOException ends the loop silently, with no new read and no deleteClient
    /// call; any other exception is sent to Main.WriteLog.
    /// </summary>
    private void OnReadComplete(IAsyncResult ar)
    {
      try
      {
        // After a disconnect networkStream is null, so a callback that completes late returns
        // here.
        if (networkStream == null) return;

        // EndRead returns 0 when the peer has closed the connection, which selects the disconnect
        // branch below.
        int bytesRead = networkStream.EndRead(ar);
        if (bytesRead > 0)
        {

          //受信バッファ
          char[] chars = new char[ecSjis.GetMaxCharCount(bytesRead)];
          // charCount can be smaller than bytesRead. For example, 256 bytes that end on a
          // Shift-JIS lead byte yield the characters before it, and the decoder holds that byte
          // for the next call.
          int charCount = sjisDecoder.GetChars(buffer, 0, bytesRead, chars, 0);
          var text = new string(chars, 0, charCount);

          // Invoke blocks this thread until Main has handled the text on the UI thread. The text
          // is queued only after that.
          fomServer.Invoke(new dlgWriteText(fomServer.WriteReadText), new Object[] { this, text });

          //受信データからDB処理
          SQL_QueryRun(text);
          //再度読み込み
          networkStream.BeginRead(buffer, 0, buffer.Length, callbackRead, null);
        }
        else
        {
          //通信切断
          fomServer.Invoke(new dlgsetList(fomServer.deleteClient), new Object[] { this });
          // deleteClient has already run, so Main no longer lists this handler. Setting
          // networkStream to null is what the guard at the top of OnReadComplete checks for.
          networkStream.Close();
          socket.Close();
          networkStream = null;
          Thread.Sleep(20);
          socket = null;
        }
      }
      catch (System.Net.Sockets.SocketException)
      {
      }
      catch (System.IO.IOException)
      {
      }
      catch (Exception ex)
      {
        //WRITE LOG
        fomServer.Invoke(new dlgWriteLog(fomServer.WriteLog), new Object[] { "受信エラーが発生しました。 " + ex.ToString() });
      }
    }

    /// <summary>
    /// Queues one received text for handling. The handler picks a branch by the text's leading
    /// marker, builds up to two replies, and sends them through Main. The order of checks matters:
    /// any text that contains [SQL_NON_QUERY_END] but has none of the earlier prefixes is treated
    /// as the tail of a split statement.
    /// </summary>
    public void SQL_QueryRun(string text)
    {
      // ContinueWith with default options runs whether the previous continuation completed or
      // faulted, so one failing command does not block the ones after it.
      queryTask = queryTask.ContinueWith(_ =>
      {
        // SendString is the status reply and SendString_JSON the data payload. When both are set
        // they go out as two messages, status first.
        string SendString = "";
        string SendString_JSON = "";

        //SQL問合せ
        if (text.StartsWith("[SQL_QUERY]"))
        {
          // Replace removes every occurrence of the marker, not just the leading one, before the
          // rest runs as a SELECT.
          string ret = DB_SQL_Query(text.Replace("[SQL_QUERY]", ""));
          // DB_SQL_Query returns JSON, "NO_DATA" or an exception message, and only the JSON
          // contains '{'. A SELECT with two rows replies "[SQL_RESULT]OK" and then the JSON
          // wrapped in the start and end markers. An empty result replies "[SQL_RESULT]NO_DATA".
          if (ret.IndexOf('{') >= 0)
          {
            SendString = "[SQL_RESULT]OK";
            SendString_JSON = "[SQL_JSON_DATA_START]" + ret + "[SQL_JSON_DATA_END]";
          }
          else
          {
            SendString = "[SQL_RESULT]" + ret;
          }
        }

        //SQL問合せ(Jsonなし)
        else if (text.StartsWith("[SQL_QUERY_NO_JSON]"))
        {
          // Replies with the row count as text, for example "[SQL_RESULT]3", or with the exception
          // message.
          SendString = "[SQL_RESULT]" + DB_SQL_Query_No_Json(text.Replace("[SQL_QUERY_NO_JSON]", ""));
        }

        //SQL実行
        else if (text.StartsWith("[SQL_NON_QUERY]"))
        {
          // Runs a single-message INSERT, UPDATE or DELETE and replies with the affected-row
          // message or the error text from DB_EXEC_NonQuery.
          SendString = "[SQL_RESULT]" + DB_EXEC_NonQuery(text.Replace("[SQL_NON_QUERY]", ""));
        }

        //Update/Insert/Delete分割送信[開始]
        else if (text.StartsWith("[SQL_NON_QUERY_START]"))
        {
          // Starts a split statement. If the end marker is already in this same chunk, the
          // statement runs at once. Otherwise it is kept, and no reply is sent until the end
          // arrives.
          receive_sql_non_query = text.Replace("[SQL_NON_QUERY_START]", "");

          if (receive_sql_non_query.IndexOf("[SQL_NON_QUERY_END]") >= 0)
          {
            // Anything after the end marker in the chunk is dropped.
            receive_sql_non_query = receive_sql_non_query.Substring(0, receive_sql_non_query.IndexOf("[SQL_NON_QUERY_END]"));

            SendString = "[SQL_RESULT]" + DB_EXEC_NonQuery(receive_sql_non_query);
          }
        }
        else if (text.IndexOf("[SQL_NON_QUERY_END]") >= 0)
        {
          // A later chunk that holds the full end marker contributes only the text before it. For
          // example, a buffer of "UPDATE t SET a=1" plus " WHERE id=2[SQL_NON_QUERY_END]" runs
          // "UPDATE t SET a=1 WHERE id=2".
          receive_sql_non_query += text.Substring(0, text.IndexOf("[SQL_NON_QUERY_END]"));

          SendString = "[SQL_RESULT]" + DB_EXEC_NonQuery(receive_sql_non_query);
        }
        //ドキュメントパス確認
        else if (text.StartsWith("[CHK_MY_DOCUMENT_PATH]"))
        {
          // Replies with the server's Documents folder path.
          SendString = "[MY_DOCUMENT_PATH]" + Environment.GetFolderPath(Environment.SpecialFolder.Personal);
        }
        //CTIデータフォルダ確認
        else if (text.StartsWith("[CHK_CTI_FOLDER]") || text.StartsWith("[CHK_CTI_FOLDER_ALL]"))
        {
          try
          {
            string MY_DOCUMENT_PATH = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

            string db_path;
            // Location of the live database under the roaming ApplicationData folder.
            db_path = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\AGRIMO.JP\\ひかりFAX電話CTI\\hd_fax_cti.sdf";

            // The live .sdf is first copied over the backup file, overwriting it. Each table is
            // then refreshed from the live database. If the db_backup folder does not exist,
            // File.Copy throws, and the catch below returns that exception's message.
            if (File.Exists(db_path))
            {
              //DBファイルをバックアップフォルダへコピーし、各テーブルのデータを反映
              File.Copy(db_path, MY_DOCUMENT_PATH + "\\Hikari FAX Denwa CTI\\db_backup\\hd_fax_cti.sdf", true);

              // Each copy opens its own connections and transaction, so a failing table rolls back
              // only itself and the others still run. The bool results are not checked, so a
              // failure changes the message box but not the reply.
              CopyData_kokyaku_from_CurrentDB_to_BackupDB();
              CopyData_taiou_rireki_from_CurrentDB_to_BackupDB();
              CopyData_status_from_CurrentDB_to_BackupDB();
              CopyData_tyakushinRireki_from_CurrentDB_to_BackupDB();
              CopyData_faxRireki_from_CurrentDB_to_BackupDB();

              //CHK_CTI_FOLDER_ALL:メール履歴もコピー
              if (text.StartsWith("[CHK_CTI_FOLDER_ALL]"))
              {
                // The three mail history tables are refreshed only for [CHK_CTI_FOLDER_ALL].
                CopyData_mail1_Rireki_from_CurrentDB_to_BackupDB();
                CopyData_mail2_Rireki_from_CurrentDB_to_BackupDB();
                CopyData_mail3_Rireki_from_CurrentDB_to_BackupDB();
              }

              CopyData_m2fRireki_from_CurrentDB_to_BackupDB();
              CopyData_m2f_SoushinsyaInfo_from_CurrentDB_to_BackupDB();
              CopyData_setting_from_CurrentDB_to_BackupDB();
              CopyData_setting_message_from_CurrentDB_to_BackupDB();
              CopyData_setting_message_fax_from_CurrentDB_to_BackupDB();
              CopyData_setting_message_toast_from_CurrentDB_to_BackupDB();
              CopyData_setting_message_line_from_CurrentDB_to_BackupDB();
              CopyData_setting_message_fax_line_from_CurrentDB_to_BackupDB();
              CopyData_gaisen_from_CurrentDB_to_BackupDB();
              CopyData_ca_from_CurrentDB_to_BackupDB();

              //クライアントにファイル一覧を返す
              string send_json_text = get_File_Ichiran(MY_DOCUMENT_PATH + "\\Hikari FAX Denwa CTI", text);

              // get_File_Ichiran returns JSON, "NO_DATA" or an exception message, and only JSON
              // contains '{'. On success SendString stays empty, so the client receives only the
              // JSON message.
              if (send_json_text.IndexOf('{') >= 0)
              {
                SendString_JSON = "[JSON_DATA_START]" + send_json_text + "[JSON_DATA_END]";
              }
              else
              {
                SendString = "[CHK_CTI_FOLDER_RESULT]ファイル一覧の取得に失敗しました。";
              }
            }
            else
            {
              // Without the live database file nothing is copied or listed.
              SendString = "[CHK_CTI_FOLDER_RESULT]DBファイルが見つかりません。";
            }
          }
          catch (Exception ex)
          {
            // Any exception from the copy or the listing is returned as its message after the
            // result marker.
            SendString = "[CHK_CTI_FOLDER_RESULT]" + ex.Message.ToString();
          }

        }
        else
        {
          // Any other text is treated as a middle piece of a split statement. It runs once the
          // accumulated text holds the end marker. This happens when the marker itself was cut
          // between reads: "...[SQL_NON_QUE" and then "RY_END]" contain no full marker on their
          // own, but do once joined.
          receive_sql_non_query += text;

          if (receive_sql_non_query.IndexOf("[SQL_NON_QUERY_END]") >= 0)
          {
            // Every end marker is removed, and any text after it stays in the statement that runs.
            receive_sql_non_query = receive_sql_non_query.Replace("[SQL_NON_QUERY_END]", "");

            SendString = "[SQL_RESULT]" + DB_EXEC_NonQuery(receive_sql_non_query);
          }
        }

        // Invoke blocks the task thread until Main has handled each reply, which keeps the status
        // message ahead of the JSON payload.
        if (!string.IsNullOrEmpty(SendString))
        {
          fomServer.Invoke(new dlgWriteText(fomServer.WriteText_and_Send), new Object[] { this, SendString });
        }

        if (!string.IsNullOrEmpty(SendString_JSON))
        {
          fomServer.Invoke(new dlgWriteText(fomServer.WriteText_and_Send), new Object[] { this, SendString_JSON });
        }
      });

    }

    //バックアップDBのファイルパス
    private string get_BackupDB_Path()
    {
      // This is the same file SQL_QueryRun overwrites with File.Copy before the table refreshes.
      string MY_DOCUMENT_PATH = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
      return MY_DOCUMENT_PATH + "\\Hikari FAX Denwa CTI\\db_backup\\hd_fax_cti.sdf";
    }

    //現在のDBのテーブルデータをバックアップDBへコピー
    // num_columns  : 数字として連結する列
    // text_columns : テキストBOX:文字・文として連結する列
    // copy_rowver  : rowver列をrownum列へコピー
    private bool CopyData_Table_from_CurrentDB_to_BackupDB(string table, string[] columns, string[] num_columns, string[] text_columns, bool copy_rowver)
    {
      // Replaces every row of table in the backup with the rows of the live database (the App_Data
      // connection string), inside one transaction on the backup connection. It returns false if
      // the backup file is missing or any step fails. Values are written into literal INSERT text
      // by sql_atai: mode 2 (bare) for num_columns, mode 3 for text_columns and mode 1 for the
      // rest. Modes 1 and 3 quote in the same way.
      bool ret = false;
      string backup_db = get_BackupDB_Path();

      // A missing backup file returns false before any connection is opened.
      if (!File.Exists(backup_db)) return false;

      // Both connections are opened before the try, so a failure to open one is thrown to the
      // caller, the catch in SQL_QueryRun, instead of returning false.
      SqlCeConnection dcon = new SqlCeConnection(Properties.Settings.Default.App_Data); // ADO.NET接続
      dcon.Open();

      SqlCeConnection bcon = new SqlCeConnection("Data Source=" + backup_db);
      bcon.Open();

      // Only the backup writes are in the transaction; the read from the live database is outside
      // it.
      SqlCeTransaction tran = bcon.BeginTransaction();

      SqlCeCommand dcmd = bcon.CreateCommand();
      dcmd.Transaction = tran;

      try
      {
        DataSet ds = new DataSet();

        // SELECT * reads every source column. Each name in columns must exist there, or dr[col]
        // throws and the whole table is rolled back.
        using (SqlCeDataAdapter da = new SqlCeDataAdapter("SELECT * FROM " + table, dcon))
        {
          da.Fill(ds);
        }

        //バックアップ側のデータ削除
        dcmd.CommandText = "DELETE FROM " + table;
        // The delete runs first, so after commit the backup holds exactly the source rows. An
        // empty source leaves the backup table empty.
        dcmd.ExecuteNonQuery();

        if (ds.Tables[0].Rows.Count > 0)
        {
          // The column list is built once and reused for every row's INSERT.
          string column_list = string.Join(",\r\n", columns);

          // The source rowver value goes into the backup's rownum column as an 8-byte varbinary
          // parameter. The parameter is added once, and its value is reset for each row.
          if (copy_rowver)
          {
            column_list += ",\r\nrownum";
            dcmd.Parameters.Add(new SqlCeParameter("@rownum", SqlDbType.VarBinary, 8));
          }

          foreach (DataRow dr in ds.Tables[0].Rows)
          {
            List<string> values = new List<string>();

            foreach (string col in columns)
            {
              // A column listed in both num_columns and text_columns gets mode 2, because that
              // check comes first.
              int mode = 1;
              if (Array.IndexOf(num_columns, col) >= 0) mode = 2;
              else if (Array.IndexOf(text_columns, col) >= 0) mode = 3;

              // DBNull.ToString() is empty, so nulls become the SQL literal null. For example, a
              // name of O'Neil becomes 'O''Neil', and an id of 5 becomes 5.
              values.Add(sql_atai(dr[col].ToString(), mode));
            }

            if (copy_rowver)
            {
              values.Add("@rownum");
              dcmd.Parameters["@rownum"].Value = dr["rowver"];
            }

            // For a table m_status with one row of id 1 and status "Open", the statement is INSERT
            // m_status (id, status) VALUES (1, 'Open').
            dcmd.CommandText = "INSERT " + table + " (\r\n" + column_list + "\r\n) VALUES (\r\n" + string.Join(",\r\n", values) + "\r\n)\r\n";
            dcmd.ExecuteNonQuery();
          }
        }

        tran.Commit();
        ret = true;
      }
      catch (Exception ex)
      {
        // The backup table is left as it was before the delete. The error is passed to
        // Logs_MessageBox.Show on this worker thread.
        tran.Rollback();
        Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
        ret = false;
      }
      finally
      {
        // Both connections are closed whether the copy committed or rolled back.
        if (bcon != null)
        {
          bcon.Close();
        }
        if (dcon != null)
        {
          dcon.Close();
        }
      }

      return ret;
    }

    //顧客
    private bool CopyData_kokyaku_from_CurrentDB_to_BackupDB()
    {
      // Customer rows keep id as a number, quote s_date as text, and copy rowver into rownum.
      return CopyData_Table_from_CurrentDB_to_BackupDB("m_kokyaku",
        new string[] {
          "id", "name", "name_kana", "s_date", "sex", "corp_name", "corp_name_kana", "busyo", "yakusyoku",
          "renrakusaki", "renraku_houhou", "biko", "yubin_no", "jyusho1", "jyusho2", "tel1", "tel2", "tel3",
          "fax", "mobile", "ip_tel", "email", "url", "pict_file", "tegakimemo1", "tegakimemo2", "tegakimemo3",
          "gazoutemp1", "gazoutemp2", "gazoutemp3", "pdf1", "pdf2", "pdf3" },
        new string[] { "id" },
        new string[] { "s_date" },
        true);
    }

    //対応履歴
    private bool CopyData_taiou_rireki_from_CurrentDB_to_BackupDB()
    {
      // Every column is quoted, and rowver is copied into rownum.
      return CopyData_Table_from_CurrentDB_to_BackupDB("taiou_rireki",
        new string[] { "id", "taiou_bi", "kenmei", "naiyou", "status" },
        new string[0],
        new string[0],
        true);
    }

    //ステータス
    private bool CopyData_status_from_CurrentDB_to_BackupDB()
    {
      // id is written as a number and status as quoted text; there is no rowver copy.
      return CopyData_Table_from_CurrentDB_to_BackupDB("m_status",
        new string[] { "id", "status" },
        new string[] { "id" },
        new string[0],
        false);
    }

    //着信履歴
    private bool CopyData_tyakushinRireki_from_CurrentDB_to_BackupDB()
    {
      // All five columns are quoted, including id.
      return CopyData_Table_from_CurrentDB_to_BackupDB("tyakushin_rireki",
        new string[] { "taiou_bi", "tel_no", "jikyoku_tel_no", "youto", "id" },
        new string[0],
        new string[0],
        false);
    }

    //FAX履歴
    private bool CopyData_faxRireki_from_CurrentDB_to_BackupDB()
    {
      // Only Pages and Size are written as bare numbers.
      return CopyData_Table_from_CurrentDB_to_BackupDB("fax_rireki",
        new string[] {
          "id", "fax_bi", "kbn", "kenmei", "fax_id", "SX_FAX_No", "RX_FAX_No",
          "Pages", "Size", "DeviceName", "TransmissionStart", "TransmissionEnd" },
        new string[] { "Pages", "Size" },
        new string[0],
        false);
    }

    //メール履歴1
    private bool CopyData_mail1_Rireki_from_CurrentDB_to_BackupDB()
    {
      // The mail history copies differ only in table name and run only for [CHK_CTI_FOLDER_ALL].
      return CopyData_Table_from_CurrentDB_to_BackupDB("mail_rireki",
        new string[] { "id", "mail_bi", "kbn", "kenmei", "uid", "SX_MailAddr", "RX_MailAddr", "mail_box" },
        new string[0],
        new string[0],
        false);
    }

    //メール履歴2
    private bool CopyData_mail2_Rireki_from_CurrentDB_to_BackupDB()
    {
      return CopyData_Table_from_CurrentDB_to_BackupDB("mail2_rireki",
        new string[] { "id", "mail_bi", "kbn", "kenmei", "uid", "SX_MailAddr", "RX_MailAddr", "mail_box" },
        new string[0],
        new string[0],
        false);
    }

    //メール履歴3
    private bool CopyData_mail3_Rireki_from_CurrentDB_to_BackupDB()
    {
      return CopyData_Table_from_CurrentDB_to_BackupDB("mail3_rireki",
        new string[] { "id", "mail_bi", "kbn", "kenmei", "uid", "SX_MailAddr", "RX_MailAddr", "mail_box" },
        new string[0],
        new string[0],
        false);
    }

    //メールtoFAX履歴
    private bool CopyData_m2fRireki_from_CurrentDB_to_BackupDB()
    {
      // All 26 columns are quoted, with no numeric columns and no rowver copy.
      return CopyData_Table_from_CurrentDB_to_BackupDB("m2f_rireki",
        new string[] {
          "m2f_bi", "id", "kbn", "kenmei", "uid", "SX_MailAddr", "RX_MailAddr", "mail_box",
          "fax_bi", "fax_kbn", "fax_kenmei", "fax_id", "SX_FAX_No", "SX_FAX_Name", "RX_FAX_No", "RX_FAX_Name",
          "doc_name", "Pages", "Size", "priority", "Device_ID", "TransmissionStart", "TransmissionEnd",
          "status", "ext_status", "ext_status_code" },
        new string[0],
        new string[0],
        false);
    }

    //メールtoFAX送信者情報
    private bool CopyData_m2f_SoushinsyaInfo_from_CurrentDB_to_BackupDB()
    {
      return CopyData_Table_from_CurrentDB_to_BackupDB("m2f_soushin_info",
        new string[] {
          "id", "name", "fax", "email", "corp_name", "busyo", "yakusyoku",
          "kinmusaki", "jyusyo", "tel_jitaku", "tel_kinmusaki" },
        new string[0],
        new string[0],
        false);
    }

    //外線
    private bool CopyData_gaisen_from_CurrentDB_to_BackupDB()
    {
      // id is numeric and the rest are quoted.
      return CopyData_Table_from_CurrentDB_to_BackupDB("m_gaisen",
        new string[] { "id", "gaisen_tel", "daihyou_tel", "youto" },
        new string[] { "id" },
        new string[0],
        false);
    }

    //クライアントアクセス
    private bool CopyData_ca_from_CurrentDB_to_BackupDB()
    {
      return CopyData_Table_from_CurrentDB_to_BackupDB("m_client_access",
        new string[] { "id", "ip_addr", "mac_addr", "passwd" },
        new string[] { "id" },
        new string[0],
        false);
    }

    //送信文書(メール)
    private bool CopyData_setting_message_from_CurrentDB_to_BackupDB()
    {
      // The four message-template copies quote Ins_Date and Upd_Date as text. The toast one adds
      // byou, and the two LINE ones have no Send_Mode.
      return CopyData_Table_from_CurrentDB_to_BackupDB("M_SOUSHIN_BUNSHO",
        new string[] { "BUNSHO_ID", "Kenmei", "Honbun", "Ins_Date", "Upd_Date", "Send_Mode" },
        new string[0],
        new string[] { "Ins_Date", "Upd_Date" },
        false);
    }

    //送信文書(FAX)
    private bool CopyData_setting_message_fax_from_CurrentDB_to_BackupDB()
    {
      return CopyData_Table_from_CurrentDB_to_BackupDB("M_SOUSHIN_BUNSHO_FAX",
        new string[] { "BUNSHO_ID", "Kenmei", "Honbun", "Ins_Date", "Upd_Date", "Send_Mode" },
        new string[0],
        new string[] { "Ins_Date", "Upd_Date" },
        false);
    }

    //送信文書(トースト)
    private bool CopyData_setting_message_toast_from_CurrentDB_to_BackupDB()
    {
      return CopyData_Table_from_CurrentDB_to_BackupDB("M_SOUSHIN_BUNSHO_TOAST",
        new string[] { "BUNSHO_ID", "Kenmei", "Honbun", "Ins_Date", "Upd_Date", "Send_Mode", "byou" },
        new string[0],
        new string[] { "Ins_Date", "Upd_Date" },
        false);
    }

    //送信文書(LINE)
    private bool CopyData_setting_message_line_from_CurrentDB_to_BackupDB()
    {
      return CopyData_Table_from_CurrentDB_to_BackupDB("M_SOUSHIN_BUNSHO_LINE",
        new string[] { "BUNSHO_ID", "Kenmei", "Honbun", "Ins_Date", "Upd_Date" },
        new string[0],
        new string[] { "Ins_Date", "Upd_Date" },
        false);
    }

    //送信文書(FAX LINE)
    private bool CopyData_setting_message_fax_line_from_CurrentDB_to_BackupDB()
    {
      return CopyData_Table_from_CurrentDB_to_BackupDB("M_SOUSHIN_BUNSHO_FAX_LINE",
        new string[] { "BUNSHO_ID", "Kenmei", "Honbun", "Ins_Date", "Upd_Date" },
        new string[0],
        new string[] { "Ins_Date", "Upd_Date" },
        false);
    }

    //設定テーブル更新SQL作成
    private string get_Update_Setting_SQL(DataRow dr, string[] columns, string[] num_columns)
    {
      // Builds one UPDATE for the backup setting row with id '01', taking every value from dr. For
      // example, columns trb_toumeido and Toast_Title, with trb_toumeido numeric and row values 80
      // and New, give UPDATE setting SET trb_toumeido = 80, Toast_Title = 'New' WHERE id = '01'.
      List<string> sets = new List<string>();

      foreach (string col in columns)
      {
        int mode = Array.IndexOf(num_columns, col) >= 0 ? 2 : 1;
        sets.Add(col + " = " + sql_atai(dr[col].ToString(), mode));
      }

      return "UPDATE setting SET\r\n" + string.Join(",\r\n", sets) + "\r\nWHERE id = '01'\r\n";
    }

    //設定
    private bool CopyData_setting_from_CurrentDB_to_BackupDB()
    {
      // Copies the live setting row '01' into the backup's existing row by UPDATE, not by delete
      // and insert. Each column group is copied only when its Properties.Settings flag is "1";
      // client access and auto-answer are always copied. If the backup lacks a '01' row, each
      // UPDATE affects zero rows without error. If the source lacks one, nothing runs and the
      // method still commits and returns true.
      bool ret = false;
      string backup_db = get_BackupDB_Path();

      // As in the table copy, a missing backup file returns false before connecting.
      if (!File.Exists(backup_db)) return false;

      SqlCeConnection dcon = new SqlCeConnection(Properties.Settings.Default.App_Data); // ADO.NET接続
      dcon.Open();

      SqlCeConnection bcon = new SqlCeConnection("Data Source=" + backup_db);
      bcon.Open();

      SqlCeTransaction tran = bcon.BeginTransaction();

      SqlCeCommand dcmd = bcon.CreateCommand();
      dcmd.Transaction = tran;

      try
      {
        DataSet ds = new DataSet();

        using (SqlCeDataAdapter da = new SqlCeDataAdapter("SELECT * FROM setting WHERE id = '01'", dcon))
        {
          da.Fill(ds);
        }

        if (ds.Tables[0].Rows.Count > 0)
        {
          DataRow dr = ds.Tables[0].Rows[0];

          //ポップアップ
          if (Properties.Settings.Default.chk_popup == "1")
          {
            // Every group in this method updates through the same command and transaction, so one
            // failing group rolls back all the groups before it.
            dcmd.CommandText = get_Update_Setting_SQL(dr, new string[] {
              "popup_disp", "disp_posi_normal", "disp_poji_mini", "popupMini_box_argb", "popupMini_back_argb",
              "trb_toumeido", "chk_no_disp_on_fax", "Toast_Title", "Toast_tuuchi" },
              new string[] { "trb_toumeido" });
            dcmd.ExecuteNonQuery();
          }

          //着信時動作
          if (Properties.Settings.Default.chk_tyakushin == "1")
          {
            dcmd.CommandText = get_Update_Setting_SQL(dr, new string[] {
              "tyakushin_dousa", "tou_mess", "mitou_mess1", "mitou_mess2", "wav_file",
              "tou_saisei_kaisu", "mitou_saisei_kaisu" },
              new string[] { "tou_saisei_kaisu", "mitou_saisei_kaisu" });
            dcmd.ExecuteNonQuery();
          }

          //電話番号検索
          if (Properties.Settings.Default.chk_telno_kensaku == "1")
          {
            dcmd.CommandText = get_Update_Setting_SQL(dr, new string[] {
              "chk_web_1", "chk_web_2", "chk_web_3", "chk_web_4", "chk_web_5",
              "site_1", "site_2", "site_3", "site_4", "site_5",
              "url_str_1", "url_str_2", "url_str_3", "url_str_4", "url_str_5" },
              new string[0]);
            dcmd.ExecuteNonQuery();
          }

          //メールアカウント
          if (Properties.Settings.Default.chk_mail_account == "1")
          {
            dcmd.CommandText = get_Update_Setting_SQL(dr, new string[] {
              "USER_NM", "Mail", "AccountKbn", "RecvSvr_Addr", "RecvSvr_Port", "SendSvr_Addr", "SendSvr_Port",
              "RecvSvr_SSL", "SendSvr_SSL", "SMTP_Auth_Houshiki", "AccountNM", "MPasswd", "SMTP_Auth",
              "IMAP4_AccountNM", "RecvPoring", "RecvPoringFlag",
              "USER_NM2", "Mail2", "AccountKbn2", "RecvSvr_Addr2", "RecvSvr_Port2", "SendSvr_Addr2", "SendSvr_Port2",
              "RecvSvr_SSL2", "SendSvr_SSL2", "SMTP_Auth_Houshiki2", "AccountNM2", "MPasswd2", "SMTP_Auth2",
              "IMAP4_AccountNM2", "RecvPoring2", "RecvPoringFlag2",
              "USER_NM3", "Mail3", "AccountKbn3", "RecvSvr_Addr3", "RecvSvr_Port3", "SendSvr_Addr3", "SendSvr_Port3",
              "RecvSvr_SSL3", "SendSvr_SSL3", "SMTP_Auth_Houshiki3", "AccountNM3", "MPasswd3", "SMTP_Auth3",
              "IMAP4_AccountNM3", "RecvPoring3", "RecvPoringFlag3" },
              new string[] { "RecvPoring", "RecvPoring2", "RecvPoring3" });
            dcmd.ExecuteNonQuery();
          }

          //着信メール通知
          if (Properties.Settings.Default.chk_tyakushin_mail == "1")
          {
            dcmd.CommandText = get_Update_Setting_SQL(dr, new string[] {
              "Tsuuchi1", "Tsuuchi2", "Tsuuchi3", "Tsuuchi_Maddr_1", "Tsuuchi_Maddr_2", "Tsuuchi_Maddr_3",
              "MojiCode1", "MojiCode2", "MojiCode3", "Syurui1", "Syurui2", "Syurui3",
              "Mail_Title", "Oshirase", "chk_mail_tsuuchi_houhou", "Oshirase_FAX", "chk_fax_tenpu", "Mail_Title_FAX" },
              new string[0]);
            dcmd.ExecuteNonQuery();
          }

          //メールtoFAX
          if (Properties.Settings.Default.chk_mail_to_fax_copyflag == "1")
          {
            dcmd.CommandText = get_Update_Setting_SQL(dr, new string[] {
              "chk_mail_to_fax", "m2f_USER_NM", "m2f_Mail", "m2f_AccountKbn", "m2f_RecvSvr_Addr", "m2f_RecvSvr_Port",
              "m2f_RecvSvr_SSL", "m2f_AccountNM", "m2f_MPasswd", "m2f_IMAP4_AccountNM", "m2f_RecvPoring",
              "m2f_RecvPoringFlag", "m2f_chk_delete_mail", "m2f_fax_uketsuke_sel",
              "m2f_txt_maddr1", "m2f_txt_maddr2", "m2f_txt_maddr3", "m2f_txt_maddr4", "m2f_txt_maddr5",
              "m2f_txt_maddr6", "m2f_txt_maddr7", "m2f_txt_maddr8", "m2f_txt_maddr9", "m2f_txt_maddr10",
              "m2f_chk_maddr1", "m2f_chk_maddr2", "m2f_chk_maddr3", "m2f_chk_maddr4", "m2f_chk_maddr5",
              "m2f_chk_maddr6", "m2f_chk_maddr7", "m2f_chk_maddr8", "m2f_chk_maddr9", "m2f_chk_maddr10",
              "m2f_Cmb_MojiCode" },
              new string[] { "m2f_RecvPoring" });
            dcmd.ExecuteNonQuery();
          }

          //クライアントアクセス
          dcmd.CommandText = get_Update_Setting_SQL(dr, new string[] { "client_access_flag" }, new string[0]);
          // The client access flag is copied whatever the flags are.
          dcmd.ExecuteNonQuery();

          //自動応答
          dcmd.CommandText = get_Update_Setting_SQL(dr, new string[] {
            "jidou_outou_select", "txt_onsei_mongon", "txt_onsei_wav_fname", "chk_jidou_tensou", "txt_tensousaki_sip_addr" },
            new string[0]);
          // The auto-answer settings are also copied every time.
          dcmd.ExecuteNonQuery();

          //着信LINE通知
          if (Properties.Settings.Default.chk_tyakushin_line == "1")
          {
            // The LINE notification group follows the chk_tyakushin_line flag; all of its columns
            // are quoted.
            dcmd.CommandText = get_Update_Setting_SQL(dr, new string[] {
              "Line_Tsuuchi1", "Line_Tsuuchi2", "Line_Tsuuchi3",
              "Line_AccessToken1", "Line_AccessToken2", "Line_AccessToken3",
              "Line_Syurui1", "Line_Syurui2", "Line_Syurui3",
              "Line_Title", "Line_Oshirase", "Line_chk_tsuuchi_houhou", "Line_Oshirase_FAX", "Line_Title_FAX" },
              new string[0]);
            dcmd.ExecuteNonQuery();
          }
        }

        tran.Commit();
        ret = true;
      }
      catch (Exception ex)
      {
        tran.Rollback();
        Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
        ret = false;
      }
      finally
      {
        if (bcon != null)
        {
          bcon.Close();
        }
        if (dcon != null)
        {
          dcon.Close();
        }
      }

      return ret;
    }

    //SQL文字連結処理
    private string sql_atai(Object atai, int mode)
    { //値取得正常
      // Turns a value into SQL literal text. Null, empty or whitespace-only values give the word
      // null. Mode 2 inserts the text as it is, for example 12 gives 12. Modes 1 and 3 and any
      // unknown mode single-quote it and double its inner quotes. Mode 4 parses a date and writes
      // it in the current culture's short date format; text that is not a date throws
      // FormatException.
      string ret = "";

      //引数情報 
      // 1:文字・文
      // 2:数字
      // 3:テキストBOX:文字・文
      // 4:テキストBOX:日付

      if (atai != null && !string.IsNullOrEmpty(atai.ToString()))
      {
        if (atai.ToString().TrimEnd().Length == 0)
        {
          ret = "null";
        }
        else
        {
          switch (mode)
          {
            case 1: //文字・文
              ret = "'" + atai.ToString().Replace("'", "''") + "'";
              break;
            case 2: //数字
              ret = atai.ToString();
              break;
            case 3: //テキストBOX:文字・文
              ret = "'" + atai.ToString().Replace("'", "''") + "'";
              break;
            case 4: //テキストBOX:日付
              DateTime dt;
              dt = System.DateTime.Parse(atai.ToString());
              ret = "'" + dt.ToShortDateString().ToString() + "'";
              break;
            default:
              ret = "'" + atai.ToString().Replace("'", "''") + "'";
              break;
          }
        }
      }
      else
      {
        ret = "null";
      }
      return ret;
    }

    // テキスト送信
    public void WriteString(Byte[] buffer)
    {
      // Starts an asynchronous write of the whole buffer; OnWriteComplete completes it. A write
      // after disconnect fails, because networkStream is then null.
      networkStream.BeginWrite(buffer, 0, buffer.Length, callbackWrite, null);
    }

    // テキスト送信
    private void OnWriteComplete(IAsyncResult ar)
    {
      // EndWrite completes the pending write and rethrows any error from it on this callback
      // thread.
      networkStream.EndWrite(ar);
    }

    //CTIフォルダのファイル一覧を取得
    private string get_File_Ichiran(string path, string text)
    {
      // Lists every file under path, including subfolders, as a DataSet with id, full path, the
      // three timestamps and length, and serializes it to JSON. It returns "NO_DATA" when no file
      // is included, or an exception's message, for example when the folder is missing.
      string ret = "";
      try
      {

        DirectoryInfo di = new DirectoryInfo(path);

        // サブフォルダ内のファイルを再帰的に検索
        IEnumerable<FileInfo> files = di.EnumerateFiles(
            "*", SearchOption.AllDirectories);

        DataTable dt = new DataTable("データ");
        DataSet ds = new DataSet();
        ds.Tables.Add(dt);
        //列追加
        dt.Columns.Add("id", System.Type.GetType("System.Int32"));
        dt.Columns.Add("path", System.Type.GetType("System.String"));
        dt.Columns.Add("cre_date", System.Type.GetType("System.DateTime"));
        dt.Columns.Add("upd_date", System.Type.GetType("System.DateTime"));
        dt.Columns.Add("acc_date", System.Type.GetType("System.DateTime"));
        dt.Columns.Add("length", System.Type.GetType("System.Int64"));
        // id is the primary key; each included file gets the next number from i.
        dt.PrimaryKey = new DataColumn[] { dt.Columns["id"] };

        //行追加
        int i = 0;
        foreach (var f in files)
        {
          //結果量多いので、表示データ制限
          if (text.StartsWith("[CHK_CTI_FOLDER]"))
          {
            // For [CHK_CTI_FOLDER], files inside the mail, mail2 or mail3 subfolders are skipped,
            // and skipped files use no id. [CHK_CTI_FOLDER_ALL] lists them too.
            string win_path = f.FullName.Replace('/', '\\');
            if (win_path.IndexOf("\\mail\\") >= 0 ||
             win_path.IndexOf("\\mail2\\") >= 0 ||
            win_path.IndexOf("\\mail3\\") >= 0
            )
              continue;
          }

          DataRow dr = dt.NewRow();
          dr["id"] = i;
          dr["path"] = f.FullName;
          dr["cre_date"] = f.CreationTime;
          dr["upd_date"] = f.LastWriteTime;
          dr["acc_date"] = f.LastAccessTime;
          dr["length"] = f.Length;
          dt.Rows.Add(dr);
          i++;
        }

        if (ds.Tables[0].Rows.Count > 0)
        {

          ret = JsonConvert.SerializeObject(ds, Formatting.Indented);
        }
        else if (ds.Tables[0].Rows.Count == 0)
        {
          ret = "NO_DATA";
        }
      }
      catch (Exception ex)
      {
        ret = ex.Message;
      }

      // Line breaks are removed, so the indented JSON goes out without them; only the indent
      // spaces remain.
      return ret.Replace("\r", "").Replace("\n", "");

    }


    //SQL問合せ(JSON文字)
    private string DB_SQL_Query(string sql)
    {
      // Runs sql as a query and serializes the whole DataSet with Json.NET, giving an object keyed
      // by the first table's name. It returns "NO_DATA" for zero rows, or the exception message. A
      // command that returns no result set leaves Tables empty, so Tables[0] throws, and the
      // message is returned.
      string ret = "";

      SqlCeConnection dcon = new SqlCeConnection(Properties.Settings.Default.App_Data); // ADO.NET接続 

      try
      {
        // Unlike DB_EXEC_NonQuery, the open is inside the try, so a connection failure is returned
        // as text.
        dcon.Open();

        DataSet ds = new DataSet();

        using (SqlCeDataAdapter da = new SqlCeDataAdapter(sql, dcon))
        {
          da.Fill(ds);
        }

        ds.Tables[0].TableName = "データ";

        if (ds.Tables[0].Rows.Count > 0)
        {
          //Jsonに変換した結果を返す
          ret = JsonConvert.SerializeObject(ds, Formatting.Indented);
        }
        else if (ds.Tables[0].Rows.Count == 0)
        {
          ret = "NO_DATA";
        }

      }
      catch (Exception ex)
      {
        ret = ex.Message;
      }
      finally
      {
        if (dcon != null)
        {
          dcon.Close();
          dcon.Dispose();
        }
      }

      return ret.Replace("\r", "").Replace("\n", "");

    }

    //SQL問合せ(Jsonなし)
    private string DB_SQL_Query_No_Json(string sql)
    {
      // Runs sql as a query but returns only the first table's row count as text, for example "0"
      // for no rows, or the exception message.
      string ret = "";

      SqlCeConnection dcon = new SqlCeConnection(Properties.Settings.Default.App_Data); // ADO.NET接続 

      try
      {
        dcon.Open();

        DataSet ds = new DataSet();

        using (SqlCeDataAdapter da = new SqlCeDataAdapter(sql, dcon))
        {
          da.Fill(ds);
        }

        ds.Tables[0].TableName = "データ";

        ret = ds.Tables[0].Rows.Count.ToString();
      }
      catch (Exception ex)
      {
        ret = ex.Message;
      }
      finally
      {
        if (dcon != null)
        {
          dcon.Close();
          dcon.Dispose();
        }
      }
      return ret.Replace("\r", "").Replace("\n", "");
    }


    //SQL問合せ(DB結果)
    private string DB_EXEC_NonQuery(string sql)
    {
      // Runs sql in a transaction. It commits and returns the affected-row count inside a fixed
      // message, or rolls back and returns the exception text. The connection opens before the
      // try, so a failure to open is thrown to the SQL_QueryRun continuation instead of returning
      // text.
      string ret = "";

      SqlCeConnection dcon = new SqlCeConnection(Properties.Settings.Default.App_Data); // ADO.NET接続
      dcon.Open();

      SqlCeTransaction tran = dcon.BeginTransaction();

      SqlCeCommand dcmd = dcon.CreateCommand();
      dcmd.Transaction = tran;

      try
      {
        dcmd.CommandText = sql;
        int rows = dcmd.ExecuteNonQuery();

        tran.Commit();
        ret = string.Format("({0} 件処理されました)", rows);
      }
      catch (Exception ex)
      {
        tran.Rollback();
        ret = ex.Message;
      }
      finally
      {
        if (dcon != null)
        {
          dcon.Close();
          dcon.Dispose();
        }
      }

      return ret.Replace("\r", "").Replace("\n", "");

    }

    //ファイルデータ送信
    private string Response_FileRequest(string text)
    {
      // Maps a prefix ({DB}, {gazoutemp}, {mail}, {picture}, {tegaki}) to the live database or a
      // subfolder of the Documents data folder, and appends the remaining text as the file name.
      // It returns the file as Base64. Any error, including an unknown prefix that leaves path
      // empty, returns "NO_DATA".
      try
      {
        string path = "";
        string MY_DOCUMENT_PATH = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
        string DB_FILE = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\AGRIMO.JP\\ひかりFAX電話CTI\\hd_fax_cti.sdf";
        string DesktopPath = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);

        if (text.StartsWith("{DB}"))
        {
          path = DB_FILE;
        }
        else if (text.StartsWith("{gazoutemp}"))
        {
          path = MY_DOCUMENT_PATH + "\\Hikari FAX Denwa CTI\\gazoutemp\\" + text.Replace("{gazoutemp}", "");
        }
        else if (text.StartsWith("{mail}"))
        {
          path = MY_DOCUMENT_PATH + "\\Hikari FAX Denwa CTI\\mail\\" + text.Replace("{mail}", "");
        }
        else if (text.StartsWith("{picture}"))
        {
          path = MY_DOCUMENT_PATH + "\\Hikari FAX Denwa CTI\\picture\\" + text.Replace("{picture}", "");
        }
        else if (text.StartsWith("{tegaki}"))
        {
          path = MY_DOCUMENT_PATH + "\\Hikari FAX Denwa CTI\\tegaki\\" + text.Replace("{tegaki}", "");
        }

        //ファイルを読み込んでBase64文字列に変換
        byte[] bytes = File.ReadAllBytes(path);

        Encoding enc = Encoding.UTF8;
        string output = Convert.ToBase64String(bytes);

        return output;

      }
      catch (Exception)
      {
        return "NO_DATA";
      }

    }

    //ファイルデータ受信
    private bool Save_ReceiveFile(string str, string outputPath)
    {
      // Decodes Base64 text and writes the bytes to outputPath, overwriting any existing file. It
      // returns false for invalid Base64 or a failed write.
      try
      {
        byte[] bytes = Convert.FromBase64String(str);
        File.WriteAllBytes(outputPath, bytes);
        return true;
      }
      catch (Exception)
      {
        return false;
      }

    }
  }
}
