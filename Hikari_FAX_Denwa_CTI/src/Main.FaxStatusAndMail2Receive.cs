/*
 * This part of the Main form writes FAX job status into the m2f_rireki table of a local SQL Server
 * CE database, builds a FAXCOMEx FaxDocument from one m2f_Class record, and polls a second mail
 * account. The FaxDocument is built into the shared fxd field rather than returned. The mail poll
 * runs from a System.Timers.Timer elapsed event under thisLock_mail2. It counts ticks against the
 * Recv_Poring2 setting, does some history and folder cleanup, then reads POP3 or IMAP mail. Each
 * message goes to Hozon_to_DB_mail2_rireki and may be saved as an .eml file under the Documents
 * folder. Errors raised off the UI thread are shown through Invoke, and the thread_mail2_abort
 * flag is checked between steps so a running poll can stop early.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Web;
using System.Windows.Forms;
using System.Web.UI;
using FAXCOMEXLib; // 利用には「参照」で　[COM] - [FAXCOMEx 1.0 Type Library] を追加設定が必要
using Hikari_FAX_Denwa_CTI.Properties;

using System.Data.SqlServerCe;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Timers;

using MailKit.Net.Pop3;	// using MailKit
using MimeKit;
using MailKit;
using MailKit.Search;
using MailKit.Net.Imap;

using Microsoft.Win32;

using System.ServiceModel;
using System.ServiceModel.Description;

using AutoUpdaterDotNET;

using log4net;

namespace Hikari_FAX_Denwa_CTI
{
	/// <summary>
	/// FAX送受信・着信ポップアップ等
	/// </summary>
	public partial class Main : System.Windows.Forms.Form
	{
        /// <summary>
        /// 送信FAX(FAX-COM)の状態を記録する ※ DB:m2f_rireki
        /// </summary>
        /// <param name="bstrJobId"></param>
        /// <param name="faxJobStatus"></param>
        /// <returns>true:成功、false:失敗</returns>
        private bool write_db_FaxStatus(string bstrJobId, FaxJobStatus faxJobStatus)
        {
            // Turns one FaxJobStatus into Japanese text and updates the m2f_rireki row whose
            // fax_id equals bstrJobId. It returns true after the commit even when no row matched,
            // because the count from ExecuteNonQuery is not checked. It returns false only when
            // the update throws.
            bool ret = false;
            // ExtendedStatus is stored unchanged; a null here becomes DBNull through its parameter
            // below.
            string ext_status = faxJobStatus.ExtendedStatus;
            string fax_status = "";
            string ext_status_code = "";

            //////////////////////
            if ((faxJobStatus.Status & FAX_JOB_STATUS_ENUM.fjsCANCELED) == FAX_JOB_STATUS_ENUM.fjsCANCELED)
            {
                // The "、" separator is added only after a first label exists, so the text never
                // starts with a separator.
                if (!String.IsNullOrEmpty(fax_status)) fax_status += "、";
                fax_status += "キャンセル";
            }
            if ((faxJobStatus.Status & FAX_JOB_STATUS_ENUM.fjsCANCELING) == FAX_JOB_STATUS_ENUM.fjsCANCELING)
            {
                if (!String.IsNullOrEmpty(fax_status)) fax_status += "、";
                fax_status += "キャンセル中";
            }
            if ((faxJobStatus.Status & FAX_JOB_STATUS_ENUM.fjsCOMPLETED) == FAX_JOB_STATUS_ENUM.fjsCOMPLETED)
            {
                if (!String.IsNullOrEmpty(fax_status)) fax_status += "、";
                fax_status += "送信完了";
            }
            if ((faxJobStatus.Status & FAX_JOB_STATUS_ENUM.fjsFAILED) == FAX_JOB_STATUS_ENUM.fjsFAILED)
            {
                if (!String.IsNullOrEmpty(fax_status)) fax_status += "、";
                fax_status += "送信失敗";
            }
            if ((faxJobStatus.Status & FAX_JOB_STATUS_ENUM.fjsINPROGRESS) == FAX_JOB_STATUS_ENUM.fjsINPROGRESS)
            {
                if (!String.IsNullOrEmpty(fax_status)) fax_status += "、";
                fax_status += "進行中";
            }
            if ((faxJobStatus.Status & FAX_JOB_STATUS_ENUM.fjsNOLINE) == FAX_JOB_STATUS_ENUM.fjsNOLINE)
            {
                if (!String.IsNullOrEmpty(fax_status)) fax_status += "、";
                fax_status += "回線なし";
            }
            if ((faxJobStatus.Status & FAX_JOB_STATUS_ENUM.fjsPAUSED) == FAX_JOB_STATUS_ENUM.fjsPAUSED)
            {
                if (!String.IsNullOrEmpty(fax_status)) fax_status += "、";
                fax_status += "保留";
            }
            if ((faxJobStatus.Status & FAX_JOB_STATUS_ENUM.fjsPENDING) == FAX_JOB_STATUS_ENUM.fjsPENDING)
            {
                if (!String.IsNullOrEmpty(fax_status)) fax_status += "、";
                fax_status += "延期";
            }
            if ((faxJobStatus.Status & FAX_JOB_STATUS_ENUM.fjsRETRIES_EXCEEDED) == FAX_JOB_STATUS_ENUM.fjsRETRIES_EXCEEDED)
            {
                if (!String.IsNullOrEmpty(fax_status)) fax_status += "、";
                fax_status += "再試行超過";
            }
            if ((faxJobStatus.Status & FAX_JOB_STATUS_ENUM.fjsRETRYING) == FAX_JOB_STATUS_ENUM.fjsRETRYING)
            {
                if (!String.IsNullOrEmpty(fax_status)) fax_status += "、";
                fax_status += "再試行中";
            }
            if ((faxJobStatus.Status & FAX_JOB_STATUS_ENUM.fjsROUTING) == FAX_JOB_STATUS_ENUM.fjsROUTING)
            {
                if (!String.IsNullOrEmpty(fax_status)) fax_status += "、";
                fax_status += "ルーティング中";
            }

            // Both the raw enum value and the built text are logged, which makes it possible to
            // compare a flag combination with its translation.
            logger.Debug("faxJobStatus.Status = " + faxJobStatus.Status.ToString());
            logger.Debug("fax_status = " + fax_status);

            //////////////////////
            if (faxJobStatus.ExtendedStatusCode == FAX_JOB_EXTENDED_STATUS_ENUM.fjesANSWERED)
            {
                ext_status_code = "応答";
            }
            else if (faxJobStatus.ExtendedStatusCode == FAX_JOB_EXTENDED_STATUS_ENUM.fjesBAD_ADDRESS)
            {
                ext_status_code = "番号間違い";
            }
            else if (faxJobStatus.ExtendedStatusCode == FAX_JOB_EXTENDED_STATUS_ENUM.fjesBUSY)
            {
                ext_status_code = "ビジー";
            }
            else if (faxJobStatus.ExtendedStatusCode == FAX_JOB_EXTENDED_STATUS_ENUM.fjesCALL_ABORTED)
            {
                ext_status_code = "失敗";
            }
            else if (faxJobStatus.ExtendedStatusCode == FAX_JOB_EXTENDED_STATUS_ENUM.fjesCALL_BLACKLISTED)
            {
                ext_status_code = "ブラックリスト";
            }
            else if (faxJobStatus.ExtendedStatusCode == FAX_JOB_EXTENDED_STATUS_ENUM.fjesCALL_COMPLETED)
            {
                ext_status_code = "呼出完了";
            }
            else if (faxJobStatus.ExtendedStatusCode == FAX_JOB_EXTENDED_STATUS_ENUM.fjesCALL_DELAYED)
            {
                ext_status_code = "呼出遅延";
            }
            else if (faxJobStatus.ExtendedStatusCode == FAX_JOB_EXTENDED_STATUS_ENUM.fjesDIALING)
            {
                ext_status_code = "ダイヤル中";
            }
            else if (faxJobStatus.ExtendedStatusCode == FAX_JOB_EXTENDED_STATUS_ENUM.fjesDISCONNECTED)
            {
                ext_status_code = "回線切断";
            }
            else if (faxJobStatus.ExtendedStatusCode == FAX_JOB_EXTENDED_STATUS_ENUM.fjesFATAL_ERROR)
            {
                ext_status_code = "致命的なエラー";
            }
            else if (faxJobStatus.ExtendedStatusCode == FAX_JOB_EXTENDED_STATUS_ENUM.fjesHANDLED)
            {
                ext_status_code = "ハンドル";
            }
            else if (faxJobStatus.ExtendedStatusCode == FAX_JOB_EXTENDED_STATUS_ENUM.fjesINITIALIZING)
            {
                ext_status_code = "初期化中";
            }
            else if (faxJobStatus.ExtendedStatusCode == FAX_JOB_EXTENDED_STATUS_ENUM.fjesLINE_UNAVAILABLE)
            {
                ext_status_code = "回線利用不可";
            }
            else if (faxJobStatus.ExtendedStatusCode == FAX_JOB_EXTENDED_STATUS_ENUM.fjesNOT_FAX_CALL)
            {
                ext_status_code = "FAXの呼出でない";
            }
            else if (faxJobStatus.ExtendedStatusCode == FAX_JOB_EXTENDED_STATUS_ENUM.fjesNO_ANSWER)
            {
                ext_status_code = "応答なし";
            }
            else if (faxJobStatus.ExtendedStatusCode == FAX_JOB_EXTENDED_STATUS_ENUM.fjesNO_DIAL_TONE)
            {
                ext_status_code = "トーンなし";
            }
            else if (faxJobStatus.ExtendedStatusCode == FAX_JOB_EXTENDED_STATUS_ENUM.fjesPARTIALLY_RECEIVED)
            {
                ext_status_code = "優先順位を受信";
            }
            else if (faxJobStatus.ExtendedStatusCode == FAX_JOB_EXTENDED_STATUS_ENUM.fjesRECEIVING)
            {
                ext_status_code = "着信中";
            }
            else if (faxJobStatus.ExtendedStatusCode == FAX_JOB_EXTENDED_STATUS_ENUM.fjesTRANSMITTING)
            {
                ext_status_code = "送信中";
            }

            logger.Debug("faxJobStatus.ExtendedStatusCode = " + faxJobStatus.ExtendedStatusCode.ToString());
            logger.Debug("ext_status_code = " + ext_status_code);

            // The connection string comes from the App_Data application setting, and each call
            // opens its own connection.
            string strCon = Properties.Settings.Default.App_Data;
            using (SqlCeConnection con = new SqlCeConnection(strCon))
            {
                con.Open();
                // The single UPDATE runs inside a transaction so that a failure can be rolled back
                // before the error is reported.
                System.Data.SqlServerCe.SqlCeTransaction SQLtran = con.BeginTransaction();
                System.Data.SqlServerCe.SqlCeCommand SQLcmd = con.CreateCommand();
                SQLcmd.Transaction = SQLtran;

                try
                {
                    // Only the three status columns change; the WHERE clause keys on fax_id, so
                    // every row sharing that id is updated.
                    SQLcmd.CommandText = "UPDATE m2f_rireki SET\r\n" +
                        "ext_status = @ext_status,\r\n" +
                        "ext_status_code = @ext_status_code,\r\n" +
                        "status = @status\r\n" +
                        "WHERE fax_id = @fax_id";
                    SQLcmd.Parameters.AddWithValue("@ext_status", (object)ext_status ?? DBNull.Value);
                    SQLcmd.Parameters.AddWithValue("@ext_status_code", (object)ext_status_code ?? DBNull.Value);
                    SQLcmd.Parameters.AddWithValue("@status", (object)fax_status ?? DBNull.Value);
                    SQLcmd.Parameters.AddWithValue("@fax_id", (object)bstrJobId ?? DBNull.Value);
                    SQLcmd.ExecuteNonQuery();

                    SQLtran.Commit();
                    ret = true;
                }
                catch (Exception ex)
                {
                    SQLtran.Rollback();
                    // This method can run off the UI thread, so the error box goes through Invoke.
                    // Invoke waits until the delegate has run on the form's thread, and only then
                    // is ret set to false.
                    this.Invoke(new Action(() =>
                    {
                        Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }));

                    ret = false;
                }
                finally
                {
                    // Closing in finally covers both the commit and the rollback paths; the using
                    // block then disposes the connection.
                    con.Close();
                }
            }

            return ret;
        }
        /// <summary>
        /// メールFAX送信の文書設定
        /// </summary>
        /// <param name="m2f"></param>
        /// <returns></returns>
		private bool FaxDocumentSetup(m2f_Class m2f)
		{
			// Replaces the shared fxd field with a new FaxDocument filled from one m2f_Class
			// record, so any caller reads fxd after this returns true. On any exception the
			// message is shown and false is returned. In that case fxd may be left partly filled,
			// because properties are set one at a time.
			bool ret = false;

			try
			{

				fxd = new FaxDocument();

					//　優先度
					string _priority = m2f.yuusendo;
					// A switch on a null string takes the default branch, so a null, empty or
					// unknown priority label all give fptNORMAL.
					switch(_priority)
					{
						case "標準":
							fxd.Priority = FAX_PRIORITY_TYPE_ENUM.fptNORMAL;
							break;
						case "高":
							fxd.Priority = FAX_PRIORITY_TYPE_ENUM.fptHIGH;
							break;
						case "低":
							fxd.Priority = FAX_PRIORITY_TYPE_ENUM.fptLOW;
							break;
						default:
							fxd.Priority = FAX_PRIORITY_TYPE_ENUM.fptNORMAL;
							break;
					}

					// Sender values are copied straight from the record with no checks or
					// trimming.
					fxd.Sender.Name				= m2f.tx_name;				//	差出人 名前
					fxd.Sender.Company			= m2f.tx_corp_name;			//	差出人 会社名
					fxd.Sender.StreetAddress	= m2f.tx_addr;				//	差出人 住所
					fxd.Sender.FaxNumber		= m2f.tx_fax_number;		//	差出人 FAX番号
					fxd.Sender.Email			= m2f.tx_email;				//	差出人 Email
					fxd.Sender.Title			= m2f.tx_yakusyoku;			//	差出人 役職
					fxd.Sender.Department		= m2f.tx_busyo;				//	差出人 部署
					fxd.Sender.OfficeLocation	= m2f.tx_corp_addr;			//	差出人 所在地
					fxd.Sender.HomePhone		= m2f.tx_home_tel;			//	差出人　自宅電話番号
					fxd.Sender.OfficePhone		= m2f.tx_corp_tel;			//	差出人 会社電話番号


					//　送達確認
					fxd.ReceiptType				= FAX_RECEIPT_TYPE_ENUM.frtNONE;
					// The body file is looked up only by name under
					// ApplicationData\EVNENIA.JP\ひかりFAX電話CTI. A missing file sends no body and
					// turns off attaching the fax to the receipt.
					if (!String.IsNullOrEmpty(m2f.bunsyo_fname))
					{
						// The body path joins the roaming ApplicationData folder, a fixed
						// subfolder and the stored file name. AttachFaxToReceipt is set by the
						// same File.Exists test as Body. The missing-file branch and the
						// empty-name branch set identical values.
						string path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + @"\AGRIMO.JP\ひかりFAX電話CTI\" + m2f.bunsyo_fname;

						if (File.Exists(path))
						{
							fxd.AttachFaxToReceipt	= true;		//	送達確認　FAX添付（True）　または つけない（False）
							fxd.Body				= path;		//	文書本文
						}
						else
						{
							fxd.AttachFaxToReceipt	= false;		//	送達確認　FAX添付（True）　または つけない（False）
							fxd.Body				= "";			//	文書本文
						}
					}
					else
					{
						fxd.AttachFaxToReceipt	= false;		//	送達確認　FAX添付（True）　または つけない（False）
						fxd.Body				= "";			//	文書本文
					}
					fxd.Subject			= m2f.cov_kenmei;		//	送達確認　件名挿入
					fxd.DocumentName	= m2f.bunsyo_name;		//	送達確認　ドキュメント名挿入

					//	文書送信先を指定
					fxd.Recipients.Add(m2f.rx_fax_number, m2f.rx_name);

					bool sousinnflag;
					DateTime sousinn_time = default(DateTime);
					string _jikan_shitei = m2f.jikan_shitei;
					// DateTime.TryParse reads the text with the current culture. A value it cannot
					// parse, or an empty value, falls back to immediate sending instead of raising
					// an error.
					if (!String.IsNullOrEmpty(_jikan_shitei) && DateTime.TryParse(_jikan_shitei, out sousinn_time))
					{
						sousinnflag = true;
					}
					else
					{
						sousinnflag = false;
					}

					if (sousinnflag)
					{
						//	送信時刻を指定
						fxd.ScheduleType = FAX_SCHEDULE_TYPE_ENUM.fstSPECIFIC_TIME;
						// ScheduleTime is set only in the specific-time case; the immediate branch
						// leaves it unset.
						fxd.ScheduleTime = sousinn_time;
					}
					else
					{
						fxd.ScheduleType		= FAX_SCHEDULE_TYPE_ENUM.fstNOW;		//	即時
					}


					string _cov_templete = m2f.cov_template;
					// Cover page labels map to fixed server template names. Only the "ファイル指定"
					// label reads a local file, and every other unknown or empty label ends with
					// no cover page.
					if (!String.IsNullOrEmpty(_cov_templete))
					{
						switch(_cov_templete)
						{
							case "一般":
								// fcptSERVER means CoverPage holds a template name on the sending
								// server, not a file path.
								fxd.CoverPageType		= FAX_COVERPAGE_TYPE_ENUM.fcptSERVER;	//	FAXcomが持つ表紙を使う
								fxd.CoverPage			= "generic";		//	表紙テンプレート　発信サーバーにあるテンプレートのいずれかを指定
								break;
							case "お知らせ":
								fxd.CoverPageType		= FAX_COVERPAGE_TYPE_ENUM.fcptSERVER;	//	FAXcomが持つ表紙を使う
								fxd.CoverPage			= "fyi";			//	表紙テンプレート　発信サーバーにあるテンプレートのいずれかを指定
								break;
							case "緊急":
								fxd.CoverPageType		= FAX_COVERPAGE_TYPE_ENUM.fcptSERVER;	//	FAXcomが持つ表紙を使う
								fxd.CoverPage			= "urgent";			//	表紙テンプレート　発信サーバーにあるテンプレートのいずれかを指定
								break;
							case "社外秘":
								fxd.CoverPageType		= FAX_COVERPAGE_TYPE_ENUM.fcptSERVER;	//	FAXcomが持つ表紙を使う
								fxd.CoverPage			= "confident";		//	表紙テンプレート　発信サーバーにあるテンプレートのいずれかを指定
								break;
							case "なし":
								fxd.CoverPageType		= FAX_COVERPAGE_TYPE_ENUM.fcptNONE;		//	表紙を使わない
								fxd.CoverPage			= "";							//	指定が不要な場合は空文字を指定
								break;
							case "ファイル指定":
								if (!String.IsNullOrEmpty(m2f.cov_fname))
								{
									// The cover file is looked up in the same ApplicationData
									// subfolder as the body file. It is used as fcptLOCAL only
									// when it exists; a missing file quietly drops the cover page.
									string path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + @"\AGRIMO.JP\ひかりFAX電話CTI\" + m2f.cov_fname;
									if (File.Exists(path))
									{
										fxd.CoverPageType		= FAX_COVERPAGE_TYPE_ENUM.fcptLOCAL;		//	表紙は指定したファイルを使う
										fxd.CoverPage			= path;		//	表示するファイルを指定！
									}
									else
									{
										fxd.CoverPageType		= FAX_COVERPAGE_TYPE_ENUM.fcptNONE;		//	表紙を使わない
										fxd.CoverPage			= "";							//	指定が不要な場合は空文字を指定
									}
								}
								else
								{
									fxd.CoverPageType		= FAX_COVERPAGE_TYPE_ENUM.fcptNONE;		//	表紙を使わない
									fxd.CoverPage			= "";							//	指定が不要な場合は空文字を指定
								}
								break;
							// Any label outside the listed cases also ends with no cover page, the
							// same as "なし".
							default:
								fxd.CoverPageType		= FAX_COVERPAGE_TYPE_ENUM.fcptNONE;		//	表紙を使わない
								fxd.CoverPage			= "";							//	指定が不要な場合は空文字を指定
								break;
						}
					}
					else
					{
						fxd.CoverPageType		= FAX_COVERPAGE_TYPE_ENUM.fcptNONE;		//	表紙を使わない
						fxd.CoverPage			= "";							//	指定が不要な場合は空文字を指定
					}

					//　表紙に書き込む備考
					fxd.Note		= m2f.cov_memo;

					// ret becomes true only after every property assignment has succeeded.
					ret = true;
				}
				catch (Exception ex)
				{
					this.Invoke(new Action(() =>
					{
                   		Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                	}));
				}

			return ret;
		}
        /// <summary>
        /// メール受信ポーリングスレッド
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Timer_mail2_Elapsed(object sender, ElapsedEventArgs e)
        {
            // err is set only by the MailKit-specific catch blocks. When it is true, the finally
            // block switches polling off and tells the user.
            bool err = false;
            try
            {
                // The whole poll runs under thisLock_mail2, so an elapsed event that overlaps a
                // slow poll waits here instead of connecting a second time.
                lock (thisLock_mail2)       // 排他処理　lock 文の範囲は、排他ロック をかけたい 範囲 を { } に囲んで指定
                {
                    if (this.thread_mail2_abort)
                    {
                        // MyExitException2 is used as an early exit from anywhere in the poll. Its
                        // empty catch below swallows it, so leaving this way shows no message and
                        // does not set err.
                        throw new MyExitException2();
                    }

                    // A negative counter is counted up and polls on every tick until it reaches
                    // zero. Example: starting at -1, the first tick polls and leaves the counter
                    // at 0, and normal counting starts after that.
                    if (this.counter_mail2 < 0)
                    {
                        this.counter_mail2++;
                    }
                    else
                    {
                        int num;
                        if (int.TryParse(Properties.Settings.Default.Recv_Poring2, out num))
                        {
                                // Recv_Poring2 is multiplied by 60 to get the tick threshold.
                                // Example: "5" makes ticks 1 to 300 exit early; tick 301 resets
                                // the counter to 0 and polls. So a poll happens on every 301st
                                // elapsed event.
                                if (++this.counter_mail2 > 60 * num)
                                {
                                    this.counter_mail2 = 0;
                                }
                                else
                                {
                                    throw new MyExitException2();
                                }
                        }
                        else
                        {
                            // If Recv_Poring2 is not an integer, the factor 15 is used instead, so
                            // polling happens on every 901st tick.
                            if (++this.counter_mail2 > 60 * 15)
                            {
                                this.counter_mail2 = 0;
                            }
                            else
                            {
                                throw new MyExitException2();
                            }
                        }
                    }

                    // The result of deleting history for the current AccountKbn2 gates the rest of
                    // the poll; false stops this tick.
                    if (!delete_mail2_rireki_db_AccountKbn(Properties.Settings.Default.AccountKbn2))
                    {
                        throw new MyExitException2();
                    }

                    int j;

                    // The return value has three meanings here: a negative value aborts the tick,
                    // 0 triggers the full reset below, and a positive value skips straight to
                    // polling.
                    j = exist_account_check_mail2_rireki_for_DB(Properties.Settings.Default.Mail2);
                    if (j < 0)
                    {
                        throw new MyExitException2();
                    }
                    else if (j == 0)
                    {
                        // On the zero result, history rows are cleared with
                        // delete_mail2_rireki_db, and then every file in seven fixed local mail2
                        // folders is deleted.
                        if (!delete_mail2_rireki_db(""))
                        {
                            throw new MyExitException2();
                        }

                        string HiyouFolder = Environment.GetFolderPath(Environment.SpecialFolder.Personal);	// マイドキュメント

                        string dirPath1 = HiyouFolder + "\\Hikari FAX Denwa CTI\\mail2\\INBOX\\";
                        // Directory.GetFiles throws if a folder does not exist. That exception
                        // reaches the general catch and is reported, and the remaining folders are
                        // not cleared.
                        foreach (string file in Directory.GetFiles(dirPath1))
                        {
                            File.Delete(file);
                        }

                        string dirPath2 = HiyouFolder + "\\Hikari FAX Denwa CTI\\mail2\\INBOX.Sent\\";
                        foreach (string file in Directory.GetFiles(dirPath2))
                        {
                            File.Delete(file);
                        }

                        string dirPath3 = HiyouFolder + "\\Hikari FAX Denwa CTI\\mail2\\INBOX.Sent Items\\";
                        foreach (string file in Directory.GetFiles(dirPath3))
                        {
                            File.Delete(file);
                        }

                        string dirPath4 = HiyouFolder + "\\Hikari FAX Denwa CTI\\mail2\\INBOX_Sent\\";
                        foreach (string file in Directory.GetFiles(dirPath4))
                        {
                            File.Delete(file);
                        }

                        string dirPath5 = HiyouFolder + "\\Hikari FAX Denwa CTI\\mail2\\INBOX_Sent Items\\";
                        foreach (string file in Directory.GetFiles(dirPath5))
                        {
                            File.Delete(file);
                        }

                        string dirPath6 = HiyouFolder + "\\Hikari FAX Denwa CTI\\mail2\\Sent\\";
                        foreach (string file in Directory.GetFiles(dirPath6))
                        {
                            File.Delete(file);
                        }

                        string dirPath7 = HiyouFolder + "\\Hikari FAX Denwa CTI\\mail2\\Sent Items\\";
                        foreach (string file in Directory.GetFiles(dirPath7))
                        {
                            File.Delete(file);
                        }
                    }

                    // This check comes after the cleanup, so the history and folder reset still
                    // runs while polling is switched off.
                    if (Properties.Settings.Default.Recv_Poring_Flag2 != "ON")
                    {
                        throw new MyExitException2();
                    }

                    // RecvSvr_SSL2 set to "1" lets MailKit choose TLS from the port; any other
                    // value connects without encryption.
                    var secureSocketOptions = MailKit.Security.SecureSocketOptions.None;
                    if (Properties.Settings.Default.RecvSvr_SSL2 == "1")
                    {
                        secureSocketOptions = MailKit.Security.SecureSocketOptions.Auto;
                    }

                    // AccountKbn2 set to "1" selects POP3; any other value, including an empty
                    // one, selects IMAP.
                    if (Properties.Settings.Default.AccountKbn2 == "1")
                    {
                        using (MailKit.Net.Pop3.Pop3Client popClient = new MailKit.Net.Pop3.Pop3Client())
                        {

                            // POP3接続
                            lock (popClient.SyncRoot)
                            {
                                // int.Parse throws on a port setting that is not an integer. That
                                // exception is handled by the general catch and does not switch
                                // polling off.
                                popClient.Connect(Settings.Default.RecvSvr_Addr2, int.Parse(Settings.Default.RecvSvr_Port2), secureSocketOptions);

                                // XOAUTH2認証を除去 ※ GmailのPOP サーバは　XOAUTH2認証をサポートしていません
                                popClient.AuthenticationMechanisms.Remove("XOAUTH2");

                                popClient.Authenticate(Settings.Default.AccountNM2, Settings.Default.MPasswd2);

                                string HiyouFolder = Environment.GetFolderPath(Environment.SpecialFolder.Personal);	// マイドキュメント

                                string dirPath1 = HiyouFolder + "\\Hikari FAX Denwa CTI\\mail2\\INBOX\\";

                                // The message count is read once after login, and messages are
                                // fetched by index from 0 to Count-1.
                                int v_cnt = popClient.Count;
                                for (int i = 0; i < v_cnt; i++)
                                {
                                    MimeMessage message = popClient.GetMessage(i);

                                    // エンベロープ
                                    string msg_from_str = "";
                                    if (message.From.Count > 0)
                                    {
                                        msg_from_str = ((MailboxAddress)message.From[0]).Address;
                                    }
                                    string msg_to_str = "";
                                    if (message.To.Count > 0)
                                    {
                                        // Only the first To mailbox is recorded; without one, an
                                        // empty string is passed.
                                        msg_to_str = message.To.Mailboxes.Select(m => m.Address).FirstOrDefault() ?? "";
                                    }
                                    // The POP3 branch uses MessageId as the key. A result of -1
                                    // aborts the whole poll, 1 saves the message as an .eml file,
                                    // and any other result skips the file.
                                    int test = Hozon_to_DB_mail2_rireki(msg_from_str, msg_to_str, message.MessageId, message.Date.LocalDateTime, "1", message.Subject, "INBOX");
                                    if (test == -1)
                                    {
                                        throw new MyExitException2();
                                    }
                                    else if (test == 1)
                                    {
                                        // ファイル
                                        string filePath = dirPath1 + message.MessageId + ".eml";
                                        // The file name comes from the message's own Message-ID.
                                        // The containment check prevents the combined path from
                                        // being written outside the INBOX folder; if it would be,
                                        // the message is not written.
                                        if (IsPathInsideFolder(dirPath1, filePath))
                                        {
                                            message.WriteTo(filePath);
                                        }
                                    }

                                    // thread_mail2_abort is checked after each message, so a stop
                                    // request ends the poll between messages.
                                    if (this.thread_mail2_abort)
                                    {
                                        throw new MyExitException2();
                                    }
                                }

                                // POP切断
                                popClient.Disconnect(true);
                            }
                        }
                    }
                    else
                    {
                        using (ImapClient imap = new ImapClient())
                        {
                            // IMAPの接続 ※ Activate Inbox Folder

                            // lock(Object) メソッドを、共有リソース（スレッド間で共有しているオブジェクト）の宣言部に使用すると、通信上、
                            // このスレッドが占有するため、他スレッドがブロックされ、Lock終了後、他スレッドの処理が可能になります。
                            lock (imap.SyncRoot)
                            {
                                // The IMAP branch uses the same server address, port and SSL
                                // choice as the POP3 branch.
                                imap.Connect(Properties.Settings.Default.RecvSvr_Addr2, int.Parse(Properties.Settings.Default.RecvSvr_Port2), secureSocketOptions);

                                // xoauth2認証を除外 ※ 認証メッセージが　xoauth2  になる（リアルタイム認証エラー等で）ことによる接続エラーを防止。
                                imap.AuthenticationMechanisms.Remove("XOAUTH2");


                                // IMAPアカウント名が未入力時は、ログオン情報のアカウント名を使用する（設定画面の注意書きと受信チェックと同じ）
                                imap.Authenticate(string.IsNullOrEmpty(Settings.Default.IMAP4_AccountNM2) ? Settings.Default.AccountNM2 : Settings.Default.IMAP4_AccountNM2, Settings.Default.MPasswd2);

                                // INBOX ファイル保存
                                save_mail2_imap(imap.Inbox, "1");


                                // 送信済みフォルダ ファイル保存
                                var personal = imap.GetFolder(imap.PersonalNamespaces[0]);
                                foreach (var subfolder in personal.GetSubfolders(false))
                                {
                                    // Folder names must match exactly, with case, one of the six
                                    // listed names; any other subfolder is skipped.
                                    switch (subfolder.Name)
                                    {
                                        case "INBOX.Sent":
                                        case "INBOX.Sent Items":
                                        case "INBOX/Sent":
                                        case "INBOX/Sent Items":
                                        case "Sent":
                                        case "Sent Items":

                                            save_mail2_imap(subfolder, "2");

                                            break;
                                    }
                                }

                                // ポート切断
                                imap.Disconnect(true);
                            }
                        }
                    }

                }
            }
            catch (MyExitException2) { }
            catch (System.Data.SqlServerCe.SqlCeException E)
            {
                this.Invoke(new Action(() =>
                {
                    WriteLog("エラー：" + E.Message);
                }));
                this.Invoke(new Action(() =>
                {
                    Logs_MessageBox.Show(E.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }));
            }
            catch (MailKit.CommandException E)
            {
                // This and the following MailKit handlers all set err, which makes the finally
                // block turn polling off.
                err = true;

                this.Invoke(new Action(() =>
                {
                    WriteLog("エラー：" + E.Message);
                }));
                this.Invoke(new Action(() =>
                {
                    Logs_MessageBox.Show(E.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }));
            }
            catch (MailKit.FolderNotFoundException E)
            {
                err = true;

                this.Invoke(new Action(() =>
                {
                    WriteLog("エラー：" + E.Message);
                }));
                this.Invoke(new Action(() =>
                {
                    Logs_MessageBox.Show(E.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }));
            }
            catch (MailKit.FolderNotOpenException E)
            {
                err = true;

                this.Invoke(new Action(() =>
                {
                    WriteLog("エラー：" + E.Message);
                }));
                this.Invoke(new Action(() =>
                {
                    Logs_MessageBox.Show(E.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }));
            }
            catch (MailKit.MessageNotFoundException E)
            {
                err = true;

                this.Invoke(new Action(() =>
                {
                    WriteLog("エラー：" + E.Message);
                }));
                this.Invoke(new Action(() =>
                {
                    Logs_MessageBox.Show(E.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }));
            }
            catch (MailKit.ProtocolException) { }
            catch (MailKit.ServiceNotAuthenticatedException E)
            {
                err = true;

                this.Invoke(new Action(() =>
                {
                    WriteLog("エラー：" + E.Message);
                }));
                this.Invoke(new Action(() =>
                {
                    Logs_MessageBox.Show(E.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }));
            }
            catch (MailKit.ServiceNotConnectedException E)
            {
                err = true;

                this.Invoke(new Action(() =>
                {
                    WriteLog("エラー：" + E.Message);
                }));
                this.Invoke(new Action(() =>
                {
                    Logs_MessageBox.Show(E.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }));
            }
            catch (MailKit.Security.AuthenticationException E)
            {
                err = true;

                this.Invoke(new Action(() =>
                {
                    WriteLog("エラー：" + E.Message);
                }));
                this.Invoke(new Action(() =>
                {
                    Logs_MessageBox.Show(E.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }));
            }
            catch (Exception E)
            {
                // Errors whose message contains one of these three fragments are ignored silently.
                // All other errors are logged and shown, and the inner try discards any failure of
                // Invoke itself.
                if (E.Message.IndexOf("転送接続") >= 0 || E.Message.IndexOf("そのようなホストは不明です") >= 0 || E.Message.IndexOf("接続済みの呼び出し先が") >= 0)
                {
                }
                else
                {
                    try
                    {
                        this.Invoke(new Action(() =>
                        {
                            WriteLog("エラー：" + E.Message);
                        }));
                        this.Invoke(new Action(() =>
                        {
                            Logs_MessageBox.Show(E.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }));
                    }
                    catch { }
                }
            }
            finally
            {
                if (err)
                {
                    // Saving Recv_Poring_Flag2 as "OFF" makes every later tick stop at the flag
                    // check until the setting is turned back on.
                    Properties.Settings.Default.Recv_Poring_Flag2 = "OFF";
                    Properties.Settings.Default.Save();

                    this.Invoke(new Action(() =>
                    {
                        Logs_MessageBox.Show("メール受信処理中にエラーが発生しました。\r\n念のためメールアカウント設定に誤りがないか確認してください。\r\n\r\n※[受信ポーリング開始]は、強制的にOFFに設定されました。", "設定ミス", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }));
                }
            }
        }
        /// <summary>
        /// メール受信ファイル保存（IMAP）
        /// </summary>
        /// <param name="folder"></param>
        /// <param name="mtype"></param>
        private void save_mail2_imap(IMailFolder folder, string mtype)
        {
            // 初期設定
            string HiyouFolder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);	// マイドキュメント
            // Saved files go under Documents\Hikari FAX Denwa CTI\mail2\ in a subfolder named
            // after the IMAP folder. This matches the directories cleared by the timer handler.
            string path = HiyouFolder + "\\Hikari FAX Denwa CTI\\mail2\\";


            // メールフォルダを開く
            folder.Open(FolderAccess.ReadOnly);

            // メールフォルダに含まれる、メールの一覧を取得
            IList<UniqueId> msgs = folder.Search(SearchQuery.All);

            foreach (var uid in msgs)
            {
                MimeMessage message = folder.GetMessage(uid);

                // Messages with no To address are skipped completely, with no database row and no
                // file.
                if (message.To.Count < 1)
                {
                    continue;
                }

                string msg_from_str = "";
                if (message.From.Count > 0)
                {
                    msg_from_str = ((MailboxAddress)message.From[0]).Address;
                }
                string msg_to_str = "";
                if (message.To.Count > 0)
                {
                    msg_to_str = message.To.Mailboxes.Select(m => m.Address).FirstOrDefault() ?? "";
                }
                // The IMAP path keys records by the UID text, not MessageId, and passes the IMAP
                // folder name as the location.
                int test = Hozon_to_DB_mail2_rireki(msg_from_str, msg_to_str, uid.ToString(), message.Date.LocalDateTime, mtype, message.Subject, folder.Name);
                if (test == -1)
                {
                    // -1 returns normally instead of throwing, so the caller goes on to the next
                    // folder in the same poll.
                    return;
                }
                else if (test == 1)
                {
                    // A file already saved under the same UID is left untouched, and a new file is
                    // written only when none exists.
                    if (!System.IO.File.Exists(path + folder.Name + "\\" + uid.ToString() + ".eml"))
                    {
                        // ファイルを保存する
                        message.WriteTo(path + folder.Name + "\\" + uid.ToString() + ".eml");
                    }
                }

                if (this.thread_mail2_abort)
                {
                    // The abort exception is not caught here. It reaches the timer handler's empty
                    // MyExitException2 catch, which ends the whole poll.
                    throw new MyExitException2();
                }
            }
        }
        /// <summary>
        /// ファイルパスが指定フォルダ内にあるか判定
        /// </summary>
        /// <param name="baseDir"></param>
        /// <param name="filePath"></param>
        /// <returns>true:フォルダ内、false:フォルダ外</returns>
        private static bool IsPathInsideFolder(string baseDir, string filePath)
        {
            // Path.GetFullPath resolves ".." segments, so a name such as "../x" resolves outside
            // the base folder and the method returns false.
            string fullBase = Path.GetFullPath(baseDir);
            // A trailing separator is needed so that a sibling folder does not match. Without it,
            // a base of ...\INBOX would accept ...\INBOX2\a.eml.
            if (!fullBase.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                fullBase += Path.DirectorySeparatorChar;
            }
            // The comparison ignores case to match Windows file name rules.
            return Path.GetFullPath(filePath).StartsWith(fullBase, StringComparison.OrdinalIgnoreCase);
        }
	}
}
