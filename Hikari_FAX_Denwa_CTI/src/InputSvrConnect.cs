using System;
using System.Net;
using System.Windows.Forms;

namespace Hikari_FAX_Denwa_CTI
{
    public partial class InputSvrConnect : Form
    {
        // OKボタンで閉じた場合のみ true
        public bool ok_flag = false;

        public InputSvrConnect()
        {
            InitializeComponent();
        }

        private void InputSvrConnect_Load(object sender, EventArgs e)
        {
            ok_flag = false;

            txt_ip_addr.Text = Properties.Settings.Default.svr_copy_ip_addr;
            txt_sc_port.Text = Properties.Settings.Default.svr_copy_sc_port;
            if (string.IsNullOrEmpty(txt_sc_port.Text))
            {
                txt_sc_port.Text = "55315";
            }
            txt_cti_port.Text = Properties.Settings.Default.svr_copy_cti_port;

            chk_popup.Checked = (Properties.Settings.Default.chk_popup == "1");
            chk_tyakushin.Checked = (Properties.Settings.Default.chk_tyakushin == "1");
            chk_telno_kensaku.Checked = (Properties.Settings.Default.chk_telno_kensaku == "1");
            chk_mail_account.Checked = (Properties.Settings.Default.chk_mail_account == "1");
            chk_tyakushin_mail.Checked = (Properties.Settings.Default.chk_tyakushin_mail == "1");
            chk_mail_to_fax_copyflag.Checked = (Properties.Settings.Default.chk_mail_to_fax_copyflag == "1");
            chk_tyakushin_line.Checked = (Properties.Settings.Default.chk_tyakushin_line == "1");
        }

        private void btn_ok_Click(object sender, EventArgs e)
        {
            IPAddress ip;
            if (string.IsNullOrEmpty(txt_ip_addr.Text) || !IPAddress.TryParse(txt_ip_addr.Text, out ip))
            {
                Logs_MessageBox.Show("CTIサーバーのIPアドレスを正しく入力してください。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txt_ip_addr.Focus();
                return;
            }
            if (string.IsNullOrEmpty(txt_sc_port.Text) || !Validation.IsNumeric(txt_sc_port.Text))
            {
                Logs_MessageBox.Show("スマートコネクトのポート番号を数値で入力してください。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txt_sc_port.Focus();
                return;
            }
            if (string.IsNullOrEmpty(txt_cti_port.Text) || !Validation.IsNumeric(txt_cti_port.Text))
            {
                Logs_MessageBox.Show("CTIサーバーのポート番号を数値で入力してください。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txt_cti_port.Focus();
                return;
            }

            Properties.Settings.Default.svr_copy_ip_addr = txt_ip_addr.Text;
            Properties.Settings.Default.svr_copy_sc_port = txt_sc_port.Text;
            Properties.Settings.Default.svr_copy_cti_port = txt_cti_port.Text;

            Properties.Settings.Default.chk_popup = chk_popup.Checked ? "1" : "";
            Properties.Settings.Default.chk_tyakushin = chk_tyakushin.Checked ? "1" : "";
            Properties.Settings.Default.chk_telno_kensaku = chk_telno_kensaku.Checked ? "1" : "";
            Properties.Settings.Default.chk_mail_account = chk_mail_account.Checked ? "1" : "";
            Properties.Settings.Default.chk_tyakushin_mail = chk_tyakushin_mail.Checked ? "1" : "";
            Properties.Settings.Default.chk_mail_to_fax_copyflag = chk_mail_to_fax_copyflag.Checked ? "1" : "";
            Properties.Settings.Default.chk_tyakushin_line = chk_tyakushin_line.Checked ? "1" : "";

            Properties.Settings.Default.Save();

            ok_flag = true;
            Close();
        }

        private void btn_cancel_Click(object sender, EventArgs e)
        {
            ok_flag = false;
            Close();
        }
    }
}
