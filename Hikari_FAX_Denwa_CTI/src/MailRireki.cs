/*
 * Shows a newest-first list of mail history rows from a SQL Server Compact database, reading one
 * of three tables chosen by the account combo box. Setting the combo index on load, changing it,
 * and pressing refresh all run the same query, which replaces the grid's data and the row-count
 * label. Errors on these paths are shown and logged through Logs_MessageBox and go no further.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Windows.Forms;

namespace Hikari_FAX_Denwa_CTI
{
    /// <summary>
    /// メール履歴を一覧表示する。アカウント１～３で mail_rireki、mail2_rireki、mail3_rireki を切り替える。参照のみ。
    /// </summary>
    public partial class MailRireki : Form
    {
        public MailRireki()
        {
            InitializeComponent();
        }

        private void MailRireki_Load(object sender, EventArgs e)
        {
            // A new combo starts at index -1, so setting 0 raises SelectedIndexChanged, and that
            // handler does the first load.
            try
            {
                // 選択変更イベントで一覧を表示する
                this.cmb_account.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        //選択中アカウントのテーブル名
        private string table_name()
        {
            // Any index other than 1 or 2 falls back to mail_rireki, including -1 before anything
            // is selected.
            switch (this.cmb_account.SelectedIndex)
            {
                case 1:
                    return "mail2_rireki";
                case 2:
                    return "mail3_rireki";
                default:
                    return "mail_rireki";
            }
        }

        //メール履歴をDBから取得
        private void select_rireki_from_DB()
        {
            SqlCeConnection dbcon = new SqlCeConnection(Properties.Settings.Default.App_Data);
            dbcon.Open();
            try
            {
                // The table name comes from table_name's fixed choices. kbn '1' becomes 受信, '2'
                // becomes 送信, and any other value passes through as is. The Japanese aliases
                // become the grid's column headers.
                String sql = @"SELECT
mail_bi as 日時,
CASE kbn WHEN '1' THEN '受信' WHEN '2' THEN '送信' ELSE kbn END as 区分,
kenmei as 件名,
SX_MailAddr as 送信者,
RX_MailAddr as 受信者,
mail_box as フォルダ,
id as 顧客ID
FROM " + table_name() + @"
ORDER BY mail_bi DESC
";

                DataSet dataset = new DataSet();
                using (SqlCeDataAdapter adapter = new SqlCeDataAdapter(sql, dbcon))
                {
                    adapter.Fill(dataset);
                    adapter.Dispose();
                }

                // Fill leaves the single result set in Tables[0]. Clearing CurrentCell means no
                // row is selected after a reload.
                dgv_ichiran.DataSource = dataset.Tables[0];
                dgv_ichiran.AutoResizeColumns();
                dgv_ichiran.CurrentCell = null;
                lbl_kensu.Text = dataset.Tables[0].Rows.Count.ToString() + "件";
            }
            finally
            {
                // The connection is closed even when Fill throws, and the exception then reaches
                // the calling handler's catch.
                dbcon.Close();
            }
        }

        private void cmb_account_SelectedIndexChanged(object sender, EventArgs e)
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
