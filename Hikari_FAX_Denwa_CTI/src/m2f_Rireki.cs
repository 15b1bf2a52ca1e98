/*
 * Shows every m2f_rireki row, newest first, in a read-only grid with a row count. Loading the form
 * and the refresh button both run the same query, and any error appears in a message box. Each run
 * opens and closes its own connection and rebinds the grid to a new DataSet.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Windows.Forms;

namespace Hikari_FAX_Denwa_CTI
{
#pragma warning disable IDE1006 // 命名スタイル

    /// <summary>
    /// メールtoFAXの送信履歴（m2f_rireki）を新しい順に一覧表示する。参照のみ。
    /// </summary>
    public partial class m2f_Rireki : Form
#pragma warning restore IDE1006 // 命名スタイル
    {
        public m2f_Rireki()
        {
            InitializeComponent();
        }

        private void m2f_Rireki_Load(object sender, EventArgs e)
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

        //メールtoFAX送信履歴をDBから取得
        private void select_rireki_from_DB()
        {
            SqlCeConnection dbcon = new SqlCeConnection(Properties.Settings.Default.App_Data);
            // Open sits outside the try, so its failure reaches the caller's catch without running
            // the finally.
            dbcon.Open();
            try
            {
                // The column aliases become the grid's header texts, since the grid binds directly
                // to the result table.
                String sql = @"SELECT
m2f_bi as 受付日時,
kenmei as 件名,
SX_MailAddr as 送信元メール,
fax_bi as FAX送信日時,
RX_FAX_No as 送信先FAX番号,
RX_FAX_Name as 送信先名,
doc_name as 文書名,
Pages as ページ数,
priority as 優先度,
status as 状態,
ext_status as 詳細状態,
fax_id as FAX_ID
FROM m2f_rireki
ORDER BY m2f_bi DESC
";

                DataSet dataset = new DataSet();
                using (SqlCeDataAdapter adapter = new SqlCeDataAdapter(sql, dbcon))
                {
                    adapter.Fill(dataset);
                    adapter.Dispose();
                }

                dgv_ichiran.DataSource = dataset.Tables[0];
                dgv_ichiran.AutoResizeColumns();
                // Clears the first-row selection that binding makes by default.
                dgv_ichiran.CurrentCell = null;
                // Shows the number of fetched rows, e.g. 12 rows give "12件"; an empty table gives
                // "0件".
                lbl_kensu.Text = dataset.Tables[0].Rows.Count.ToString() + "件";
            }
            finally
            {
                dbcon.Close();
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
