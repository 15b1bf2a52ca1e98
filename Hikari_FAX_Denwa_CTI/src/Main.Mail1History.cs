/*
 * Reads and changes rows of the mail_rireki table in the SQL Server Compact database named by the
 * App_Data setting, as part of the Main form. Each method opens its own connection and runs one
 * SQL statement. The update and the two deletes run inside a transaction that is committed on
 * success and rolled back on any exception. Every error is shown through Logs_MessageBox on the
 * form's thread and turned into a false or -1 result rather than thrown, so callers must check the
 * return value.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlServerCe;
using System.IO.Ports;
using System.Windows.Forms;
using MailKit;
using MimeKit;
using Newtonsoft.Json.Linq;
using MailKit.Net.Imap;
using MailKit.Net.Smtp;
using MailKit.Security;
using MailKit.Search;
using Newtonsoft.Json;
using log4net;
using System.Runtime.Serialization.Json;
using System.Web.UI.WebControls;
using System.Security.Policy;
using System.Security.AccessControl;
using System.Media;
using System.ServiceModel.Syndication;
using System.Xml.Serialization;
using ComboBox = System.Windows.Forms.ComboBox;
using System.Net.NetworkInformation;
using System.Data.SqlServerCe;
using Microsoft.VisualBasic;
using Newtonsoft.Json;

namespace Hikari_FAX_Denwa_CTI
{
    public partial class Main : Form
    {

        #region [mail rireki DB 書込]

		/// <summary>
		/// 履歴データ 更新
		/// </summary>
		private bool update_mail_rireki_db( string id, string sxm, string rxm,  string uid, string mail_bi,string kbn, string kenmei,string mail_box)
        {
            // Starts false and becomes true only after the commit; an exception anywhere in the
            // try block leaves it false.
            bool n = false;

            using (SqlCeConnection conn = new SqlCeConnection(Properties.Settings.Default.App_Data))
            {
                conn.Open();
                SqlCeTransaction transaction = conn.BeginTransaction();
                SqlCeCommand cmd = conn.CreateCommand();
                cmd.Transaction = transaction;
                try
                {
                    // Rows are matched on both id and mail_bi, and every other listed column is
                    // overwritten. The affected-row count is not read, so a call that matches zero
                    // rows still commits and returns true.
                    cmd.CommandText = "UPDATE mail_rireki SET\r\n" +
                                        "kbn = @kbn,\r\n" +
                                        "kenmei = @kenmei,\r\n" +
                                        "uid = @uid,\r\n" +
                                        "SX_MailAddr = @sxm,\r\n" +
                                        "RX_MailAddr = @rxm,\r\n" +
										"mail_box = @mail_box\r\n" +
										"WHERE id = @id AND mail_bi = @mail_bi";
                    // A null argument is sent as DBNull, so that column is set to NULL; for @id or
                    // @mail_bi a NULL makes the equality test unknown, so no row matches.
                    cmd.Parameters.AddWithValue("@kbn", (object)kbn ?? DBNull.Value);
                    cmd.Parameters.AddWithValue("@kenmei", (object)kenmei ?? DBNull.Value);
                    cmd.Parameters.AddWithValue("@uid", (object)uid ?? DBNull.Value);
                    cmd.Parameters.AddWithValue("@sxm", (object)sxm ?? DBNull.Value);
                    cmd.Parameters.AddWithValue("@rxm", (object)rxm ?? DBNull.Value);
                    cmd.Parameters.AddWithValue("@mail_box", (object)mail_box ?? DBNull.Value);
                    cmd.Parameters.AddWithValue("@id", (object)id ?? DBNull.Value);
                    cmd.Parameters.AddWithValue("@mail_bi", (object)mail_bi ?? DBNull.Value);

                    cmd.ExecuteNonQuery();
                    transaction.Commit();

                    n = true;
                }
                catch (Exception oe)
                {
                    transaction.Rollback();

                    // Invoke runs the message box on the thread that owns the form and waits for
                    // the delegate to finish, so these methods can be called from a worker thread.
                    this.Invoke(new Action(() =>
                    {
                        Logs_MessageBox.Show(oe.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }));

                    n = false;
                }
                finally
                {
                    // Closing here and disposing in the using block both release the connection,
                    // whether the commit or the rollback ran.
                    conn.Close();
                }
            }
            return n;
        }

        private bool delete_mail_rireki_db_AccountKbn(string kbn)
        {
            bool n = false;

            using (SqlCeConnection conn = new SqlCeConnection(Properties.Settings.Default.App_Data))
            {
                conn.Open();
                SqlCeTransaction transaction = conn.BeginTransaction();
                SqlCeCommand cmd = conn.CreateCommand();
                cmd.Transaction = transaction;
                string sql = "";
                try
                {
                    sql = "DELETE FROM mail_rireki\r\n";
                    // The uid length picks which rows go. With kbn "1", a row with uid "12345"
                    // (length 5) is deleted because 5 < 20. Any other kbn, including null, deletes
                    // rows whose uid is 20 characters or longer. A row with a NULL uid has a NULL
                    // LEN, so neither branch deletes it.
                    if (kbn == "1")
                    {
                        sql += "WHERE LEN(uid) < 20";
                    }
                    else
                    {
                        sql += "WHERE LEN(uid) >= 20";
                    }
                    // No parameters are added here; the two possible statements are fixed text.
                    cmd.CommandText = sql;

                    cmd.ExecuteNonQuery();
                    transaction.Commit();

                    n = true;
                }
                catch (Exception oe)
                {
                    transaction.Rollback();

                    this.Invoke(new Action(() =>
                    {
                        Logs_MessageBox.Show(oe.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }));

                    n = false;
                }
                finally
                {
                    conn.Close();
                }
            }
            return n;
        }


        private bool delete_mail_rireki_db(string id)
        {
            bool n = false;

            using (SqlCeConnection conn = new SqlCeConnection(Properties.Settings.Default.App_Data))
            {
                conn.Open();
                SqlCeTransaction transaction = conn.BeginTransaction();
                SqlCeCommand cmd = conn.CreateCommand();
                cmd.Transaction = transaction;
                string sql = "";
                try
                {
                    sql = "DELETE FROM mail_rireki\r\n";
                    // When id is null or empty, no WHERE clause is appended, so the statement
                    // deletes every row in mail_rireki.
                    if (!string.IsNullOrEmpty(id))
                    {
                        sql += "WHERE id = @id";
                        cmd.Parameters.AddWithValue("@id", id);
                    }
                    cmd.CommandText = sql;

                    cmd.ExecuteNonQuery();
                    transaction.Commit();

                    n = true;
                }
                catch (Exception oe)
                {
                    transaction.Rollback();

                    this.Invoke(new Action(() =>
                    {
                        Logs_MessageBox.Show(oe.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }));

                    n = false;
                }
                finally
                {
                    conn.Close();
                }
            }
            return n;
        }

		/// <summary>
		/// 入力したメールアドレスが履歴に存在する件数を取得
		/// </summary>
		/// <param name="maddr">RX_MailAddr or SX_MailAddr</param>
		private int exist_account_check_mail_rireki_for_DB(string maddr)
        {
            // -1 means the query failed; a result of zero or more is the number of matching rows.
            int brows = -1;

            using (SqlCeConnection conn = new SqlCeConnection(Properties.Settings.Default.App_Data))
            {
                conn.Open();

                try
                {
                    // The address is checked against the receiver column for kbn 1 rows and the
                    // sender column for kbn 2 rows; rows with any other kbn never count. A row
                    // counts once even if both conditions hold. For example, two kbn 1 rows
                    // received at the address plus one kbn 2 row sent from it give 3.
                    string sql = "SELECT id FROM mail_rireki WHERE\r\n" +
                                "(kbn = 1 AND RX_MailAddr = @rx_maddr) OR\r\n" +
                                "(kbn = 2 AND SX_MailAddr = @sx_maddr)\r\n";

                    DataSet ds = new DataSet();
                    using (SqlCeDataAdapter adapter = new SqlCeDataAdapter(sql, conn))
                    {
                        // The same value is bound to two named parameters, one for each side of
                        // the OR. A null address becomes DBNull, which matches no row and gives 0.
                        adapter.SelectCommand.Parameters.AddWithValue("@rx_maddr", (object)maddr ?? DBNull.Value);
                        adapter.SelectCommand.Parameters.AddWithValue("@sx_maddr", (object)maddr ?? DBNull.Value);
                        adapter.Fill(ds);
                        adapter.Dispose();
                    }
                    // A single SELECT fills exactly one table, so the count of its rows is the
                    // count of matching ids.
                    brows = ds.Tables[0].Rows.Count;
                }
                catch (Exception oe)
                {
                    this.Invoke(new Action(() =>
                    {
                        Logs_MessageBox.Show(oe.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }));

                    brows = -1;
                }
                finally
                {
                    conn.Close();
                }
            }
            return brows;
        }

        #endregion [mail rireki DB 書込]
    }
}
