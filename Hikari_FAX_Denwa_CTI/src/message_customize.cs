/*
 * Lets the user edit the subject (Kenmei) and body (Honbun) of the one row with BUNSHO_ID '01' in
 * the table named to the constructor. Loading clears both boxes, then fills them from that row
 * when it exists. The update button asks for confirmation and requires a subject. It then saves in
 * one transaction that updates the row or inserts it, and closes the form only after the commit.
 * Text that is empty or only whitespace is saved as NULL and reads back as an empty box. Buttons
 * handled by btn_sashikomi_Click write their Tag text into the box last entered, which the Enter
 * and Leave handlers track in active_text.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlServerCe;
using Hikari_FAX_Denwa_CTI.Properties;

namespace Hikari_FAX_Denwa_CTI
{
    /// <summary>
    /// 着信時の通知文（メール：M_SOUSHIN_BUNSHO、LINE：M_SOUSHIN_BUNSHO_LINE、
    /// トースト：M_SOUSHIN_BUNSHO_TOAST）の件名・本文をカスタマイズする画面。
    /// 文章IDは '01' の１行。
    /// </summary>
    public partial class message_customize : Form
    {
        /// <summary>
        /// 編集するテーブル名
        /// </summary>
        private string table_name;

        /// <summary>
        /// 差し込みボタンの書き込み先（0：なし、1：件名、2：本文）
        /// </summary>
        int active_text = 0;

        public message_customize(string table_name)
        {
            InitializeComponent();

            // The name goes straight into the SQL text of pFBol_Init and pFBol_DB_Touroku, so it
            // must be a table with BUNSHO_ID, Kenmei, Honbun, Ins_Date and Upd_Date columns.
            this.table_name = table_name;

            //画面タイトル
            switch (table_name)
            {
                case "M_SOUSHIN_BUNSHO_LINE":
                    this.Text = "LINEメッセージの定義をカスタマイズ（着信通知）";
                    break;
                case "M_SOUSHIN_BUNSHO_TOAST":
                    this.Text = "通知の定義をカスタマイズ（トースト通知）";
                    break;
                // M_SOUSHIN_BUNSHO and any other unlisted name get the mail title.
                default:
                    this.Text = "メッセージの定義をカスタマイズ（着信通知）";
                    break;
            }
        }

        /// <summary>
        /// 画面読み込み時
        /// </summary>
        private void message_customize_Load(object sender, EventArgs e)
        {
            // The cursor is restored on all three exits: after a failed pFBol_Init, after success,
            // and after a caught exception.
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                //初期化
                if (!pFBol_Init())
                {
                    Cursor.Current = Cursors.Default;
                    return;
                }

                //カーソル設定
                this.ActiveControl = Txt_Kenmei;
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// 画面が表示された時
        /// </summary>
        private void message_customize_Shown(object sender, EventArgs e)
        {
            //カーソルの配置
            this.btn_touroku.Focus();
        }

        /// <summary>
        /// 初期化（文章ID '01' の件名・本文を表示）
        /// </summary>
        private bool pFBol_Init()
        {
            // A missing row still yields true with both boxes empty, so the next save takes the
            // INSERT path.
            bool blnRet = false;

            using (SqlCeConnection SQLcn = new SqlCeConnection(Settings.Default.App_Data))
            {
                try
                {
                    //テキストの初期化
                    this.Txt_Kenmei.Text = "";
                    this.Txt_Honbun.Text = "";

                    SQLcn.Open();

                    DataSet ds = new DataSet();

                    // With table_name M_SOUSHIN_BUNSHO_LINE this reads SELECT Kenmei, Honbun FROM
                    // M_SOUSHIN_BUNSHO_LINE WHERE BUNSHO_ID = @BUNSHO_ID; only the ID is a
                    // parameter.
                    string strSQL = "SELECT Kenmei, Honbun FROM " + table_name + " WHERE BUNSHO_ID = @BUNSHO_ID";

                    using (var SQLAdapter = new SqlCeDataAdapter(strSQL, SQLcn))
                    {
                        SQLAdapter.SelectCommand.Parameters.AddWithValue("@BUNSHO_ID", "01");
                        SQLAdapter.Fill(ds);
                        SQLAdapter.Dispose();
                    }

                    // Only the first row is shown if several match. A NULL column arrives as
                    // DBNull, whose ToString is the empty string, so values that sql_param saved
                    // as NULL appear as blank boxes.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        //件名
                        this.Txt_Kenmei.Text = ds.Tables[0].Rows[0]["Kenmei"].ToString();
                        //本文
                        this.Txt_Honbun.Text = ds.Tables[0].Rows[0]["Honbun"].ToString();
                    }

                    SQLcn.Close();

                    blnRet = true;
                }
                catch (Exception ex)
                {
                    Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            return blnRet;
        }

        /// <summary>
        /// 更新ボタン
        /// </summary>
        private void Btn_Input_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // Confirmation comes before validation, so an empty subject is reported only after
                // OK; Cancel leaves the form and its text unchanged.
                if (Logs_MessageBox.Show("更新してもよろしいですか？", "確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    //件名は必須
                    if (string.IsNullOrEmpty(Txt_Kenmei.Text))
                    {
                        Logs_MessageBox.Show("件名が未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        this.Txt_Kenmei.Focus();
                        Cursor.Current = Cursors.Default;
                        return;
                    }

                    //DB登録
                    if (!pFBol_DB_Touroku())
                    {
                        // pFBol_DB_Touroku has already rolled back and shown the error; the form
                        // stays open with the typed text.
                        Cursor.Current = Cursors.Default;
                        return;
                    }

                    //終了処理
                    Close();
                }
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// DB登録（行があれば更新、無ければ新規登録）
        /// </summary>
        private bool pFBol_DB_Touroku()
        {
            bool blnRet = false;

            using (SqlCeConnection SQLcn = new SqlCeConnection(Settings.Default.App_Data))
            {
                // Open and BeginTransaction are outside the try, so their exceptions skip the
                // rollback and reach the catch in Btn_Input_Click.
                SQLcn.Open();

                SqlCeTransaction SQLtra = SQLcn.BeginTransaction();

                try
                {
                    //データの存在チェック
                    SqlCeCommand SQLcmd = SQLcn.CreateCommand();
                    SQLcmd.Transaction = SQLtra;
                    SQLcmd.CommandText = "SELECT COUNT(*) FROM " + table_name + " WHERE BUNSHO_ID = @BUNSHO_ID";
                    SQLcmd.Parameters.AddWithValue("@BUNSHO_ID", "01");
                    // The count picks the statement: 0 on a new table gives an INSERT with
                    // Ins_Date and Upd_Date both today. A later save finds 1 and updates only
                    // Kenmei, Honbun and Upd_Date, so Ins_Date keeps the first day.
                    int intCnt = Convert.ToInt32(SQLcmd.ExecuteScalar());

                    // A new command starts with no parameters, so @BUNSHO_ID from the count query
                    // is not bound twice.
                    SQLcmd = SQLcn.CreateCommand();
                    SQLcmd.Transaction = SQLtra;
                    if (intCnt > 0)
                    {
                        SQLcmd.CommandText = "UPDATE " + table_name + " SET\r\n" +
                                             "Kenmei = @Kenmei,\r\n" +
                                             "Honbun = @Honbun,\r\n" +
                                             "Upd_Date = @Upd_Date\r\n" +
                                             "WHERE BUNSHO_ID = @BUNSHO_ID\r\n";
                    }
                    else
                    {
                        SQLcmd.CommandText = "INSERT INTO " + table_name + " (\r\n" +
                                             "BUNSHO_ID,\r\n" +
                                             "Kenmei,\r\n" +
                                             "Honbun,\r\n" +
                                             "Ins_Date,\r\n" +
                                             "Upd_Date\r\n" +
                                             ") VALUES (\r\n" +
                                             "@BUNSHO_ID,\r\n" +
                                             "@Kenmei,\r\n" +
                                             "@Honbun,\r\n" +
                                             "@Ins_Date,\r\n" +
                                             "@Upd_Date\r\n" +
                                             ")\r\n";
                        SQLcmd.Parameters.AddWithValue("@Ins_Date", DateTime.Today);
                    }
                    //空欄は NULL で保存
                    SQLcmd.Parameters.AddWithValue("@Kenmei", sql_param(Txt_Kenmei.Text));
                    SQLcmd.Parameters.AddWithValue("@Honbun", sql_param(Txt_Honbun.Text));
                    SQLcmd.Parameters.AddWithValue("@Upd_Date", DateTime.Today);
                    SQLcmd.Parameters.AddWithValue("@BUNSHO_ID", "01");

                    SQLcmd.ExecuteNonQuery();

                    SQLtra.Commit();

                    blnRet = true;
                }
                catch (Exception ex)
                {
                    SQLtra.Rollback();
                    Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            return blnRet;
        }

        /// <summary>
        /// パラメータの値（空欄・空白のみは DBNull）
        /// </summary>
        private object sql_param(string atai)
        {
            // TrimEnd reduces an all-whitespace string to length 0, so "" and "   " become DBNull,
            // while "  abc  " is stored unchanged, spaces included.
            if (string.IsNullOrEmpty(atai) || atai.TrimEnd().Length == 0)
            {
                return DBNull.Value;
            }
            return atai;
        }

        private void Txt_Kenmei_Enter(object sender, EventArgs e)
        {
            active_text = 1;
        }

        private void Txt_Honbun_Enter(object sender, EventArgs e)
        {
            active_text = 2;
        }

        /// <summary>
        /// 差し込みボタン（Tag に差し込む文字を持つ）へ移る時は書き込み先を残す
        /// </summary>
        private void Txt_Leave(object sender, EventArgs e)
        {
            // ActiveControl is read as the control gaining focus. Going to a button with a string
            // Tag keeps active_text, so that button's click still knows its target. Going anywhere
            // else sets 0, and insert clicks then do nothing until a box is entered again.
            Button btn = this.ActiveControl as Button;
            if (btn == null || !(btn.Tag is string))
            {
                active_text = 0;
            }
        }

        /// <summary>
        /// 差し込みボタン押下時（最後に選んだ件名か本文へ差し込む）
        /// </summary>
        private void btn_sashikomi_Click(object sender, EventArgs e)
        {
            // Each button wired here needs a string Tag; this is the same test Txt_Leave uses to
            // keep the target.
            string moji = (string)((Button)sender).Tag;

            if (active_text == 1)
            {
                // SelectedText replaces the selection, or inserts at the caret when nothing is
                // selected: a caret after "Tel " and a Tag of "X" give "Tel X". Focus then returns
                // to the box, and active_text still points at it for the next click.
                Txt_Kenmei.SelectedText = moji;
                Txt_Kenmei.Focus();
            }
            else if (active_text == 2)
            {
                Txt_Honbun.SelectedText = moji;
                Txt_Honbun.Focus();
            }
        }
    }
}
