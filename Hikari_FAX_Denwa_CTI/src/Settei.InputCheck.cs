/*
 * Validates the settings form's inputs. inp_check walks the input controls in a fixed order:
 * connection settings, incoming-call notification, three mail accounts, mail notification, search
 * sites, mail-to-FAX, automatic answer and transfer, and LINE notification. It returns false at
 * the first problem it finds. Each failure shows a warning through Logs_MessageBox, passes the
 * page name to select_gamen and to lst_selector.SelectedItem, and focuses the offending control,
 * also switching tabControl1 or m2f_tabControl where the field sits on a tab. Checks for optional
 * features run only when their checkbox or radio button is set, and true is returned only when
 * every applicable check passes.
 */
using System.Net.NetworkInformation;
using System.Speech.Synthesis;
using System.Windows.Forms;
using MimeKit;

namespace Hikari_FAX_Denwa_CTI
{
    public partial class Settei : Form
    {

        /// <summary>
        /// Returns true only when every check below passes. The first failing check shows its
        /// warning, moves the form to the page holding the field, focuses the control and returns
        /// false, so at most one message appears per call. Checks run top to bottom, so a form with
        /// several bad fields reports them one call at a time, in this order. Emptiness is tested
        /// with string.IsNullOrEmpty, so a field holding only spaces passes every emptiness check
        /// here.
        /// </summary>
        private bool inp_check()
        {

            // Connection settings come first. Every failure in this group passes "接続設定" both to
            // select_gamen and to lst_selector.SelectedItem, so the selector entry and the
            // requested page carry the same name. A new check added to this group should use the
            // same string in both places.
            if (string.IsNullOrEmpty(txt_sip_svr_addr.Text))
            {
                // Every failure in this method passes the caption "入力エラー", MessageBoxButtons.OK
                // and MessageBoxIcon.Warning, and the failures differ only in the message text and
                // in where focus goes.
                Logs_MessageBox.Show("SIPサーバーアドレスが未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                select_gamen("接続設定");
                lst_selector.SelectedItem = "接続設定";
                // Focus is requested only after the page has been chosen by the two lines above.
                // Then the method returns at once, so no later check can move the page or focus
                // again.
                txt_sip_svr_addr.Focus();
                return false;
            }

            // The digest choice must be non-empty before its value is compared below. An empty
            // Text would not equal "行う" and would otherwise fall through past the credential
            // checks without any message.
            if (string.IsNullOrEmpty(cmb_dijest_ninsyou.Text))
            {
                Logs_MessageBox.Show("ダイジェスト認証が未選択です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                select_gamen("接続設定");
                lst_selector.SelectedItem = "接続設定";
                cmb_dijest_ninsyou.Focus();
                return false;
            }

            // Credentials are required only when the combo box text is exactly "行う". The string
            // comparison is ordinal and case-sensitive, so any other value lets an empty user ID
            // and password through.
            if (cmb_dijest_ninsyou.Text == "行う")
            {
                // With digest authentication on, the user ID is checked before the password. If
                // both are empty, only the user ID message appears on this call.
                if (string.IsNullOrEmpty(txt_user_id.Text))
                {
                    Logs_MessageBox.Show("ユーザーIDが未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    select_gamen("接続設定");
                    lst_selector.SelectedItem = "接続設定";
                    txt_user_id.Focus();
                    return false;
                }

                // Shares the "接続設定" page and the same message pattern as the user ID check, but
                // focus goes to txt_passwd.
                if (string.IsNullOrEmpty(txt_passwd.Text))
                {
                    Logs_MessageBox.Show("パスワードが未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    select_gamen("接続設定");
                    lst_selector.SelectedItem = "接続設定";
                    txt_passwd.Focus();
                    return false;
                }
            }

            // The extension number is checked in two steps: emptiness first, then
            // Validation.IsNumeric. Because emptiness comes first, an empty box always gets the
            // 未入力 message, and IsNumeric only ever sees non-empty text.
            if (string.IsNullOrEmpty(txt_inner_number.Text))
            {
                Logs_MessageBox.Show("内線電話番号が未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                select_gamen("接続設定");
                lst_selector.SelectedItem = "接続設定";
                txt_inner_number.Focus();
                return false;
            }

            // Validation.IsNumeric is the only format rule applied to the extension number. Its
            // text is not parsed to a number in this method.
            if (!Validation.IsNumeric(txt_inner_number.Text))
            {
                Logs_MessageBox.Show("内線電話番号が数値ではありません。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                select_gamen("接続設定");
                lst_selector.SelectedItem = "接続設定";
                txt_inner_number.Focus();
                return false;
            }
            // The SIP port goes through three stages: presence, numeric form, then range. Each
            // stage is reached only after the previous one has passed.
            if (string.IsNullOrEmpty(txt_port.Text))
            {
                Logs_MessageBox.Show("ポート番号が未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                select_gamen("接続設定");
                lst_selector.SelectedItem = "接続設定";
                txt_port.Focus();
                return false;
            }

            // This numeric test must stay before the range check below. int.Parse throws on text
            // it cannot parse, so moving the range check up would risk an exception instead of a
            // warning.
            if (!Validation.IsNumeric(txt_port.Text))
            {
                Logs_MessageBox.Show("ポート番号が数値ではありません。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                select_gamen("接続設定");
                lst_selector.SelectedItem = "接続設定";
                txt_port.Focus();
                return false;
            }

            // The port must lie in 1000 to 65535 inclusive: "999" fails, "1000" and "65535" pass,
            // and "65536" fails. int.Parse runs on the same text for each bound. Because of the
            // short-circuit ||, the upper bound is evaluated only when the lower bound is
            // satisfied.
            if (int.Parse(txt_port.Text) < 1000  || int.Parse(txt_port.Text) > 65535)
            {
                Logs_MessageBox.Show("ポート番号には1000～65535の数値を入力してください。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                select_gamen("接続設定");
                lst_selector.SelectedItem = "接続設定";
                txt_port.Focus();
                return false;
            }

            // The display timer is required and must satisfy Validation.IsNumeric. This method
            // checks only its presence and numeric form.
            if (string.IsNullOrEmpty(txt_disp_timer.Text))
            {
                Logs_MessageBox.Show("表示タイマーが未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                select_gamen("接続設定");
                lst_selector.SelectedItem = "接続設定";
                txt_disp_timer.Focus();
                return false;
            }
            // Like the extension number, the timer's numeric form is left entirely to
            // Validation.IsNumeric, and its value is not parsed here.
            if (!Validation.IsNumeric(txt_disp_timer.Text))
            {
                Logs_MessageBox.Show("表示タイマーが数値ではありません。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                select_gamen("接続設定");
                lst_selector.SelectedItem = "接続設定";
                txt_disp_timer.Focus();
                return false;
            }
            // The port to listen on follows the same order as the SIP port: empty, numeric, then a
            // bound, all on the "接続設定" page. Focus goes to txt_cti_port for each of its failures.
            if (string.IsNullOrEmpty(txt_cti_port.Text))
            {
                Logs_MessageBox.Show("Listenするポート番号が未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                select_gamen("接続設定");
                lst_selector.SelectedItem = "接続設定";
                txt_cti_port.Focus();
                return false;
            }
            // This must pass before the int.Parse on the next check, for the same reason as with
            // the SIP port.
            if (!Validation.IsNumeric(txt_cti_port.Text))
            {
                Logs_MessageBox.Show("Listenするポート番号が数値ではありません。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                select_gamen("接続設定");
                lst_selector.SelectedItem = "接続設定";
                txt_cti_port.Focus();
                return false;
            }
            // Only a lower bound of 1000 is enforced: "999" is rejected and "1000" is accepted.
            if (int.Parse(txt_cti_port.Text) < 1000)
            {
                Logs_MessageBox.Show("Listenするポート番号には1000以上の数値を入力してください。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                select_gamen("接続設定");
                lst_selector.SelectedItem = "接続設定";
                txt_cti_port.Focus();
                return false;
            }

            // ブロック1
            if (rbtn_onsei.Checked)
            {
                // These checks apply only when rbtn_onsei is selected, and every failure goes to
                // the "着信時の通知方法" page. As the messages state, the fields form two sets, one for
                // callers whose number is registered and one for unregistered callers. Each set
                // has a play count and wording.
                if (string.IsNullOrEmpty(txt_tou_saisei_kaisu.Text))
                {
                    Logs_MessageBox.Show("電話番号が登録済み時の再生回数が未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    select_gamen("着信時の通知方法");
                    lst_selector.SelectedItem = "着信時の通知方法";
                    txt_tou_saisei_kaisu.Focus();
                    return false;
                }
                // The registered-number play count only has to satisfy Validation.IsNumeric. It is
                // not parsed or range-checked in this method.
                if (!Validation.IsNumeric(txt_tou_saisei_kaisu.Text))
                {
                    Logs_MessageBox.Show("電話番号が登録済み時の再生回数が数値ではありません。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    select_gamen("着信時の通知方法");
                    lst_selector.SelectedItem = "着信時の通知方法";
                    txt_tou_saisei_kaisu.Focus();
                    return false;
                }
                // The registered case needs one wording field, txt_tou_mongon1. The unregistered
                // case below needs two.
                if (string.IsNullOrEmpty(txt_tou_mongon1.Text))
                {
                    Logs_MessageBox.Show("電話番号が登録済み時の文言が未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    select_gamen("着信時の通知方法");
                    lst_selector.SelectedItem = "着信時の通知方法";
                    txt_tou_mongon1.Focus();
                    return false;
                }

                // Unregistered-number fields are reached only after all registered-number fields
                // pass. Their count goes through the same presence-then-numeric pair.
                if (string.IsNullOrEmpty(txt_mitou_saisei_kaisu.Text))
                {
                    Logs_MessageBox.Show("電話番号が未登録時の再生回数が未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    select_gamen("着信時の通知方法");
                    lst_selector.SelectedItem = "着信時の通知方法";
                    txt_mitou_saisei_kaisu.Focus();
                    return false;
                }
                // Same numeric rule as the registered count, reported with the unregistered
                // wording of the message.
                if (!Validation.IsNumeric(txt_mitou_saisei_kaisu.Text))
                {
                    Logs_MessageBox.Show("電話番号が未登録時の再生回数が数値ではありません。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    select_gamen("着信時の通知方法");
                    lst_selector.SelectedItem = "着信時の通知方法";
                    txt_mitou_saisei_kaisu.Focus();
                    return false;
                }
                // As its messages say, the unregistered wording is split into a first half and a
                // second half, and both halves must be non-empty. The first half is checked first.
                if (string.IsNullOrEmpty(txt_mitou_mongon1.Text))
                {
                    Logs_MessageBox.Show("電話番号が未登録時の文言前半が未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    select_gamen("着信時の通知方法");
                    lst_selector.SelectedItem = "着信時の通知方法";
                    txt_mitou_mongon1.Focus();
                    return false;
                }
                if (string.IsNullOrEmpty(txt_mitou_mongon2.Text))
                {
                    Logs_MessageBox.Show("電話番号が未登録時の文言後半が未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    select_gamen("着信時の通知方法");
                    lst_selector.SelectedItem = "着信時の通知方法";
                    txt_mitou_mongon2.Focus();
                    return false;
                }
            }

            // ブロック2
            if (rbtn_oto.Checked)
            {
                // When rbtn_oto is selected, a WAV file path is required. Only emptiness is
                // tested, not whether the path points to a file. This block is evaluated
                // separately from the rbtn_onsei block above, so the conditions of both blocks are
                // tested on every call.
                if (string.IsNullOrEmpty(txt_wav_fname.Text))
                {
                    Logs_MessageBox.Show("WAVファイルのパス名が未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    select_gamen("着信時の通知方法");
                    lst_selector.SelectedItem = "着信時の通知方法";
                    txt_wav_fname.Focus();
                    return false;
                }
            }

            // ブロック3
                if (string.IsNullOrEmpty(Txt_Name_1.Text))
            {
                // The three mail accounts are checked unconditionally, unlike most feature blocks,
                // so all three must be fully filled in before the form validates. Failures here
                // also set tabControl1.SelectedTab to the account's own tab, tab_mail_1 for this
                // first account, after focusing the control.
                Logs_MessageBox.Show("名前が未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                select_gamen("メールアカウント設定");
                lst_selector.SelectedItem = "メールアカウント設定";
                Txt_Name_1.Focus();
                tabControl1.SelectedTab = tab_mail_1;
                return false;
            }

            // The address is checked only for presence. Its syntax is not examined in this method.
            if (string.IsNullOrEmpty(Txt_MailAddress_1.Text))
            {
                Logs_MessageBox.Show("電子メールアドレスが未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                select_gamen("メールアカウント設定");
                lst_selector.SelectedItem = "メールアカウント設定";
                Txt_MailAddress_1.Focus();
                tabControl1.SelectedTab = tab_mail_1;
                return false;
            }

            // The receive server and the send server each need an address and a port, and each
            // address is checked before its port.
            if (string.IsNullOrEmpty(Txt_RecvMail_SvrAddr_1.Text))
            {
                Logs_MessageBox.Show("受信メールサーバーアドレスが未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                select_gamen("メールアカウント設定");
                lst_selector.SelectedItem = "メールアカウント設定";
                Txt_RecvMail_SvrAddr_1.Focus();
                tabControl1.SelectedTab = tab_mail_1;
                return false;
            }
            if (string.IsNullOrEmpty(Txt_RecvMail_SvrPort_1.Text))
            {
                Logs_MessageBox.Show("受信メールサーバーポート番号が未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                select_gamen("メールアカウント設定");
                lst_selector.SelectedItem = "メールアカウント設定";
                Txt_RecvMail_SvrPort_1.Focus();
                tabControl1.SelectedTab = tab_mail_1;
                return false;
            }

            if (string.IsNullOrEmpty(Txt_SendMail_SvrAddr_1.Text))
            {
                Logs_MessageBox.Show("送信メールサーバーアドレスが未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                select_gamen("メールアカウント設定");
                lst_selector.SelectedItem = "メールアカウント設定";
                Txt_SendMail_SvrAddr_1.Focus();
                tabControl1.SelectedTab = tab_mail_1;
                return false;
            }
            if (string.IsNullOrEmpty(Txt_SendMail_SvrPort_1.Text))
            {
                Logs_MessageBox.Show("送信メールサーバーポート番号が未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                select_gamen("メールアカウント設定");
                lst_selector.SelectedItem = "メールアカウント設定";
                Txt_SendMail_SvrPort_1.Focus();
                tabControl1.SelectedTab = tab_mail_1;
                return false;
            }
            // The polling interval passes three checks in turn: presence, Validation.IsNumeric,
            // then a positive value.
            if (string.IsNullOrEmpty(txt_receive_poring_1.Text))
            {
                Logs_MessageBox.Show("受信ポーリング間隔が未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                select_gamen("メールアカウント設定");
                lst_selector.SelectedItem = "メールアカウント設定";
                txt_receive_poring_1.Focus();
                tabControl1.SelectedTab = tab_mail_1;
                return false;
            }
            if (!Validation.IsNumeric(txt_receive_poring_1.Text))
            {
                Logs_MessageBox.Show("受信ポーリング間隔が数値ではありません。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                select_gamen("メールアカウント設定");
                lst_selector.SelectedItem = "メールアカウント設定";
                txt_receive_poring_1.Focus();
                tabControl1.SelectedTab = tab_mail_1;
                return false;
            }
            else
            {
                // After IsNumeric passes, the text is parsed with int.TryParse and a value of zero
                // or less is rejected: "0" fails and "1" passes. If TryParse returns false, the
                // value comparison is skipped and checking moves on to the account name.
                if (int.TryParse(txt_receive_poring_1.Text, out int po_1))
                {
                    if (po_1 <= 0)
                    {
                        Logs_MessageBox.Show("受信ポーリング間隔は１以上の数値を入力してください。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        select_gamen("メールアカウント設定");
                        lst_selector.SelectedItem = "メールアカウント設定";
                        txt_receive_poring_1.Focus();
                        tabControl1.SelectedTab = tab_mail_1;
                        return false;
                    }
                }
            }
            // Account name and password close out the first account. Only after both pass does
            // checking move to the second account.
            if (string.IsNullOrEmpty(Txt_Account_1.Text))
            {
                Logs_MessageBox.Show("アカウント名が未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                select_gamen("メールアカウント設定");
                lst_selector.SelectedItem = "メールアカウント設定";
                Txt_Account_1.Focus();
                tabControl1.SelectedTab = tab_mail_1;
                return false;
            }
            if (string.IsNullOrEmpty(Txt_MPasswd_1.Text))
            {
                Logs_MessageBox.Show("パスワードが未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                select_gamen("メールアカウント設定");
                lst_selector.SelectedItem = "メールアカウント設定";
                Txt_MPasswd_1.Focus();
                tabControl1.SelectedTab = tab_mail_1;
                return false;
            }

            // ブロック4
            if (string.IsNullOrEmpty(Txt_Name_2.Text))
            {
                // The second account repeats the first account's checks in the same order, but
                // every failure selects tab_mail_2. The messages are the same as for account 1, so
                // the selected tab is what shows the user which account is at fault.
                Logs_MessageBox.Show("名前が未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                select_gamen("メールアカウント設定");
                lst_selector.SelectedItem = "メールアカウント設定";
                Txt_Name_2.Focus();
                tabControl1.SelectedTab = tab_mail_2;
                return false;
            }

            if (string.IsNullOrEmpty(Txt_MailAddress_2.Text))
            {
                Logs_MessageBox.Show("電子メールアドレスが未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                select_gamen("メールアカウント設定");
                lst_selector.SelectedItem = "メールアカウント設定";
                Txt_MailAddress_2.Focus();
                tabControl1.SelectedTab = tab_mail_2;
                return false;
            }

            if (string.IsNullOrEmpty(Txt_RecvMail_SvrAddr_2.Text))
            {
                Logs_MessageBox.Show("受信メールサーバーアドレスが未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                select_gamen("メールアカウント設定");
                lst_selector.SelectedItem = "メールアカウント設定";
                Txt_RecvMail_SvrAddr_2.Focus();
                tabControl1.SelectedTab = tab_mail_2;
                return false;
            }
            if (string.IsNullOrEmpty(Txt_RecvMail_SvrPort_2.Text))
            {
                Logs_MessageBox.Show("受信メールサーバーポート番号が未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                select_gamen("メールアカウント設定");
                lst_selector.SelectedItem = "メールアカウント設定";
                Txt_RecvMail_SvrPort_2.Focus();
                tabControl1.SelectedTab = tab_mail_2;
                return false;
            }

            if (string.IsNullOrEmpty(Txt_SendMail_SvrAddr_2.Text))
            {
                Logs_MessageBox.Show("送信メールサーバーアドレスが未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                select_gamen("メールアカウント設定");
                lst_selector.SelectedItem = "メールアカウント設定";
                Txt_SendMail_SvrAddr_2.Focus();
                tabControl1.SelectedTab = tab_mail_2;
                return false;
            }
            if (string.IsNullOrEmpty(Txt_SendMail_SvrPort_2.Text))
            {
                Logs_MessageBox.Show("送信メールサーバーポート番号が未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                select_gamen("メールアカウント設定");
                lst_selector.SelectedItem = "メールアカウント設定";
                Txt_SendMail_SvrPort_2.Focus();
                tabControl1.SelectedTab = tab_mail_2;
                return false;
            }
            // Same three-stage polling check as account 1, reported on tab_mail_2.
            if (string.IsNullOrEmpty(txt_receive_poring_2.Text))
            {
                Logs_MessageBox.Show("受信ポーリング間隔が未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                select_gamen("メールアカウント設定");
                lst_selector.SelectedItem = "メールアカウント設定";
                txt_receive_poring_2.Focus();
                tabControl1.SelectedTab = tab_mail_2;
                return false;
            }
            if (!Validation.IsNumeric(txt_receive_poring_2.Text))
            {
                Logs_MessageBox.Show("受信ポーリング間隔が数値ではありません。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                select_gamen("メールアカウント設定");
                lst_selector.SelectedItem = "メールアカウント設定";
                txt_receive_poring_2.Focus();
                tabControl1.SelectedTab = tab_mail_2;
                return false;
            }
            else
            {
                // Same positive-value rule as account 1: "0" stops validation on tab_mail_2, and
                // "1" passes.
                if (int.TryParse(txt_receive_poring_2.Text, out int po_2))
                {
                    if (po_2 <= 0)
                    {
                        Logs_MessageBox.Show("受信ポーリング間隔は１以上の数値を入力してください。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        select_gamen("メールアカウント設定");
                        lst_selector.SelectedItem = "メールアカウント設定";
                        txt_receive_poring_2.Focus();
                        tabControl1.SelectedTab = tab_mail_2;
                        return false;
                    }
                }
            }

            if (string.IsNullOrEmpty(Txt_Account_2.Text))
            {
                Logs_MessageBox.Show("アカウント名が未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                select_gamen("メールアカウント設定");
                lst_selector.SelectedItem = "メールアカウント設定";
                Txt_Account_2.Focus();
                tabControl1.SelectedTab = tab_mail_2;
                return false;
            }

            if (string.IsNullOrEmpty(Txt_MPasswd_2.Text))
            {
                Logs_MessageBox.Show("パスワードが未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                select_gamen("メールアカウント設定");
                lst_selector.SelectedItem = "メールアカウント設定";
                Txt_MPasswd_2.Focus();
                tabControl1.SelectedTab = tab_mail_2;
                return false;
            }

            // ブロック5
            if (string.IsNullOrEmpty(Txt_Name_3.Text))
            {
                // The third account uses the same sequence and messages, with tab_mail_3 selected
                // on every failure.
                Logs_MessageBox.Show("名前が未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                select_gamen("メールアカウント設定");
                lst_selector.SelectedItem = "メールアカウント設定";
                Txt_Name_3.Focus();
                tabControl1.SelectedTab = tab_mail_3;
                return false;
            }

            if (string.IsNullOrEmpty(Txt_MailAddress_3.Text))
            {
                Logs_MessageBox.Show("電子メールアドレスが未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                select_gamen("メールアカウント設定");
                lst_selector.SelectedItem = "メールアカウント設定";
                Txt_MailAddress_3.Focus();
                tabControl1.SelectedTab = tab_mail_3;
                return false;
            }

            if (string.IsNullOrEmpty(Txt_RecvMail_SvrAddr_3.Text))
            {
                Logs_MessageBox.Show("受信メールサーバーアドレスが未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                select_gamen("メールアカウント設定");
                lst_selector.SelectedItem = "メールアカウント設定";
                Txt_RecvMail_SvrAddr_3.Focus();
                tabControl1.SelectedTab = tab_mail_3;
                return false;
            }

            if (string.IsNullOrEmpty(Txt_RecvMail_SvrPort_3.Text))
            {
                Logs_MessageBox.Show("受信メールサーバーポート番号が未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                select_gamen("メールアカウント設定");
                lst_selector.SelectedItem = "メールアカウント設定";
                Txt_RecvMail_SvrPort_3.Focus();
                tabControl1.SelectedTab = tab_mail_3;
                return false;
            }

            if (string.IsNullOrEmpty(Txt_SendMail_SvrAddr_3.Text))
            {
                Logs_MessageBox.Show("送信メールサーバーアドレスが未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                select_gamen("メールアカウント設定");
                lst_selector.SelectedItem = "メールアカウント設定";
                Txt_SendMail_SvrAddr_3.Focus();
                tabControl1.SelectedTab = tab_mail_3;
                return false;
            }

            if (string.IsNullOrEmpty(Txt_SendMail_SvrPort_3.Text))
            {
                Logs_MessageBox.Show("送信メールサーバーポート番号が未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                select_gamen("メールアカウント設定");
                lst_selector.SelectedItem = "メールアカウント設定";
                Txt_SendMail_SvrPort_3.Focus();
                tabControl1.SelectedTab = tab_mail_3;
                return false;
            }

            if (string.IsNullOrEmpty(txt_receive_poring_3.Text))
            {
                Logs_MessageBox.Show("受信ポーリング間隔が未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                select_gamen("メールアカウント設定");
                lst_selector.SelectedItem = "メールアカウント設定";
                txt_receive_poring_3.Focus();
                tabControl1.SelectedTab = tab_mail_3;
                return false;
            }
            if (!Validation.IsNumeric(txt_receive_poring_3.Text))
            {
                Logs_MessageBox.Show("受信ポーリング間隔が数値ではありません。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                select_gamen("メールアカウント設定");
                lst_selector.SelectedItem = "メールアカウント設定";
                txt_receive_poring_3.Focus();
                tabControl1.SelectedTab = tab_mail_3;
                return false;
            }
            else
            {
                // Zero or less is rejected here too, and a value that TryParse cannot read skips
                // this comparison.
                if (int.TryParse(txt_receive_poring_3.Text, out int po_3))
                {
                    if (po_3 <= 0)
                    {
                        Logs_MessageBox.Show("受信ポーリング間隔は１以上の数値を入力してください。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        select_gamen("メールアカウント設定");
                        lst_selector.SelectedItem = "メールアカウント設定";
                        txt_receive_poring_3.Focus();
                        tabControl1.SelectedTab = tab_mail_3;
                        return false;
                    }
                }
            }

            if (string.IsNullOrEmpty(Txt_Account_3.Text))
            {
                Logs_MessageBox.Show("アカウント名が未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                select_gamen("メールアカウント設定");
                lst_selector.SelectedItem = "メールアカウント設定";
                Txt_Account_3.Focus();
                tabControl1.SelectedTab = tab_mail_3;
                return false;
            }

            // Passing this password check means all three accounts are complete. Every later check
            // depends on a feature switch or on the automatic transfer box.
            if (string.IsNullOrEmpty(Txt_MPasswd_3.Text))
            {
                Logs_MessageBox.Show("パスワードが未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                select_gamen("メールアカウント設定");
                lst_selector.SelectedItem = "メールアカウント設定";
                Txt_MPasswd_3.Focus();
                tabControl1.SelectedTab = tab_mail_3;
                return false;
            }

            // ブロック6
            if (chk_mail_1.Checked)
            {
                // Each of the three notification addresses is required only when its own checkbox,
                // chk_mail_1 to chk_mail_3, is checked. The boxes are independent, so checking box
                // 2 alone demands only address 2. Failures go to the "着信時・FAX送受信時メール通知" page.
                if (string.IsNullOrEmpty(Txt_tsuuchisakiMailAddr_1.Text))
                {
                    Logs_MessageBox.Show("通知先メールアドレス1が未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    select_gamen("着信時・FAX送受信時メール通知");
                    lst_selector.SelectedItem = "着信時・FAX送受信時メール通知";
                    Txt_tsuuchisakiMailAddr_1.Focus();
                    return false;
                }
            }

            // Address 2 is checked only after address 1 has passed or was not enabled.
            if (chk_mail_2.Checked)
            {
                if (string.IsNullOrEmpty(Txt_tsuuchisakiMailAddr_2.Text))
                {
                    Logs_MessageBox.Show("通知先メールアドレス2が未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    select_gamen("着信時・FAX送受信時メール通知");
                    lst_selector.SelectedItem = "着信時・FAX送受信時メール通知";
                    Txt_tsuuchisakiMailAddr_2.Focus();
                    return false;
                }
            }
            if (chk_mail_3.Checked)
            {
                if (string.IsNullOrEmpty(Txt_tsuuchisakiMailAddr_3.Text))
                {
                    Logs_MessageBox.Show("通知先メールアドレス3が未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    select_gamen("着信時・FAX送受信時メール通知");
                    lst_selector.SelectedItem = "着信時・FAX送受信時メール通知";
                    Txt_tsuuchisakiMailAddr_3.Focus();
                    return false;
                }
            }
            // The shared mail settings apply when at least one notification address is enabled.
            // With all three boxes unchecked, the subjects and radio choices below are not
            // examined at all.
            if (chk_mail_1.Checked || chk_mail_2.Checked || chk_mail_3.Checked)
            {

                // Two subjects are required, one for incoming calls and one for FAX, as the
                // messages state. The call subject is checked first.
                if (string.IsNullOrEmpty(txt_mail_title.Text))
                {
                    Logs_MessageBox.Show("メールのタイトル（件名）（着信）が未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    select_gamen("着信時・FAX送受信時メール通知");
                    lst_selector.SelectedItem = "着信時・FAX送受信時メール通知";
                    txt_mail_title.Focus();
                    return false;
                }

                if (string.IsNullOrEmpty(txt_fax_title.Text))
                {
                    Logs_MessageBox.Show("メールのタイトル（件名）（FAX）が未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    select_gamen("着信時・FAX送受信時メール通知");
                    lst_selector.SelectedItem = "着信時・FAX送受信時メール通知";
                    txt_fax_title.Focus();
                    return false;
                }

                // At least one of the two call-notification radio buttons must be checked. If
                // neither is, focus goes to rbtn_tsuuchi_all.
                if (!rbtn_tsuuchi_all.Checked && !rbtn_tsuuchi_kokyaku.Checked)
                {
                    Logs_MessageBox.Show("着信のお知らせが未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    select_gamen("着信時・FAX送受信時メール通知");
                    lst_selector.SelectedItem = "着信時・FAX送受信時メール通知";
                    rbtn_tsuuchi_all.Focus();
                    return false;
                }

                // Likewise, one of rbtn_tsuuchi_fax_TXRX, rbtn_tsuuchi_fax_RX and
                // rbtn_tsuuchi_fax_TX must be checked, and on failure the first of them gets
                // focus.
                if (!rbtn_tsuuchi_fax_TXRX.Checked && !rbtn_tsuuchi_fax_RX.Checked && !rbtn_tsuuchi_fax_TX.Checked)
                {
                    Logs_MessageBox.Show("ＦＡＸ送受信のお知らせが未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    select_gamen("着信時・FAX送受信時メール通知");
                    lst_selector.SelectedItem = "着信時・FAX送受信時メール通知";
                    rbtn_tsuuchi_fax_TXRX.Focus();
                    return false;
                }
            }

            // ブロック7
            if (chk_web_1.Checked)
            {
                // Up to five search sites are enabled one by one through chk_web_1 to chk_web_5.
                // An enabled site needs both a site name and a URL string, with the name checked
                // first, and a disabled site is ignored whatever its fields hold. Failures go to
                // the "電話番号検索サイト" page. Only presence is tested, not the form of the URL string.
                if (string.IsNullOrEmpty(txt_site_1.Text))
                {
                    Logs_MessageBox.Show("サイト名1が未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    select_gamen("電話番号検索サイト");
                    lst_selector.SelectedItem = "電話番号検索サイト";
                    txt_site_1.Focus();
                    return false;
                }
                if (string.IsNullOrEmpty(txt_url_1.Text))
                {
                    Logs_MessageBox.Show("URL文字列1が未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    select_gamen("電話番号検索サイト");
                    lst_selector.SelectedItem = "電話番号検索サイト";
                    txt_url_1.Focus();
                    return false;
                }
            }

            // Site 2 follows the same name-then-URL rule, independent of whether site 1 is
            // enabled.
            if (chk_web_2.Checked)
            {
                if (string.IsNullOrEmpty(txt_site_2.Text))
                {
                    Logs_MessageBox.Show("サイト名2が未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    select_gamen("電話番号検索サイト");
                    lst_selector.SelectedItem = "電話番号検索サイト";
                    txt_site_2.Focus();
                    return false;
                }
                if (string.IsNullOrEmpty(txt_url_2.Text))
                {
                    Logs_MessageBox.Show("URL文字列2が未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    select_gamen("電話番号検索サイト");
                    lst_selector.SelectedItem = "電話番号検索サイト";
                    txt_url_2.Focus();
                    return false;
                }
            }
            // Site 3, same rule. A later site is reached only if every earlier enabled site
            // passed.
            if (chk_web_3.Checked)
            {
                if (string.IsNullOrEmpty(txt_site_3.Text))
                {
                    Logs_MessageBox.Show("サイト名3が未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    select_gamen("電話番号検索サイト");
                    lst_selector.SelectedItem = "電話番号検索サイト";
                    txt_site_3.Focus();
                    return false;
                }
                if (string.IsNullOrEmpty(txt_url_3.Text))
                {
                    Logs_MessageBox.Show("URL文字列3が未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    select_gamen("電話番号検索サイト");
                    lst_selector.SelectedItem = "電話番号検索サイト";
                    txt_url_3.Focus();
                    return false;
                }
            }
            // Site 4, same rule, focusing txt_site_4 or txt_url_4 on failure.
            if (chk_web_4.Checked)
            {
                if (string.IsNullOrEmpty(txt_site_4.Text))
                {
                    Logs_MessageBox.Show("サイト名4が未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    select_gamen("電話番号検索サイト");
                    lst_selector.SelectedItem = "電話番号検索サイト";
                    txt_site_4.Focus();
                    return false;
                }
                if (string.IsNullOrEmpty(txt_url_4.Text))
                {
                    Logs_MessageBox.Show("URL文字列4が未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    select_gamen("電話番号検索サイト");
                    lst_selector.SelectedItem = "電話番号検索サイト";
                    txt_url_4.Focus();
                    return false;
                }
            }
            // Site 5 is the last search-site check, and passing it moves on to the mail-to-FAX
            // block.
            if (chk_web_5.Checked)
            {
                if (string.IsNullOrEmpty(txt_site_5.Text))
                {
                    Logs_MessageBox.Show("サイト名5が未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    select_gamen("電話番号検索サイト");
                    lst_selector.SelectedItem = "電話番号検索サイト";
                    txt_site_5.Focus();
                    return false;
                }
                if (string.IsNullOrEmpty(txt_url_5.Text))
                {
                    Logs_MessageBox.Show("URL文字列5が未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    select_gamen("電話番号検索サイト");
                    lst_selector.SelectedItem = "電話番号検索サイト";
                    txt_url_5.Focus();
                    return false;
                }
            }

            // ブロック9
            if (chk_mail_to_fax.Checked)
            {
                // Mail-to-FAX settings are checked only when chk_mail_to_fax is on, and every
                // failure reports on the "メールtoFAX設定" page. Failures here set
                // m2f_tabControl.SelectedTab before calling Focus: tabPage1 for the account fields
                // and tabPage2 for the address list further down.
                if (string.IsNullOrEmpty(m2f_Txt_Name.Text))
                {
                    Logs_MessageBox.Show("名前が未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    select_gamen("メールtoFAX設定");
                    lst_selector.SelectedItem = "メールtoFAX設定";
                    m2f_tabControl.SelectedTab = tabPage1;
                    m2f_Txt_Name.Focus();
                    return false;
                }

                if (string.IsNullOrEmpty(m2f_Txt_MailAddress.Text))
                {
                    Logs_MessageBox.Show("電子メールアドレスが未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    select_gamen("メールtoFAX設定");
                    lst_selector.SelectedItem = "メールtoFAX設定";
                    m2f_tabControl.SelectedTab = tabPage1;
                    m2f_Txt_MailAddress.Focus();
                    return false;
                }

                // This account has no send server checks; only the receive server address and port
                // are required.
                if (string.IsNullOrEmpty(m2f_Txt_RecvMail_SvrAddr.Text))
                {
                    Logs_MessageBox.Show("受信メールサーバーアドレスが未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    select_gamen("メールtoFAX設定");
                    lst_selector.SelectedItem = "メールtoFAX設定";
                    m2f_tabControl.SelectedTab = tabPage1;
                    m2f_Txt_RecvMail_SvrAddr.Focus();
                    return false;
                }

                if (string.IsNullOrEmpty(m2f_Txt_RecvMail_SvrPort.Text))
                {
                    Logs_MessageBox.Show("受信メールサーバーポート番号が未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    select_gamen("メールtoFAX設定");
                    lst_selector.SelectedItem = "メールtoFAX設定";
                    m2f_tabControl.SelectedTab = tabPage1;
                    m2f_Txt_RecvMail_SvrPort.Focus();
                    return false;
                }

                // The polling interval follows the same presence, numeric and positive-value
                // sequence as the three mail accounts.
                if (string.IsNullOrEmpty(m2f_txt_receive_poring.Text))
                {
                    Logs_MessageBox.Show("受信ポーリング間隔が未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    select_gamen("メールtoFAX設定");
                    lst_selector.SelectedItem = "メールtoFAX設定";
                    m2f_tabControl.SelectedTab = tabPage1;
                    m2f_txt_receive_poring.Focus();
                    return false;
                }
                if (!Validation.IsNumeric(m2f_txt_receive_poring.Text))
                {
                    Logs_MessageBox.Show("受信ポーリング間隔が数値ではありません。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    select_gamen("メールtoFAX設定");
                    lst_selector.SelectedItem = "メールtoFAX設定";
                    m2f_tabControl.SelectedTab = tabPage1;
                    m2f_txt_receive_poring.Focus();
                    return false;
                }
                else
                {
                    // A parsed value of zero or less is rejected: "0" fails and "1" passes. Text
                    // that TryParse cannot read skips this comparison.
                    if (int.TryParse(m2f_txt_receive_poring.Text, out int po_f))
                    {
                        if (po_f <= 0)
                        {
                            Logs_MessageBox.Show("受信ポーリング間隔は１以上の数値を入力してください。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            select_gamen("メールtoFAX設定");
                            lst_selector.SelectedItem = "メールtoFAX設定";
                            m2f_tabControl.SelectedTab = tabPage1;
                            m2f_txt_receive_poring.Focus();
                            return false;
                        }
                    }
                }
                // Account name and password are the last required fields on tabPage1.
                if (string.IsNullOrEmpty(m2f_Txt_Account.Text))
                {
                    Logs_MessageBox.Show("アカウント名が未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    select_gamen("メールtoFAX設定");
                    lst_selector.SelectedItem = "メールtoFAX設定";
                    m2f_tabControl.SelectedTab = tabPage1;
                    m2f_Txt_Account.Focus();
                    return false;
                }

                if (string.IsNullOrEmpty(m2f_Txt_MPasswd.Text))
                {
                    Logs_MessageBox.Show("パスワードが未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    select_gamen("メールtoFAX設定");
                    lst_selector.SelectedItem = "メールtoFAX設定";
                    m2f_tabControl.SelectedTab = tabPage1;
                    m2f_Txt_MPasswd.Focus();
                    return false;
                }
                // The address list is checked only when m2f_rbtn_tokutei_nomi is selected. Each of
                // the ten addresses is required only when its own checkbox is on. They are checked
                // in order from 1 to 10, so the lowest-numbered enabled address that is empty is
                // reported first. With the radio button selected but no boxes checked, this part
                // passes.
                if (m2f_rbtn_tokutei_nomi.Checked)
                {
                    if (m2f_chk_maddr1.Checked)
                    {
                        if (string.IsNullOrEmpty(m2f_txt_maddr1.Text))
                        {
                            Logs_MessageBox.Show("メールアドレス1が未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            select_gamen("メールtoFAX設定");
                            lst_selector.SelectedItem = "メールtoFAX設定";
                            m2f_tabControl.SelectedTab = tabPage2;
                            m2f_txt_maddr1.Focus();
                            return false;
                        }
                    }
                    // Address 2, same rule. tabPage2 is selected before focusing the text box.
                    if (m2f_chk_maddr2.Checked)
                    {
                        if (string.IsNullOrEmpty(m2f_txt_maddr2.Text))
                        {
                            Logs_MessageBox.Show("メールアドレス2が未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            select_gamen("メールtoFAX設定");
                            lst_selector.SelectedItem = "メールtoFAX設定";
                            m2f_tabControl.SelectedTab = tabPage2;
                            m2f_txt_maddr2.Focus();
                            return false;
                        }
                    }
                    if (m2f_chk_maddr3.Checked)
                    {
                        if (string.IsNullOrEmpty(m2f_txt_maddr3.Text))
                        {
                            Logs_MessageBox.Show("メールアドレス3が未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            select_gamen("メールtoFAX設定");
                            lst_selector.SelectedItem = "メールtoFAX設定";
                            m2f_tabControl.SelectedTab = tabPage2;
                            m2f_txt_maddr3.Focus();
                            return false;
                        }
                    }
                    if (m2f_chk_maddr4.Checked)
                    {
                        if (string.IsNullOrEmpty(m2f_txt_maddr4.Text))
                        {
                            Logs_MessageBox.Show("メールアドレス4が未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            select_gamen("メールtoFAX設定");
                            lst_selector.SelectedItem = "メールtoFAX設定";
                            m2f_tabControl.SelectedTab = tabPage2;
                            m2f_txt_maddr4.Focus();
                            return false;
                        }
                    }
                    // Address 5, same rule. Its box is independent of boxes 1 to 4.
                    if (m2f_chk_maddr5.Checked)
                    {
                        if (string.IsNullOrEmpty(m2f_txt_maddr5.Text))
                        {
                            Logs_MessageBox.Show("メールアドレス5が未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            select_gamen("メールtoFAX設定");
                            lst_selector.SelectedItem = "メールtoFAX設定";
                            m2f_tabControl.SelectedTab = tabPage2;
                            m2f_txt_maddr5.Focus();
                            return false;
                        }
                    }
                    if (m2f_chk_maddr6.Checked)
                    {
                        if (string.IsNullOrEmpty(m2f_txt_maddr6.Text))
                        {
                            Logs_MessageBox.Show("メールアドレス6が未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            select_gamen("メールtoFAX設定");
                            lst_selector.SelectedItem = "メールtoFAX設定";
                            m2f_tabControl.SelectedTab = tabPage2;
                            m2f_txt_maddr6.Focus();
                            return false;
                        }
                    }
                    if (m2f_chk_maddr7.Checked)
                    {
                        if (string.IsNullOrEmpty(m2f_txt_maddr7.Text))
                        {
                            Logs_MessageBox.Show("メールアドレス7が未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            select_gamen("メールtoFAX設定");
                            lst_selector.SelectedItem = "メールtoFAX設定";
                            m2f_tabControl.SelectedTab = tabPage2;
                            m2f_txt_maddr7.Focus();
                            return false;
                        }
                    }
                    if (m2f_chk_maddr8.Checked)
                    {
                        if (string.IsNullOrEmpty(m2f_txt_maddr8.Text))
                        {
                            Logs_MessageBox.Show("メールアドレス8が未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            select_gamen("メールtoFAX設定");
                            lst_selector.SelectedItem = "メールtoFAX設定";
                            m2f_tabControl.SelectedTab = tabPage2;
                            m2f_txt_maddr8.Focus();
                            return false;
                        }
                    }
                    if (m2f_chk_maddr9.Checked)
                    {
                        if (string.IsNullOrEmpty(m2f_txt_maddr9.Text))
                        {
                            Logs_MessageBox.Show("メールアドレス9が未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            select_gamen("メールtoFAX設定");
                            lst_selector.SelectedItem = "メールtoFAX設定";
                            m2f_tabControl.SelectedTab = tabPage2;
                            m2f_txt_maddr9.Focus();
                            return false;
                        }
                    }
                    // Address 10 is the last in the list. Passing it ends the mail-to-FAX block.
                    if (m2f_chk_maddr10.Checked)
                    {
                        if (string.IsNullOrEmpty(m2f_txt_maddr10.Text))
                        {
                            Logs_MessageBox.Show("メールアドレス10が未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            select_gamen("メールtoFAX設定");
                            lst_selector.SelectedItem = "メールtoFAX設定";
                            m2f_tabControl.SelectedTab = tabPage2;
                            m2f_txt_maddr10.Focus();
                            return false;
                        }
                    }
                }
            }
            // ブロック10
            if (rbtn_onsei_gousei.Checked)
            {
                // When rbtn_onsei_gousei is selected, the guidance wording used for speech
                // synthesis, as the message calls it, must be filled in. Failures go to the
                // "自動応答・自動転送設定" page.
                if (string.IsNullOrEmpty(txt_onsei_mongon.Text))
                {
                    Logs_MessageBox.Show("音声合成ガイダンス文言が未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    select_gamen("自動応答・自動転送設定");
                    lst_selector.SelectedItem = "自動応答・自動転送設定";
                    txt_onsei_mongon.Focus();
                    return false;
                }
            }

            // When rbtn_onsei_file is selected, an empty path sends focus to btn_onsei_wav_select,
            // not to txt_onsei_wav_fname.
            if (rbtn_onsei_file.Checked)
            {
                if (string.IsNullOrEmpty(txt_onsei_wav_fname.Text))
                {
                    Logs_MessageBox.Show("音声ファイルが未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    select_gamen("自動応答・自動転送設定");
                    lst_selector.SelectedItem = "自動応答・自動転送設定";
                    btn_onsei_wav_select.Focus();
                    return false;
                }
            }
            // The transfer target is required only when chk_jidou_tensou is both checked and
            // enabled. A box that is checked but disabled skips this check.
            if (chk_jidou_tensou.Checked && chk_jidou_tensou.Enabled)
            {
                if (string.IsNullOrEmpty(txt_tensousaki_sip_addr.Text))
                {
                    Logs_MessageBox.Show("転送先SIPアドレスが未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    select_gamen("自動応答・自動転送設定");
                    lst_selector.SelectedItem = "自動応答・自動転送設定";
                    txt_tensousaki_sip_addr.Focus();
                    return false;
                }
            }

            // ブロック11
            if (chk_line_1.Checked)
            {
                // LINE notification mirrors the mail notification block. Each access token, 1 to
                // 3, is required only when its checkbox is on, and failures go to the
                // "着信時・FAX送受信時LINE通知" page.
                if (string.IsNullOrEmpty(txt_line_access_token_1.Text))
                {
                    Logs_MessageBox.Show("通知先LINEアクセストークン1が未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    select_gamen("着信時・FAX送受信時LINE通知");
                    lst_selector.SelectedItem = "着信時・FAX送受信時LINE通知";
                    txt_line_access_token_1.Focus();
                    return false;
                }
            }

            if (chk_line_2.Checked)
            {
                if (string.IsNullOrEmpty(txt_line_access_token_2.Text))
                {
                    Logs_MessageBox.Show("通知先LINEアクセストークン2が未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    select_gamen("着信時・FAX送受信時LINE通知");
                    lst_selector.SelectedItem = "着信時・FAX送受信時LINE通知";
                    txt_line_access_token_2.Focus();
                    return false;
                }
            }
            if (chk_line_3.Checked)
            {
                if (string.IsNullOrEmpty(txt_line_access_token_3.Text))
                {
                    Logs_MessageBox.Show("通知先LINEアクセストークン3が未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    select_gamen("着信時・FAX送受信時LINE通知");
                    lst_selector.SelectedItem = "着信時・FAX送受信時LINE通知";
                    txt_line_access_token_3.Focus();
                    return false;
                }
            }
            // Shared LINE settings are checked only if at least one LINE target is enabled. With
            // all three boxes unchecked, control goes straight to the final return.
            if (chk_line_1.Checked || chk_line_2.Checked || chk_line_3.Checked)
            {
                // As with mail, two subjects are required, for incoming calls and for FAX, and the
                // call subject is checked first.
                if (string.IsNullOrEmpty(txt_line_title.Text))
                {
                    Logs_MessageBox.Show("タイトル（件名）（着信）が未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    select_gamen("着信時・FAX送受信時LINE通知");
                    lst_selector.SelectedItem = "着信時・FAX送受信時LINE通知";
                    txt_line_title.Focus();
                    return false;
                }

                if (string.IsNullOrEmpty(txt_line_fax_title.Text))
                {
                    Logs_MessageBox.Show("タイトル（件名）（FAX）が未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    select_gamen("着信時・FAX送受信時LINE通知");
                    lst_selector.SelectedItem = "着信時・FAX送受信時LINE通知";
                    txt_line_fax_title.Focus();
                    return false;
                }

                // One of rbtn_line_tsuuchi_all and rbtn_line_tsuuchi_kokyaku must be checked.
                // These are separate controls from the mail block's radio buttons, so each block's
                // choice is validated on its own.
                if (!rbtn_line_tsuuchi_all.Checked && !rbtn_line_tsuuchi_kokyaku.Checked)
                {
                    Logs_MessageBox.Show("着信のお知らせが未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    select_gamen("着信時・FAX送受信時LINE通知");
                    lst_selector.SelectedItem = "着信時・FAX送受信時LINE通知";
                    rbtn_line_tsuuchi_all.Focus();
                    return false;
                }

                // One of the three LINE FAX radio buttons must be checked. On failure, focus goes
                // to rbtn_line_tsuuchi_fax_TXRX.
                if (!rbtn_line_tsuuchi_fax_TXRX.Checked && !rbtn_line_tsuuchi_fax_RX.Checked && !rbtn_line_tsuuchi_fax_TX.Checked)
                {
                    Logs_MessageBox.Show("ＦＡＸ送受信のお知らせが未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    select_gamen("着信時・FAX送受信時LINE通知");
                    lst_selector.SelectedItem = "着信時・FAX送受信時LINE通知";
                    rbtn_line_tsuuchi_fax_TXRX.Focus();
                    return false;
                }
            }

            // Reached only when no check above returned, so true means every applicable rule held
            // for the control values at the time of the call. No control, page or tab is changed
            // on this path.
            return true;
        }
    }
}
