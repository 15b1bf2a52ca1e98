/*
 * Drives the settings window (Settei) of the running app by reaching its private controls and
 * methods through AppRunner. Open waits for the startup message to be answered and for no
 * MessageBoxForm to remain, then clicks the tray menu and waits for a visible Settei whose
 * shown_raised is set. Button presses go through Click, which queues the click with BeginInvoke.
 * Press adds a wait for a new entry in app.Messages containing a given part. Fill puts a valid
 * baseline into every required field, and each input-check case breaks one thing from there. Every
 * test closes leftover dialogs in finally, which runs before the AppRunner is disposed.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using Hikari_FAX_Denwa_CTI;
using Xunit;

namespace HikariFAXDenwaCTI.Tests
{
    // 設定画面、ステータス・自局番号・クライアントアクセス制限の一覧、通知文のテンプレート
    public class SettingsWindowTests
    {
        [Fact]
        public void OkStoresThePagesAndRestartsTheChildWhileCancelKeepsTheOldValues()
        {
            // A free port for the CTI listener, taken before the mail server picks its own ports.
            int listen = MailServer.FreePort();
            using (MailServer server = new MailServer())
            using (AppRunner app = new AppRunner().Start())
            try
            {
                // 新しい利用者: いくつかのページを入力し、アカウント1は受信チェック（POP3）付きで OK
                Settei form = Open(app);
                AppRunner.UI(form, () =>
                {
                    Fill(form, server.Pop3Port, server.ImapPort, listen);
                    // Account 1's receive check is turned on, which is why Recv_Poring_Flag reads
                    // ON after the second OK.
                    Set(form, "chk_receive_poring_1", true);
                    Set(form, "rbtn_mini_size", true);
                    Set(form, "rbtn_mini_RB", true);
                    Set(form, "rbtn_outou_nashi", true);
                });
                // Press returns once a new message containing the text appears, whether or not the
                // click handler has finished.
                Press(app, form, "btn_input", "設定を登録しました");
                // The main form's field p holds the child process started after OK; it is null
                // until then.
                AppRunner.WaitFor(() => Child(app) != null);
                Process first = Child(app);

                // 開き直すと保存した値が各ページに出る。ログのボタンはそれぞれのログを開こうとする
                form = Open(app);
                AppRunner.UI(form, () =>
                {
                    Assert.Equal("127.0.0.1", Text(form, "txt_sip_svr_addr"));
                    // These values come from Fill and the first OK, read back from the reopened
                    // form.
                    Assert.Equal("行う", Text(form, "cmb_dijest_ninsyou"));
                    Assert.Equal(listen.ToString(), Text(form, "txt_cti_port"));
                    Assert.Equal("ＩＭＡＰ", Text(form, "Cmb_AccountKbn_2"));
                    Assert.Equal(server.ImapPort.ToString(), Text(form, "Txt_RecvMail_SvrPort_2"));
                    Assert.True(AppRunner.Field<CheckBox>(form, "chk_receive_poring_1").Checked);
                    Assert.True(AppRunner.Field<RadioButton>(form, "rbtn_mini_RB").Checked);
                    Assert.True(AppRunner.Field<RadioButton>(form, "rbtn_outou_nashi").Checked);
                });
                foreach (string log in new[] { "btn_system_log", "btn_data_log", "btn_trace_log" })
                {
                    // Passing "|" matches any new message; whatever appears must not be the one
                    // saying the log file is missing.
                    Assert.DoesNotContain("ログファイルがありません", Press(app, form, log, "|"));
                }
                // The PJSUA log button opens its own viewer window instead of a message, so it is
                // waited for and closed.
                Click(form, "btn_pjsua_log");
                Log_PJSUA viewer = AppRunner.WaitForm<Log_PJSUA>();
                AppRunner.UI(viewer, () => viewer.Close());

                // キャンセルは何も変えない
                AppRunner.UI(form, () => Set(form, "txt_sip_svr_addr", "127.0.0.9"));
                Cancel(form);
                // After Cancel, both the in-memory settings and the setting row still hold the
                // first value.
                Assert.Equal("127.0.0.1", AppRunner.Settings.sip_svr_addr);
                Assert.Equal("127.0.0.1", Db.Scalar("SELECT sip_svr_addr FROM setting"));
                // The very same Process object shows the child was not restarted.
                Assert.Same(first, Child(app));

                // 変えて OK: 設定と setting 行、メイン画面のポート番号、子プロセスの再起動
                int listen2 = MailServer.FreePort();
                form = Open(app);
                AppRunner.UI(form, () =>
                {
                    Set(form, "txt_sip_svr_addr", "127.0.0.2");
                    Set(form, "txt_cti_port", listen2.ToString());
                    Set(form, "rbtn_toast", true);
                });
                Press(app, form, "btn_input", "設定を登録しました");
                // The restart is seen as a different Process object in p together with the first
                // one having exited.
                AppRunner.WaitFor(() => Child(app) != first && first.HasExited);
                Assert.Equal("127.0.0.2", AppRunner.Settings.sip_svr_addr);
                Assert.Equal(listen2.ToString(), AppRunner.Settings.listen_port);
                // popup_disp follows the rbtn_toast selection just made, while disp_poji_mini is
                // kept from the first OK.
                Assert.Equal("4", AppRunner.Settings.popup_disp);
                Assert.Equal("2", AppRunner.Settings.disp_poji_mini);
                Assert.Equal("ON", AppRunner.Settings.Recv_Poring_Flag);
                // The joined values follow the SELECT's column order; USER_NM2 is "User 2" from
                // Fill.
                Assert.Equal("127.0.0.2|" + listen2 + "|4|2|1|9|User 2", string.Join("|", Db.Rows(
                    "SELECT sip_svr_addr, listen_port, popup_disp, disp_poji_mini, RecvPoringFlag, jidou_outou_select, USER_NM2 FROM setting").Rows[0].ItemArray));
                // The main form's port box is read on its UI thread and must show the new listen
                // port.
                Assert.Equal(listen2.ToString(), AppRunner.UI(app.MainForm, () => app.MainForm.textBoxPortNo.Text));
                Assert.False(Child(app).HasExited);
            }
            finally
            {
                // Closing leftover dialogs here lets the AppRunner shut down even after a failed
                // assertion.
                CloseDialogs();
            }
        }

        /// <summary>
        /// Runs add, update, invalid id and delete through three list pages, each described by one
        /// anonymous object; the status page also checks the delete block for a status in use.
        /// </summary>
        [Fact]
        public void StatusOwnNumberAndClientAccessRowsAreAddedChangedAndDeleted()
        {
            using (AppRunner app = new AppRunner().Start())
            try
            {
                Settei form = Open(app);
                // The access-restriction box is checked before any of the client-access rows are
                // edited.
                AppRunner.UI(form, () => Set(form, "chk_access_seigen", true));
                // Each entry gives the page title, button prefix, id box, main field, grid, table
                // and column, plus the fields to fill with their values.
                var lists = new[]
                {
                    new { Page = "ステータス", Prefix = "btn_status_", Id = "txt_status_id", Box = "txt_status", Grid = "dgv_ichiran", Table = "m_status", Column = "status",
                          Fields = new[] { "txt_status" }, Values = new[] { "外出中" } },
                    new { Page = "自局番号", Prefix = "btn_gaisen_", Id = "txt_gaisen_id", Box = "txt_gaisen_youto", Grid = "dgv_gaisen_ichiran", Table = "m_gaisen", Column = "youto",
                          Fields = new[] { "txt_gaisen_tel", "txt_gaisen_youto", "txt_gaisen_daihyou_tel" }, Values = new[] { "0312345678", "FAX", "0312345678" } },
                    new { Page = "クライアントアクセス制限", Prefix = "btn_ca_", Id = "txt_ca_id", Box = "txt_ca_ip_addr", Grid = "dgv_ca_ichiran", Table = "m_client_access", Column = "ip_addr",
                          Fields = new[] { "txt_ca_ip_addr", "txt_ca_mac_addr", "txt_ca_passwd" }, Values = new[] { "127.0.0.1", "00:11:22:33:44:55", "pw" } },
                };
                foreach (var l in lists)
                {
                    // Only the client-access page names its insert button with a capital I; the
                    // same button handles both insert and update.
                    string insert = l.Prefix == "btn_ca_" ? "btn_ca_Insert" : l.Prefix + "insert";
                    Page(form, l.Page);
                    AppRunner.UI(form, () => AppRunner.Field<Button>(form, l.Prefix + "new").PerformClick());
                    // The new button must propose id 1 while the table is empty.
                    Assert.Equal("1", AppRunner.UI(form, () => Text(form, l.Id)));
                    AppRunner.UI(form, () => { for (int i = 0; i < l.Fields.Length; i++) Set(form, l.Fields[i], l.Values[i]); });
                    Press(app, form, insert, "|登録しました。");
                    // The stored column must hold the value typed into the page's main field,
                    // found by that field's position in Fields.
                    Assert.Equal(l.Values[l.Fields.ToList().IndexOf(l.Box)], Db.Scalar("SELECT " + l.Column + " FROM " + l.Table + " WHERE id = 1"));

                    AppRunner.UI(form, () => Set(form, l.Box, l.Box == "txt_ca_ip_addr" ? "127.0.0.2" : "在席"));
                    // Pressing the insert button again with id 1 updates the existing row instead
                    // of adding one, so the grid still has one row.
                    Press(app, form, insert, "|更新しました。");
                    Assert.Equal(AppRunner.UI(form, () => Text(form, l.Box)), Db.Scalar("SELECT " + l.Column + " FROM " + l.Table + " WHERE id = 1"));
                    Assert.Equal(1, AppRunner.UI(form, () => AppRunner.Field<DataGridView>(form, l.Grid).RowCount));

                    AppRunner.UI(form, () => Set(form, l.Id, "a1"));
                    // An id of "a1" is rejected as non-numeric, then the id is set back to 1 for
                    // the delete steps.
                    Press(app, form, insert, "IDが数値ではありません。");
                    AppRunner.UI(form, () => Set(form, l.Id, "1"));
                    if (l.Table == "m_status")
                    {
                        // 応対履歴で使っているステータスは、名前の欄を空にしても消せない（IDで登録済みの名前を調べる）
                        Db.Execute("INSERT INTO taiou_rireki (id, status) VALUES ('1', '在席')");
                        // The first attempt is rejected because taiou_rireki uses the status. The
                        // second, made with the name box emptied, is rejected too, since the check
                        // goes by id. Removing the history row then allows the delete.
                        Press(app, form, l.Prefix + "delete", "使用中のため、削除できません");
                        AppRunner.UI(form, () => Set(form, l.Box, ""));
                        Press(app, form, l.Prefix + "delete", "使用中のため、削除できません");
                        Db.Execute("DELETE FROM taiou_rireki");
                    }
                    Press(app, form, l.Prefix + "delete", "|削除しました。");
                    // After the delete, both the table and the grid must be empty.
                    Assert.Equal(0, Convert.ToInt32(Db.Scalar("SELECT COUNT(*) FROM " + l.Table)));
                    Assert.Equal(0, AppRunner.UI(form, () => AppRunner.Field<DataGridView>(form, l.Grid).RowCount));
                }
                // 256 is out of range for an IPv4 part, so the address must be rejected.
                AppRunner.UI(form, () => { Set(form, "txt_ca_id", "1"); Set(form, "txt_ca_ip_addr", "127.0.0.256"); });
                Press(app, form, "btn_ca_Insert", "IPアドレスが正しくありません。");
                Cancel(form);
            }
            finally
            {
                CloseDialogs();
            }
        }

        /// <summary>
        /// Opens each template editor, saves a subject and body, and checks row '01' of its table
        /// and the editor's contents when reopened.
        /// </summary>
        [Fact]
        public void EachTemplateEditorStoresRow01AndShowsItAgain()
        {
            using (AppRunner app = new AppRunner().Start())
            try
            {
                Settei form = Open(app);
                Page(form, "着信時・FAX送受信時メール通知");
                AppRunner.UI(form, () =>
                {
                    // PerformClick raises the radio button's Click event, which Set would not do,
                    // since Set only changes Checked.
                    AppRunner.Field<RadioButton>(form, "rbtn_customize").PerformClick();
                    Set(form, "rbtn_line_customize", true);
                    Set(form, "rbtn_toast", true);
                    Set(form, "rbtn_toast_customize", true);
                });
                Edit<message_customize>(app, form, "btn_customize", "M_SOUSHIN_BUNSHO", null);
                // The FAX mail editor also gets Rbtn_Html_mail, and reopening must show it checked
                // again.
                Edit<message_customize_fax>(app, form, "btn_customize_fax", "M_SOUSHIN_BUNSHO_FAX", "Rbtn_Html_mail");
                Page(form, "着信時・FAX送受信時LINE通知");
                Edit<message_customize>(app, form, "btn_line_customize", "M_SOUSHIN_BUNSHO_LINE", null);
                Edit<message_customize_fax_line>(app, form, "btn_line_customize_fax", "M_SOUSHIN_BUNSHO_FAX_LINE", null);
                Page(form, "ポップアップ表示方法");
                Edit<message_customize>(app, form, "btn_toast_customize", "M_SOUSHIN_BUNSHO_TOAST", null);
                // The FAX template row keeps Send_Mode '1' after the HTML radio button was chosen
                // and saved.
                Assert.Equal("1", Db.Scalar("SELECT Send_Mode FROM M_SOUSHIN_BUNSHO_FAX"));
                Cancel(form);
            }
            finally
            {
                CloseDialogs();
            }
        }

        /// <summary>
        /// Breaks one thing at a time from a valid baseline and checks that inp_check fails. It
        /// must show the right message, make the right page visible and select the right tab.
        /// </summary>
        [Fact]
        public void InputCheckNamesTheMissingOrWrongFieldAndShowsItsPage()
        {
            using (AppRunner app = new AppRunner().Start())
            try
            {
                Settei form = Open(app);
                // 境界値を含む正しい入力（SIPポート65535、Listenポート1000）は通る
                AppRunner.UI(form, () => Fill(form, 110, 143, 1000));
                // inp_check is private and called by reflection; true means the input passed.
                Assert.True(AppRunner.UI(form, () => (bool)AppRunner.Call(form, "inp_check")));

                // Each case gives the control or controls, the value to set, part of the expected
                // message, the panel that must be shown and, if not empty, the tab that must be
                // selected.
                var cases = new[]
                {
                    new { Field = "txt_sip_svr_addr", Value = (object)"", Message = "SIPサーバーアドレスが未入力です。", Page = "pan_setsuzoku", Tab = "" },
                    new { Field = "cmb_dijest_ninsyou", Value = (object)"", Message = "ダイジェスト認証が未選択です。", Page = "pan_setsuzoku", Tab = "" },
                    new { Field = "txt_user_id", Value = (object)"", Message = "ユーザーIDが未入力です。", Page = "pan_setsuzoku", Tab = "" },
                    new { Field = "txt_inner_number", Value = (object)"05O1", Message = "内線電話番号が数値ではありません。", Page = "pan_setsuzoku", Tab = "" },
                    new { Field = "txt_port", Value = (object)"65536", Message = "ポート番号には1000～65535", Page = "pan_setsuzoku", Tab = "" },
                    new { Field = "txt_port", Value = (object)"999", Message = "ポート番号には1000～65535", Page = "pan_setsuzoku", Tab = "" },
                    new { Field = "txt_disp_timer", Value = (object)"x", Message = "表示タイマーが数値ではありません。", Page = "pan_setsuzoku", Tab = "" },
                    new { Field = "txt_cti_port", Value = (object)"999", Message = "Listenするポート番号には1000以上", Page = "pan_setsuzoku", Tab = "" },
                    new { Field = "rbtn_onsei", Value = (object)true, Message = "登録済み時の再生回数が未入力です。", Page = "pan_tyakushin_tsuchi", Tab = "" },
                    new { Field = "rbtn_oto", Value = (object)true, Message = "WAVファイルのパス名が未入力です。", Page = "pan_tyakushin_tsuchi", Tab = "" },
                    new { Field = "Txt_Name_2", Value = (object)"", Message = "名前が未入力です。", Page = "pan_mail_account", Tab = "tab_mail_2" },
                    new { Field = "txt_receive_poring_3", Value = (object)"0", Message = "１以上の数値", Page = "pan_mail_account", Tab = "tab_mail_3" },
                    new { Field = "Txt_MPasswd_1", Value = (object)"", Message = "パスワードが未入力です。", Page = "pan_mail_account", Tab = "tab_mail_1" },
                    new { Field = "chk_mail_1", Value = (object)true, Message = "通知先メールアドレス1が未入力です。", Page = "pan_mail_fax_tsuuchi", Tab = "" },
                    new { Field = "chk_web_1", Value = (object)true, Message = "サイト名1が未入力です。", Page = "pan_tel_kensaku", Tab = "" },
                    new { Field = "chk_mail_to_fax", Value = (object)true, Message = "名前が未入力です。", Page = "pan_mail_to_fax", Tab = "tabPage1" },
                    new { Field = "rbtn_muon_outou,chk_jidou_tensou", Value = (object)true, Message = "転送先SIPアドレスが未入力です。", Page = "pan_jidou_outou_tensou", Tab = "" },
                    new { Field = "chk_line_1", Value = (object)true, Message = "通知先LINEアクセストークン1が未入力です。", Page = "pan_line_fax_tsuuchi", Tab = "" },
                };
                foreach (var c in cases)
                {
                    // The message count is taken before the case so only the message it produces
                    // is examined.
                    int n = app.Messages.Length;
                    AppRunner.UI(form, () =>
                    {
                        // Fill runs again for every case, so only the current case's change is
                        // wrong.
                        Fill(form, 110, 143, 1000);
                        // A Field entry may list several controls separated by commas, all given
                        // the same value.
                        foreach (string f in c.Field.Split(',')) Set(form, f, c.Value);
                        Assert.False((bool)AppRunner.Call(form, "inp_check"), c.Field);
                        Assert.True(AppRunner.Field<Panel>(form, c.Page).Visible, c.Field);
                        // Tab names starting with "tab_" belong to tabControl1; the others, such
                        // as tabPage1, belong to m2f_tabControl.
                        if (c.Tab != "") Assert.Equal(c.Tab, AppRunner.Field<TabControl>(form, c.Tab.StartsWith("tab_") ? "tabControl1" : "m2f_tabControl").SelectedTab.Name);
                    });
                    // Exactly one new message must appear, and it must contain the expected text.
                    Assert.Contains(c.Message, app.Messages.Skip(n).Single());
                }
                // ダイジェスト認証が未選択ならフォーカスはそのコンボボックスへ
                AppRunner.UI(form, () =>
                {
                    Fill(form, 110, 143, 1000);
                    Set(form, "cmb_dijest_ninsyou", "");
                    AppRunner.Call(form, "inp_check");
                    Assert.Same(AppRunner.Field<ComboBox>(form, "cmb_dijest_ninsyou"), form.ActiveControl);
                });
                Cancel(form);
            }
            finally
            {
                CloseDialogs();
            }
        }

        /// <summary>
        /// Checks inp_mail_check_1 (POP3) and inp_mail_check_2 (IMAP) against the real server: each
        /// passes with the right password and fails with a wrong one.
        /// </summary>
        [Fact]
        public void MailboxCheckPassesWithTheRightPasswordOnlyForPop3AndImap()
        {
            using (MailServer server = new MailServer())
            using (AppRunner app = new AppRunner().Start())
            try
            {
                Settei form = Open(app);
                AppRunner.UI(form, () => Fill(form, server.Pop3Port, server.ImapPort, 1000));
                // アカウント1は POP3、2は IMAP
                foreach (string n in new[] { "1", "2" })
                {
                    // The check logs in to the server on the port that Fill put in the form.
                    Assert.True(AppRunner.UI(form, () => (bool)AppRunner.Call(form, "inp_mail_check_" + n)), n);
                    int count = app.Messages.Length;
                    AppRunner.UI(form, () => Set(form, "Txt_MPasswd_" + n, "wrong"));
                    Assert.False(AppRunner.UI(form, () => (bool)AppRunner.Call(form, "inp_mail_check_" + n)), n);
                    // The failure must produce exactly one message, and the mail account page must
                    // be the one shown.
                    Assert.Contains("メールアカウント設定に誤りがあります", app.Messages.Skip(count).Single());
                    Assert.True(AppRunner.UI(form, () => AppRunner.Field<Panel>(form, "pan_mail_account").Visible));
                }
                Cancel(form);
            }
            finally
            {
                CloseDialogs();
            }
        }

        // 起動時のメッセージ（体験版の残り回数）に答え終わってからトレイメニューの「設定」を押す
        private static Settei Open(AppRunner app)
        {
            // The startup product-check message has to appear first; only then is the tray menu
            // used.
            app.WaitMessage("製品チェック|");
            AppRunner.WaitFor(() => !AppRunner.OpenForms<Form>().Any(f => f.GetType().Name == "MessageBoxForm"));
            app.ClickMenu("設定ToolStripMenuItem");
            Settei form = null;
            // The form is taken only once it is visible and its private shown_raised field is
            // true.
            AppRunner.WaitFor(() => (form = AppRunner.OpenForms<Settei>().FirstOrDefault(f => f.Visible && AppRunner.Field<bool>(f, "shown_raised"))) != null);
            // Shown（接続設定のページに戻す）が済むのを待つ
            AppRunner.UI(form, () => { });
            return form;
        }

        // 必須項目をすべて正しく入れ、チェックボックスは外す（アカウント1・3は POP3、2は IMAP）
        private static void Fill(Settei form, int pop3, int imap, int listen)
        {
            Set(form, "txt_sip_svr_addr", "127.0.0.1");
            Set(form, "cmb_dijest_ninsyou", "行う");
            Set(form, "txt_user_id", "sipuser");
            Set(form, "txt_passwd", "sippw");
            Set(form, "txt_inner_number", "0501234567");
            // 65535 is the top of the range the SIP port check allows.
            Set(form, "txt_port", "65535");
            Set(form, "txt_disp_timer", "10");
            Set(form, "txt_cti_port", listen.ToString());
            Set(form, "rbtn_none", true);
            Set(form, "rbtn_outou_nashi", true);
            foreach (string box in new[] { "chk_mail_1", "chk_web_1", "chk_mail_to_fax", "chk_jidou_tensou", "chk_line_1" })
            {
                Set(form, box, false);
            }
            for (int n = 1; n <= 3; n++)
            {
                string user = "user" + n + "@example.com";
                Set(form, "Txt_Name_" + n, "User " + n);
                Set(form, "Txt_MailAddress_" + n, user);
                Set(form, "Cmb_AccountKbn_" + n, n == 2 ? "ＩＭＡＰ" : "ＰＯＰ３");
                Set(form, "Txt_RecvMail_SvrAddr_" + n, "127.0.0.1");
                Set(form, "Txt_RecvMail_SvrPort_" + n, (n == 2 ? imap : pop3).ToString());
                Set(form, "Txt_SendMail_SvrAddr_" + n, "127.0.0.1");
                Set(form, "Txt_SendMail_SvrPort_" + n, "25");
                // A polling interval of 15 satisfies the rule that the interval must be 1 or more.
                Set(form, "txt_receive_poring_" + n, "15");
                Set(form, "Txt_Account_" + n, user);
                Set(form, "Txt_MPasswd_" + n, MailServer.Password);
            }
        }

        // テンプレート編集画面を開いて件名・本文を登録し、行 '01' を確かめ、開き直すと同じものが出る
        private static void Edit<T>(AppRunner app, Settei form, string button, string table, string radio) where T : Form
        {
            // The table name is put into the subject, so each template table gets a different
            // saved subject.
            string kenmei = table + " {{件名}}";
            Click(form, button);
            T editor = AppRunner.WaitForm<T>();
            AppRunner.UI(editor, () =>
            {
                // With the subject empty, registering must be refused with the missing-subject
                // message before the real values are entered.
                Set(editor, "Txt_Kenmei", "");
                if (radio != null) Set(editor, radio, true);
            });
            Press(app, editor, "btn_touroku", "件名が未入力です。");
            AppRunner.UI(editor, () =>
            {
                Set(editor, "Txt_Kenmei", kenmei);
                Set(editor, "Txt_Honbun", "本文 {{会社名}}");
            });
            Click(editor, "btn_touroku");
            // A successful save closes or hides the editor; only then is row '01' read.
            AppRunner.WaitFor(() => editor.IsDisposed || !editor.Visible);
            Assert.Equal(kenmei + "|本文 {{会社名}}", string.Join("|", Db.Rows("SELECT Kenmei, Honbun FROM " + table + " WHERE BUNSHO_ID = '01'").Rows[0].ItemArray));

            // Reopening must show the saved subject, and the radio button if one was set, read
            // back from the stored template.
            Click(form, button);
            editor = AppRunner.WaitForm<T>();
            Assert.Equal(kenmei, AppRunner.UI(editor, () => Text(editor, "Txt_Kenmei")));
            if (radio != null) Assert.True(AppRunner.UI(editor, () => AppRunner.Field<RadioButton>(editor, radio).Checked));
            AppRunner.UI(editor, () => editor.Close());
            AppRunner.WaitFor(() => editor.IsDisposed || !editor.Visible);
        }

        // 左の一覧でページを選ぶ（見えているボタンだけが押せる）
        private static void Page(Settei form, string title)
        {
            // Selecting a title in the list on the left switches the visible page.
            AppRunner.UI(form, () => AppRunner.Field<ListBox>(form, "lst_selector").SelectedItem = title);
        }

        // 失敗しても終了できるよう、開いたままの画面（設定、編集画面、メッセージ）を閉じる
        private static void CloseDialogs()
        {
            // The main form is left open for the AppRunner; the other forms are closed in the
            // reverse of the order OpenForms returns.
            foreach (Form f in AppRunner.OpenForms<Form>().Where(f => !(f is Main)).Reverse())
            {
                AppRunner.UI(f, () => f.Close());
            }
        }

        private static void Cancel(Settei form)
        {
            // Cancel closes the window without saving; the wait ends once the form is hidden.
            Click(form, "btn_cancel");
            AppRunner.WaitFor(() => !form.Visible);
        }

        private static Process Child(AppRunner app)
        {
            // Returns the main form's private field p, the child process.
            return AppRunner.Field<Process>(app.MainForm, "p");
        }

        // ボタンを押し（モーダル画面やメッセージボックスが出るので待たない）、新しいメッセージに part が出るまで待つ
        private static string Press(AppRunner app, Form form, string button, string part)
        {
            // Messages already in the list are skipped, so only a message raised by this click can
            // match.
            int n = app.Messages.Length;
            Click(form, button);
            string found = null;
            AppRunner.WaitFor(() => (found = app.Messages.Skip(n).FirstOrDefault(m => m.Contains(part))) != null);
            return found;
        }

        private static void Click(Form form, string button)
        {
            Button b = AppRunner.Field<Button>(form, button);
            // BeginInvoke returns at once, so a modal window or message box opened by the click
            // does not block the test thread.
            form.BeginInvoke(new Action(() => b.PerformClick()));
        }

        private static string Text(Form form, string name)
        {
            return AppRunner.Field<Control>(form, name).Text;
        }

        /// <summary>
        /// Check boxes and radio buttons take a bool. An empty string clears a combo box by setting
        /// SelectedIndex to -1, and any other value is set as text.
        /// </summary>
        private static void Set(Form form, string name, object value)
        {
            Control c = AppRunner.Field<Control>(form, name);
            if (c is CheckBox) ((CheckBox)c).Checked = (bool)value;
            else if (c is RadioButton) ((RadioButton)c).Checked = (bool)value;
            else if (c is ComboBox && "".Equals(value)) ((ComboBox)c).SelectedIndex = -1;
            else c.Text = (string)value;
        }
    }
}
