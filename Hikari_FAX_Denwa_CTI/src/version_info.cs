using System;
using System.Windows.Forms;

namespace Hikari_FAX_Denwa_CTI
{
#pragma warning disable IDE1006 // 命名スタイル

    /// <summary>
    /// プログラム名とバージョンを表示する。
    /// </summary>
    public partial class version_info : Form
#pragma warning restore IDE1006 // 命名スタイル
    {
        public version_info()
        {
            InitializeComponent();
        }

        private void version_info_Load(object sender, EventArgs e)
        {
            // The name is set again on every load, so the dialog shows it even if the designer's
            // label text is changed.
            this.lbl_name.Text = "ひかりFAX電話CTI";
            // ProductVersion にはビルド時にソースのリビジョンが付くので、アセンブリのバージョンを表示する
            this.lbl_version.Text = "バージョン " + typeof(version_info).Assembly.GetName().Version.ToString();
        }

        private void btn_ok_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
