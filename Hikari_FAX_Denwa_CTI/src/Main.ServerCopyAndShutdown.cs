/*
 * Copies all data from a user-chosen CTI server to the local machine and then restarts the
 * application; the form's Dispose override sits alongside it. The menu handler asks for a server
 * in a modal dialog and gets the user's confirmation. It then raises abort flags for the worker
 * threads, stops their timers, runs the Stop button handler and closes child processes. Next it
 * opens a socket form; if that form shows a connection, a modal WCF dialog performs the copy and
 * reports success. The socket form is then closed, and only a successful copy closes and restarts
 * the program.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.Diagnostics;
using System.Data.SqlServerCe;

namespace Hikari_FAX_Denwa_CTI
{
    public partial class Main : Form
    {
        #region CTIサーバー間データコピー(オプション機能)
        private void toolStripMenuItem9_Click(object sender, EventArgs e)
        {
            try
            {
                //カーソルを砂時計に
                Cursor.Current = Cursors.WaitCursor;


                // The copy runs only when TM equals "LD+FAX" or NK parses to zero or more;
                // otherwise the trial-limit message below is shown. A non-numeric NK makes
                // int.Parse throw, which ends in the catch block.
                if (Properties.Settings.Default.TM == "LD+FAX" || int.Parse(Properties.Settings.Default.NK) >= 0)
                {
                    // Dret stays false unless the connection dialog is shown and its ok_flag is
                    // set; when fisc is already non-null the dialog is skipped and nothing further
                    // happens.
                    var Dret = false;

                    //CTIサーバー接続先の指定
                    if (fisc == null)
                    {
                        fisc = new InputSvrConnect();
                        fisc.ShowDialog(this);

                        //OKボタンかたかチェック
                        Dret = fisc.ok_flag;

                        //子フォームを閉じる
                        fisc.Close();
                        // Disposing and nulling fisc lets the next click build a fresh dialog,
                        // since the null check above decides whether one is created.
                        fisc.Dispose();   //必要
                        fisc = null;
                    }

                    //指定したサーバーが有効な場合のみ
                    if (Dret == true)
                    {
                        if (Logs_MessageBox.Show("指定したCTIサーバーの全てのデータをローカルへコピーします。\r\nよろしいですか？",
                            "確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                        {

                            #region 全てのスレッドを強制終了させる
                            //全てのスレッドを強制終了させる
                            thread_mail_abort = true;
                            thread_mail2_abort = true;
                            thread_mail3_abort = true;
                            thread_fax_abort = true;
                            thread_m2f_abort = true;
                            thread_wcf_abort = true;

                            // The abort flags are set before the 3-second sleep so running worker
                            // threads can see them and finish before the timers are stopped and
                            // the local data is replaced.
                            logger.Debug("動作中の全てのスレッドを強制終了させる");    
                            Thread.Sleep(3000);
                            logger.Debug("全スレッドが終了するまで3秒待つ");                          

                            // Stopping each timer keeps it from firing new worker runs while the
                            // copy is in progress.
                            timer_mail.Stop();
                            timer_mail2.Stop();
                            timer_mail3.Stop();
                            logger.Debug("スレッドタイマー（メール用）の停止");                            

                            timer_fax.Stop();
                            logger.Debug("スレッドタイマー（ＦＡＸ用）の停止");                           

                            timer_m2f.Stop();
                            logger.Debug("スレッドタイマー（メールtoFAX用）の停止");
                            
                            timer_wcf.Stop();
                            logger.Debug("スレッドタイマー（WCF用）の停止");
                            #endregion

                            #region Stopボタンを押下させる
                            //Stopボタンを押下させる
                            butStop_Click(sender, e);
                            logger.Debug("Stopボタン押下");                      

                            #endregion

                            #region 子プロセスの終了処理
                            // A false result from close_child_process is ignored, and the copy
                            // continues either way.
                            if (close_child_process() == false)
                            {
                                //続行
                            }
                            logger.Debug("子プロセスの終了処理"); 
                            #endregion

                            //子フォームを生成( ＭＡＩＮフォームに親フォームの設定をして表示)
                            if (fps == null)
                            {
                                fps = new PopSocket();
                                // The socket form is shown modelessly with Main as owner, and its
                                // butStart being disabled is then read below as the sign that the
                                // server connection succeeded.
                                fps.Show(this);
                            }
                            logger.Debug("TCPソケット通信オープン"); 

                            //コピー成功判定用
                            bool flg = true;

                            //サーバー接続成功判定
                            if (fps.butStart.Enabled == false)
                            {
                                //Windowserviesのデータコピー実行
                                if (fwcf == null)
                                {
                                    // Because the WCF dialog is modal, the copy has finished
                                    // before endStatus is read into flg.
                                    fwcf = new WCF_Connect();
                                    fwcf.ShowDialog(this);

                                    //成功判定を格納
                                    flg = fwcf.endStatus;

                                    //子フォームを閉じる
                                    fwcf.Close();
                                    fwcf.Dispose();   //必要
                                    fwcf = null;
                                }
                            }
                            else
                            {
                                //サーバーに接続出来なかったエラー
                                Logs_MessageBox.Show("CTIサーバーへ接続できなかったため、サーバー間データコピー処理は失敗しました。",
                                    "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);

                                //フラグに格納
                                flg = false;
                            }    

                            //Socket接続を切断
                            if (fps != null)
                            {
                                // The socket form is closed on both the success and the failure
                                // path, after the copy dialog has returned.
                                fps.Close();
                                fps.Dispose();   //必要
                                fps = null;
                            }
                            logger.Debug("TCPソケット通信クローズ");

                            // The restart happens only when flg is still true; a failed connection
                            // or a false endStatus skips it.
                            if (flg == true)
                            {
                                Logs_MessageBox.Show("全てのデータのコピーが完了しました。\r\nコピーしたデータを正しく反映させるためにシステムを再起動します。",
                                    "確認", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                
                                Close();
                                // The main form is closed first, then Application.Restart shuts
                                // the process down and starts a new instance, which loads the
                                // copied data.
                                Application.Restart();
                            }


                        }
                    }
                }
                else
                {
                    Logs_MessageBox.Show("体験版モードでの起動制限回数に達しましたので、\r\nこの機能はご利用頂けません。",
                        "確認", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }


                //カーソルを元に戻す
                Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
                // Any exception raised in the handler, including a parse failure or an error from
                // a dialog, is shown to the user here.
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        } 
        #endregion

        #region デストラクタ
        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        /// <param name="disposing">: マネージ リソースを破棄する場合は true。
        /// アンマネージ リソースだけを破棄する場合は false。</param>
        protected override void Dispose(bool disposing)
        {
            // This follows the designer dispose pattern: the components container is released only
            // when disposing is true, before the base Form cleanup runs.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        } 
        #endregion

    }
}
