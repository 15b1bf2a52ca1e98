/*
 * Edits one FAX notification message template (subject, body and a text/HTML send mode) kept as
 * the row with BUNSHO_ID '01' in table M_SOUSHIN_BUNSHO_FAX of a SQL Server CE database. On Load,
 * pFBol_Init resets the fields and fills them from the table when a count query finds that row.
 * The placeholder buttons insert {{...}} tokens at the caret of whichever text box last had focus;
 * the shared field active_text tracks this, set by each box's Enter handler and cleared by its
 * Leave handler. Saving asks for confirmation, checks that a subject was entered, counts the row
 * again to choose UPDATE or INSERT, and closes the form only on success. Failures are shown in an
 * error box rather than rethrown, and each database helper opens and disposes its own connection.
 */
using Hikari_FAX_Denwa_CTI.Properties;
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlServerCe;
using System.Drawing;
using System.Windows.Forms;

namespace Hikari_FAX_Denwa_CTI
{
	/// <summary>
	/// Apart from the controls, the only state shared between handlers is active_text; no
	/// connection or transaction outlives a single helper call.
	/// </summary>
	public class message_customize_fax : Form
	{
		private Button btn_touroku;

		internal Label Label6;

		internal TextBox Txt_Kenmei;

		internal Label Label2;

		internal TextBox Txt_Honbun;

		internal RadioButton Rbtn_Html_mail;

		internal RadioButton Rbtn_Text_mail;

		private Button btn_fax_nichiji;

		private Button btn_fax_bangou;

		private Button btn_kokyaku_ID;

		private Button btn_kaisya_name;

		private Button btn_tantousya_name;

		private Button btn_jikyoku_bangou;

        private Button btn_kbn;

		private Button btn_pages;

        private Button btn_device;

        private Button btn_size;

        private Button btn_faxid;

        private Button btn_kensaku;

        private Button btn_kenmei;

        private Button btn_comm_start;

        private Button btn_comm_end;

        /// <summary>
        /// Target of the placeholder buttons: 0 means none, so clicks do nothing; 1 means
        /// Txt_Kenmei; 2 means Txt_Honbun.
        /// </summary>
        private int active_text = 0;

		private IContainer components = null;

