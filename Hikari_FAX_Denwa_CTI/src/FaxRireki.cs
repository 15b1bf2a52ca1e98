using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace Hikari_FAX_Denwa_CTI
{
    /// <summary>
    /// FAX送受信履歴（fax_rireki）を新しい順に相手先の顧客名とともに一覧表示する。ダブルクリックで保存したTIFFを開く。
    /// </summary>
    public partial class FaxRireki : Form
    {
        public FaxRireki()
        {
            InitializeComponent();
        }

        private void FaxRireki_Load(object sender, EventArgs e)
        {
            try
            {
                select_rireki_from_DB();
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        //FAX送受信履歴をDBから取得
        private void select_rireki_from_DB()
        {
            SqlCeConnection dbcon = new SqlCeConnection(Properties.Settings.Default.App_Data);
            dbcon.Open();
            try
            {
                //相手先（受信は送信元、送信は送信先）の顧客名は、FAX番号で登録された顧客IDから引く
                String sql = @"SELECT
f.fax_bi as 日時,
CASE f.kbn WHEN '1' THEN '受信' WHEN '2' THEN '送信' ELSE f.kbn END as 区分,
f.kenmei as 件名,
f.SX_FAX_No as 送信元FAX番号,
f.RX_FAX_No as 送信先FAX番号,
k.corp_name as 相手先会社名,
k.name as 相手先氏名,
f.Pages as ページ数,
f.DeviceName as デバイス,
f.id as 顧客ID,
f.fax_id as fax_id,
f.kbn as kbn
FROM fax_rireki f
LEFT OUTER JOIN m_kokyaku k ON k.id = f.id
ORDER BY f.fax_bi DESC
";

                DataSet dataset = new DataSet();
                using (SqlCeDataAdapter adapter = new SqlCeDataAdapter(sql, dbcon))
                {
                    adapter.Fill(dataset);
                    adapter.Dispose();
                }

                dgv_ichiran.DataSource = dataset.Tables[0];
                //ファイルを開くための列は表示しない
                dgv_ichiran.Columns["fax_id"].Visible = false;
                dgv_ichiran.Columns["kbn"].Visible = false;
                dgv_ichiran.AutoResizeColumns();
                dgv_ichiran.CurrentCell = null;
                lbl_kensu.Text = dataset.Tables[0].Rows.Count.ToString() + "件";
            }
            finally
            {
                dbcon.Close();
            }
        }

        //ダブルクリックでFAX画像（TIFF）を開く
        private void dgv_ichiran_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.RowIndex < 0)
                {
                    return;
                }

                DataGridViewRow row = dgv_ichiran.Rows[e.RowIndex];
                string fax_id = row.Cells["fax_id"].Value.ToString();
                string kbn = row.Cells["kbn"].Value.ToString();

                // 受信分は fax\Inbox、送信分は fax\SentItems に「FAXのID.tiff」で保存されている
                string appPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                string tiffPath = appPath + @"\Hikari FAX Denwa CTI\fax\" + (kbn == "1" ? "Inbox" : "SentItems") + @"\" + fax_id + ".tiff";

                if (!File.Exists(tiffPath))
                {
                    Logs_MessageBox.Show("FAXの画像ファイルが見つかりません。" + Environment.NewLine + tiffPath, "確認", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                Process.Start(tiffPath);
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btn_disp_update_Click(object sender, EventArgs e)
        {
            try
            {
                select_rireki_from_DB();
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btn_close_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
