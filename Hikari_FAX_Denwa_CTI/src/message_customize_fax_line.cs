/*
 * Edits one notification message template (a subject and a body) for FAX send and receive events
 * and stores it in the SQL Server Compact table M_SOUSHIN_BUNSHO_FAX_LINE under BUNSHO_ID '01'. On
 * load, pFBol_Init fills both text boxes from the table. The update button asks for confirmation,
 * runs pFBol_InpCheck, and then pFBol_DB_Touroku uses the row count from pFBol_DB_DataExistCheck
 * to choose pFBol_UpdateDB or pFBol_InsertDB; the form closes only when that succeeds. The
 * placeholder buttons insert {{...}} tokens into whichever text box the user was last in, tracked
 * by active_text, which the Enter and Leave handlers keep up to date. Each database method opens
 * its own connection from Settings.Default.App_Data.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlServerCe;
using Hikari_FAX_Denwa_CTI.Properties;

namespace Hikari_FAX_Denwa_CTI
{
    public partial class message_customize_fax_line : Form
    {
        /// <summary>
        /// Target of the placeholder buttons: 0 means no text box is selected, 1 means Txt_Kenmei
        /// (subject) and 2 means Txt_Honbun (body). The Enter handlers set it and the Leave
        /// handlers clear it, except when focus is moving to a placeholder button.
        /// </summary>
        int active_text = 0;

        public message_customize_fax_line()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 画面読み込み時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Log_Sysytem_Load(object sender, EventArgs e)
        {
            // The wait cursor is reset on every exit path: the early return below, the normal path
            // and the catch path, which falls through to the final reset.
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                //初期化
                if (!pFBol_Init())
                {
                    //エラー時の処理をスキップします。
                    Cursor.Current = Cursors.Default;
                    // Resets the cursor before returning, because the reset at the end of the
                    // method is skipped on this path.
                    return;
                }

                //カーソル設定
                this.ActiveControl = Txt_Kenmei;

            }
            catch (Exception ex)
            {
                //メッセージの表示
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // Reached after success and after a caught exception alike.
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// 初期化
        /// </summary>
        /// <returns></returns>
        private bool pFBol_Init()
        {
            // Stays false only if an exception is caught. If the existence check fails, it returns
            // -1, which is not above zero, so the boxes stay empty and the method still returns
            // true.
            bool blnRet = false;

            //DB接続
            using (SqlCeConnection SQLcn = new SqlCeConnection(Settings.Default.App_Data))
            {
                // The connection is created for the whole method but opened only when the
                // existence check finds at least one row.
                try
                {
                    //テキストの初期化
                    this.Txt_Kenmei.Text = "";
                    // The boxes are cleared first, so they stay empty when no row exists or the
                    // check fails.
                    this.Txt_Honbun.Text = "";

                    //データの存在確認
                    if (pFBol_DB_DataExistCheck() > 0)
                    {
                        //データベースを開く
                        SQLcn.Open();

                        //DataSet生成
                        DataSet ds = new DataSet();

                        //SQL文を作る
                        string strSQL = null;
                        // The SELECT has no WHERE clause and only the first returned row is used,
                        // while the existence check counts only rows with BUNSHO_ID '01'.
                        strSQL = "SELECT\r\n";
                        strSQL = strSQL + "Kenmei,\r\n"; //件名
                        strSQL = strSQL + "Honbun\r\n"; //本文
                        strSQL = strSQL + "FROM M_SOUSHIN_BUNSHO_FAX_LINE\r\n";

                        //データを取得する
                        using (var SQLAdapter = new SqlCeDataAdapter(strSQL, SQLcn))
                        {
                            // Fill puts the result into ds.Tables[0]. The row-count test below
                            // covers an empty result.
                            SQLAdapter.Fill(ds);
                            SQLAdapter.Dispose();
                        }

                        //情報を取得する
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            //件名
                            this.Txt_Kenmei.Text = ds.Tables[0].Rows[0]["Kenmei"].ToString();

                            //本文
                            this.Txt_Honbun.Text = ds.Tables[0].Rows[0]["Honbun"].ToString();
                        }

                        //データベースを閉じる
                        SQLcn.Close();
                    }

                    // Reached both when a row was loaded and when none existed.
                    blnRet = true;

                }
                catch (Exception ex)
                {
                    //メッセージの表示
                    Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            return blnRet;
        }

        /// <summary>
        /// 更新ボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Btn_Input_Click(object sender, EventArgs e)
        {
            // The cursor is reset on the early returns, after Close, and after a caught exception.
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                //メッセージの表示
                DialogResult dlgResult;
                // Any answer other than OK, including closing the dialog, leaves both the database
                // and the form as they are.
                dlgResult = Logs_MessageBox.Show("更新してもよろしいですか？", "確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                if (dlgResult != System.Windows.Forms.DialogResult.OK)
                {
                    //何もせず戻る
                }
                else
                {
                    //チェック
                    if (!pFBol_InpCheck())
                    {
                        //エラー時の処理をスキップします。
                        Cursor.Current = Cursors.Default;
                        // A failed input check has already shown its warning and moved focus to
                        // the subject box, so the form stays open for correction.
                        return;
                    }

                    //DB登録
                    if (!pFBol_DB_Touroku())
                    {
                        //エラー時の処理をスキップします。
                        Cursor.Current = Cursors.Default;
                        // A failed save keeps the form open with the user's text, so the update
                        // can be tried again.
                        return;
                    }

                    //終了処理
                    Close();
                }
            }
            catch (Exception ex)
            {
                //メッセージの表示
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // Also reached after Close(), because Close does not end this handler.
            Cursor.Current = Cursors.Default;

        }

        /// <summary>
        /// DB登録
        /// </summary>
        /// <returns></returns>
        private bool pFBol_DB_Touroku()
        {
            // Holds the row count from pFBol_DB_DataExistCheck: -1 on error, 0 for no row, and any
            // positive value means the '01' row exists.
            int intRet = 0;
            try
            {
                //データの存在チェック
                intRet = pFBol_DB_DataExistCheck();
                // -1 means the count query failed. pFBol_DB_DataExistCheck has already shown the
                // error, so this returns without writing.
                if (intRet < 0)
                {
                    // The caller treats false as a failure and keeps the form open.
                    return false;
                }

                //存在する場合
                if (intRet > 0)
                {
                    //Update文を実行する
                    if (!pFBol_UpdateDB())
                    {
                        return false;
                    }

                    //新規登録の場合
                }
                else
                {
                    //INSERT文を実行する
                    if (!pFBol_InsertDB())
                    {
                        return false;
                    }
                }

                // Reached only after the chosen UPDATE or INSERT method reported success.
                return true;

            }
            catch (Exception ex)
            {
                //メッセージの表示
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Also catches exceptions thrown by Open or BeginTransaction in the insert and
                // update methods, because those calls sit outside their own try blocks.
                return false;
            }
        }

        /// <summary>
        /// 入力チェック
        /// </summary>
        /// <returns></returns>
        private bool pFBol_InpCheck()
        {
            // Only the subject is required. An empty body is allowed and is stored as SQL null by
            // sql_atai.
            try
            {
                //件名
                if (string.IsNullOrEmpty(Txt_Kenmei.Text))
                {
                    //メッセージを表示
                    Logs_MessageBox.Show("件名が未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    //コントロールを移動
                    this.Txt_Kenmei.Focus();
                    // A subject of only spaces passes this check. sql_atai then writes it as SQL
                    // null, because it treats blank text as empty.
                    return false;
                }

                // True means the subject has at least one character.
                return true;

            }
            catch (Exception ex)
            {
                //メッセージの表示
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

        }

        /// <summary>
        /// Insert文を実行する
        /// </summary>
        /// <returns></returns>
        private bool pFBol_InsertDB()
        {
            // Set to true only after the commit succeeds.
            bool blnRet = false;

            //DB接続のデータベース接続
            using (SqlCeConnection SQLcn = new SqlCeConnection(Settings.Default.App_Data))
            {
                //データベースを開く
                SQLcn.Open();

                //トランザクションを開始する
                SqlCeTransaction SQLtra = SQLcn.BeginTransaction();

                //コマンドを取る
                SqlCeCommand SQLcmd = SQLcn.CreateCommand();
                // Binds the command to the transaction so that the commit or rollback below covers
                // the INSERT.
                SQLcmd.Transaction = SQLtra;

                // Open and BeginTransaction run before this try block, so their exceptions reach
                // pFBol_DB_Touroku's catch and are not rolled back here.
                try
                {
                    //SQL文を作る
                    string strSQL = null;
                    // The statement is built as text. Each value passes through sql_atai, which
                    // quotes text and writes blank values as null.
                    strSQL = "INSERT INTO M_SOUSHIN_BUNSHO_FAX_LINE (\r\n";
                    strSQL = strSQL + "BUNSHO_ID,\r\n";
                    strSQL = strSQL + "Kenmei,\r\n";
                    strSQL = strSQL + "Honbun,\r\n";
                    strSQL = strSQL + "Ins_Date,\r\n";
                    strSQL = strSQL + "Upd_Date\r\n";
                    // BUNSHO_ID is always '01', the same key that pFBol_DB_DataExistCheck and
                    // pFBol_UpdateDB use.
                    strSQL = strSQL + ") VALUES (\r\n";
                    //文章ID
                    strSQL = strSQL + "'01',\r\n";
                    //件名
                    strSQL = strSQL + sql_atai(Txt_Kenmei.Text, 1) + ",\r\n";
                    //本文
                    strSQL = strSQL + sql_atai(Txt_Honbun.Text, 1) + ",\r\n";
                    //登録日
                    strSQL = strSQL + sql_atai(DateTime.Now.ToString(), 4) + ",\r\n";
                    //更新日
                    strSQL = strSQL + sql_atai(DateTime.Now.ToString(), 4) + "\r\n";

                    // The statement closes with the VALUES list. Ins_Date and Upd_Date get the
                    // same date, because sql_atai mode 4 keeps only the date part.
                    strSQL = strSQL + ")\r\n";

                    //SQLの設定
                    SQLcmd.CommandText = strSQL;

                    //SQLの実行
                    SQLcmd.ExecuteNonQuery();

                    //トランザクションのコミットをします。
                    SQLtra.Commit();

                    // Reached only when ExecuteNonQuery and Commit both succeed. After a rollback
                    // this stays false.
                    blnRet = true;
                }
                catch (Exception ex)
                {
                    //トランザクションのロールバックをします。
                    SQLtra.Rollback();

                    //メッセージの表示
                    Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            return blnRet;
        }
        /// <summary>
        /// Update文を実行する
        /// </summary>
        /// <returns></returns>
        private bool pFBol_UpdateDB()
        {
            // Set to true only after the commit. A caught exception rolls back, shows the message
            // and leaves this false.
            bool blnRet = false;

            //DB接続のデータベース接続
            using (SqlCeConnection SQLcn = new SqlCeConnection(Settings.Default.App_Data))
            {
                //データベースを開く
                SQLcn.Open();

                //トランザクションを開始する
                SqlCeTransaction SQLtra = SQLcn.BeginTransaction();

                //コマンドを取る
                SqlCeCommand SQLcmd = SQLcn.CreateCommand();
                // Binds the command to the transaction so that the commit or rollback below covers
                // the UPDATE.
                SQLcmd.Transaction = SQLtra;

                try
                {
                    //SQL文を作る
                    string strSQL = null;
                    // Ins_Date is not in the SET list, so an update keeps the original insert date
                    // and changes only the subject, the body and Upd_Date.
                    strSQL = "UPDATE M_SOUSHIN_BUNSHO_FAX_LINE SET\r\n";
                    //件名
                    strSQL = strSQL + "Kenmei = " + sql_atai(Txt_Kenmei.Text, 1) + ",\r\n";
                    //本文
                    strSQL = strSQL + "Honbun = " + sql_atai(Txt_Honbun.Text, 1) + ",\r\n";
                    //更新日
                    strSQL = strSQL + "Upd_Date = " + sql_atai(DateTime.Now.ToString(), 4) + "\r\n";
                    // Only the '01' row is changed. The caller reaches this method only when the
                    // count for that key is above zero.
                    strSQL = strSQL + "WHERE BUNSHO_ID = '01'\r\n";

                    //SQLの設定
                    SQLcmd.CommandText = strSQL;

                    //SQLの実行
                    SQLcmd.ExecuteNonQuery();

                    //トランザクションのコミットをします。
                    SQLtra.Commit();

                    blnRet = true;
                }
                catch (Exception ex)
                {
                    //トランザクションのロールバックをします。
                    SQLtra.Rollback();

                    //メッセージの表示
                    Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            // False when a caught exception rolled back the transaction. Failures in Open or
            // BeginTransaction throw to the caller instead.
            return blnRet;

        }

        /// <summary>
        /// データの存在チェック
        /// </summary>
        /// <returns>-1以下の場合はエラー</returns>
        private int pFBol_DB_DataExistCheck()
        {
            //戻り値
            int intRet = -1;

            //DB接続
            using (SqlCeConnection SQLcn = new SqlCeConnection(Settings.Default.App_Data))
            {
                // Any exception here shows a message and leaves the return value at -1, which
                // callers read as an error.
                try
                {
                    //データベースを開く
                    SQLcn.Open();

                    //SQL文を作成
                    string strSQL = null;
                    // Counts only rows keyed '01', so a return of 0 leads the caller to INSERT a
                    // new row.
                    strSQL = "SELECT COUNT(*) FROM M_SOUSHIN_BUNSHO_FAX_LINE\r\n";
                    strSQL = strSQL + "WHERE BUNSHO_ID = '01'\r\n";

                    SqlCeCommand SQLcmd = new SqlCeCommand(strSQL, SQLcn);

                    // ExecuteScalar returns the single COUNT value, which the cast unboxes into
                    // intRet.
                    intRet = (int)SQLcmd.ExecuteScalar();

                   
                }
                catch (Exception ex)
                {
                    //メッセージの表示
                    Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            // Returns -1 on error, or the number of '01' rows (0 or more).
            return intRet;
        }

        /// <summary>
        /// SQL文で利用するための値加工
        /// </summary>
        /// <param name="atai">正規化する文字（文字型で入力すること）</param>
        /// <param name="mode">モード（1：文字,2：小数点,3：整数,4:日付）</param>
        /// <returns></returns>
        private string sql_atai(Object atai, int mode)
        {
            // Returns an SQL literal as text for direct concatenation into a statement, not a
            // parameter.
            string strRet = "";
            // null, empty or whitespace-only input becomes the bare keyword null. For example, "
            // " gives null and not '   '.
            if (atai == null || string.IsNullOrEmpty(atai.ToString()) || atai.ToString().TrimEnd().Length == 0)
            {
                // Returned unquoted, so the column is set to SQL NULL and not to the text "null".
                strRet = "null";
                return strRet;
            }

            // Callers here use only modes 1 (text) and 4 (date). Unknown modes fall to the
            // default, which quotes like text.
            switch (mode)
            {
                case 1: //文字型
                    // Doubles each single quote inside the text, so an input of It's becomes
                    // 'It''s'.
                    strRet = "'" + atai.ToString().Replace("'", "''") + "'";
                    break;

                case 2: //小数点型
                    // Inserted without quotes or escaping, so the text must already be a valid
                    // numeric literal.
                    strRet = atai.ToString();
                    break;

                case 3: //小数点を除いた型
                    // Quoted and escaped the same way as text, for example 12 becomes '12'.
                    strRet = "'" + atai.ToString().Replace("'", "''") + "'"; //var charにしているので、''で囲む必要があります。
                    break;

                case 4: //日付型
                    DateTime date_time;
                    // DateTime.Parse reads the text in the current culture. Text it cannot parse
                    // throws, and the caller's catch handles it.
                    date_time = DateTime.Parse(atai.ToString());
                    // ToShortDateString drops the time of day, so the stored value holds only the
                    // date in the current culture's short format.
                    strRet = "'" + date_time.ToShortDateString().ToString() + "'";
                    break;


                default:
                    // Any mode other than 1 to 4 is quoted and escaped like mode 1.
                    strRet = "'" + atai.ToString().Replace("'", "''") + "'";
                    break;
            }

            return strRet;
        }

        /// <summary>
        /// 画面が表示された時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Log_Sysytem_Shown(object sender, EventArgs e)
        {
            //カーソルの配置
            this.btn_touroku.Focus();
        }

        /// <summary>
        /// Fires whenever the subject box gains focus, including when a placeholder button hands
        /// focus back to it.
        /// </summary>
        private void Txt_Kenmei_Enter(object sender, EventArgs e)
        {
            // Later placeholder clicks will write into the subject box.
            active_text = 1;
        }
        
        /// <summary>
        /// When Leave runs, ActiveControl is already the control that is receiving focus, so the
        /// switch checks where focus is going.
        /// </summary>
        private void Txt_Kenmei_Leave(object sender, EventArgs e)
        {
            // Clicking a placeholder button moves focus to it, so without this exception
            // active_text would be 0 before the Click handler runs and no token would be inserted.
            switch (this.ActiveControl.Name)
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

                    // Focus is going to a placeholder button, so the subject box stays the target.
                    break;

                default:

                    // Any other destination, including the update button, clears the target, so
                    // placeholder buttons do nothing until a text box is entered again.
                    active_text = 0;

                    break;
            }
        }
        
        /// <summary>
        /// Fires whenever the body box gains focus, including after a placeholder button inserts a
        /// token and focuses it.
        /// </summary>
        private void Txt_Honbun_Enter(object sender, EventArgs e)
        {
            // Later placeholder clicks will write into the body box.
            active_text = 2;
        }

        /// <summary>
        /// Same rule as Txt_Kenmei_Leave: keep the target when focus moves to a placeholder button,
        /// otherwise clear it.
        /// </summary>
        private void Txt_Honbun_Leave(object sender, EventArgs e)
        {
            // ActiveControl is the control receiving focus, not the body box that is losing it.
            switch (this.ActiveControl.Name)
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

                    // Keeps active_text at 2 so the button's Click handler inserts into the body.
                    break;

                default:

                    // The update button is not in this list, so moving to it clears the target.
                    active_text = 0;

                    break;
            }
        }

        /// <summary>
        /// Every placeholder handler follows this pattern: write a fixed {{...}} token into the
        /// selected box, or do nothing when active_text is 0.
        /// </summary>
        private void btn_fax_nichiji_Click(object sender, EventArgs e)
        {
            // active_text is 0 after the form opens or after focus leaves to anything other than a
            // placeholder button, and then this click inserts nothing.
            if(active_text == 1)
            {
                // Assigning SelectedText replaces the current selection, or inserts at the caret
                // when nothing is selected, so existing text around it is kept.
                Txt_Kenmei.SelectedText = "{{FAX日時}}";
                // Returns focus to the box, which fires Txt_Kenmei_Enter and sets active_text to 1
                // again, so further buttons keep inserting there.
                Txt_Kenmei.Focus();
            }
            else if (active_text == 2)
            {
                // Writes into the body box at its caret or selection. Focus then goes back to the
                // box so its Enter handler keeps active_text at 2.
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
        /// Like the other token buttons, this one writes only its fixed token text, not an actual
        /// link.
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
        /// This token goes into whichever box is selected, including the subject box itself.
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
        /// Last of the token handlers. A new placeholder button also needs its name added to both
        /// Leave switches, or its click will find active_text already cleared.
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

    }
}
