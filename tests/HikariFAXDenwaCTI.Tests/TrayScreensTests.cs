/*
 * Opens screens from the tray menu of a running app and checks what they show and store. Open
 * clicks a menu item and waits for the form, and Shut closes it with its close button and waits
 * for disposal. OneRow and Single read the one row of a history grid; every control is touched
 * through AppRunner.UI or BeginInvoke on the form. FileDialog fills Mono's file dialog from the
 * test thread while a queued click waits in it, and Wizard walks Wizrad_DB through one task. The
 * database wizard test spans three starts of the app, because restore and initialise only take
 * effect at the next start.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Hikari_FAX_Denwa_CTI;
using Xunit;

namespace HikariFAXDenwaCTI.Tests
{
    // トレイメニューから開く画面
    public class TrayScreensTests
    {
        [Fact]
        public void HistoryScreensListTheRowsOfTheirTables()
        {
            using (AppRunner app = new AppRunner().Start())
            {
                // One row in each of five history tables; each screen must then list exactly that
                // row.
                Db.Execute("INSERT INTO tyakushin_rireki (taiou_bi, tel_no, jikyoku_tel_no, youto) VALUES ('2026/01/05 10:00:00', '0312345678', '0501112222', '電話')");
                Db.Execute("INSERT INTO mail_rireki (id, mail_bi, kbn, kenmei, SX_MailAddr) VALUES ('-99999', '2026/01/05 10:01:00', '1', 'メール1', 'a@example.com')");
                Db.Execute("INSERT INTO mail3_rireki (id, mail_bi, kbn, kenmei, SX_MailAddr) VALUES ('-99999', '2026/01/05 10:02:00', '2', 'メール3', 'c@example.com')");
                Db.Execute("INSERT INTO fax_rireki (id, fax_bi, kbn, kenmei, fax_id, SX_FAX_No) VALUES ('-99999', '2026/01/05 10:03:00', '1', 'FAX受信', 'F1', '0399998888')");
                Db.Execute("INSERT INTO m2f_rireki (m2f_bi, id, kbn, kenmei, RX_FAX_No, status) VALUES ('2026/01/05 10:04:00', '-99999', '1', 'm2f件名', '0322223333', '完了')");

                Assert.Contains("0312345678", OneRow<TyakushinRireki>(app, "着信履歴ToolStripMenuItem"));
                MailRireki mail = Open<MailRireki>(app, "メール履歴表示ToolStripMenuItem");
                Assert.Contains("a@example.com", Single(mail));
                // アカウント３に切り替えると mail3_rireki を表示する
                AppRunner.UI(mail, () => AppRunner.Field<ComboBox>(mail, "cmb_account").SelectedIndex = 2);
                Assert.Contains("c@example.com", Single(mail));
                // The mail screen is closed before the next menu is used, so only one history
                // screen is open at a time.
                Shut(mail);
                Assert.Contains("0399998888", OneRow<FaxRireki>(app, "toolStripMenuItem3"));
                Assert.Contains("0322223333", OneRow<m2f_Rireki>(app, "toolStripMenuItem5"));
                Assert.DoesNotContain(app.Messages, m => m.StartsWith("エラー|"));
            }
        }

        [Fact]
        public void CustomerAddChangeDeleteNamesTheFaxSenderAndRoundTripsThroughCsv()
        {
            using (AppRunner app = new AppRunner().Start())
            {
                Kokyaku k = Open<Kokyaku>(app, "顧客情報登録ToolStripMenuItem");
                AppRunner.UI(k, () =>
                {
                    // Two customers are added on one screen; the second is entered after btn_new.
                    Text(k, "txt_name", "山田 太郎"); Text(k, "txt_corp_name", "山田商事"); Text(k, "txt_fax", "03-1111-2222");
                    Click(k, "btn_insert");
                    Click(k, "btn_new");
                    Text(k, "txt_name", "佐藤 花子");
                    Click(k, "btn_insert");
                    // 一覧の１行目（山田）を選んで会社名を変え、２行目（佐藤）を選んで削除する
                    AppRunner.Call(k, "dgv_ichiran_CellClick", null, new DataGridViewCellEventArgs(0, 0));
                    Text(k, "txt_corp_name", "山田商事株式会社");
                    Click(k, "btn_update");
                    AppRunner.Call(k, "dgv_ichiran_CellClick", null, new DataGridViewCellEventArgs(0, 1));
                    Click(k, "btn_delete");
                });
                Shut(k);
                DataTable rows = Db.Rows("SELECT id, name, corp_name, fax FROM m_kokyaku");
                // Only the first customer, id 1, remains, with its changed company name.
                Assert.Equal("1|山田 太郎|山田商事株式会社|03-1111-2222", string.Join("|", rows.Rows.Cast<DataRow>().Single().ItemArray));

                // その番号から届いた FAX は、FAX履歴に顧客の名前で出る
                string incoming = Environment.GetEnvironmentVariable("HIKARI_FAX_DIR") + "/Incoming";
                Directory.CreateDirectory(incoming);
                // The four bytes are the little-endian TIFF header; the name starts with the
                // sender's number without hyphens, while the customer's fax was entered with them.
                File.WriteAllBytes(incoming + "/0311112222_" + Guid.NewGuid().ToString("N") + ".tif", new byte[] { 0x49, 0x49, 0x2a, 0 });
                // The fax must appear in fax_rireki under the customer's id '1'.
                AppRunner.WaitFor(() => Convert.ToInt32(Db.Scalar("SELECT COUNT(*) FROM fax_rireki WHERE id = '1'")) == 1);
                Assert.Contains("山田商事株式会社", OneRow<FaxRireki>(app, "toolStripMenuItem3"));

                // CSV に出力し、顧客を消してから取り込むと元に戻る
                string csv = AppRunner.Home + "/kokyaku_" + Guid.NewGuid().ToString("N") + ".csv";
                Wizrad_CSV w = Open<Wizrad_CSV>(app, "toolStripMenuItem7");
                // The click is queued with BeginInvoke because it opens a modal file dialog, which
                // FileDialog answers from the test thread.
                w.BeginInvoke(new Action(() => Click(w, "btn_export")));
                FileDialog("出力するCSVファイル", csv);
                app.WaitMessage("1件の顧客情報を出力しました");
                // Customers are deleted directly in the database; importing the exported file must
                // restore the same id, name, company and fax.
                Db.Execute("DELETE FROM m_kokyaku");
                w.BeginInvoke(new Action(() => Click(w, "btn_import")));
                FileDialog("取り込むCSVファイル", csv);
                app.WaitMessage("1件の顧客情報を取り込みました");
                Shut(w);
                Assert.Equal(string.Join("|", rows.Rows[0].ItemArray), string.Join("|", Db.Rows("SELECT id, name, corp_name, fax FROM m_kokyaku").Rows[0].ItemArray));
            }
        }

        [Fact]
        public void DbWizardBacksUpAndRestoreAndInitialiseTakeEffectAtTheNextStart()
        {
            // The backup file goes under the test home, and the same path is later chosen for
            // restore.
            string backup = AppRunner.Home + "/backup_" + Guid.NewGuid().ToString("N") + ".sdf";
            using (AppRunner app = new AppRunner().Start())
            {
                // Any message box captioned 警告 is answered Yes; others get null.
                app.Answer = (caption, text) => caption == "警告" ? "Yes" : null;
                Db.Execute("INSERT INTO m_kokyaku (id, name) VALUES (1, '山田')");
                Db.Execute("UPDATE setting SET sip_svr_addr = '127.0.0.1' WHERE id = '01'");

                // バックアップはメニューから（バックアップでは Yes を返さないので再起動しない）
                app.ClickMenu("toolStripMenuItem4");
                // The backup is a database file that can be queried directly and must hold the one
                // customer.
                Wizard(AppRunner.WaitForm<Wizrad_DB>(), "rbtn_backup", "内部データベースのバックアップファイル名を指定してください。", backup);
                Assert.Equal(1L, Convert.ToInt64(Db.Scalar("SELECT COUNT(*) FROM m_kokyaku", backup)));
                Db.Execute("DELETE FROM m_kokyaku");

                // リストアと初期化はウィザードを直接開く（メニューからだと Yes で Application.Restart がテストのプロセスを再起動する）
                // リストアでは、正しいファイルの後にデータベースでないファイルを選ぶと、欄を空にして次へ進ませない
                File.WriteAllText(AppRunner.Home + "/not_db.sdf", "これはデータベースではありません。これはデータベースではありません。これはデータベースではありません。");
                Wizard(OpenWizard(app), "rbtn_restore", "リストアする内部データベースのバックアップファイルを指定して下さい。", backup, AppRunner.Home + "/not_db.sdf");
                // Restore only records the request: the flag, the chosen file and the connection
                // values read from the backup, here the SIP server address.
                Assert.Equal("ON", AppRunner.Settings.InnorDB_Restore);
                Assert.Equal(backup, AppRunner.Settings.InnorDB_Restore_FPash);
                Assert.Equal("127.0.0.1", AppRunner.Settings.IDBR_sip_svr_addr);
            }
            // The second start, with the same user, applies the pending restore and resets its
            // flag.
            using (AppRunner app = new AppRunner().Start(newUser: false))
            {
                app.Answer = (caption, text) => caption == "警告" ? "Yes" : null;
                Assert.Contains(app.Messages, m => m.Contains("内部データベースがリストアされました"));
                Assert.Equal(1L, Convert.ToInt64(Db.Scalar("SELECT COUNT(*) FROM m_kokyaku")));
                Assert.Equal("127.0.0.1", AppRunner.Settings.sip_svr_addr);
                Assert.Equal("OFF", AppRunner.Settings.InnorDB_Restore);

                // Initialise needs no file.
                Wizard(OpenWizard(app), "rbtn_syokika", null, null);
                Assert.Equal("ON", AppRunner.Settings.InnorDB_Syokika);
            }
            using (AppRunner app = new AppRunner().Start(newUser: false))
            {
                Assert.Contains(app.Messages, m => m.Contains("内部データベースが初期化されました"));
                Assert.Equal(0L, Convert.ToInt64(Db.Scalar("SELECT COUNT(*) FROM m_kokyaku")));
                // 雛形で置き換えた内部DBも、この起動でアップグレードされる
                Assert.Equal("FAX1.8", Db.Scalar("SELECT VERSION FROM M_DB_VER"));
                Assert.Equal("", AppRunner.Settings.sip_svr_addr);
                Assert.Equal("OFF", AppRunner.Settings.InnorDB_Syokika);
                Assert.DoesNotContain(app.Messages, m => m.StartsWith("エラー|"));
            }
        }

        [Fact]
        public void VersionLicenceTopMostAndLinks()
        {
            using (AppRunner app = new AppRunner().Start())
            {
                version_info v = Open<version_info>(app, "toolStripMenuItem2");
                // The label must show the assembly version.
                Assert.Equal("バージョン " + typeof(Main).Assembly.GetName().Version, AppRunner.UI(v, () => AppRunner.Field<Label>(v, "lbl_version").Text));
                AppRunner.UI(v, () => Click(v, "btn_ok"));

                // どのキーも登録できず、体験版のまま
                string tm = AppRunner.Settings.TM;
                License l = Open<License>(app, "ライセンス登録ToolStripMenuItem");
                AppRunner.UI(l, () => { Text(l, "txt_license_key", "ABCD-EFGH-1234-5678"); Click(l, "btn_touroku"); });
                app.WaitMessage("ライセンスキーが正しくありません");
                Shut(l);
                Assert.Equal(tm, AppRunner.Settings.TM);
                Assert.Equal("29", AppRunner.Settings.NK);

                // 最前面に表示は切り替えるたびに設定と setting 行へ保存する
                ToolStripMenuItem top = AppRunner.Field<ToolStripMenuItem>(app.MainForm, "最前面に表示ToolStripMenuItem");
                // Two clicks: the first turns top-most on and the second turns it off; each waits
                // for the setting row, then compares the saved setting and the check mark.
                foreach (string value in new[] { "ON", "OFF" })
                {
                    app.ClickMenu("最前面に表示ToolStripMenuItem");
                    AppRunner.WaitFor(() => value.Equals(Db.Scalar("SELECT top_most FROM setting WHERE id = '01'")));
                    Assert.Equal(value, AppRunner.Settings.top_most);
                    Assert.Equal(value == "ON", AppRunner.UI(app.MainForm, () => top.Checked));
                }

                // ブラウザも Windows FAX とスキャンも無いので、エラーを表示して動き続ける
                app.ClickMenu("toolStripMenuItem1");
                // Each of the two menus adds exactly one エラー| message while the app keeps running.
                AppRunner.WaitFor(() => app.Messages.Count(m => m.StartsWith("エラー|")) == 1);
                app.ClickMenu("toolStripMenuItem6");
                AppRunner.WaitFor(() => app.Messages.Count(m => m.StartsWith("エラー|")) == 2);
                Assert.True(app.Running);
            }
        }

        // メニューから開いた画面を返す
        private static T Open<T>(AppRunner app, string menu) where T : Form
        {
            app.ClickMenu(menu);
            return AppRunner.WaitForm<T>();
        }

        // 閉じるボタンで閉じ、メニューの処理が ShowDialog から戻って画面を破棄するまで待つ
        // （Mono では、モーダルのループが終わる前にメインフォームを閉じると Application.Run が戻らない）
        private static void Shut(Form f)
        {
            AppRunner.UI(f, () => Click(f, "btn_close"));
            // IsDisposed signals that the menu handler's ShowDialog has returned and its form was
            // disposed.
            AppRunner.WaitFor(() => f.IsDisposed);
        }

        // メニューから履歴画面を開き、一覧の１行を返して閉じる
        private static string OneRow<T>(AppRunner app, string menu) where T : Form
        {
            T f = Open<T>(app, menu);
            string line = Single(f);
            Shut(f);
            return line;
        }

        // 履歴画面の一覧がちょうど１行であることを確かめて、その行（セルを | でつないだもの）を返す
        private static string Single(Form f)
        {
            return AppRunner.UI(f, () =>
            {
                DataGridViewRow[] rows = AppRunner.Field<DataGridView>(f, "dgv_ichiran").Rows.Cast<DataGridViewRow>().ToArray();
                // Assert.Single fails unless the grid has exactly one row; cells are joined with |
                // after Convert.ToString, so a null cell gives an empty string.
                Assert.Single(rows);
                return string.Join("|", rows[0].Cells.Cast<DataGridViewCell>().Select(c => Convert.ToString(c.Value)));
            });
        }

        private static void Text(Form f, string field, string text)
        {
            AppRunner.Field<TextBox>(f, field).Text = text;
        }

        private static void Click(Form f, string field)
        {
            AppRunner.Field<Button>(f, field).PerformClick();
        }

        // 開いたファイルダイアログ（Mono の DialogForm）にファイル名を入れて 開く/保存 を押す
        private static void FileDialog(string title, string path)
        {
            Form d = null;
            // The dialog is found by title among open forms and must be visible.
            AppRunner.WaitFor(() => (d = AppRunner.OpenForms<Form>().FirstOrDefault(f => f.Text == title && f.Visible)) != null);
            AppRunner.UI(d, () =>
            {
                // owner is the dialog object behind the form; its private fileNameComboBox and
                // openSaveButton are set and pressed directly.
                object dialog = AppRunner.Field<object>(d, "owner");
                AppRunner.Field<ComboBox>(dialog, "fileNameComboBox").Text = path;
                AppRunner.Field<Button>(dialog, "openSaveButton").PerformClick();
            });
        }

        private static Wizrad_DB OpenWizard(AppRunner app)
        {
            // ShowDialog is queued on the UI thread so the test thread is not blocked; the using
            // block disposes the wizard once it closes, which Shut waits for.
            app.MainForm.BeginInvoke(new Action(() => { using (Wizrad_DB w = new Wizrad_DB()) w.ShowDialog(app.MainForm); }));
            return AppRunner.WaitForm<Wizrad_DB>();
        }

        // ウィザードで処理を選び、ファイルを指定して（初期化は無し）最後のページまで進め、閉じる
        // rejected を渡すと、ファイルの後にそれを選び、断られる（欄が空で次へが押せない）のを確かめてから選び直す
        private static void Wizard(Wizrad_DB w, string task, string title, string file, string rejected = null)
        {
            AppRunner.UI(w, () => { AppRunner.Field<RadioButton>(w, task).Checked = true; Click(w, "btn_next"); });
            // Picks: none when file is null, file alone normally, and file, rejected, file when
            // rejected is given.
            foreach (string pick in file == null ? new string[0] : rejected == null ? new[] { file } : new[] { file, rejected, file })
            {
                w.BeginInvoke(new Action(() => Click(w, "btn_sansyou")));
                FileDialog(title, pick);
                // After each pick, Next must be enabled with the path shown for the good file, and
                // disabled with an empty box for the rejected one.
                AppRunner.WaitFor(() => AppRunner.UI(w, () => AppRunner.Field<Button>(w, "btn_next").Enabled == (pick == file)
                                                              && AppRunner.Field<TextBox>(w, "txt_file_path").Text == (pick == file ? file : "")));
            }
            // リストアは接続設定のページ（バックアップの値を表示）を経て最後のページへ
            for (int i = 0; i < 2 && AppRunner.UI(w, () => AppRunner.Field<Button>(w, "btn_next").Enabled); i++)
            {
                AppRunner.UI(w, () => Click(w, "btn_next"));
            }
            // The status box on the last page must not report cancellation.
            Assert.DoesNotContain("取り消されました", AppRunner.UI(w, () => AppRunner.Field<TextBox>(w, "txt_syorijyokyou").Text));
            Shut(w);
        }
    }
}