		public message_customize_fax()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Form Load handler; the Shown handler runs after it and moves focus to the update button,
		/// so the ActiveControl set here does not remain focused.
		/// </summary>
		private void Log_Sysytem_Load(object sender, EventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;
			try
			{
				// pFBol_Init has already shown its own error box, so a false result only needs the
				// cursor reset.
				if (!pFBol_Init())
				{
					Cursor.Current = Cursors.Default;
					return;
				}
				this.ActiveControl = Txt_Kenmei;
			}
			catch (Exception ex)
			{
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// Fields are reset first, so when no row is found (count 0, or -1 after a failed count)
		/// the form shows an empty subject and body with Text mode, and the method still returns
		/// true. It returns false only when an exception is caught here.
		/// </summary>
		private bool pFBol_Init()
		{
			bool result = default(bool);
			SqlCeConnection sqlCeConnection = new SqlCeConnection(Settings.Default.App_Data);
			try
			{
				Txt_Kenmei.Text = "";
				Txt_Honbun.Text = "";
				Rbtn_Text_mail.Checked = true;
				Rbtn_Html_mail.Checked = false;
				// The connection is opened only when the count finds the '01' row; the SELECT has
				// no WHERE clause, and only the first returned row is read.
				if (pFBol_DB_DataExistCheck() > 0)
				{
					sqlCeConnection.Open();
					DataSet dataSet = new DataSet();
					string selectCommandText = null;
					selectCommandText = "SELECT\r\n";
					selectCommandText += "Kenmei,\r\n";
					selectCommandText += "Honbun,\r\n";
					selectCommandText += "Send_Mode\r\n";
					selectCommandText += "FROM M_SOUSHIN_BUNSHO_FAX\r\n";
					using (SqlCeDataAdapter sqlCeDataAdapter = new SqlCeDataAdapter(selectCommandText, sqlCeConnection))
					{
						sqlCeDataAdapter.Fill(dataSet);
						sqlCeDataAdapter.Dispose();
					}
					if (dataSet.Tables[0].Rows.Count > 0)
					{
						Txt_Kenmei.Text = dataSet.Tables[0].Rows[0]["Kenmei"].ToString();
						Txt_Honbun.Text = dataSet.Tables[0].Rows[0]["Honbun"].ToString();
                        // Only the string "1" selects HTML mode; any other value, including a NULL
                        // column whose ToString is empty, selects Text mode.
                        if (dataSet.Tables[0].Rows[0]["Send_Mode"].ToString() == "1")
                        {
                            Rbtn_Text_mail.Checked = false;
                            Rbtn_Html_mail.Checked = true;
                        }
                        else
                        {
                            Rbtn_Text_mail.Checked = true;
                            Rbtn_Html_mail.Checked = false;
                        }
                    }
					sqlCeConnection.Close();
				}
				result = true;
			}
			catch (Exception ex)
			{
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			finally
			{
				// The finally block closes and disposes the connection on every path, including
				// the one where it was never opened.
				if (sqlCeConnection != null)
				{
					sqlCeConnection.Close();
					sqlCeConnection.Dispose();
				}
			}
			return result;
		}

		/// <summary>
		/// Steps run in order: confirmation, input check, save, close. Cancel leaves the form open
		/// and unchanged, and a failed check or save also keeps it open after the helper's own
		/// message.
		/// </summary>
		private void Btn_Input_Click(object sender, EventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;
			try
			{
				if (Logs_MessageBox.Show("更新してもよろしいですか？", "確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
				{
					if (!pFBol_InpCheck())
					{
						Cursor.Current = Cursors.Default;
						return;
					}
					if (!pFBol_DB_Touroku())
					{
						Cursor.Current = Cursors.Default;
						return;
					}
					Close();
				}
			}
			catch (Exception ex)
			{
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// Chooses the write from the row count: -1 (the count query failed and already reported)
		/// stops without writing, a positive count updates, and 0 inserts. For example, the first
		/// save on an empty table sees 0 and inserts '01'; later saves see 1 and update it.
		/// </summary>
		private bool pFBol_DB_Touroku()
		{
			int num = 0;
			try
			{
				num = pFBol_DB_DataExistCheck();
				if (num < 0)
				{
					return false;
				}
				if (num > 0)
				{
					if (!pFBol_UpdateDB())
					{
						return false;
					}
				}
				else if (!pFBol_InsertDB())
				{
					return false;
				}
				return true;
			}
			catch (Exception ex)
			{
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return false;
			}
		}

		/// <summary>
		/// Only the subject is required; an empty body passes and is saved as NULL by sql_param. A
		/// subject of only spaces also passes here, and sql_param then stores it as NULL.
		/// </summary>
		private bool pFBol_InpCheck()
		{
			try
			{
				if (string.IsNullOrEmpty(Txt_Kenmei.Text))
				{
                    Logs_MessageBox.Show("件名が未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    Txt_Kenmei.Focus();
					return false;
				}
				return true;
			}
			catch (Exception ex)
			{
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return false;
			}
		}

		/// <summary>
		/// Open and BeginTransaction run before the try, so an exception from them reaches the
		/// catch in pFBol_DB_Touroku instead of this one. On any failure inside the try the
		/// transaction is rolled back and false is returned.
		/// </summary>
		private bool pFBol_InsertDB()
		{
			bool result = false;
			SqlCeConnection sqlCeConnection = new SqlCeConnection(Settings.Default.App_Data);
			sqlCeConnection.Open();
			SqlCeTransaction sqlCeTransaction = sqlCeConnection.BeginTransaction();
			SqlCeCommand sqlCeCommand = sqlCeConnection.CreateCommand();
			sqlCeCommand.Transaction = sqlCeTransaction;
			try
			{
				string commandText = null;
				commandText = "INSERT INTO M_SOUSHIN_BUNSHO_FAX (\r\n";
				commandText += "BUNSHO_ID,\r\n";
				commandText += "Kenmei,\r\n";
				commandText += "Honbun,\r\n";
				commandText += "Send_Mode,\r\n";
				commandText += "Ins_Date,\r\n";
				commandText += "Upd_Date\r\n";
				commandText += ") VALUES (\r\n";
				// The key is always '01', the same literal that pFBol_DB_DataExistCheck counts and
				// pFBol_UpdateDB targets.
				commandText += "'01',\r\n";
				string str = commandText;
				commandText = str + "@Kenmei" + ",\r\n";
				str = commandText;
                commandText = str + "@Honbun" + ",\r\n";
                // Send_Mode is '0' when the Text button is checked and '1' otherwise, the reverse
                // of the mapping pFBol_Init reads back.
                if (Rbtn_Text_mail.Checked)
                {
                    commandText += "'0',\r\n";
                }
                else
                {
                    commandText += "'1',\r\n";
                }
                str = commandText;
				// sql_atai mode 4 parses DateTime.Now.ToString() and returns a quoted short date
				// string, so Ins_Date and Upd_Date get the current date with the time of day
				// dropped.
				commandText = str + sql_atai(DateTime.Now.ToString(), 4) + ",\r\n";
				str = commandText;
				commandText = str + sql_atai(DateTime.Now.ToString(), 4) + "\r\n";
				commandText += ")\r\n";
				sqlCeCommand.CommandText = commandText;
				// Subject and body go in as parameters; sql_param turns empty or whitespace-only
				// text into DBNull.
				sqlCeCommand.Parameters.AddWithValue("@Kenmei", sql_param(Txt_Kenmei.Text));
				sqlCeCommand.Parameters.AddWithValue("@Honbun", sql_param(Txt_Honbun.Text));
				sqlCeCommand.ExecuteNonQuery();
				sqlCeTransaction.Commit();
				result = true;
			}
			catch (Exception ex)
			{
				sqlCeTransaction.Rollback();
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			finally
			{
				if (sqlCeConnection != null)
				{
					sqlCeConnection.Close();
					sqlCeConnection.Dispose();
				}
			}
			return result;
		}

		/// <summary>
		/// Same transaction handling as pFBol_InsertDB, but it rewrites the '01' row and leaves
		/// Ins_Date untouched. If no row matches, ExecuteNonQuery changes nothing, the commit still
		/// runs, and true is returned.
		/// </summary>
		private bool pFBol_UpdateDB()
		{
			bool result = false;
			SqlCeConnection sqlCeConnection = new SqlCeConnection(Settings.Default.App_Data);
			sqlCeConnection.Open();
			SqlCeTransaction sqlCeTransaction = sqlCeConnection.BeginTransaction();
			SqlCeCommand sqlCeCommand = sqlCeConnection.CreateCommand();
			sqlCeCommand.Transaction = sqlCeTransaction;
			try
			{
				string commandText = null;
				commandText = "UPDATE M_SOUSHIN_BUNSHO_FAX SET\r\n";
				string str = commandText;
				commandText = str + "Kenmei = " + "@Kenmei" + ",\r\n";
				str = commandText;
				commandText = str + "Honbun = " + "@Honbun" + ",\r\n";
                if (Rbtn_Text_mail.Checked)
                {
                    commandText += "Send_Mode = '0',\r\n";
                }
                else
                {
                    commandText += "Send_Mode = '1',\r\n";
                }
                str = commandText;
				commandText = str + "Upd_Date = " + sql_atai(DateTime.Now.ToString(), 4) + "\r\n";
				commandText += "WHERE BUNSHO_ID = '01'\r\n";
				sqlCeCommand.CommandText = commandText;
				sqlCeCommand.Parameters.AddWithValue("@Kenmei", sql_param(Txt_Kenmei.Text));
				sqlCeCommand.Parameters.AddWithValue("@Honbun", sql_param(Txt_Honbun.Text));
				sqlCeCommand.ExecuteNonQuery();
				sqlCeTransaction.Commit();
				result = true;
			}
			catch (Exception ex)
			{
				sqlCeTransaction.Rollback();
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			finally
			{
				if (sqlCeConnection != null)
				{
					sqlCeConnection.Close();
					sqlCeConnection.Dispose();
				}
			}
			return result;
		}

		/// <summary>
		/// Returns the number of rows whose key is '01', normally 0 or 1. It returns -1 after
		/// showing an error box when opening or querying fails, and callers treat -1 as failure or
		/// as absent data.
		/// </summary>
		private int pFBol_DB_DataExistCheck()
		{
			int result = -1;
			SqlCeConnection sqlCeConnection = new SqlCeConnection(Settings.Default.App_Data);
			try
			{
				sqlCeConnection.Open();
				string commandText = null;
				commandText = "SELECT COUNT(*) FROM M_SOUSHIN_BUNSHO_FAX\r\n";
				commandText += "WHERE BUNSHO_ID = '01'\r\n";
				SqlCeCommand sqlCeCommand = new SqlCeCommand(commandText, sqlCeConnection);
				result = (int)sqlCeCommand.ExecuteScalar();
			}
			catch (Exception ex)
			{
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			finally
			{
				if (sqlCeConnection != null)
				{
					sqlCeConnection.Close();
					sqlCeConnection.Dispose();
				}
			}
			return result;
		}

		/// <summary>
		/// Maps null, empty or whitespace-only text to DBNull.Value (TrimEnd with an empty array
		/// trims white space); any other text is returned untrimmed. For example, "  " becomes
		/// DBNull, while " a " stays " a ".
		/// </summary>
		private object sql_param(string atai)
		{
			if (string.IsNullOrEmpty(atai) || atai.TrimEnd(new char[0]).Length == 0)
			{
				return DBNull.Value;
			}
			return atai;
		}

		/// <summary>
		/// Builds SQL literal text: missing or whitespace-only input gives the unquoted word null;
		/// mode 2 inserts the text unquoted; modes 1 and 3 and any other mode wrap it in single
		/// quotes. Mode 4 parses it as a date and quotes its short date form, and DateTime.Parse
		/// throws to the caller on text it cannot read. This file only calls it with mode 4.
		/// </summary>
		private string sql_atai(object atai, int mode)
		{
			string result = "";
			if (atai == null || string.IsNullOrEmpty(atai.ToString()) || atai.ToString().TrimEnd(new char[0]).Length == 0)
			{
				result = "null";
			}
			else
			{
				switch (mode)
				{
				case 1:
					result = "'" + atai.ToString() + "'";
					break;
				case 2:
					result = atai.ToString();
					break;
				case 3:
					result = "'" + atai.ToString() + "'";
					break;
				case 4:
				{
					DateTime dateTime = DateTime.Parse(atai.ToString());
					result = "'" + dateTime.ToShortDateString().ToString() + "'";
					break;
				}
				default:
					result = "'" + atai.ToString() + "'";
					break;
				}
			}
			return result;
		}

		/// <summary>
		/// Runs after Load, so focus starts on the update button and active_text stays 0 until a
		/// text box is entered.
		/// </summary>
		private void Log_Sysytem_Shown(object sender, EventArgs e)
		{
			btn_touroku.Focus();
		}

        /// <summary>
        /// Makes the subject box the target of the placeholder buttons.
        /// </summary>
        private void Txt_Kenmei_Enter(object sender, EventArgs e)
        {
            active_text = 1;
        }

        /// <summary>
        /// The switch reads the name of this.ActiveControl. When it is one of the fifteen
        /// placeholder buttons, active_text is kept so the click still reaches this box; any other
        /// name, such as btn_touroku or a radio button, resets it to 0. For example, with the caret
        /// in the subject, clicking FAX番号 keeps 1 and the token lands in the subject.
        /// </summary>
        private void Txt_Kenmei_Leave(object sender, EventArgs e)
        {
            var tsobj = this.ActiveControl.Name;
            switch (tsobj)
            {
                case "btn_fax_nichiji":
                case "btn_fax_bangou":
                case "btn_kokyaku_ID":
                case "btn_kaisya_name":
                case "btn_tantousya_name":
                case "btn_jikyoku_bangou":
                case "btn_kbn":
                case "btn_pages":
                case "btn_device":
                case "btn_size":
                case "btn_faxid":
                case "btn_kensaku":
                case "btn_kenmei":
                case "btn_comm_start":
                case "btn_comm_end":
                    break;
                default:
                    active_text = 0;
                    break;
            }
        }

        /// <summary>
        /// Makes the body box the target of the placeholder buttons.
        /// </summary>
        private void Txt_Honbun_Enter(object sender, EventArgs e)
        {
            active_text = 2;
        }

        /// <summary>
        /// Mirrors Txt_Kenmei_Leave: moving to a placeholder button keeps active_text at 2, and
        /// moving anywhere else clears it to 0.
        /// </summary>
        private void Txt_Honbun_Leave(object sender, EventArgs e)
        {
            var tsobj = this.ActiveControl.Name;
            switch (tsobj)
            {
                case "btn_fax_nichiji":
                case "btn_fax_bangou":
                case "btn_kokyaku_ID":
                case "btn_kaisya_name":
                case "btn_tantousya_name":
                case "btn_jikyoku_bangou":
                case "btn_kbn":
                case "btn_pages":
                case "btn_device":
                case "btn_size":
                case "btn_faxid":
                case "btn_kensaku":
                case "btn_kenmei":
                case "btn_comm_start":
                case "btn_comm_end":
                    break;
                default:
                    active_text = 0;
                    break;
            }
        }
        /// <summary>
        /// Assigning SelectedText replaces the current selection, or inserts at the caret when
        /// nothing is selected, and Focus returns the caret to the box. With active_text 0 the
        /// click does nothing. Each placeholder handler below follows this pattern with its own
        /// token.
        /// </summary>
        private void btn_fax_nichiji_Click(object sender, EventArgs e)
        {
            if (active_text == 1)
            {
                Txt_Kenmei.SelectedText = "{{FAX日時}}";
                Txt_Kenmei.Focus();
            }
            else if (active_text == 2)
            {
                Txt_Honbun.SelectedText = "{{FAX日時}}";
                Txt_Honbun.Focus();
            }
        }

        private void btn_fax_bangou_Click(object sender, EventArgs e)
        {
            if (active_text == 1)
            {
                Txt_Kenmei.SelectedText = "{{FAX番号}}";
                Txt_Kenmei.Focus();
            }
            else if (active_text == 2)
            {
                Txt_Honbun.SelectedText = "{{FAX番号}}";
                Txt_Honbun.Focus();
            }
        }

        private void btn_kokyaku_ID_Click(object sender, EventArgs e)
        {
            if (active_text == 1)
            {
                Txt_Kenmei.SelectedText = "{{顧客ID}}";
                Txt_Kenmei.Focus();
            }
            else if (active_text == 2)
            {
                Txt_Honbun.SelectedText = "{{顧客ID}}";
                Txt_Honbun.Focus();
            }
        }

        private void btn_kaisya_name_Click(object sender, EventArgs e)
        {
            if (active_text == 1)
            {
                Txt_Kenmei.SelectedText = "{{会社名}}";
                Txt_Kenmei.Focus();
            }
            else if (active_text == 2)
            {
                Txt_Honbun.SelectedText = "{{会社名}}";
                Txt_Honbun.Focus();
            }
        }

        private void btn_tantousya_name_Click(object sender, EventArgs e)
        {
            if (active_text == 1)
            {
                Txt_Kenmei.SelectedText = "{{担当者名}}";
                Txt_Kenmei.Focus();
            }
            else if (active_text == 2)
            {
                Txt_Honbun.SelectedText = "{{担当者名}}";
                Txt_Honbun.Focus();
            }
        }

        private void btn_jikyoku_bangou_Click(object sender, EventArgs e)
        {
            if (active_text == 1)
            {
                Txt_Kenmei.SelectedText = "{{自局FAX番号}}";
                Txt_Kenmei.Focus();
            }
            else if (active_text == 2)
            {
                Txt_Honbun.SelectedText = "{{自局FAX番号}}";
                Txt_Honbun.Focus();
            }
        }
        /// <summary>
        /// The token text matches the button caption; if either a token here or a button name in
        /// the Leave handlers changes, the other must change with it.
        /// </summary>
        private void btn_kensaku_Click(object sender, EventArgs e)
        {
            if (active_text == 1)
            {
                Txt_Kenmei.SelectedText = "{{電話番号検索サイトのリンク}}";
                Txt_Kenmei.Focus();
            }
            else if (active_text == 2)
            {
                Txt_Honbun.SelectedText = "{{電話番号検索サイトのリンク}}";
                Txt_Honbun.Focus();
            }
        }
        private void btn_kbn_Click(object sender, EventArgs e)
        {
            if (active_text == 1)
            {
                Txt_Kenmei.SelectedText = "{{送受信区分}}";
                Txt_Kenmei.Focus();
            }
            else if (active_text == 2)
            {
                Txt_Honbun.SelectedText = "{{送受信区分}}";
                Txt_Honbun.Focus();
            }
        }
        /// <summary>
        /// Inserts a {{件名}} token, which can be placed in the subject box itself as well as in the
        /// body.
        /// </summary>
        private void btn_kenmei_Click(object sender, EventArgs e)
        {
            if (active_text == 1)
            {
                Txt_Kenmei.SelectedText = "{{件名}}";
                Txt_Kenmei.Focus();
            }
            else if (active_text == 2)
            {
                Txt_Honbun.SelectedText = "{{件名}}";
                Txt_Honbun.Focus();
            }
        }

        private void btn_pages_Click(object sender, EventArgs e)
        {
            if (active_text == 1)
            {
                Txt_Kenmei.SelectedText = "{{ページ数}}";
                Txt_Kenmei.Focus();
            }
            else if (active_text == 2)
            {
                Txt_Honbun.SelectedText = "{{ページ数}}";
                Txt_Honbun.Focus();
            }
        }

        private void btn_faxid_Click(object sender, EventArgs e)
        {
            if (active_text == 1)
            {
                Txt_Kenmei.SelectedText = "{{FAXID}}";
                Txt_Kenmei.Focus();
            }
            else if (active_text == 2)
            {
                Txt_Honbun.SelectedText = "{{FAXID}}";
                Txt_Honbun.Focus();
            }
        }

        private void btn_size_Click(object sender, EventArgs e)
        {
            if (active_text == 1)
            {
                Txt_Kenmei.SelectedText = "{{サイズ}}";
                Txt_Kenmei.Focus();
            }
            else if (active_text == 2)
            {
                Txt_Honbun.SelectedText = "{{サイズ}}";
                Txt_Honbun.Focus();
            }
        }

        private void btn_device_Click(object sender, EventArgs e)
        {
            if (active_text == 1)
            {
                Txt_Kenmei.SelectedText = "{{通信デバイス名}}";
                Txt_Kenmei.Focus();
            }
            else if (active_text == 2)
            {
                Txt_Honbun.SelectedText = "{{通信デバイス名}}";
                Txt_Honbun.Focus();
            }
        }

        private void btn_comm_start_Click(object sender, EventArgs e)
        {
            if (active_text == 1)
            {
                Txt_Kenmei.SelectedText = "{{通信開始日時}}";
                Txt_Kenmei.Focus();
            }
            else if (active_text == 2)
            {
                Txt_Honbun.SelectedText = "{{通信開始日時}}";
                Txt_Honbun.Focus();
            }
        }
        /// <summary>
        /// The last of the fifteen token handlers; its button name btn_comm_end is also listed in
        /// both Leave handlers.
        /// </summary>
        private void btn_comm_end_Click(object sender, EventArgs e)
        {
            if (active_text == 1)
            {
                Txt_Kenmei.SelectedText = "{{通信終了日時}}";
                Txt_Kenmei.Focus();
            }
            else if (active_text == 2)
            {
                Txt_Honbun.SelectedText = "{{通信終了日時}}";
                Txt_Honbun.Focus();
            }
        }

        /// <summary>
        /// Disposes the designer's component container; the child controls are disposed by the base
        /// Form.
        /// </summary>
        protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout. It wires Enter and Leave on both text boxes, a Click handler on each
		/// button, and Load and Shown on the form. Both boxes are limited to 4000 characters, and
		/// the multiline body is anchored on all four sides so it grows with the window while the
		/// two rows of placeholder buttons stay anchored bottom-left. The two radio buttons sit
		/// directly on the form, so checking one unchecks the other.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(message_customize_fax));
			btn_touroku = new Button();
			Label6 = new Label();
			Txt_Kenmei = new TextBox();
			Label2 = new Label();
			Txt_Honbun = new TextBox();
			Rbtn_Html_mail = new RadioButton();
			Rbtn_Text_mail = new RadioButton();
			btn_fax_nichiji = new Button();
			btn_fax_bangou = new Button();
			btn_kokyaku_ID = new Button();
			btn_kaisya_name = new Button();
			btn_tantousya_name = new Button();
			btn_jikyoku_bangou = new Button();
			btn_kbn = new Button();
			btn_pages = new Button();
			btn_device = new Button();
			btn_size = new Button();
			btn_faxid = new Button();
			btn_kensaku = new Button();
			btn_kenmei = new Button();
			btn_comm_start = new Button();
			btn_comm_end = new Button();
			SuspendLayout();
			btn_touroku.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			btn_touroku.Location = new System.Drawing.Point(597, 12);
			btn_touroku.Name = "btn_touroku";
			btn_touroku.Size = new System.Drawing.Size(75, 23);
			btn_touroku.TabIndex = 0;
			btn_touroku.Text = "更新";
			btn_touroku.UseVisualStyleBackColor = true;
			btn_touroku.Click += Btn_Input_Click;
			Label6.AutoSize = true;
			Label6.Location = new System.Drawing.Point(12, 44);
			Label6.Name = "Label6";
			Label6.Size = new System.Drawing.Size(29, 12);
			Label6.TabIndex = 3;
			Label6.Text = "件名";
			Txt_Kenmei.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			Txt_Kenmei.Font = new System.Drawing.Font("ＭＳ ゴシック", 9f, FontStyle.Regular, GraphicsUnit.Point, 128);
			Txt_Kenmei.ImeMode = ImeMode.Hiragana;
			Txt_Kenmei.Location = new System.Drawing.Point(47, 41);
			Txt_Kenmei.MaxLength = 4000;
			Txt_Kenmei.Name = "Txt_Kenmei";
			Txt_Kenmei.ScrollBars = ScrollBars.Both;
			Txt_Kenmei.Size = new System.Drawing.Size(625, 19);
			Txt_Kenmei.TabIndex = 4;
            Txt_Kenmei.Enter += new System.EventHandler(Txt_Kenmei_Enter);
            Txt_Kenmei.Leave += new System.EventHandler(Txt_Kenmei_Leave);
            Label2.AutoSize = true;
			Label2.Location = new System.Drawing.Point(12, 69);
			Label2.Name = "Label2";
			Label2.Size = new System.Drawing.Size(29, 12);
			Label2.TabIndex = 5;
			Label2.Text = "本文";
			Txt_Honbun.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			Txt_Honbun.Font = new System.Drawing.Font("ＭＳ ゴシック", 9f, FontStyle.Regular, GraphicsUnit.Point, 128);
			Txt_Honbun.ImeMode = ImeMode.Hiragana;
			Txt_Honbun.Location = new System.Drawing.Point(47, 66);
			Txt_Honbun.MaxLength = 4000;
			Txt_Honbun.Multiline = true;
			Txt_Honbun.Name = "Txt_Honbun";
			Txt_Honbun.ScrollBars = ScrollBars.Both;
			Txt_Honbun.Size = new System.Drawing.Size(625, 395);
			Txt_Honbun.TabIndex = 6;
            Txt_Honbun.Enter += new System.EventHandler(Txt_Honbun_Enter);
            Txt_Honbun.Leave += new System.EventHandler(Txt_Honbun_Leave);
            Rbtn_Html_mail.AutoSize = true;
			Rbtn_Html_mail.Location = new System.Drawing.Point(143, 19);
			Rbtn_Html_mail.Name = "Rbtn_Html_mail";
			Rbtn_Html_mail.Size = new System.Drawing.Size(81, 16);
			Rbtn_Html_mail.TabIndex = 2;
			Rbtn_Html_mail.TabStop = true;
			Rbtn_Html_mail.Text = "HTMLメール";
			Rbtn_Html_mail.UseVisualStyleBackColor = true;
			Rbtn_Text_mail.AutoSize = true;
			Rbtn_Text_mail.Location = new System.Drawing.Point(48, 19);
			Rbtn_Text_mail.Name = "Rbtn_Text_mail";
			Rbtn_Text_mail.Size = new System.Drawing.Size(79, 16);
			Rbtn_Text_mail.TabIndex = 1;
			Rbtn_Text_mail.TabStop = true;
			Rbtn_Text_mail.Text = "TEXTメール";
			Rbtn_Text_mail.UseVisualStyleBackColor = true;
			btn_fax_nichiji.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			btn_fax_nichiji.Location = new System.Drawing.Point(48, 467);
			btn_fax_nichiji.Name = "btn_fax_nichiji";
			btn_fax_nichiji.Size = new System.Drawing.Size(75, 23);
			btn_fax_nichiji.TabIndex = 7;
			btn_fax_nichiji.Text = "FAX日時";
			btn_fax_nichiji.UseVisualStyleBackColor = true;
            btn_fax_nichiji.Click += new System.EventHandler(btn_fax_nichiji_Click);
            btn_fax_bangou.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			btn_fax_bangou.Location = new System.Drawing.Point(129, 467);
			btn_fax_bangou.Name = "btn_fax_bangou";
			btn_fax_bangou.Size = new System.Drawing.Size(75, 23);
			btn_fax_bangou.TabIndex = 8;
			btn_fax_bangou.Text = "FAX番号";
			btn_fax_bangou.UseVisualStyleBackColor = true;
            btn_fax_bangou.Click += new System.EventHandler(btn_fax_bangou_Click);
            btn_kokyaku_ID.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			btn_kokyaku_ID.Location = new System.Drawing.Point(210, 467);
			btn_kokyaku_ID.Name = "btn_kokyaku_ID";
			btn_kokyaku_ID.Size = new System.Drawing.Size(75, 23);
			btn_kokyaku_ID.TabIndex = 9;
			btn_kokyaku_ID.Text = "顧客ID";
			btn_kokyaku_ID.UseVisualStyleBackColor = true;
            btn_kokyaku_ID.Click += new System.EventHandler(btn_kokyaku_ID_Click);
            btn_kaisya_name.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			btn_kaisya_name.Location = new System.Drawing.Point(291, 467);
			btn_kaisya_name.Name = "btn_kaisya_name";
			btn_kaisya_name.Size = new System.Drawing.Size(75, 23);
			btn_kaisya_name.TabIndex = 10;
			btn_kaisya_name.Text = "会社名";
			btn_kaisya_name.UseVisualStyleBackColor = true;
            btn_kaisya_name.Click += new System.EventHandler(btn_kaisya_name_Click);
            btn_tantousya_name.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			btn_tantousya_name.Location = new System.Drawing.Point(372, 467);
			btn_tantousya_name.Name = "btn_tantousya_name";
			btn_tantousya_name.Size = new System.Drawing.Size(93, 23);
			btn_tantousya_name.TabIndex = 11;
			btn_tantousya_name.Text = "担当者名";
			btn_tantousya_name.UseVisualStyleBackColor = true;
            btn_tantousya_name.Click += new System.EventHandler(btn_tantousya_name_Click);
            btn_jikyoku_bangou.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			btn_jikyoku_bangou.Location = new System.Drawing.Point(471, 467);
			btn_jikyoku_bangou.Name = "btn_jikyoku_bangou";
			btn_jikyoku_bangou.Size = new System.Drawing.Size(93, 23);
			btn_jikyoku_bangou.TabIndex = 12;
			btn_jikyoku_bangou.Text = "自局FAX番号";
			btn_jikyoku_bangou.UseVisualStyleBackColor = true;
            btn_jikyoku_bangou.Click += new System.EventHandler(btn_jikyoku_bangou_Click);
            btn_kbn.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btn_kbn.Location = new System.Drawing.Point(570, 467);
            btn_kbn.Name = "btn_kbn";
            btn_kbn.Size = new System.Drawing.Size(93, 23);
            btn_kbn.TabIndex = 13;
            btn_kbn.Text = "送受信区分";
            btn_kbn.UseVisualStyleBackColor = true;
            btn_kbn.Click += new System.EventHandler(btn_kbn_Click);
            btn_pages.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btn_pages.Location = new System.Drawing.Point(129, 496);
            btn_pages.Name = "btn_pages";
            btn_pages.Size = new System.Drawing.Size(75, 23);
            btn_pages.TabIndex = 16;
            btn_pages.Text = "ページ数";
            btn_pages.UseVisualStyleBackColor = true;
            btn_pages.Click += new System.EventHandler(btn_pages_Click);
            btn_device.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btn_device.Location = new System.Drawing.Point(372, 496);
            btn_device.Name = "btn_device";
            btn_device.Size = new System.Drawing.Size(93, 23);
            btn_device.TabIndex = 19;
            btn_device.Text = "通信デバイス名";
            btn_device.UseVisualStyleBackColor = true;
            btn_device.Click += new System.EventHandler(btn_device_Click);
            btn_size.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btn_size.Location = new System.Drawing.Point(291, 496);
            btn_size.Name = "btn_size";
            btn_size.Size = new System.Drawing.Size(75, 23);
            btn_size.TabIndex = 18;
            btn_size.Text = "サイズ";
            btn_size.UseVisualStyleBackColor = true;
            btn_size.Click += new System.EventHandler(btn_size_Click);
            btn_faxid.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btn_faxid.Location = new System.Drawing.Point(210, 496);
            btn_faxid.Name = "btn_faxid";
            btn_faxid.Size = new System.Drawing.Size(75, 23);
            btn_faxid.TabIndex = 17;
            btn_faxid.Text = "FAXID";
            btn_faxid.UseVisualStyleBackColor = true;
            btn_faxid.Click += new System.EventHandler(btn_faxid_Click);
            btn_kensaku.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btn_kensaku.Location = new System.Drawing.Point(669, 467);
            btn_kensaku.Name = "btn_kensaku";
            btn_kensaku.Size = new System.Drawing.Size(182, 23);
            btn_kensaku.TabIndex = 14;
            btn_kensaku.Text = "電話番号検索サイトのリンク";
            btn_kensaku.UseVisualStyleBackColor = true;
            btn_kensaku.Click += new System.EventHandler(btn_kensaku_Click);
            btn_kenmei.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btn_kenmei.Location = new System.Drawing.Point(48, 496);
            btn_kenmei.Name = "btn_kenmei";
            btn_kenmei.Size = new System.Drawing.Size(75, 23);
            btn_kenmei.TabIndex = 15;
            btn_kenmei.Text = "件名";
            btn_kenmei.UseVisualStyleBackColor = true;
            btn_kenmei.Click += new System.EventHandler(btn_kenmei_Click);
            btn_comm_start.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btn_comm_start.Location = new System.Drawing.Point(471, 496);
            btn_comm_start.Name = "btn_comm_start";
            btn_comm_start.Size = new System.Drawing.Size(93, 23);
            btn_comm_start.TabIndex = 20;
            btn_comm_start.Text = "通信開始日時";
            btn_comm_start.UseVisualStyleBackColor = true;
            btn_comm_start.Click += new System.EventHandler(btn_comm_start_Click);
            btn_comm_end.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btn_comm_end.Location = new System.Drawing.Point(570, 496);
            btn_comm_end.Name = "btn_comm_end";
            btn_comm_end.Size = new System.Drawing.Size(93, 23);
            btn_comm_end.TabIndex = 21;
            btn_comm_end.Text = "通信終了日時";
            btn_comm_end.UseVisualStyleBackColor = true;
            btn_comm_end.Click += new System.EventHandler(btn_comm_end_Click);
            AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
			AutoScaleMode = AutoScaleMode.Font;
			ClientSize = new System.Drawing.Size(684, 531);
            Controls.Add(btn_comm_end);
            Controls.Add(btn_comm_start);
            Controls.Add(btn_kenmei);
            Controls.Add(btn_device);
            Controls.Add(btn_size);
            Controls.Add(btn_faxid);
            Controls.Add(btn_kensaku);
            Controls.Add(btn_pages);
            Controls.Add(btn_kbn);
            Controls.Add(btn_jikyoku_bangou);
			Controls.Add(btn_tantousya_name);
			Controls.Add(btn_kaisya_name);
			Controls.Add(btn_kokyaku_ID);
			Controls.Add(btn_fax_bangou);
			Controls.Add(btn_fax_nichiji);
            Controls.Add(Rbtn_Html_mail);
			Controls.Add(Rbtn_Text_mail);
			Controls.Add(Label6);
			Controls.Add(Txt_Kenmei);
			Controls.Add(Label2);
			Controls.Add(Txt_Honbun);
			Controls.Add(btn_touroku);
			Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
			Name = "message_customize_fax";
			StartPosition = FormStartPosition.CenterScreen;
			Text = "メッセージの定義をカスタマイズ（ＦＡＸ送受信通知）";
			Load += Log_Sysytem_Load;
			Shown += Log_Sysytem_Shown;
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
