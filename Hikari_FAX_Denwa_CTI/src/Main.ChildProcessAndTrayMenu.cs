/*
 * Runs the application's shutdown, restart and tray-menu handling around a SIP command-line child
 * process that answers calls. open_child_process builds the child's command line from saved
 * settings, and close_child_process stops it, first by writing "q" to its standard input and, if
 * it has not exited after ten seconds, by killing it. Form closing, suspend/resume and the
 * settings dialog all follow the same order: set the worker abort flags, stop the System.Timers
 * timers, call butStop_Click, then stop or restart the child. Most menu handlers open one modal
 * dialog, held in a field only while it is shown, and show any exception in an error box.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Text;
using System.Timers;
using System.Windows.Forms;

using Microsoft.Win32;
using System.Diagnostics;
using MailKit.Net.Smtp;
using MailKit.Security;
using System.Media;
using System.Speech.Synthesis;
using AutoUpdaterDotNET;
using System.Net.NetworkInformation;

namespace Hikari_FAX_Denwa_CTI
{
	public partial class Main : Form
	{
		/// <summary>
		/// FormClosingイベント
		/// 終了時に動いている全てのスレッドを強制終了させた後、子プロセスを閉じます。
		/// また、スレッドタイマーの停止、WCFの停止も行います。
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Main_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Runs the same shutdown sequence as PowerModes.Suspend below, with a three-second
			// pause instead of one. The Sleep blocks the UI thread so that threads checking these
			// abort flags have time to stop before their timers are stopped.
			try
			{
				Cursor.Current = Cursors.WaitCursor;

				//動いている全てのスレッドを強制終了させる
				this.thread_mail_abort = true;
				this.thread_mail2_abort = true;
				this.thread_mail3_abort = true;
				this.thread_fax_abort = true;
				this.thread_m2f_abort=true;
				this.thread_wcf_abort = true;
				logger.Debug("動作中の全てのスレッドを強制終了させる");

				//少し待つ
				System.Threading.Thread.Sleep(3000);
				logger.Debug("全スレッドが終了するまで3秒待つ");
				//スレッドタイマーを停止する
				this.timer_mail.Stop();
				this.timer_mail2.Stop();
				this.timer_mail3.Stop();
				logger.Debug("スレッドタイマー（メール用）の停止");

				this.timer_fax.Stop();
				logger.Debug("スレッドタイマー（ＦＡＸ用）の停止");

				this.timer_m2f.Stop();
				logger.Debug("スレッドタイマー（メールtoFAX用）の停止");

				this.timer_wcf.Stop();
				logger.Debug("スレッドタイマー（WCF用）の停止");

				// butStop_Click runs before the child is closed, so Stop handling is finished by
				// the time the SIP process is asked to quit.
				this.butStop_Click(sender, e);
				logger.Debug("Stopボタン押下");

				// The result is not acted on, because close_child_process has already shown its
				// own message when it fails.
				if (!this.close_child_process())
				{
				}
				logger.Debug("子プロセスの終了処理");

				Cursor.Current = Cursors.Default;
			}
			catch (Exception ex)
			{
				Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
				Cursor.Current = Cursors.Default;
			}
		}

		/// <summary>
		/// 子プロセスの起動
		/// </summary>
		/// <returns></returns>
		private bool open_child_process()
		{
			try
			{
				// Any product type other than "LD+FAX" is treated as the trial, and a negative NK
				// blocks startup. A non-numeric NK makes int.Parse throw, and the catch below then
				// returns false.
				if (Properties.Settings.Default.TM != "LD+FAX")
				{
					if (int.Parse(Properties.Settings.Default.NK) < 0)
					{
						return false;
					}
				}
				// Each launch gets a new log file whose name is stamped to the second, so a
				// restart does not overwrite the previous child's log.
				string temp_m = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\AGRIMO.JP\ひかりFAX電話CTI\Logs\Pjsua_"+ DateTime.Now.ToString("yyyyMMddHHmmss") + ".log";				

				string play_fn = "";
				// jidou_outou_select chooses the auto-answer mode: "1" speaks the saved text, "2"
				// plays a user WAV file, "3" answers without playing anything, and any other value
				// adds no auto-answer options at all.
				if (Properties.Settings.Default.jidou_outou_select == "1" && !string.IsNullOrEmpty(Properties.Settings.Default.txt_onsei_mongon))
				{
                    //検索対象の音声ファイルを一旦作る。
                    string serch_fname = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\AGRIMO.JP\ひかりFAX電話CTI\onsei_mongon.wav";
                    using (SpeechSynthesizer instance = new SpeechSynthesizer())
                    {
                        // The text is synthesized again on every launch into the same WAV file at
                        // 16 kHz, 16-bit mono, so the spoken message always matches the current
                        // setting.
                        instance.SetOutputToWaveFile(serch_fname, new System.Speech.AudioFormat.SpeechAudioFormatInfo(16000, System.Speech.AudioFormat.AudioBitsPerSample.Sixteen, System.Speech.AudioFormat.AudioChannel.Mono));
                        PromptBuilder builder = new PromptBuilder();
                        builder.AppendText(Properties.Settings.Default.txt_onsei_mongon);
                        instance.Speak(builder);
                        // The leading space lets this string be appended directly to the end of
                        // the argument line built below.
                        play_fn = " --play-file=\""+serch_fname+"\" --auto-play --auto-answer=200" ;

                    }
                }
				else if (Properties.Settings.Default.jidou_outou_select == "2" && !string.IsNullOrEmpty(Properties.Settings.Default.txt_onsei_wav_fname) && File.Exists(Properties.Settings.Default.txt_onsei_wav_fname))
				{
					// Used only when the configured file exists. A missing file falls through
					// every branch and leaves play_fn empty, which means no auto-answer.
					play_fn = " --play-file=\""+ Properties.Settings.Default.txt_onsei_wav_fname + "\" --auto-play --auto-answer=200";
				}
				else if (Properties.Settings.Default.jidou_outou_select == "3")
				{
					play_fn = " --auto-answer=200";
				}	


				// With digest authentication set to "行う", five settings must be present and the
				// user name and password are passed on the command line. Otherwise only the
				// server, extension and port are needed.
				if (Properties.Settings.Default.cmb_dijest_ninsyou == "行う")
				{
					if (!string.IsNullOrEmpty(Properties.Settings.Default.sip_svr_addr)
					&& !string.IsNullOrEmpty(Properties.Settings.Default.user_id)
					&& !string.IsNullOrEmpty(Properties.Settings.Default.inner_number)
					&& !string.IsNullOrEmpty(Properties.Settings.Default.passwd)
					&& !string.IsNullOrEmpty(Properties.Settings.Default.port))
					{
						// The field p is overwritten without stopping any earlier child, so
						// callers such as disp_settei close the old process first.
						p = new Process();
						p.StartInfo.FileName = "pjsua-i386-Win32_FAX.exe";

						p.StartInfo.Arguments = "--id=sip:" + Properties.Settings.Default.inner_number + "@" + Properties.Settings.Default.sip_svr_addr
							+ " --registrar=sip:" + Properties.Settings.Default.sip_svr_addr
							+ " --realm=*"
							+ " --username=" + Properties.Settings.Default.user_id
							+ " --password=" + Properties.Settings.Default.passwd
							+ " --local-port=" + Properties.Settings.Default.port
							+ " --log-file=\"" + temp_m + "\""
							+ " --log-level=6 --app-log-level=0 --no-tones" + play_fn;
						p.StartInfo.CreateNoWindow = true;
						p.StartInfo.UseShellExecute = false;
						// Standard input is redirected because close_child_process sends "q"
						// through it. UseShellExecute must be false for that redirection to work.
						p.StartInfo.RedirectStandardInput = true;
						p.Start();
					}
					else
					{
						return false;
					}
				}
				else
				{
					// If any of the three settings is empty, nothing is started and the method
					// returns false, just as the digest branch does.
					if (!string.IsNullOrEmpty(Properties.Settings.Default.sip_svr_addr)
					&& !string.IsNullOrEmpty(Properties.Settings.Default.inner_number)
					&& !string.IsNullOrEmpty(Properties.Settings.Default.port))
					{
						p = new Process();
						p.StartInfo.FileName = "pjsua-i386-Win32_FAX.exe";
						p.StartInfo.Arguments = "--id=sip:" + Properties.Settings.Default.inner_number + "@" + Properties.Settings.Default.sip_svr_addr
							+ " --registrar=sip:" + Properties.Settings.Default.sip_svr_addr
							+ " --realm=* "
							+ " --local-port=" + Properties.Settings.Default.port
							+ " --log-file=\"" + temp_m + "\""
							+ " --log-level=6 --app-log-level=0 --no-tones" + play_fn;
						p.StartInfo.CreateNoWindow = true;
						p.StartInfo.UseShellExecute = false;
						p.StartInfo.RedirectStandardInput = true;
						p.Start();
					}
					else
					{
						return false;
					}
				}


				return true;
			}
			catch (Exception e)
			{
				Logs_MessageBox.Show(e.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
		}

		/// <summary>
		/// Reads a RIFF/WAVE header field by field, then scans byte by byte for the "data" tag and
		/// works out the play time in milliseconds. nResult is 0 when the file does not exist, 1
		/// when the data chunk was found, and -1 otherwise. On -1 the returned header may be only
		/// partly filled.
		/// </summary>
		public static WaveHeaderObj ReadWaveHeader(string sFilePath, ref short nResult)
		{
			/// 結果
			short result = -1;
			/// ヘッダ出力用
			WaveHeaderObj header = new WaveHeaderObj();

			try
			{
				// PCMファイルの存在確認
				if (!File.Exists(sFilePath))
				{
					// The header returned here is empty and has default field values.
					nResult = 0;
					return header;
				}

				//' WAVEファイルオープン
				var fs = new FileStream(sFilePath, System.IO.FileMode.Open,
				System.IO.FileAccess.Read, FileShare.Read);

				try
				{
					// BitConverter uses the machine's byte order, which matches the little-endian
					// WAV layout on x86. Code page 20127 is US-ASCII, so the four-byte tags
					// compare as plain text. The "fmt " tag is trimmed before the comparison
					// because of its trailing space.
					System.IO.BinaryReader br = new System.IO.BinaryReader(fs);
					// ===  先頭[RIFF]ヘッダーを取り出す   ===

					/// 'ヘッダ[RIFF]
					header.riffHeader = Encoding.GetEncoding(20127).GetString(br.ReadBytes(4));

					/// 'ファイルのサイズ
					header.fileSize = BitConverter.ToInt32(br.ReadBytes(4), 0);

					/// 'WAVE識別子
					header.waveHeader = Encoding.GetEncoding(20127).GetString(br.ReadBytes(4));

					/// 'fmt
					header.fmtChank = Encoding.GetEncoding(20127).GetString(br.ReadBytes(4));

					//RIFF
					if (header.riffHeader.ToUpper() == "RIFF"
					&& header.waveHeader.ToUpper() == "WAVE"
					&& header.fmtChank.ToLower().Trim() == "fmt")
					{

						// fmtチャンクサイズ
						header.fmtChankSize = BitConverter.ToInt32(br.ReadBytes(4), 0);


						// ' フォーマットＩＤ
						header.formatID = BitConverter.ToInt16(br.ReadBytes(2), 0);


						//チャンネル数
						header.channel = BitConverter.ToInt16(br.ReadBytes(2), 0);

						//サンプリングレート
						header.sampleRate = BitConverter.ToInt32(br.ReadBytes(4), 0);

						//byte/sec
						header.bytePerSec = BitConverter.ToInt32(br.ReadBytes(4), 0);

						//block size
						header.blockSize = BitConverter.ToInt16(br.ReadBytes(2), 0);

						//bit/sample
						header.bitPerSample = BitConverter.ToInt16(br.ReadBytes(2), 0);


						// lp counts how many letters of "data" have matched so far, ignoring case.
						// For the bytes d,a,t,a it moves 0→1→2→3, and the last "a" sets flag. A
						// stray "d" always restarts at 1, so "ddata" still matches. Past the end
						// of the stream ReadBytes returns nothing, and lp falls back to 0.
						bool flag = false; ;
						int lp = 0;
						string s = "";
						//'pcmデータかどうか
						for (int i = 0; i < br.BaseStream.Length; i++)
						{

							s = Encoding.GetEncoding(20127).GetString(br.ReadBytes(1));

							switch (lp)
							{
								case 1:
									if (s.ToLower() == "a")
									{
										lp++;
									}
									else if (s.ToLower() == "d")
									{
										// The "d" check here and in the cases below lets a new
										// match begin inside a failed one, for example "dad"
										// followed by "ata".
										lp = 1;
									}
									else
									{
										lp = 0;
									}
									break;
								case 2:
									if (s.ToLower() == "t")
									{
										lp++;
									}
									else if (s.ToLower() == "d")
									{
										lp = 1;
									}
									else
									{
										lp = 0;
									}
									break;
								case 3:
									if (s.ToLower() == "a")
									{
										// lp is left at 3. The flag check after the switch reads
										// the chunk size and leaves the loop.
										flag = true;
									}
									else if (s.ToLower() == "d")
									{
										lp = 1;
									}
									else
									{
										lp = 0;
									}
									break;
								default:
									if (s.ToLower() == "d")
									{
										lp = 1;
									}
									else
									{
										lp = 0;
									}
									break;
							}
							if (flag)
							{
								header.dataChank = "data";
								// The four bytes right after the "data" tag are the chunk's byte
								// length.
								header.dataChankSize = BitConverter.ToInt32(br.ReadBytes(4), 0);
								// Bytes per second is sampleRate × blockSize; blockSize already counts
								// every channel. For a 16000 Hz stereo file with blockSize 4 that is
								// 64000, so a data size of 128000 gives PlayTimeMs 2000.
								int denominator = header.sampleRate * header.blockSize;
								header.PlayTimeMs = (int)(((double)header.dataChankSize / (double)denominator) * 1000);
								// If the tag never appears, the loop simply ends and result stays
								// -1.
								result = 1;
								break;
							}
						}
					}
				}
				catch
				{
				}
				// An exception inside the inner try is swallowed, so the stream is still closed
				// here and nResult reports -1.
				fs.Close();
			}
			catch
			{
			}
			nResult = result;
			return header;
		}

		/// <summary>
		/// Console output only. It reports lines from the child that contain "DISCONNECTED".
		/// </summary>
		private static void OutputHandler(object o, DataReceivedEventArgs args)
		{
			if (args.Data.IndexOf("DISCONNECTED") != -1)
			{
				Console.WriteLine("回線が切断されました。", args.Data);
			}
		}
		/// <summary>
		/// Writes each redirected error line with an "ERR&gt;" prefix.
		/// </summary>
		private static void ErroeHandler(object o, DataReceivedEventArgs args)
		{
			Console.WriteLine("ERR>{0}", args.Data);
		}

		/// <summary>
		/// 子プロセスのクローズ
		/// </summary>
		/// <returns></returns>
		private bool close_child_process()
		{
			try
			{
				// Nothing is running, so there is nothing to stop and the call counts as success.
				if (p == null) return true;

				if (p.HasExited)
				{
					return true;
				}

				// With the trial expired, this returns false and leaves a running child untouched.
				// disp_settei reports this case in its balloon text.
				if (Properties.Settings.Default.TM != "LD+FAX")
				{
					if (int.Parse(Properties.Settings.Default.NK) < 0)
					{
						return false;
					}
				}

				// "q" followed by a newline is the quit command sent through the redirected input.
				// CloseMainWindow is used only when the process is not responding.
				if (p.Responding)
				{
					StreamWriter sw = p.StandardInput;
					sw.Write('q');
					sw.Write('\n');
				}
				else
				{
					p.CloseMainWindow();
				}

				// Waits at most 10000 ms for a clean exit. The process is killed only after that
				// wait, and the user is told.
				p.WaitForExit(10000);
				if ( !p.HasExited)
				{
					p.Kill();
					Logs_MessageBox.Show("子プロセスが応答しなかったため、強制終了しました。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				return true;
			}
			catch (Exception e)
			{
				Logs_MessageBox.Show(e.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
		}

		/// <summary>
		/// 終了クリックのハンドラ
		/// Closeするだけ
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void 終了ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				// Close() runs only after OK is chosen, and it raises FormClosing, which performs
				// the full shutdown.
				DialogResult result = Logs_MessageBox.Show("ひかりFAX電話CTIを終了してもよろしいですか？", "確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
				if (result == DialogResult.OK)
				{
					Close();
				}
			}
			catch (Exception ex)
			{
				Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// 設定クリックのハンドラ
		/// 設定のダイアログを表示します。OKなら子プロセスを再起動します
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void disp_settei(object sender, EventArgs e)
		{
			try
			{
				DialogResult result = DialogResult.Cancel;
				// fs is non-null only while the settings dialog is open. A second request during
				// that time keeps result at Cancel and returns without restarting anything.
				if (fs == null)
				{
					fs = new Settei();
					result = fs.ShowDialog(this);
					fs.Close();
					fs.Dispose();
					fs = null;
				}

				// A cancelled dialog leaves the timers, the workers and the child running exactly
				// as before.
				if (result != DialogResult.OK) return;

				//ここにきたら設定画面でOKがクリックされた状態。
				//子プロセスを再起動する。

				//カーソルを砂時計に
				Cursor.Current = Cursors.WaitCursor;

				logger.Debug("Stopボタン押下");
				//Stopボタンを押下
				this.butStop_Click(sender, e);

				// The child is restarted only if the close succeeded. Either way a balloon reports
				// the result: it stays for 10000 ms on error and 1000 ms on success.
				logger.Debug("子プロセスの終了処理　スタート");
				//子プロセスのクローズ
				if (!this.close_child_process())
				{
					// The trial title and the trial-expired text depend on TM and NK, the same
					// values that close_child_process and open_child_process check.
					if (Properties.Settings.Default.TM != "LD+FAX")
					{						
						notifyIcon1.BalloonTipTitle = "ひかりFAX電話CTI（体験版）";
						if (int.Parse(Properties.Settings.Default.NK) < 0)
						{
							notifyIcon1.BalloonTipText = "子プロセスの再起動に失敗しました。\n（理由：体験版モード終了）";
						}
						else
						{
							notifyIcon1.BalloonTipText = "子プロセスの再起動に失敗しました。\n状況を確認してください。";
						}
					}
					else
					{
						notifyIcon1.BalloonTipTitle = "ひかりFAX電話CTI";
						notifyIcon1.BalloonTipText = "子プロセスの再起動に失敗しました。\n状況を確認してください。";
					}
					notifyIcon1.BalloonTipIcon = ToolTipIcon.Error;
					notifyIcon1.ShowBalloonTip(10000);
				}
				else
				{
					//子プロセスのオープン
					if (this.open_child_process())
					{
						// Only the title differs between trial and full product. The success text
						// is the same for both.
						if (Properties.Settings.Default.TM != "LD+FAX")
						{
							notifyIcon1.BalloonTipTitle = "ひかりFAX電話CTI（体験版）";
						}
						else
						{
							notifyIcon1.BalloonTipTitle = "ひかりFAX電話CTI";
						}
						notifyIcon1.BalloonTipText = "子プロセスが再起動しました。";
						notifyIcon1.BalloonTipIcon = ToolTipIcon.Info;
						notifyIcon1.ShowBalloonTip(1000);
					}
					else
					{
						if (Properties.Settings.Default.TM != "LD+FAX")
						{
							notifyIcon1.BalloonTipTitle = "ひかりFAX電話CTI（体験版）";
							if (int.Parse(Properties.Settings.Default.NK) < 0)
							{
								notifyIcon1.BalloonTipText = "子プロセスの再起動に失敗しました。\n（理由：体験版モード終了）";
							}
							else
							{
								notifyIcon1.BalloonTipText = "子プロセスの再起動に失敗しました。\n状況を確認してください。";
							}
						}
						else
						{
							notifyIcon1.BalloonTipTitle = "ひかりFAX電話CTI";
							notifyIcon1.BalloonTipText = "子プロセスの再起動に失敗しました。\n状況を確認してください。";
						}
						notifyIcon1.BalloonTipIcon = ToolTipIcon.Error;
						notifyIcon1.ShowBalloonTip(10000);
					}
				}
				// butStart_Click and the counter reset run even when the restart failed. Setting
				// the counters to -1 matches the resume path, which marks it as running the
				// startup processing again.
				logger.Debug("子プロセスの終了処理　エンド");

				//Startボタンを押下
				this.butStart_Click(sender, e);
				//カウンタのフラグを初期化
				counter_mail = -1;
				counter_mail2 = -1;
				counter_mail3 = -1;
				counter_fax = -1;
				counter_m2f = -1;
				//カーソルを元に戻す
				Cursor.Current = Cursors.Default;
			}
			catch (Exception ex)
			{
				Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}

		}

		/// <summary>
		/// 設定クリックのハンドラ
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void 設定ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			disp_settei(sender, e);
		}

		/// <summary>
		/// 最前面に表示クリックのハンドラー
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void 最前面に表示ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				// Flips the check mark and saves "ON" or "OFF" at once, so the choice persists
				// across restarts. A failed database save is ignored silently.
				if (最前面に表示ToolStripMenuItem.Checked)
				{
					最前面に表示ToolStripMenuItem.Checked = false;
					Properties.Settings.Default.top_most = "OFF";
					Properties.Settings.Default.Save();

					if (!this.input_setting_for_db())
					{
						//メッセージは出さない。
					}

				}
				else
				{
					最前面に表示ToolStripMenuItem.Checked = true;
					Properties.Settings.Default.top_most = "ON";
					Properties.Settings.Default.Save();

					if (!this.input_setting_for_db())
					{
						//メッセージは出さない。
					}

				}
			}
			catch (Exception ex)
			{
				Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}

		}

		/// <summary>
		/// FormClosedイベント
		/// イベントの解放、NotifyIconを非表示にします
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Main_FormClosed(object sender, FormClosedEventArgs e)
		{
			// Unsubscribing the static SystemEvents handler matters because static events would
			// otherwise keep this form reachable. Hiding the tray icon keeps it from staying in
			// the notification area after exit.
			try
			{
				//イベントを解放する
				Application.ApplicationExit -= new EventHandler(this.OnApplicationExit);
				logger.Debug("イベントを解放する");
				//電源状態変更時のイベントハンドラの解放
				SystemEvents.PowerModeChanged -= new Microsoft.Win32.PowerModeChangedEventHandler(this.SystemEvents_PowerModeChanged);
				logger.Debug("電源状態変更時のハンドラのイベントを解放する");
				//NotifyIconを非表示にする
				notifyIcon1.Visible = false;
			}
			catch (Exception ex)
			{
				Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}

		}

		private void OnApplicationExit(object sender, EventArgs e)
		{
			// Hides the tray icon also on this exit path, for the same reason as in FormClosed.
			try
			{
				//NotifyIconを非表示にする
				notifyIcon1.Visible = false;
			}
			catch (Exception ex)
			{
				Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void 顧客情報登録ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				// Same modal pattern as the other dialogs: the field is set only while the dialog
				// is shown, which blocks a second copy, and it is disposed and cleared afterwards.
				if (f == null)
				{
					f = new Kokyaku();
					f.ShowDialog(this);
					f.Close();
					f.Dispose();
					f = null;
				}
			}
			catch (Exception ex)
			{
				Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void ライセンス登録ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				if (fl == null)
				{
					fl = new License();
					fl.ShowDialog(this);
					fl.Close();
					fl.Dispose();
					fl = null;
				}

				// After the license dialog, TM may have changed to "LD+FAX". The menu item stays
				// only in trial mode.
				if (Properties.Settings.Default.TM != "LD+FAX")
				{
					ライセンス登録ToolStripMenuItem.Visible = true;
				}
				else
				{
					ライセンス登録ToolStripMenuItem.Visible = false;

					// Close() runs the FormClosing shutdown, which stops the child, before
					// Application.Restart starts a new instance.
					Logs_MessageBox.Show("製品内容を正しく反映するためにシステムを再起動します。", "確認", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					this.Close();
					Application.Restart();

				}
			}
			catch (Exception ex)
			{
				Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void 着信履歴ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				if (ft == null)
				{
					ft = new TyakushinRireki();
					ft.ShowDialog(this);
					ft.Close();
					ft.Dispose();
					ft = null;
				}
			}
			catch (Exception ex)
			{
				Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}

		}

		private void メール履歴表示ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				if (fm == null)
				{
					fm = new MailRireki();
					fm.ShowDialog(this);
					fm.Close();
					fm.Dispose();
					fm = null;

				}
			}
			catch (Exception ex)
			{
				Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void toolStripMenuItem2_Click(object sender, EventArgs e)
		{			
			// Shows the version dialog modally. No field guard is used here.
			version_info infv = new version_info();
			infv.ShowDialog(this);

		}

		private void toolStripMenuItem1_Click(object sender, EventArgs e)
		{
			// Process.Start with a URL opens it in the default browser through the shell.
			try
			{
				//ブラウザで表示するだけ。
				Process.Start(@"http://manual.example/wp/?page_id=12645");
			}
			catch (Exception ex)
			{
				Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Clicking any balloon, including success and error balloons, opens the settings dialog.
		/// Its OK path restarts the child.
		/// </summary>
		private void notifyIcon1_BalloonTipClicked(object sender, EventArgs e)
		{
			//設定画面を開く
			disp_settei(sender, e);
		}

		/// <summary>
		/// Opens a second fixed web page in the default browser, in the same way as
		/// toolStripMenuItem1_Click.
		/// </summary>
		private void toolStripMenuItem5_Click(object sender, EventArgs e)
		{
			try
			{
				//ブラウザで表示するだけ。
				Process.Start(@"http://www.vector.co.jp/soft/winnt/business/se516531.html");
			}
			catch (Exception ex)
			{
				Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// スリープ⇔レジュームイベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void SystemEvents_PowerModeChanged(object sender, PowerModeChangedEventArgs e)
		{

			// This handler is registered on SystemEvents.PowerModeChanged and unregistered in
			// Main_FormClosed. Only Suspend and Resume are handled; any other mode just logs and
			// resets the cursor.
			logger.Debug("電源状態変更時のハンドライベント処理開始");
			//電源状態が変わったときに起動する
			Cursor.Current = Cursors.WaitCursor;

			try
			{
				switch (e.Mode)
				{
					// Same stop order as Main_FormClosing, but with a one-second wait. The child
					// process is not closed here.
					case PowerModes.Suspend:
						//スリープ開始

						//動いている全てのスレッドを強制終了させる
						this.thread_mail_abort = true;
						this.thread_mail2_abort = true;
						this.thread_mail3_abort = true;
						this.thread_fax_abort = true;
						this.thread_m2f_abort=true;
						this.thread_wcf_abort = true;
						logger.Debug("動作中の全てのスレッドを強制終了させる");
						//少し待つ
						System.Threading.Thread.Sleep(1000);
						// The wait happens before the timers stop, so threads started by a timer
						// see the flags first.
						logger.Debug("全スレッドが終了するまで1秒待つ");

						//スレッドタイマーを停止する
						this.timer_mail.Stop();
						this.timer_mail2.Stop();
						this.timer_mail3.Stop();
						logger.Debug("スレッドタイマー（メール用）の停止");

						this.timer_fax.Stop();
						logger.Debug("スレッドタイマー（ＦＡＸ用）の停止");

						this.timer_m2f.Stop();
						logger.Debug("スレッドタイマー（メールtoFAX用）の停止");

						this.timer_wcf.Stop();
						logger.Debug("スレッドタイマー（WCF用）の停止");


						this.butStop_Click(sender, e);
						logger.Debug("Stopボタン押下");

						this.WriteLog("サスペンドされました。");
						break;

					// The abort flags must be cleared before new timers fire. Otherwise threads
					// they start would see the abort flags still set from Suspend.
					case PowerModes.Resume:
						//スリープ終了

						//スレッドの強制終了フラグをリセットする
						thread_mail_abort = false;
						thread_mail2_abort = false; ;
						thread_mail3_abort = false;
						thread_fax_abort = false;
						thread_m2f_abort = false;
						thread_wcf_abort = false;
						logger.Debug("全てのスレッドの強制終了フラグをリセットする");

						//起動直後の処理を実行する
						counter_mail = -1;
						counter_mail2 = -1;
						counter_mail3 = -1;
						counter_fax = -1;
						counter_m2f = -1;

						//スレッドタイマーの設定＆スタート
						//メール送信用
						logger.Debug("スレッドタイマー再設定");
						// New timer instances are created instead of restarting the stopped ones.
						// Each ticks on the thread pool every 1000 ms.
						this.timer_mail = new System.Timers.Timer();
						this.timer_mail.Interval = 1000;
						this.timer_mail.Elapsed += new ElapsedEventHandler(Timer_mail_Elapsed);
						this.timer_mail.Start();

						//メール送信用（入った順女史）
						this.timer_mail2 = new System.Timers.Timer();
						this.timer_mail2.Interval = 1000;
						this.timer_mail2.Elapsed += new ElapsedEventHandler(Timer_mail2_Elapsed);
						this.timer_mail2.Start();

						//メール送信用（入った順女史）
						this.timer_mail3 = new System.Timers.Timer();
						this.timer_mail3.Interval = 1000;
						this.timer_mail3.Elapsed += new ElapsedEventHandler(Timer_mail3_Elapsed);
						this.timer_mail3.Start();

						logger.Debug("スレッドタイマーの設定＆スタート（メール用）");

						//FAX送信用
						this.timer_fax = new System.Timers.Timer();
						this.timer_fax.Interval = 1000;
						this.timer_fax.Elapsed += new ElapsedEventHandler(Timer_fax_Elapsed);
						this.timer_fax.Start();

						logger.Debug("スレッドタイマーの設定＆スタート（ＦＡＸ用）");

						//メールtoFAX用
						this.timer_m2f = new System.Timers.Timer();
						this.timer_m2f.Interval = 1000;
						this.timer_m2f.Elapsed += new ElapsedEventHandler(Timer_m2f_Elapsed);
						this.timer_m2f.Start();

						logger.Debug("スレッドタイマーの設定＆スタート（メールtoFAX用）");

						//WCF用
						this.timer_wcf = new System.Timers.Timer();
						// The WCF timer ticks every 5000 ms, slower than the other timers.
						this.timer_wcf.Interval = 5000;
						this.timer_wcf.Elapsed += new ElapsedEventHandler(Timer_wcf_Elapsed);
						this.timer_wcf.Start();

						logger.Debug("スレッドタイマーの設定＆スタート（WCF用）");

						// The UI thread waits three seconds for the network to come back before
						// Start is pressed.
						System.Threading.Thread.Sleep(3000);
						logger.Debug("通信が完全復帰するまで3秒待つ");

						this.butStart_Click(sender, e);
						logger.Debug("Startボタンをクリック");

						this.WriteLog("レジュームされました。");
						break;
				}


			}
			catch (Exception ex)
			{
				Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			// This runs after the catch as well, so the cursor is restored even when an exception
			// occurred.
			Cursor.Current = Cursors.Default;
			logger.Debug("電源状態変更時のハンドライベント処理終了");
		}

		private void toolStripMenuItem7_Click(object sender, EventArgs e)
		{
			try
			{
				if (fie == null)
				{
					// Opens the CSV wizard modally, using the same field-guard pattern.
					fie = new Wizrad_CSV();
					fie.ShowDialog(this);
					fie.Close();
					fie.Dispose();
					fie = null;
				}
			}
			catch (Exception ex)
			{
				Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Turns a value into an SQL literal. Null, empty or whitespace-only input returns the
		/// unquoted word null. Modes 1, 3 and the default quote the value and double any single
		/// quote, mode 2 inserts the text as it is, and mode 4 formats a date.
		/// </summary>
		private string sql_atai(object atai, int mode)
		{
			string result = "";
			//nullかnulllenghtなら
			if (atai == null || string.IsNullOrEmpty(atai.ToString()) || atai.ToString().TrimEnd().Length == 0)
			{
				// The TrimEnd check treats "   " as empty, so it becomes null and not a quoted
				// blank.
				return "null";
			}
			else
			{
				switch (mode)
				{
					case 1:
						// Example: O'Neil becomes 'O''Neil', with the embedded quote doubled.
						result = "'" + atai.ToString().Replace("'", "''") + "'";
						break;
					case 2:
						// The value is inserted without quotes, so it must already be valid SQL,
						// such as a number.
						result = atai.ToString();
						break;
					case 3:
						result = "'" + atai.ToString().Replace("'", "''") + "'";
						break;
					case 4:
						// DateTime.Parse and ToShortDateString both use the current culture. Text
						// that cannot be parsed throws FormatException to the caller.
						DateTime d = DateTime.Parse(atai.ToString());
						result = "'" + d.ToShortDateString().ToString() + "'";
						break;
					default:
						result = "'" + atai.ToString().Replace("'", "''") + "'";
						break;
				}
			}

			return result;
		}

		private void toolStripMenuItem4_Click(object sender, EventArgs e)
		{
			try
			{
				if (fdb == null)
				{
					fdb = new Wizrad_DB();
					// A Yes result from the database wizard means the application restarts through
					// Close(), which runs the full shutdown.
					DialogResult dr = fdb.ShowDialog(this);
					fdb.Close();
					fdb.Dispose();
					fdb = null;
					if (dr == DialogResult.Yes)
					{
						Close();
						Application.Restart();
					}
				}
			}
			catch (Exception ex)
			{
				Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void toolStripMenuItem3_Click(object sender, EventArgs e)
		{
			try
			{
				if (fx == null)
				{
					fx = new FaxRireki();
					fx.ShowDialog(this);
					fx.Close();
					fx.Dispose();
					fx = null;
				}
			}
			catch (Exception ex)
			{
				Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void toolStripMenuItem5_Click_1(object sender, EventArgs e)
		{
			try
			{
				if (fm2f == null)
				{
					fm2f = new m2f_Rireki();
					fm2f.ShowDialog(this);
					fm2f.Close();
					fm2f.Dispose();
					fm2f = null;
				}
			}
			catch (Exception ex)
			{
				Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);

			}
		}

		private void toolStripMenuItem6_Click(object sender, EventArgs e)
		{
			try
			{
				// This local p hides the field, so the handle of the SIP child process is not
				// touched. WFS.exe is looked up relative to the working directory.
				Process p = new Process();
				p.StartInfo.FileName = "WFS.exe";
				p.Start();

			}
			catch (Exception ex)
			{
				Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);

			}
		}

		private void toolStripMenuItem8_Click(object sender, EventArgs e)
		{
			try
			{
				if (fm2ff == null)
				{
					// Opens the mail-to-FAX send dialog modally, using the same field-guard
					// pattern.
					fm2ff = new m2f_FAX_Send();
					fm2ff.ShowDialog(this);
					fm2ff.Close();
					fm2ff.Dispose();
					fm2ff = null;
				}
			}
			catch (Exception ex)
			{
				Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);

			}
		}
	}
}
