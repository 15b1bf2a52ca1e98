/*
 * Sends mail-to-FAX documents through one shared fax server connection and keeps that connection
 * up from a timer. Timer_fax_Elapsed connects, attaches handlers for the inbox, archive, outbox
 * and shutdown events, and stores the server in fxs only after all of that succeeds. SendFax needs
 * fxs to be non-null and records a history error for the mail otherwise. Before submitting,
 * SendFax puts the mail's history key in p_m2f_bi and waits on m2f_job_added, so the next send
 * cannot change the key too early. Each timer callback takes its own lock object so that ticks
 * never overlap.
 */
using System;
using System.Timers;
using System.Windows.Forms;
using FAXCOMEXLib;

namespace Hikari_FAX_Denwa_CTI
{
    public partial class Main
    {
        //************************************************************************
        //
        //  スレッドタイマーの排他用
        //
        private object thisLock_m2f = new object();
        private object thisLock_mail = new object();
        private object thisLock_mail2 = new object();
        private object thisLock_mail3 = new object();
        private object thisLock_fax = new object();
        private object thisLock_wcf = new object();

        //  FAXサーバー（接続後はイベントを受け取るために保持する）
        private FaxServer fxs = null;

        //  送信トレイへのジョブ追加イベントが p_m2f_bi を受け取ったら立つ
        private System.Threading.AutoResetEvent m2f_job_added = new System.Threading.AutoResetEvent(false);

        /// <summary>
        /// メールtoFAXの送信
        /// 文書を設定してFAXサーバーへ送信します。失敗した場合はm2f履歴をエラーにします
        /// </summary>
        /// <param name="m2f"></param>
        /// <returns>true:送信受付、false:失敗</returns>
        internal bool SendFax(m2f_Class m2f)
        {
            // ret is set to true only in the successful branch, so every other path, including an
            // exception, reaches the history-error update at the end.
            bool ret = false;
            string ext_sts_cd = "";

            try
            {
                //文書設定
                if (!FaxDocumentSetup(m2f))
                {
                    ext_sts_cd = "文書設定エラー";
                }
                //FAXサーバー未接続
                else if (fxs == null)
                {
                    ext_sts_cd = "FAXサーバー未接続";
                }
                else
                {
                    //送信トレイに追加されたジョブをこのメールの履歴に書き込む
                    p_m2f_bi = m2f.m2f_bi;
                    // Reset comes before ConnectedSubmit so that a signal left over from an
                    // earlier send is not taken as the signal for this one.
                    m2f_job_added.Reset();

                    //送信
                    fxd.ConnectedSubmit(fxs);

                    //ジョブ追加イベントがこの履歴キーを受け取るまで、次の送信で p_m2f_bi を変えない
                    m2f_job_added.WaitOne(10000);
                    logger.Debug("FAX送信 m2f_bi = " + m2f.m2f_bi);

                    // The result of WaitOne is not checked, so the send counts as accepted whether
                    // the signal arrived or the 10-second limit ran out.
                    ret = true;
                }
            }
            catch (Exception ex)
            {
                ext_sts_cd = "失敗";
                logger.Debug("FAX送信エラー：" + ex.Message);
                // Invoke runs WriteLog on the form's UI thread, and SendFax blocks until it has
                // run.
                Invoke(new Action(() =>
                {
                    WriteLog("エラー：FAX送信に失敗しました。" + ex.Message);
                }));
            }

            // ext_sts_cd holds the cause that reached this point. For example, when fxs is null it
            // is "FAXサーバー未接続", and when an exception was thrown it is "失敗".
            if (!ret)
            {
                //m2f履歴をエラーにする（再送信しない）
                update_m2f_rireki_db_for_mail_error(m2f.m2f_bi, "送信失敗", ext_sts_cd);
            }

            return ret;
        }

