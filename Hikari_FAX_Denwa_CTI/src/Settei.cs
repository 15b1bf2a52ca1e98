/*
 * Loads three master tables from the SQL Server Compact database named by the App_Data setting
 * into this form's grids: statuses, outside lines and client access entries. Each method opens its
 * own connection, fills a DataSet through a SqlCeDataAdapter and binds its first table to a grid.
 * It then sets column widths by the SQL aliases, selects the first row, and then selects the row
 * whose ID matches the trimmed text of a paired ID text box. An exception in these steps shows an
 * error box and gives false; the connection is closed in finally either way.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Windows.Forms;

namespace Hikari_FAX_Denwa_CTI
{
    public partial class Settei : Form
    {
        /// <summary>
        /// Loads m_status into dgv_ichiran and returns true only when the fill, binding and row
        /// selection all finish without an exception.
        /// </summary>
        private bool select_status_from_DB()
        {
            //成功したか
            bool seikosita = false;

            //DB接続
            SqlCeConnection dbcon = new SqlCeConnection(Hikari_FAX_Denwa_CTI.Properties.Settings.Default.App_Data);
            dbcon.Open();
            try
            {
                //sql
                String sql = @"SELECT
id as ID,
status as ステータス
FROM m_status
ORDER BY id ASC
";

                DataSet dataset = new DataSet();
                using (SqlCeDataAdapter adapter = new SqlCeDataAdapter(sql, dbcon))
                {
                    //dataset に格納
                    adapter.Fill(dataset);
                    adapter.Dispose();
                }

                //置き換え
                dgv_ichiran.DataSource = dataset.Tables[0];

                //列幅
                dgv_ichiran.RowHeadersWidth = 25;
                // These keys are the column aliases from the SQL above, so an alias and its key
                // here must be changed together.
                dgv_ichiran.Columns["ID"].Width = 43;
                dgv_ichiran.Columns["ステータス"].Width = 384;

                //フォーカスをクリア
                dgv_ichiran.CurrentCell = null;

                //先頭行選択
                if (dgv_ichiran.Rows.Count > 0)
                {
                    // The row-count check covers an empty table, where Rows[0] would throw.
                    dgv_ichiran.Rows[0].Selected = true;
                }

                //指定されたIDは選択する
                for (int i = 0; i < dgv_ichiran.RowCount; i++)
                {
                    // IDs are compared as text, e.g. a row with ID 3 matches a box holding " 3 "
                    // after Trim; a box matching no row leaves only the first-row selection made
                    // above.
                    if (dgv_ichiran.Rows[i].Cells["ID"].Value.ToString() == txt_status_id.Text.Trim())
                    {
                        dgv_ichiran.Rows[i].Selected = true;
                        // Stops at the first matching row, so the ID loop selects at most one row.
                        break;
                    }
                }


                seikosita = true;
            }
            catch (Exception error)
            {
                // Any exception from filling, binding or selecting becomes this message box and a
                // false return instead of reaching the caller.
                Logs_MessageBox.Show(error.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                seikosita = false;
            }
            finally
            {
                //関数が終わる時に必ず実行
                dbcon.Close();
            }

            return seikosita;
        }

        /// <summary>
        /// Does the same steps as select_status_from_DB for m_gaisen into dgv_gaisen_ichiran,
        /// matching IDs against txt_gaisen_id.
        /// </summary>
        private bool select_gaisen_from_DB()
        {
            //成功したか
            bool seikosita = false;

            //DB接続
            SqlCeConnection dbcon = new SqlCeConnection(Hikari_FAX_Denwa_CTI.Properties.Settings.Default.App_Data);
            dbcon.Open();
            try
            {
                //sql
                String sql = @"SELECT
id as ID,
gaisen_tel as 電話番号,
youto as 種別,
daihyou_tel as 表示電話番号
FROM m_gaisen
ORDER BY id ASC
";

                DataSet dataset = new DataSet();
                using (SqlCeDataAdapter adapter = new SqlCeDataAdapter(sql, dbcon))
                {
                    //dataset に格納
                    adapter.Fill(dataset);
                    adapter.Dispose();
                }

                //置き換え
                dgv_gaisen_ichiran.DataSource = dataset.Tables[0];

                //列幅
                dgv_gaisen_ichiran.RowHeadersWidth = 25;
                dgv_gaisen_ichiran.Columns["ID"].Width = 43;
                // Widths are set by alias name, so the order of these lines does not matter; the
                // grid columns follow the SELECT order ID, 電話番号, 種別, 表示電話番号.
                dgv_gaisen_ichiran.Columns["電話番号"].Width = 128;
                dgv_gaisen_ichiran.Columns["表示電話番号"].Width = 128;
                dgv_gaisen_ichiran.Columns["種別"].Width = 128;

                //フォーカスをクリア
                dgv_gaisen_ichiran.CurrentCell = null;

                //先頭行選択
                if (dgv_gaisen_ichiran.Rows.Count > 0)
                {
                    dgv_gaisen_ichiran.Rows[0].Selected = true;
                }

                //指定されたIDは選択する
                for (int i = 0; i < dgv_gaisen_ichiran.RowCount; i++)
                {
                    if (dgv_gaisen_ichiran.Rows[i].Cells["ID"].Value.ToString() == txt_gaisen_id.Text.Trim())
                    {
                        dgv_gaisen_ichiran.Rows[i].Selected = true;
                        break;
                    }
                }


                seikosita = true;
            }
            catch (Exception error)
            {
                Logs_MessageBox.Show(error.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                seikosita = false;
            }
            finally
            {
                //関数が終わる時に必ず実行
                dbcon.Close();
            }

            return seikosita;
        }

        /// <summary>
        /// Does the same steps for m_client_access into dgv_ca_ichiran, matching IDs against
        /// txt_ca_id.
        /// </summary>
        private bool select_ca_from_DB()
        {
            //成功したか
            bool seikosita = false;

            //DB接続
            SqlCeConnection dbcon = new SqlCeConnection(Hikari_FAX_Denwa_CTI.Properties.Settings.Default.App_Data);
            dbcon.Open();
            try
            {
                //sql
                String sql = @"SELECT
id as ID,
ip_addr as IPアドレス,
mac_addr as MACアドレス,
REPLICATE('*', LEN(passwd)) as パスワード,
passwd as 本パスワード
FROM m_client_access
ORDER BY id ASC
";

                DataSet dataset = new DataSet();
                using (SqlCeDataAdapter adapter = new SqlCeDataAdapter(sql, dbcon))
                {
                    //dataset に格納
                    adapter.Fill(dataset);
                    adapter.Dispose();
                }

                //置き換え
                dgv_ca_ichiran.DataSource = dataset.Tables[0];

                //列幅
                dgv_ca_ichiran.RowHeadersWidth = 25;
                dgv_ca_ichiran.Columns["ID"].Width = 43;
                dgv_ca_ichiran.Columns["IPアドレス"].Width = 128;
                dgv_ca_ichiran.Columns["MACアドレス"].Width = 128;
                // パスワード holds one asterisk per character of passwd through REPLICATE and LEN, e.g.
                // a six-character value shows as "******".
                dgv_ca_ichiran.Columns["パスワード"].Width = 128;
                // 本パスワード stays in the bound table but is hidden, so the grid shows only the masked
                // column while the real value is still in each row's cells.
                dgv_ca_ichiran.Columns["本パスワード"].Visible = false;

                //フォーカスをクリア
                dgv_ca_ichiran.CurrentCell = null;

                //先頭行選択
                if (dgv_ca_ichiran.Rows.Count > 0)
                {
                    dgv_ca_ichiran.Rows[0].Selected = true;
                }

                //指定されたIDは選択する
                for (int i = 0; i < dgv_ca_ichiran.RowCount; i++)
                {
                    if (dgv_ca_ichiran.Rows[i].Cells["ID"].Value.ToString() == txt_ca_id.Text.Trim())
                    {
                        dgv_ca_ichiran.Rows[i].Selected = true;
                        break;
                    }
                }


                seikosita = true;
            }
            catch (Exception error)
            {
                Logs_MessageBox.Show(error.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                seikosita = false;
            }
            finally
            {
                //関数が終わる時に必ず実行
                dbcon.Close();
            }

            return seikosita;
        }
    }
}
