/*
 * A license-entry dialog whose register button checks only that the key box is not blank and then
 * shows a rejection for any key entered. The close button just closes the form.
 */
using System;
using System.Windows.Forms;

namespace Hikari_FAX_Denwa_CTI
{
    /// <summary>
    /// ライセンス登録。この版では受け付けるライセンスキーがないため、どのキーも登録できない。
    /// TM と NK は変更しない（体験版のまま）。
    /// </summary>
    public partial class License : Form
    {
        public License()
        {
            InitializeComponent();
        }

        //登録ボタン
        private void btn_touroku_Click(object sender, EventArgs e)
        {
            // Trim makes a key of only spaces count as empty, so it gets the input prompt rather
            // than the rejection.
            if (this.txt_license_key.Text.Trim().Length == 0)
            {
                Logs_MessageBox.Show("ライセンスキーを入力してください。", "確認", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                this.txt_license_key.Focus();
                return;
            }

            // The entered text is never compared with anything, so every non-blank key reaches
            // this warning, which is also logged at Warn level.
            Logs_MessageBox.Show("ライセンスキーが正しくありません。" + Environment.NewLine +
                                 "ライセンス登録できませんでした。",
                                 "製品チェック", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            this.txt_license_key.Focus();
        }

        private void btn_close_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
