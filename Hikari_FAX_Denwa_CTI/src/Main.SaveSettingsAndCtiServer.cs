/*
 * Settings are saved into a local SQL Server Compact table, and a TCP server relays text among
 * connected CTI clients. Each save method builds one UPDATE for the row with id '01', runs it in a
 * transaction, and rolls back and shows the error if it fails. A background thread accepts sockets
 * and wraps each one in a ClientHandler. It then hands the handler to the UI thread, where
 * lstClientHandler and listBoxClient are kept in step. To forward text, the code selects target
 * handles in listBoxClient, fills textBoxWrite and calls onclick_soushin, which encodes the text
 * with ecSjis and writes it to each selected handler, dropping any handler that fails.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Net.Sockets;
using System.Net;
using System.Threading;
using System.Text;
using System.Media;
using System.Data.SqlServerCe;
using System.ServiceModel;
using Newtonsoft.Json;

namespace Hikari_FAX_Denwa_CTI
{
    // クライアントハンドラのデリゲート（スレッドからフォームへのデータ渡し用）
    delegate void dlgsetList(ClientHandler cl);

    // **************************************************************
    // クラス：フォーム
    // **************************************************************
    public partial class Main : System.Windows.Forms.Form
    {

        #region "データベース関連"

        /// <summary>
        /// Copies the SIP, display, sound and notification values from Properties.Settings.Default
        /// into the setting row. The result is true only after the commit. Open and
        /// BeginTransaction run before the try, so an exception from them goes to the caller
        /// instead of returning false.
        /// </summary>
        private bool input_setting_for_db()
        {

            bool ret = false;

            SqlCeConnection conn = new SqlCeConnection(Properties.Settings.Default.App_Data);

            conn.Open();

            SqlCeTransaction tran;
            tran = conn.BeginTransaction();

            SqlCeCommand cmd = conn.CreateCommand();
            cmd.Transaction = tran;

            try
            {
                // The two repetition counts and trb_toumeido are passed to sql_atai with 2, and
                // every other value with 1. Only the row with id '01' is touched.
                // ExecuteNonQuery's row count is not checked, so if no such row exists nothing
                // changes and the method still returns true.
                cmd.CommandText = "UPDATE setting SET\r\n" +
                                  "sip_svr_addr = "+ sql_atai(Properties.Settings.Default.sip_svr_addr,1) +",\r\n" +
                                  "cmb_dijest_ninsyou = " + sql_atai(Properties.Settings.Default.cmb_dijest_ninsyou, 1) + ",\r\n" +
                                  "user_id = " + sql_atai(Properties.Settings.Default.user_id, 1) + ",\r\n" +
                                  "passwd = " + sql_atai(Properties.Settings.Default.passwd, 1) + ",\r\n" +
                                  "inner_number = " + sql_atai(Properties.Settings.Default.inner_number, 1) + ",\r\n" +
                                  "port = " + sql_atai(Properties.Settings.Default.port, 1) + ",\r\n" +
                                  "top_most = " + sql_atai(Properties.Settings.Default.top_most, 1) + ",\r\n" +
                                  "disp_timer = " + sql_atai(Properties.Settings.Default.disp_timer, 1) + ",\r\n" +
                                  "tyakushin_dousa = " + sql_atai(Properties.Settings.Default.tyakushin_dousa, 1) + ",\r\n" +
                                  "tou_mess = " + sql_atai(Properties.Settings.Default.tou_mess, 1) + ",\r\n" +
                                  "mitou_mess1 = " + sql_atai(Properties.Settings.Default.mitou_mess1, 1) + ",\r\n" +
                                  "mitou_mess2 = " + sql_atai(Properties.Settings.Default.mitou_mess2, 1) + ",\r\n" +
								  "wav_file = " + sql_atai(Properties.Settings.Default.wav_file, 1) + ",\r\n" +
								  "tou_saisei_kaisu = " + sql_atai(Properties.Settings.Default.tou_saisei_kaisu, 2) + ",\r\n" +
								  "mitou_saisei_kaisu = " + sql_atai(Properties.Settings.Default.mitou_saisei_kaisu, 2) + ",\r\n" +
                                  "popup_disp = " + sql_atai(Properties.Settings.Default.popup_disp, 1) + ",\r\n" +
                                  "disp_posi_normal = " + sql_atai(Properties.Settings.Default.disp_posi_normal, 1) + ",\r\n" +
                                  "disp_poji_mini = " + sql_atai(Properties.Settings.Default.disp_poji_mini, 1) + ",\r\n" +
                                  "popupMini_box_argb = " + sql_atai(Properties.Settings.Default.popupMini_box_argb, 1) + ",\r\n" +
                                  "popupMini_back_argb = " + sql_atai(Properties.Settings.Default.popupMini_back_argb, 1) + ",\r\n" +
                                  "trb_toumeido = " + sql_atai(Properties.Settings.Default.trb_toumeido, 2) + ",\r\n" +
                                  "chk_no_disp_on_fax = " + sql_atai(Properties.Settings.Default.chk_no_disp_on_fax, 1) + ",\r\n" +
                                  "Toast_Title = " + sql_atai(Properties.Settings.Default.Toast_Title, 1) + ",\r\n" +
                                  "Toast_tuuchi = " + sql_atai(Properties.Settings.Default.Toast_tuuchi, 1) + "\r\n" +
                                  "WHERE id = '01'\r\n";
                cmd.ExecuteNonQuery();


                tran.Commit();

                ret = true;

            }
            catch (Exception e)
            {
                // Any failure while building or running the statement undoes the transaction. The
                // message is then shown to the user, and false tells the caller the save did not
                // happen.
                tran.Rollback();
                Logs_MessageBox.Show(e.Message, "エラー", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                ret = false;
            }
            finally
            {
                // The connection is closed on both the commit path and the rollback path.
                conn.Close();

            }

            return ret;

        }

        /// <summary>
        /// Saves the network identity values (PC name, addresses and listen port) into the same id
        /// '01' row. It uses the same transaction, rollback and return rules as
        /// input_setting_for_db.
        /// </summary>
        private bool input_cti_setting_for_db()
        {

            bool ret = false;

            SqlCeConnection conn = new SqlCeConnection(Properties.Settings.Default.App_Data);

            conn.Open();

            SqlCeTransaction tran;
            tran = conn.BeginTransaction();

            SqlCeCommand cmd = conn.CreateCommand();
            cmd.Transaction = tran;

            try
            {
                cmd.CommandText = "UPDATE setting SET\r\n" +
                                  "pc_name = " + sql_atai(Properties.Settings.Default.pc_name, 1) + ",\r\n" +
                                  "ip_addr = " + sql_atai(Properties.Settings.Default.ip_addr, 1) + ",\r\n" +
                                  "gw_addr = " + sql_atai(Properties.Settings.Default.gw_addr, 1) + ",\r\n" +
                                  "mac_addr = " + sql_atai(Properties.Settings.Default.mac_addr, 1) + ",\r\n" +
                                  "listen_port = " + sql_atai(Properties.Settings.Default.listen_port, 1) + "\r\n" +
                                  "WHERE id = '01'\r\n";
                cmd.ExecuteNonQuery();


                tran.Commit();

                ret = true;

            }
            catch (Exception e)
            {
                tran.Rollback();
                Logs_MessageBox.Show(e.Message, "エラー", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                ret = false;
            }
            finally
            {
                conn.Close();

            }
            return ret;
        }

        #endregion

        private void butStart_Click(object sender, System.EventArgs e)
        {
            // Shared by the button and by any caller of StartSock.
            StartSock();
        }

        public void StartSock()
        {

            // サーバのリッスン開始
            if (ServerStart() == true)
            {

                // The buttons and indicator switch only when ServerStart reports success. Success
                // means only that the listener thread started. Errors from binding or from parsing
                // the port surface later inside ServerListen.
                butStart.Enabled = false;
                butStop.Enabled = true;
                picIndicator.BackColor = Color.LightGreen;

                // The client list is not changed when starting, so this saves whatever count is
                // already held.
                Properties.Settings.Default.client_count = lstClientHandler.Count.ToString();
                Properties.Settings.Default.Save();
            }
        }

        // サーバリッスン開始
        private bool ServerStart()
        {
            try
            {

                WriteLog("CTIサーバーを開始しました。");

                // The listener runs on its own thread because AcceptSocket blocks. The field is
                // kept so that CloseServer can abort the thread.
                threadServer = new Thread(new System.Threading.ThreadStart(ServerListen));
                threadServer.Start();

                return true;

            }
            catch (Exception ex)
            {

                WriteLog("接続エラー:" + ex.Message.ToString());
                Listener.Stop();
                picIndicator.BackColor = Color.Navy;

                return false;
            }
        }

        /// <summary>
        /// Body of threadServer. The port comes from textBoxPortNo.Text; a non-numeric value makes
        /// int.Parse throw, which reaches the general catch below. The loop ends only through an
        /// exception. Listener.Stop from CloseServer unblocks AcceptSocket with a SocketException,
        /// and Abort raises ThreadAbortException; both end the thread silently.
        /// </summary>
        private void ServerListen()
        {

            try
            {

                //サーバー開始
                Listener = new TcpListener(IPAddress.Any, int.Parse(textBoxPortNo.Text));
                Listener.Start();

                while (true)
                {
                    // 新規IPクライアントが接続した場合は、クライアント通信用のIPクラスを生成
                    Socket client = Listener.AcceptSocket();
                    ClientHandler handler = new ClientHandler(client, this);

                    // クライアントハンドラをフォームへ追加
                    this.BeginInvoke(new dlgsetList(addNewClient), new object[] { handler });

                    // ソケット順次読込みスレッドの開始
                    handler.StartRead();
                }
            }
            catch (System.Threading.ThreadAbortException)
            {
            }
            catch (SocketException)
            {
            }
            catch (Exception ex)
            {
                // Both the log write and the message box are marshalled with Invoke because they
                // touch form controls. Each call blocks this thread until the UI has run it.
                this.Invoke((Action)(() =>
                {
                    //エラーの場合はログを残し、メッセージを表示
                    WriteLog("エラー：" + ex.Message);
                }));

                this.Invoke((Action)(() =>
                {
                    //エラーの場合はログを残し、メッセージを表示
                    Logs_MessageBox.Show(ex.Message, "エラー", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                }));
            }
        }

        // 受信テキスト表示
        public void WriteReadText(ClientHandler cl, string text)
        {
            // Text that lacks any of the three marker substrings is ignored, with no display and
            // no forwarding.
            if (text.IndexOf("日時") < 0 || text.IndexOf("着信") < 0 || text.IndexOf("自局") < 0)
            {
                return;

            }

            // Stays 0 if cl is not found in lstClientHandler. In that case every listed client
            // whose handle is not "0" is selected below.
            int id_number = 0;

            for (int i = 0; i < lstClientHandler.Count; i++)
            {

                if (lstClientHandler[i] == cl)
                {
                    id_number = (int)lstClientHandler[i].ClientHandle;
                    break;
                }

            }

            //受信テキストを表示する
            textBoxRead.AppendText(text + "\r\n");


            // 受信データをそのまま転送する(送信テキストに受信データをコピーし送信)
            textBoxWrite.Clear();
            textBoxWrite.AppendText(text + "\r\n");


            // ここで受信元以外のクライアントにデータ転送を行う
            listBoxClient.ClearSelected();
            // Selects every client except the sender. Example: handles 12, 15 and 20 with sender
            // 15 leaves 12 and 20 selected.
            for (int i = 0; i < listBoxClient.Items.Count; i++)
            {
                if (listBoxClient.Items[i].ToString() != id_number.ToString())
                {
                    listBoxClient.SetSelected(i, true);
                }
            }

            // Sends textBoxWrite to the selected clients. Clients that fail to receive are removed
            // inside onclick_soushin.
            onclick_soushin();

            //自動転送の設定を調べて送信も行う
            if (Properties.Settings.Default.jidou_outou_select != "3" && !String.IsNullOrEmpty(Properties.Settings.Default.jidou_outou_select)
                && Properties.Settings.Default.chk_jidou_tensou == "1" && !String.IsNullOrEmpty(Properties.Settings.Default.txt_tensousaki_sip_addr))
            {
               
            }
            else
            {
                //子プロセスに自動転送依頼のリクエストを送る
                if (inner_transfer_for_child_process() == false)
                {
                    // inner_transfer_for_child_process is called only when the condition above
                    // fails. That happens when jidou_outou_select is empty or "3",
                    // chk_jidou_tensou is not "1", or txt_tensousaki_sip_addr is empty. When all
                    // of the conditions hold, nothing is done there. This message appears only if
                    // the call returns false.
                    Logs_MessageBox.Show("SIP自動転送処理に失敗しました。", "エラー", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                }
            }
        }

        // テキスト表示及び送信（探索応答用）
        public void WriteText_and_Send(ClientHandler cl, string text)
        {

            // 探索コマンド受信時に返信（返信元はIDで判定して送る）
            int id_number = 0;

            // Same handle lookup as WriteReadText. Here the selection keeps only the sender, so
            // the text goes back to the client that sent the search. If cl is not found, only a
            // client with handle 0 would match.
            for (int i = 0; i < lstClientHandler.Count; i++)
            {

                if (lstClientHandler[i] == cl)
                {
                    id_number = (int)lstClientHandler[i].ClientHandle;
                    break;
                }

            }

            // 受信データをそのまま返信する(送信テキストに受信データをコピーし送信)
            textBoxWrite.Clear();
            // textBoxWrite is the buffer onclick_soushin sends, so it must be filled before the
            // call below.
            textBoxWrite.AppendText(text + "\r\n");


            // ここで受信元のクライアントのみにデータ転送を行う
            listBoxClient.ClearSelected();
            for (int i = 0; i < listBoxClient.Items.Count; i++)
            {
                if (listBoxClient.Items[i].ToString() == id_number.ToString())
                {
                    listBoxClient.SetSelected(i, true);
                }
            }

            onclick_soushin();
        }

        // クライアントリスト追加
        private void addNewClient(ClientHandler cl)
        {
            // Runs on the UI thread through BeginInvoke from ServerListen. The list box is rebuilt
            // from the list, and the new count is saved.
            lstClientHandler.Add(cl);
            resetClientListBox();
            WriteLog("CTIクライアント（hNo:" + cl.ClientHandle.ToString() + "）が接続しました。");
        }

        //クライアントリスト削除
        public void deleteClient(ClientHandler cl)
        {

            // Removes only the first entry that is the same object as cl. A handler that is not
            // found, including null, changes nothing and writes no log line.
            for (int i = 0; i < lstClientHandler.Count; i++)
            {

                if (lstClientHandler[i] == cl)
                {
                    WriteLog("CTIクライアント（hNo:" + lstClientHandler[i].ClientHandle.ToString() + "）が切断しました。");
                    lstClientHandler.RemoveAt(i);
                    resetClientListBox();
                    break;
                }

            }

        }

        // ホスト側のクライアントリストを作り直す
        private void resetClientListBox()
        {
            // The list box holds handle numbers as strings, in the same order as lstClientHandler.
            // onclick_soushin parses these strings back to ints to find each handler.
            listBoxClient.Items.Clear();
            for (int i = 0; i < lstClientHandler.Count; i++)
            {
                listBoxClient.Items.Add(lstClientHandler[i].ClientHandle.ToString());
            }

            // Every add or removal goes through here, so the saved client_count follows the live
            // list.
            Properties.Settings.Default.client_count = lstClientHandler.Count.ToString();
            Properties.Settings.Default.Save();
        }

        private void butStop_Click(object sender, System.EventArgs e)
        {
            StopSock();
        }

        /// <summary>
        /// Connected handlers stay in lstClientHandler after stopping, so the saved count still
        /// includes them.
        /// </summary>
        public void StopSock()
        {
            CloseServer();

            butStart.Enabled = true;
            butStop.Enabled = false;

            Properties.Settings.Default.client_count = lstClientHandler.Count.ToString();
            Properties.Settings.Default.Save();
        }

        private void CloseServer()
        {
            // サーバリッスン停止
            if (Listener != null)
            {
                // Stop makes the blocked AcceptSocket throw. A 20 ms pause follows before the
                // field is cleared and the thread is aborted.
                Listener.Stop();
                System.Threading.Thread.Sleep(20);
                Listener = null;
            }


            // スレッド停止
            if (threadServer != null)
            {
                // Abort raises ThreadAbortException in ServerListen, which is caught there without
                // logging.
                threadServer.Abort();
                threadServer = null;
            }

            picIndicator.BackColor = Color.Navy;


            WriteLog("CTIサーバーを終了しました。");
        }

        private void butSend_Click(object sender, System.EventArgs e)
        {
            onclick_soushin();
        }


        /// <summary>
        /// Sends the current textBoxWrite text to each selected client. With no selection it does
        /// nothing.
        /// </summary>
        private void onclick_soushin()
        {
            // データ送信
            ClientHandler item = null;

            if (listBoxClient.SelectedItems.Count == 0)
            {
                return;
            }
            // The selection is copied first because deleteClient in the catch rebuilds
            // listBoxClient. A rebuild would clear SelectedItems in the middle of the loop.
            object[] selected = new object[listBoxClient.SelectedItems.Count];
            listBoxClient.SelectedItems.CopyTo(selected, 0);
            for (int i = 0; i < selected.Length; i++)
            {
                int no = int.Parse(selected[i].ToString());
                // Returns null when no handler has that handle. WriteString then throws, the catch
                // runs, and deleteClient(null) removes nothing.
                item = lstClientHandler.Find(delegate (ClientHandler clitem)
                {
                    return (int)clitem.ClientHandle == no;
                });


                //Unicodeの文字列をShift_JISのbyte配列に変換
                byte[] bytes = ecSjis.GetBytes(textBoxWrite.Text);
                try
                {
                    item.WriteString(bytes);
                   
                }
                catch (Exception e)
                {
                    //このメッセージは切断された用と吸ったコトへの対処！
                    if (e.Message.IndexOf("転送接続") >= 0)
                    {
                        WriteLog("CTIクライアント（hNo:" + no.ToString() + "）へデータを送信できません。");
                    }
                    else
                    {
                        Logs_MessageBox.Show(e.Message, "エラー", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    }

                    // もしエラーなら今回のクライアントハンドラを削除（障害復帰用）
                    deleteClient(item);
                }
            }
        }

        private void butClsWrite_Click(object sender, System.EventArgs e)
        {
            textBoxWrite.Clear();
        }

        private void butClsRead_Click(object sender, System.EventArgs e)
        {
            textBoxRead.Clear();
        }

        private void butClsLog_Click(object sender, System.EventArgs e)
        {
            textBoxLog.Clear();
        }

        // ログ文書記入
        public void WriteLog(string strlog)
        {
            // Each entry starts with the local time in the default DateTime format. The method
            // touches textBoxLog, so worker threads call it through Invoke.
            textBoxLog.AppendText(System.DateTime.Now.ToString() + "  " + strlog + "\r\n");
        }

    }

}
