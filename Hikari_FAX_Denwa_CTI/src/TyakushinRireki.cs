/*
 * Shows the call history table tyakushin_rireki in a read-only grid, newest taiou_bi first, with
 * Japanese column aliases and a row count in the label. The form's Load event and the refresh
 * button both run the same query method. Each of them catches any exception and shows its message
 * in an error box, so a failed query leaves the form open.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Windows.Forms;

namespace Hikari_FAX_Denwa_CTI
{
    /// <summary>
    /// 着信履歴（tyakushin_rireki）を新しい順に一覧表示する。参照のみ。
    /// </summary>
    public partial class TyakushinRireki : Form
    {
        public TyakushinRireki()
        {
            InitializeComponent();
        }

        private void TyakushinRireki_Load(object sender, EventArgs e)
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

        //着信履歴をDBから取得
        private void select_rireki_from_DB()
        {
            // A new connection is opened from the App_Data setting for each query, and the finally
            // block closes it whether the fill succeeds or throws.
            SqlCeConnection dbcon = new SqlCeConnection(Properties.Settings.Default.App_Data);
            dbcon.Open();
            try
            {
                String sql = @"SELECT
taiou_bi as 着信日時,
tel_no as 電話番号,
jikyoku_tel_no as 自局番号,
youto as 種別,
id as 顧客ID
FROM tyakushin_rireki
ORDER BY taiou_bi DESC
";

                DataSet dataset = new DataSet();
                using (SqlCeDataAdapter adapter = new SqlCeDataAdapter(sql, dbcon))
                {
                    adapter.Fill(dataset);
                    adapter.Dispose();
                }

                // Binding a new table replaces the previous grid contents, so repeated refreshes
                // never add rows on top of old ones.
                dgv_ichiran.DataSource = dataset.Tables[0];
                dgv_ichiran.AutoResizeColumns();
                // Clearing CurrentCell leaves no row selected after the data is bound.
                dgv_ichiran.CurrentCell = null;
                // For example, 12 rows show "12件", and an empty table shows "0件".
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