        /// <summary>
        /// FAXを受け取るスレッドタイマー
        /// ローカルのFAXサーバーに一度だけ接続し、FAXサーバーのイベントを受け取ります（終了命令で接続を切ります）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Timer_fax_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                // A System.Timers.Timer can raise Elapsed on a new pool thread while an earlier
                // call is still running. The lock makes such ticks wait, and afterwards they find
                // fxs already set and leave.
                lock (thisLock_fax)    // 同時に1つのみ実行
                {
                    // 終了命令が出ていたら、FAXサーバーとの接続を切って終了する（復帰時に接続し直す）
                    if (thread_fax_abort)
                    {
                        // The disconnect happens only when a connection exists. In both cases
                        // MyExitException then skips the connection attempt and the UI log.
                        if (fxs != null)
                        {
                            fxs.Disconnect();
                            fxs = null;
                            logger.Debug("FAXサーバーとの接続を切りました。");
                        }
                        throw new MyExitException();
                    }

                    // 接続済み
                    if (fxs != null)
                    {
                        // Once connected, every later tick ends here, until an abort clears fxs.
                        throw new MyExitException();
                    }

                    // 一分未満は即実行（停止からの復帰時等）
                    if (counter_fax < 0)
                    {
                        // A negative counter makes this tick try to connect at once. For example,
                        // -1 becomes 0, so later ticks count up from 0.
                        counter_fax++;
                    }
                    else
                    {
                        // 接続できなかった場合は1分毎に再接続
                        if (++counter_fax > 60)
                        {
                            // Starting from 0, ticks 1 to 60 leave early. On the 61st tick the
                            // counter reaches 61, which is over 60, so it resets to 0 and this
                            // tick tries to connect. That gives one attempt every 61 ticks.
                            counter_fax = 0;
                        }
                        else
                        {
                            throw new MyExitException();
                        }
                    }

                    //ローカルのFAXサーバーに接続
                    FaxServer server = new FaxServer();
                    // If Connect or any later step throws, fxs stays null and the counter is
                    // already 0, so the next try waits another 61 ticks.
                    server.Connect("");

                    //イベントハンドラ
                    server.OnIncomingMessageAdded += Fxs_OnIncomingMessageAdded;
                    server.OnIncomingMessageRemoved += Fxs_OnIncomingMessageRemoved;
                    server.OnOutgoingMessageAdded += Fxs_OnOutgoingMessageAdded;
                    server.OnOutgoingMessageRemoved += Fxs_OnOutgoingMessageRemoved;
                    server.OnOutgoingJobAdded += Fxs_OnOutgoingJobAdded;
                    server.OnOutgoingJobChanged += Fxs_OnOutgoingJobChanged;
                    server.OnOutgoingJobRemoved += Fxs_OnOutgoingJobRemoved;
                    server.OnServerShutDown += Fxs_OnServerShutDown;

                    //受信トレイ・送信済みアイテム・送信トレイ・FAXサービス終了のイベントを受け取る
                    server.ListenToServerEvents(FAX_SERVER_EVENTS_TYPE_ENUM.fsetIN_ARCHIVE
                                              | FAX_SERVER_EVENTS_TYPE_ENUM.fsetOUT_ARCHIVE
                                              | FAX_SERVER_EVENTS_TYPE_ENUM.fsetOUT_QUEUE
                                              | FAX_SERVER_EVENTS_TYPE_ENUM.fsetFXSSVC_ENDED);

                    // fxs is assigned last, so SendFax and later ticks see a server only after its
                    // handlers and event listening are in place.
                    fxs = server;
                    logger.Debug("FAXサーバーに接続しました。");
                }

                // This runs outside the lock and is reached only after a new connection, because
                // every other path in the lock throws MyExitException.
                Invoke(new Action(() =>
                {
                    WriteLog("FAXサーバーに接続しました。");
                }));
            }
            catch (MyExitException)
            {
                //処理終了
            }
            catch (Exception ex)
            {
                logger.Debug("FAXサーバー接続エラー：" + ex.Message);
                // If Invoke itself throws, the exception is swallowed so that nothing escapes the
                // timer callback.
                try
                {
                    Invoke(new Action(() =>
                    {
                        WriteLog("エラー：FAXサーバーに接続できません。" + ex.Message);
                    }));
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// WCF用スレッドタイマー（5秒毎）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Timer_wcf_Elapsed(object sender, ElapsedEventArgs e)
        {
            lock (thisLock_wcf)    // 同時に1つのみ実行
            {
                // 終了命令が出ていたら、終了する
                if (thread_wcf_abort)
                {
                    return;
                }
            }
        }
    }
}
