/*
 * Runs a four-page Windows Forms wizard that can back up, restore or reset the application's SQL
 * Server Compact database file. The page field decides which of four stacked panels is shown.
 * btn_next_Click and btn_prev_Click move it forward and back, skipping pages that the chosen task
 * does not use. A backup copies the file at once, but a restore or a reset only writes flags and
 * values to the user settings, which the next start acts on. Choosing a restore source opens that
 * file to check its version row, and the settings page reads the stored connection values from the
 * same file. When the form closes, it sets DialogResult.Yes for a confirmed restore or reset.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Data.SqlServerCe;
using Microsoft.VisualBasic;

namespace Hikari_FAX_Denwa_CTI
{
    /// <summary>
    /// The form keeps no task state of its own beyond the page counter. Every handler reads the
    /// chosen task back from the three radio buttons' Checked state each time it needs it.
    /// </summary>
    public class Wizrad_DB : System.Windows.Forms.Form
    {

        /// <summary>
        /// InitializeComponent must run first, because every control field is null until it builds
        /// the controls and wires their events.
        /// </summary>
        public Wizrad_DB()
        {

            //この呼び出しは、Windows フォーム デザイナで必要です。
            InitializeComponent();
        }
        //フォームのクリーンアップを実行するために dispose をオーバーライドします、


        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            // The designer container is released only on an explicit Dispose, not on the finalizer
            // path where disposing is false.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // The base call runs in both cases so the form and its child controls are released.
            base.Dispose(disposing);
        }

        //Windows フォーム デザイナで必要です。
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Back, Next and Cancel sit below the panels and are shared by all pages. The navigation
        /// handlers switch their Enabled state, and the close button's text, for each page.
        /// </summary>
        private System.Windows.Forms.Button btn_prev;
        private System.Windows.Forms.Button btn_next;
        private System.Windows.Forms.Button btn_close;
        /// <summary>
        /// pan_1 to pan_4 have the same location and size, so they lie on top of each other and
        /// Visible decides which one the user sees.
        /// </summary>
        private System.Windows.Forms.Panel pan_1;
        /// <summary>
        /// The task radios have no Checked value set in InitializeComponent, so none is selected at
        /// start. Picking one is what enables Next on page 1.
        /// </summary>
        private System.Windows.Forms.RadioButton rbtn_restore;
        private System.Windows.Forms.RadioButton rbtn_backup;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel pan_2;
        private System.Windows.Forms.Button btn_sansyou;
        /// <summary>
        /// The box is read-only, so only btn_sansyou_Click fills it and only code clears it. Its
        /// TextChanged handler runs the restore-source check.
        /// </summary>
        private System.Windows.Forms.TextBox txt_file_path;
        private System.Windows.Forms.Label lbl_fname;
        private System.Windows.Forms.Panel pan_4;
        /// <summary>
        /// This box shows the page 4 result. FormClosing also searches its text for the cancel
        /// wording, so its content doubles as a status flag.
        /// </summary>
        private System.Windows.Forms.TextBox txt_syorijyokyou;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.RadioButton rbtn_syokika;
        /// <summary>
        /// This holds the current page, from 1 to 4. It starts at 1 to match the panel that
        /// Wizrad_Load shows, and only the Back and Next handlers change it.
        /// </summary>
        private int page = 1;

        private System.Windows.Forms.Panel pan_3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label61;
        /// <summary>
        /// The page 3 fields hold connection values read from the restore source, which are copied
        /// into the user settings on confirmation. MaxLength limits only what the user types, so
        /// values set by read_setting_from_DB are not cut.
        /// </summary>
        private System.Windows.Forms.TextBox txt_inner_number;
        private System.Windows.Forms.TextBox txt_sip_svr_addr;
        private System.Windows.Forms.Label label38;
        /// <summary>
        /// This combo box is declared internal, unlike the other controls. Its three items begin
        /// with an empty one.
        /// </summary>
        internal System.Windows.Forms.ComboBox cmb_dijest_ninsyou;
        private System.Windows.Forms.Label lbl_user_id;
        private System.Windows.Forms.TextBox txt_user_id;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lbl_passwd;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txt_port;
        /// <summary>
        /// The '*' mask hides the text on screen only. btn_restore_Click copies the unmasked Text
        /// into the settings.
        /// </summary>
        private System.Windows.Forms.TextBox txt_passwd;
        /// <summary>
        /// Builds the controls, places the four panels at (0,0) at 407x223 and the shared buttons
        /// at y 229, and wires the Click, CheckedChanged, TextChanged, Load and FormClosing
        /// handlers. The panels are added after the buttons and pan_2 is added last.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Wizrad_DB));
            this.btn_prev = new System.Windows.Forms.Button();
            this.btn_next = new System.Windows.Forms.Button();
            this.btn_close = new System.Windows.Forms.Button();
            this.pan_1 = new System.Windows.Forms.Panel();
            this.rbtn_syokika = new System.Windows.Forms.RadioButton();
            this.rbtn_restore = new System.Windows.Forms.RadioButton();
            this.rbtn_backup = new System.Windows.Forms.RadioButton();
            this.label2 = new System.Windows.Forms.Label();
            this.pan_2 = new System.Windows.Forms.Panel();
            this.btn_sansyou = new System.Windows.Forms.Button();
            this.txt_file_path = new System.Windows.Forms.TextBox();
            this.lbl_fname = new System.Windows.Forms.Label();
            this.pan_4 = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.txt_syorijyokyou = new System.Windows.Forms.TextBox();
            this.pan_3 = new System.Windows.Forms.Panel();
            this.label61 = new System.Windows.Forms.Label();
            this.txt_inner_number = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txt_sip_svr_addr = new System.Windows.Forms.TextBox();
            this.label38 = new System.Windows.Forms.Label();
            this.cmb_dijest_ninsyou = new System.Windows.Forms.ComboBox();
            this.lbl_user_id = new System.Windows.Forms.Label();
            this.txt_user_id = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.lbl_passwd = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.txt_port = new System.Windows.Forms.TextBox();
            this.txt_passwd = new System.Windows.Forms.TextBox();
            this.pan_1.SuspendLayout();
            this.pan_2.SuspendLayout();
            this.pan_4.SuspendLayout();
            this.pan_3.SuspendLayout();
            this.SuspendLayout();
            //
            //btn_prev
            //
            this.btn_prev.Location = new System.Drawing.Point(125, 229);
            this.btn_prev.Name = "btn_prev";
            this.btn_prev.Size = new System.Drawing.Size(75, 23);
            this.btn_prev.TabIndex = 0;
            this.btn_prev.Text = "< 戻る";
            this.btn_prev.UseVisualStyleBackColor = true;
            this.btn_prev.Click += new System.EventHandler(this.btn_prev_Click);
            //
            //btn_next
            //
            this.btn_next.Location = new System.Drawing.Point(206, 229);
            this.btn_next.Name = "btn_next";
            this.btn_next.Size = new System.Drawing.Size(75, 23);
            this.btn_next.TabIndex = 1;
            this.btn_next.Text = "次へ >";
            this.btn_next.UseVisualStyleBackColor = true;
            this.btn_next.Click += new System.EventHandler(this.btn_next_Click);
            //
            //btn_close
            //
            this.btn_close.Location = new System.Drawing.Point(320, 229);
            this.btn_close.Name = "btn_close";
            this.btn_close.Size = new System.Drawing.Size(75, 23);
            this.btn_close.TabIndex = 2;
            this.btn_close.Text = "キャンセル";
            this.btn_close.UseVisualStyleBackColor = true;
            this.btn_close.Click += new System.EventHandler(this.btn_close_Click);
            //
            //pan_1
            //
            this.pan_1.Controls.Add(this.rbtn_syokika);
            this.pan_1.Controls.Add(this.rbtn_restore);
            this.pan_1.Controls.Add(this.rbtn_backup);
            this.pan_1.Controls.Add(this.label2);
            this.pan_1.Location = new System.Drawing.Point(0, 0);
            this.pan_1.Name = "pan_1";
            this.pan_1.Size = new System.Drawing.Size(407, 223);
            this.pan_1.TabIndex = 3;
            //
            //rbtn_syokika
            //
            this.rbtn_syokika.AutoSize = true;
            this.rbtn_syokika.Location = new System.Drawing.Point(58, 139);
            this.rbtn_syokika.Name = "rbtn_syokika";
            this.rbtn_syokika.Size = new System.Drawing.Size(150, 16);
            this.rbtn_syokika.TabIndex = 3;
            this.rbtn_syokika.Text = "内部データベースの初期化";
            this.rbtn_syokika.UseVisualStyleBackColor = true;
            this.rbtn_syokika.CheckedChanged += new System.EventHandler(this.rbtn_syokika_CheckedChanged);
            //
            //rbtn_restore
            //
            this.rbtn_restore.AutoSize = true;
            this.rbtn_restore.Location = new System.Drawing.Point(58, 99);
            this.rbtn_restore.Name = "rbtn_restore";
            this.rbtn_restore.Size = new System.Drawing.Size(147, 16);
            this.rbtn_restore.TabIndex = 2;
            this.rbtn_restore.Text = "内部データベースのリストア";
            this.rbtn_restore.UseVisualStyleBackColor = true;
            this.rbtn_restore.CheckedChanged += new System.EventHandler(this.rbtn_restore_CheckedChanged);
            //
            //rbtn_backup
            //
            this.rbtn_backup.AutoSize = true;
            this.rbtn_backup.Location = new System.Drawing.Point(58, 59);
            this.rbtn_backup.Name = "rbtn_backup";
            this.rbtn_backup.Size = new System.Drawing.Size(164, 16);
            this.rbtn_backup.TabIndex = 1;
            this.rbtn_backup.Text = "内部データベースのバックアップ";
            this.rbtn_backup.UseVisualStyleBackColor = true;
            this.rbtn_backup.CheckedChanged += new System.EventHandler(this.rbtn_backup_CheckedChanged);
            //
            //label2
            //
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(24, 19);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(164, 12);
            this.label2.TabIndex = 0;
            this.label2.Text = "実行する処理を選択してください。";
            //
            //pan_2
            //
            this.pan_2.Controls.Add(this.btn_sansyou);
            this.pan_2.Controls.Add(this.txt_file_path);
            this.pan_2.Controls.Add(this.lbl_fname);
            this.pan_2.Location = new System.Drawing.Point(0, 0);
            this.pan_2.Name = "pan_2";
            this.pan_2.Size = new System.Drawing.Size(407, 223);
            this.pan_2.TabIndex = 5;
            //
            //btn_sansyou
            //
            this.btn_sansyou.Location = new System.Drawing.Point(318, 85);
            this.btn_sansyou.Name = "btn_sansyou";
            this.btn_sansyou.Size = new System.Drawing.Size(52, 23);
            this.btn_sansyou.TabIndex = 2;
            this.btn_sansyou.Text = "参照";
            this.btn_sansyou.UseVisualStyleBackColor = true;
            this.btn_sansyou.Click += new System.EventHandler(this.btn_sansyou_Click);
            //
            //txt_file_path
            //
            this.txt_file_path.Location = new System.Drawing.Point(58, 59);
            this.txt_file_path.Name = "txt_file_path";
            this.txt_file_path.ReadOnly = true;
            this.txt_file_path.Size = new System.Drawing.Size(312, 19);
            this.txt_file_path.TabIndex = 1;
            this.txt_file_path.TextChanged += new System.EventHandler(this.txt_file_path_TextChanged);
            //
            //lbl_fname
            //
            this.lbl_fname.AutoSize = true;
            this.lbl_fname.Location = new System.Drawing.Point(24, 19);
            this.lbl_fname.Name = "lbl_fname";
            this.lbl_fname.Size = new System.Drawing.Size(131, 12);
            this.lbl_fname.TabIndex = 0;
            this.lbl_fname.Text = "ファイルを指定してください。";
            //
            //pan_4
            //
            this.pan_4.Controls.Add(this.label3);
            this.pan_4.Controls.Add(this.txt_syorijyokyou);
            this.pan_4.Location = new System.Drawing.Point(0, 0);
            this.pan_4.Name = "pan_4";
            this.pan_4.Size = new System.Drawing.Size(407, 223);
            this.pan_4.TabIndex = 6;
            //
            //label3
            //
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(39, 28);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 0;
            this.label3.Text = "処理結果";
            //
            //txt_syorijyokyou
            //
            this.txt_syorijyokyou.Location = new System.Drawing.Point(41, 43);
            this.txt_syorijyokyou.Multiline = true;
            this.txt_syorijyokyou.Name = "txt_syorijyokyou";
            this.txt_syorijyokyou.ReadOnly = true;
            this.txt_syorijyokyou.Size = new System.Drawing.Size(327, 149);
            this.txt_syorijyokyou.TabIndex = 1;
            //
            //pan_3
            //
            this.pan_3.Controls.Add(this.label61);
            this.pan_3.Controls.Add(this.txt_inner_number);
            this.pan_3.Controls.Add(this.label1);
            this.pan_3.Controls.Add(this.txt_sip_svr_addr);
            this.pan_3.Controls.Add(this.label38);
            this.pan_3.Controls.Add(this.cmb_dijest_ninsyou);
            this.pan_3.Controls.Add(this.lbl_user_id);
            this.pan_3.Controls.Add(this.txt_user_id);
            this.pan_3.Controls.Add(this.label4);
            this.pan_3.Controls.Add(this.lbl_passwd);
            this.pan_3.Controls.Add(this.label5);
            this.pan_3.Controls.Add(this.txt_port);
            this.pan_3.Controls.Add(this.txt_passwd);
            this.pan_3.Location = new System.Drawing.Point(0, 0);
            this.pan_3.Name = "pan_3";
            this.pan_3.Size = new System.Drawing.Size(407, 223);
            this.pan_3.TabIndex = 7;
            //
            //label61
            //
            this.label61.AutoSize = true;
            this.label61.Location = new System.Drawing.Point(35, 110);
            this.label61.Name = "label61";
            this.label61.Size = new System.Drawing.Size(81, 12);
            this.label61.TabIndex = 3;
            this.label61.Text = "ダイジェスト認証";
            //
            //txt_inner_number
            //
            this.txt_inner_number.Location = new System.Drawing.Point(234, 125);
            this.txt_inner_number.MaxLength = 20;
            this.txt_inner_number.Name = "txt_inner_number";
            this.txt_inner_number.Size = new System.Drawing.Size(138, 19);
            this.txt_inner_number.TabIndex = 10;
            //
            //label1
            //
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(24, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(348, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "接続設定を変更してリストアする場合は、以下の内容を変更してください。";
            //
            //txt_sip_svr_addr
            //
            this.txt_sip_svr_addr.Location = new System.Drawing.Point(50, 74);
            this.txt_sip_svr_addr.MaxLength = 30;
            this.txt_sip_svr_addr.Name = "txt_sip_svr_addr";
            this.txt_sip_svr_addr.Size = new System.Drawing.Size(138, 19);
            this.txt_sip_svr_addr.TabIndex = 2;
            //
            //label38
            //
            this.label38.AutoSize = true;
            this.label38.Location = new System.Drawing.Point(219, 110);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(143, 12);
            this.label38.TabIndex = 9;
            this.label38.Text = "内線番号　（050 電話番号）";
            //
            //cmb_dijest_ninsyou
            //
            this.cmb_dijest_ninsyou.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_dijest_ninsyou.FormattingEnabled = true;
            this.cmb_dijest_ninsyou.Items.AddRange(new object[] {
			"",
			"行う",
			"行わない"});
            this.cmb_dijest_ninsyou.Location = new System.Drawing.Point(50, 125);
            this.cmb_dijest_ninsyou.Name = "cmb_dijest_ninsyou";
            this.cmb_dijest_ninsyou.Size = new System.Drawing.Size(79, 20);
            this.cmb_dijest_ninsyou.TabIndex = 4;

            //
            //lbl_user_id
            //
            this.lbl_user_id.AutoSize = true;
            this.lbl_user_id.Location = new System.Drawing.Point(35, 161);
            this.lbl_user_id.Name = "lbl_user_id";
            this.lbl_user_id.Size = new System.Drawing.Size(111, 12);
            this.lbl_user_id.TabIndex = 5;
            this.lbl_user_id.Text = "ユーザーID　（認証ID）";
            //
            //txt_user_id
            //
            this.txt_user_id.Location = new System.Drawing.Point(50, 176);
            this.txt_user_id.MaxLength = 20;
            this.txt_user_id.Name = "txt_user_id";
            this.txt_user_id.Size = new System.Drawing.Size(138, 19);
            this.txt_user_id.TabIndex = 6;
            //
            //label4
            //
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(35, 59);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(153, 12);
            this.label4.TabIndex = 1;
            this.label4.Text = "SIPサーバーアドレス　（ドメイン）";
            //
            //lbl_passwd
            //
            this.lbl_passwd.AutoSize = true;
            this.lbl_passwd.Location = new System.Drawing.Point(219, 59);
            this.lbl_passwd.Name = "lbl_passwd";
            this.lbl_passwd.Size = new System.Drawing.Size(52, 12);
            this.lbl_passwd.TabIndex = 7;
            this.lbl_passwd.Text = "パスワード";
            //
            //label5
            //
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(219, 161);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(57, 12);
            this.label5.TabIndex = 11;
            this.label5.Text = "ポート番号";
            //
            //txt_port
            //
            this.txt_port.Location = new System.Drawing.Point(234, 176);
            this.txt_port.MaxLength = 10;
            this.txt_port.Name = "txt_port";
            this.txt_port.Size = new System.Drawing.Size(53, 19);
            this.txt_port.TabIndex = 12;
            //
            //txt_passwd
            //
            this.txt_passwd.Location = new System.Drawing.Point(234, 74);
            this.txt_passwd.MaxLength = 20;
            this.txt_passwd.Name = "txt_passwd";
            this.txt_passwd.PasswordChar = '*';
            this.txt_passwd.Size = new System.Drawing.Size(138, 19);
            this.txt_passwd.TabIndex = 8;
            //
            //Wizrad_DB
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6.0f, 12.0f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(407, 266);
            this.Controls.Add(this.btn_close);
            this.Controls.Add(this.btn_next);
            this.Controls.Add(this.btn_prev);
            this.Controls.Add(this.pan_3);
            this.Controls.Add(this.pan_1);
            this.Controls.Add(this.pan_4);
            this.Controls.Add(this.pan_2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Wizrad_DB";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ひかりFAX電話CTI　内部データベースメンテナンス　ウイザード";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Wizrad_DB_FormClosing);
            this.Load += new System.EventHandler(this.Wizrad_Load);
            this.pan_1.ResumeLayout(false);
            this.pan_1.PerformLayout();
            this.pan_2.ResumeLayout(false);
            this.pan_2.PerformLayout();
            this.pan_4.ResumeLayout(false);
            this.pan_4.PerformLayout();
            this.pan_3.ResumeLayout(false);
            this.pan_3.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// The task page is shown with both Back and Next disabled.
        /// </summary>
        private void Wizrad_Load(object sender, System.EventArgs e)
        {
            this.pan_1.Visible = true;
            this.pan_2.Visible = false;
            this.pan_3.Visible = false;
            this.pan_4.Visible = false;

            this.btn_prev.Enabled = false;
            this.btn_next.Enabled = false;
            this.btn_next.Focus();
        }

        /// <summary>
        /// Pages are 1 (choose the task), 2 (choose the file), 3 (connection settings) and 4
        /// (confirm and show the result). Only a restore passes through page 3. The reset jumps
        /// from 1 straight to 4, and a backup jumps from 2 to 4, skipping the settings page.
        /// </summary>
        private void btn_next_Click(object sender, System.EventArgs e)
        {
            // Uses the non-short-circuit &, so both sides are always evaluated. With bool operands
            // the result is the same as &&.
            if (page == 1 & rbtn_syokika.Checked == true)
            {
                // The reset needs no file and no settings, so 1 + 3 lands on page 4.
                page += 3;
            }
            else if (page == 2 & rbtn_backup.Checked == true)
            {
                // A backup only needs a target path, so 2 + 2 lands on page 4.
                page += 2;
            }
            else
            {
                // A backup takes this branch from page 1 to 2. A restore takes it three times,
                // going 1 to 2, 2 to 3 and 3 to 4.
                page += 1;
            }

            // Page 2's label text depends on which task is chosen. Next stays disabled until a
            // path is present, because txt_file_path is read-only and only the browse dialog fills
            // it.
            if (page == 2)
            {
                // A reset never reaches page 2, so no label text is set for it here.
                if (rbtn_backup.Checked == true)
                {
                    lbl_fname.Text = "内部データベースのバックアップファイル名を指定してください。";
                }
                else if (rbtn_restore.Checked == true)
                {
                    lbl_fname.Text = "リストアする内部データベースのバックアップファイルを指定して下さい。";
                }
                this.pan_1.Visible = false;
                this.pan_2.Visible = true;
                this.pan_3.Visible = false;
                this.pan_4.Visible = false;

                this.btn_prev.Enabled = true;
                // If the user goes back to page 1 and forward again without changing the radio,
                // the path is kept and Next is enabled right away.
                if (string.IsNullOrEmpty(this.txt_file_path.Text))
                {
                    this.btn_next.Enabled = false;
                }
                else
                {
                    this.btn_next.Enabled = true;
                }

            }
            else if (page == 3)
            {
                this.pan_1.Visible = false;
                this.pan_2.Visible = false;
                this.pan_3.Visible = true;
                this.pan_4.Visible = false;

                this.btn_prev.Enabled = true;
                // Next is enabled before the read, so it stays enabled on page 3 even when the
                // read fails.
                this.btn_next.Enabled = true;

                // The page has already advanced to 3 and pan_3 is already shown before the read.
                // On failure the fields keep whatever they held, which is empty after a radio
                // change.
                if (!read_setting_from_DB())
                {
                    // This is the last statement of the page 3 branch, so returning early skips
                    // nothing.
                    return;
                }
            }
            else if (page == 4)
            {

                // Page 4 shows the result box. Next is disabled here because there is no later
                // page.
                this.pan_1.Visible = false;
                this.pan_2.Visible = false;
                this.pan_3.Visible = false;
                this.pan_4.Visible = true;

                this.btn_prev.Enabled = true;
                this.btn_next.Enabled = false;

                // Each task asks for OK here. The restore and reset then ask a second Yes/No
                // question inside their own methods. Only after OK is the close button relabelled
                // and Back disabled, so a cancelled OK leaves Back usable.
                if (rbtn_backup.Checked == true)
                {
                    string strMessage = "内部データベースをバックアップしますか？";
                    string strCaption = "確認";
                    MessageBoxButtons eMessageBoxButton = MessageBoxButtons.OKCancel;
                    MessageBoxIcon eMessageBoxIcon = MessageBoxIcon.Question;
                    // Cancel leaves page 4 showing with Next disabled and Back enabled, so the
                    // user can go back or close.
                    var result = Logs_MessageBox.Show(strMessage, strCaption, eMessageBoxButton, eMessageBoxIcon);
                    if (result == System.Windows.Forms.DialogResult.OK)
                    {
                        // The button is relabelled even if the copy failed, because
                        // btn_backup_Click reports errors only in the result text.
                        btn_backup_Click();
                        // FormClosing compares against these exact strings, "完了" and "再起動".
                        // Changing the wording here breaks the restart signal.
                        this.btn_close.Text = "完了";
                        this.btn_prev.Enabled = false;
                    }
                }
                else if (rbtn_restore.Checked == true)
                {
                    string strMessage = "内部データベースをリストアしますか？";
                    string strCaption = "確認";
                    MessageBoxButtons eMessageBoxButton = MessageBoxButtons.OKCancel;
                    MessageBoxIcon eMessageBoxIcon = MessageBoxIcon.Question;
                    var result = Logs_MessageBox.Show(strMessage, strCaption, eMessageBoxButton, eMessageBoxIcon);
                    if (result == System.Windows.Forms.DialogResult.OK)
                    {
                        // The Yes/No question inside btn_restore_Click can still cancel. The
                        // button reads 再起動 either way, and FormClosing tells the two outcomes
                        // apart by the result text.
                        btn_restore_Click();
                        this.btn_close.Text = "再起動";
                        this.btn_prev.Enabled = false;
                    }
                }
                else if (rbtn_syokika.Checked == true)
                {
                    string strMessage = "内部データベースを初期化しますか？";
                    string strCaption = "確認";
                    MessageBoxButtons eMessageBoxButton = MessageBoxButtons.OKCancel;
                    MessageBoxIcon eMessageBoxIcon = MessageBoxIcon.Question;
                    var result = Logs_MessageBox.Show(strMessage, strCaption, eMessageBoxButton, eMessageBoxIcon);
                    if (result == System.Windows.Forms.DialogResult.OK)
                    {
                        // As with the restore, the reset's inner Yes/No can still cancel after
                        // this call.
                        btn_syokika_Click();
                        this.btn_close.Text = "再起動";
                        this.btn_prev.Enabled = false;
                    }
                }
            }
            else
            {
                // Any page number outside 2 to 4 falls back to 4. No panel is switched in that
                // case.
                page = 4;
            }
        }

        private void btn_prev_Click(object sender, System.EventArgs e)
        {
            // This mirrors btn_next_Click: reset goes back 4 to 1, and backup goes back 4 to 2.
            // Restore steps back one page at a time through the settings page.
            if (page == 4 & rbtn_syokika.Checked == true)
            {
                // For a reset, 4 - 3 returns straight to page 1, because pages 2 and 3 were never
                // shown.
                page -= 3;
            }
            else if (page == 4 & rbtn_backup.Checked == true)
            {
                // For a backup, 4 - 2 lands on the file page, skipping the settings page it never
                // visited.
                page -= 2;
            }
            else
            {
                page -= 1;
            }

            if (page == 1)
            {
                this.pan_1.Visible = true;
                this.pan_2.Visible = false;
                this.pan_3.Visible = false;
                this.pan_4.Visible = false;

                this.btn_prev.Enabled = false;
                // A radio must already be checked to have left page 1, so Next is enabled without
                // checking.
                this.btn_next.Enabled = true;
            }
            else if (page == 2)
            {
                this.pan_1.Visible = false;
                this.pan_2.Visible = true;
                this.pan_3.Visible = false;
                this.pan_4.Visible = false;

                this.btn_prev.Enabled = true;
                // Next is enabled without rechecking the path. In practice the path was already
                // set to reach a later page.
                this.btn_next.Enabled = true;

            }
            else if (page == 3)
            {
                this.pan_1.Visible = false;
                this.pan_2.Visible = false;
                // The fields are shown as they were left. Coming back does not call
                // read_setting_from_DB again.
                this.pan_3.Visible = true;
                this.pan_4.Visible = false;

                this.btn_prev.Enabled = true;
                this.btn_next.Enabled = true;
            }
            else
            {
                // If the page count would drop below 1, it is held at 1 without switching panels.
                page = 1;
            }
        }

        private void btn_close_Click(object sender, System.EventArgs e)
        {
            // Close raises FormClosing, where the restart result is decided. The window's own
            // close box goes through the same handler.
            Close();
        }

        /// <summary>
        /// CheckedChanged fires for both the radio being unchecked and the one being checked.
        /// Either way, switching tasks wipes the path and the connection fields, so data from
        /// another task never carries over.
        /// </summary>
        private void rbtn_backup_CheckedChanged(object sender, System.EventArgs e)
        {
            this.btn_next.Enabled = true;
            // Clearing the path fires txt_file_path_TextChanged with empty text, which leaves Next
            // as set on the line above.
            this.txt_file_path.Text = "";
            this.txt_sip_svr_addr.Text = "";
            this.cmb_dijest_ninsyou.Text = "";
            this.txt_user_id.Text = "";
            this.txt_passwd.Text = "";
            this.txt_inner_number.Text = "";
            this.txt_port.Text = "";
        }

        private void rbtn_restore_CheckedChanged(object sender, System.EventArgs e)
        {
            // All three radio handlers have the same body, so any new page 3 field must be cleared
            // in each of them.
            this.btn_next.Enabled = true;
            this.txt_file_path.Text = "";
            this.txt_sip_svr_addr.Text = "";
            this.cmb_dijest_ninsyou.Text = "";
            this.txt_user_id.Text = "";
            this.txt_passwd.Text = "";
            this.txt_inner_number.Text = "";
            this.txt_port.Text = "";
        }

        /// <summary>
        /// This also enables Next on page 1, which starts disabled in Wizrad_Load until a task is
        /// picked.
        /// </summary>
        private void rbtn_syokika_CheckedChanged(object sender, System.EventArgs e)
        {
            // If the user switches radios on page 1, each change clears the same fields again, so
            // the outcome does not depend on which radio fired last.
            this.btn_next.Enabled = true;
            this.txt_file_path.Text = "";
            this.txt_sip_svr_addr.Text = "";
            this.cmb_dijest_ninsyou.Text = "";
            this.txt_user_id.Text = "";
            this.txt_passwd.Text = "";
            this.txt_inner_number.Text = "";
            this.txt_port.Text = "";
        }

        /// <summary>
        /// For a backup, a save dialog names a new or existing .sdf file. For a restore, an open
        /// dialog picks an existing one. Setting txt_file_path.Text triggers the validation in
        /// txt_file_path_TextChanged.
        /// </summary>
        private void btn_sansyou_Click(System.Object sender, System.EventArgs e)
        {

            // Any exception from building or showing a dialog is shown in an error box and leaves
            // the path unchanged.
            try
            {
                if (rbtn_backup.Checked == true)
                {

                    // CheckPathExists rejects a folder that does not exist, but the file itself
                    // may be new.
                    SaveFileDialog savedialog = new SaveFileDialog();
                    savedialog.FileName = "";
                    savedialog.Filter = "DBファイル(*.sdf)|*.sdf";
                    savedialog.Title = "内部データベースのバックアップファイル名を指定してください。";
                    savedialog.CheckPathExists = true;  //存在するパスを指定
                    savedialog.RestoreDirectory = true;  //カレントディレクトリを保存・復元
                    // On cancel, the earlier path and the Next state are both kept.
                    if (savedialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                    {
                        savedialog.Dispose();
                        return;
                    }
                    //目的のファイル名を取得
                    string str_filename = savedialog.FileName;
                    // For a backup, TextChanged only enables Next. The target file is not checked.
                    this.txt_file_path.Text = str_filename;
                    savedialog.Dispose();
                }
                else if (rbtn_restore.Checked == true)
                {

                    // OpenFileDialog's CheckFileExists defaults to true, so only an existing file
                    // can be returned.
                    OpenFileDialog opendialog = new OpenFileDialog();
                    opendialog.FileName = "";
                    opendialog.Filter = "DBファイル (*.sdf)|*.sdf";
                    opendialog.Title = "リストアする内部データベースのバックアップファイルを指定して下さい。";
                    opendialog.CheckPathExists = true;
                    opendialog.RestoreDirectory = true;
                    if (opendialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                    {
                        opendialog.Dispose();
                        Cursor.Current = Cursors.Default;
                        return;
                    }
                    //目的のファイル名を取得
                    string str_filename = opendialog.FileName;
                    // Setting the text runs read_version_from_DB through TextChanged before the
                    // dialog is disposed. A rejected file clears the box again during this
                    // assignment.
                    this.txt_file_path.Text = str_filename;
                    opendialog.Dispose();
                }
            }
            catch (Exception ex)
            {
                string strMessage = ex.Message;
                string strCaption = "エラー";
                MessageBoxButtons eMessageBoxButton = MessageBoxButtons.OK;
                MessageBoxIcon eMessageBoxIcon = MessageBoxIcon.Error;
                Logs_MessageBox.Show(strMessage, strCaption, eMessageBoxButton, eMessageBoxIcon);
            }
        }

        /// <summary>
        /// For a restore, the chosen file is opened and checked right away. On rejection the path
        /// is cleared, which re-enters this handler with empty text, and that call does nothing.
        /// </summary>
        private void txt_file_path_TextChanged(object sender, System.EventArgs e)
        {

            if (!string.IsNullOrEmpty(this.txt_file_path.Text))
            {
                if (rbtn_restore.Checked == true)
                {
                    // Because the check runs while the path is set, a restore cannot reach page 3
                    // with a file that lacks a matching version row.
                    if (!read_version_from_DB())
                    {
                        this.txt_file_path.Text = "";
                        this.btn_next.Enabled = false;
                        return;
                    }
                }
                this.btn_next.Enabled = true;
            }
        }

        /// <summary>
        /// This runs only after OK on page 4, and copies the database to the path chosen in the
        /// save dialog.
        /// </summary>
        private void btn_backup_Click()
        {
            Cursor.Current = Cursors.WaitCursor;

            try
            {
                string strdb_path_backup;
                string strdb_path;
                strdb_path_backup = this.txt_file_path.Text;
                // This is the live database under the user's roaming application-data folder. The
                // copy overwrites an existing backup file of the same name.
                strdb_path = Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + @"\AGRIMO.JP\ひかりFAX電話CTI\" + "hd_fax_cti.sdf";
                // The database in application data takes priority. The relative path beside the
                // process's working directory is tried only when that file is missing.
                if (File.Exists(strdb_path))
                {
                    File.Copy(strdb_path, strdb_path_backup, true);
                }
                else
                {
                    // This fallback applies when no database exists in application data.
                    File.Copy(".\\hd_fax_cti.sdf", strdb_path_backup, true);
                }
                // This message is set only when the copy did not throw. It also says that photos,
                // memos, images and mail live in a Documents folder and are not in this copy.
                this.txt_syorijyokyou.Text = "内部データベースのバックアップが作成されました。" + "\r\n" + "\r\n" + "内部データベース以外（顔写真・手書きメモ・画像・メール）は、" + "\r\n" + "ドキュメントフォルダの「Hikari FAX Denwa CTI」フォルダ内にあります。" + "\r\n" + "必要に応じて、手動でバックアップして下さい。";
            }
            catch (Exception ex)
            {
                // The exception text comes first, followed by the failure message.
                this.txt_syorijyokyou.Text = ex.Message + "\r\n" + "内部データベースのバックアップの作成に失敗しました。";
            }

            // The cursor is reset after the try rather than in a finally. Every exception is
            // caught above, so this line is still reached.
            Cursor.Current = Cursors.Default;

        }

        /// <summary>
        /// Nothing is restored here. The restore flag, the source path and the connection settings
        /// from page 3 are saved to user settings, and the restore happens on the next start. An
        /// empty field is saved as an empty string.
        /// </summary>
        private void btn_restore_Click()
        {
            // The wait cursor stays on during the confirmation dialog.
            Cursor.Current = Cursors.WaitCursor;

            try
            {
                string strdb_path_restore;
                string strMessage = "";
                string strTitle = "";
                MessageBoxButtons eMessageBoxButton;
                MessageBoxIcon eMessageBoxIcon;
                strdb_path_restore = this.txt_file_path.Text;

                // This is the second confirmation, after the OK question in btn_next_Click. No
                // answer ends the method with only the cancel text set.
                strMessage = "内部データベースのリストアを行います。" + Constants.vbCrLf + "この処理は途中で取り消すことができません。" + Constants.vbCrLf + Constants.vbCrLf + "本当に実行してもよろしいですか？";
                strTitle = "警告";
                eMessageBoxButton = MessageBoxButtons.YesNo;
                eMessageBoxIcon = MessageBoxIcon.Warning;
                if (Logs_MessageBox.Show(strMessage, strTitle, eMessageBoxButton, eMessageBoxIcon) == System.Windows.Forms.DialogResult.Yes)
                {
                    // The value "ON" marks a pending restore. The source path and all six page 3
                    // values are stored with it.
                    Properties.Settings.Default.InnorDB_Restore = "ON";
                    Properties.Settings.Default.InnorDB_Restore_FPash = strdb_path_restore;
                    Properties.Settings.Default.IDBR_sip_svr_addr = txt_sip_svr_addr.Text;
                    Properties.Settings.Default.IDBR_dijest_ninsyou = cmb_dijest_ninsyou.Text;
                    Properties.Settings.Default.IDBR_user_id = txt_user_id.Text;
                    Properties.Settings.Default.IDBR_passwd = txt_passwd.Text;
                    Properties.Settings.Default.IDBR_inner_number = txt_inner_number.Text;
                    Properties.Settings.Default.IDBR_port = txt_port.Text;
                    // Save must run so the flags survive the restart. Without it, the next start
                    // would see no pending restore.
                    Properties.Settings.Default.Save();
                    this.txt_syorijyokyou.Text = "ひかりFAX電話CTIを再起動します。" + "\r\n" + "\r\n" + "リストア処理は、次回の起動時に自動実行されます。";

                }
                else
                {
                    this.txt_syorijyokyou.Text = "内部データベースのリストア処理は取り消されました。";
                }
            }
            catch (Exception ex)
            {
                // If an exception occurs, for example from Save, only its message is shown. The
                // result text then lacks the cancel wording, so FormClosing still sets
                // DialogResult.Yes.
                this.txt_syorijyokyou.Text = ex.Message;
            }

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Like the restore, this only sets a flag that the next start acts on. The database is not
        /// touched here.
        /// </summary>
        private void btn_syokika_Click()
        {
            // This follows the same shape as btn_restore_Click: a warning, then a flag and Save
            // only on Yes.
            Cursor.Current = Cursors.WaitCursor;

            try
            {
                string strMessage = "";
                string strTitle = "";
                MessageBoxButtons eMessageBoxButton;
                MessageBoxIcon eMessageBoxIcon;

                strMessage = "内部データベースの初期化を行います。" + Constants.vbCrLf + "この処理は途中で取り消すことができません。" + Constants.vbCrLf + Constants.vbCrLf + "本当に実行してもよろしいですか？";
                strTitle = "警告";
                eMessageBoxButton = MessageBoxButtons.YesNo;
                eMessageBoxIcon = MessageBoxIcon.Warning;
                if (Logs_MessageBox.Show(strMessage, strTitle, eMessageBoxButton, eMessageBoxIcon) == System.Windows.Forms.DialogResult.Yes)
                {
                    // Only the reset flag is written. The restore values in the settings are left
                    // as they were.
                    Properties.Settings.Default.InnorDB_Syokika = "ON";
                    Properties.Settings.Default.Save();
                    this.txt_syorijyokyou.Text = "ひかりFAX電話CTIを再起動します。" + "\r\n" + "\r\n" + "初期化処理は、次回の起動時に自動実行されます。";
                }
                else
                {
                    // This wording contains the phrase FormClosing looks for, so a No here does
                    // not trigger a restart.
                    this.txt_syorijyokyou.Text = "内部データベースの初期化処理は取り消されました。";
                }
            }
            catch (Exception ex)
            {
                this.txt_syorijyokyou.Text = ex.Message;
            }

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// The form returns DialogResult.Yes only when a restore or reset was confirmed on page 4.
        /// The caller can use that to restart the app. A confirmed backup and a cancelled run
        /// return nothing special.
        /// </summary>
        private void Wizrad_DB_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // Closing before page 4 sets nothing here.
            if (page == 4)
            {
                // The button text shows that OK was pressed on page 4. A cancelled OK leaves it at
                // キャンセル.
                if (this.btn_close.Text == "完了" | this.btn_close.Text == "再起動")
                {
                    // A cancel is detected by the result text containing "処理は取り消されました". Both
                    // cancel messages include it, so the two must stay in step.
                    if (this.txt_syorijyokyou.Text.IndexOf("処理は取り消されました") < 0)
                    {
                        // A confirmed backup passes both text checks but fails this test, so no
                        // restart is requested.
                        if (rbtn_restore.Checked == true | rbtn_syokika.Checked == true)
                        {
                            DialogResult = System.Windows.Forms.DialogResult.Yes;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// This reads the connection settings stored in the backup file, not the live database. It
        /// expects a setting row with id '01'. If there is no row, Rows[0] throws, the message is
        /// shown, and the method returns false. Open is called before the try, so a failure to open
        /// the file propagates to the caller instead.
        /// </summary>
        private bool read_setting_from_DB()
        {
            SqlCeConnection mySqlCeConnection;
            // The connection string holds only the data source taken from txt_file_path, so this
            // reads the file chosen on page 2.
            string strConnectionString = "Data Source=" + this.txt_file_path.Text;

            bool _functionReturnValue = false;

            mySqlCeConnection = new SqlCeConnection(strConnectionString);
            mySqlCeConnection.Open();
            try
            {
                // The id is compared as the text '01'.
                string myselectQuery = "SELECT * FROM setting WHERE id = '01'";
                DataSet ds = new DataSet();
                using (SqlCeDataAdapter da = new SqlCeDataAdapter(myselectQuery, mySqlCeConnection))
                {
                    da.Fill(ds);
                    da.Dispose();
                }

                // Columns are read by name. If a column is missing, the read throws into the
                // catch, and the fields filled before it keep their new values.
                this.txt_sip_svr_addr.Text = ds.Tables[0].Rows[0]["sip_svr_addr"].ToString();
                // The column is named cmb_dijest_ninsyou, the same as the combo box. The combo box
                // is a DropDownList, so only its listed items can be selected.
                this.cmb_dijest_ninsyou.Text = ds.Tables[0].Rows[0]["cmb_dijest_ninsyou"].ToString();
                this.txt_user_id.Text = ds.Tables[0].Rows[0]["user_id"].ToString();
                this.txt_passwd.Text = ds.Tables[0].Rows[0]["passwd"].ToString();
                this.txt_inner_number.Text = ds.Tables[0].Rows[0]["inner_number"].ToString();
                this.txt_port.Text = ds.Tables[0].Rows[0]["port"].ToString();
                _functionReturnValue = true;
            }
            catch (Exception ex)
            {
                string strMessage = ex.Message;
                string strCaption = "エラー";
                MessageBoxButtons eMessageBoxButton = MessageBoxButtons.OK;
                MessageBoxIcon eMessageBoxIcon = MessageBoxIcon.Error;
                Logs_MessageBox.Show(strMessage, strCaption, eMessageBoxButton, eMessageBoxIcon);
                _functionReturnValue = false;
            }
            finally
            {
                // The connection is closed here whether the read succeeded or failed.
                mySqlCeConnection.Close();
            }
            return _functionReturnValue;
        }

        /// <summary>
        /// The file counts as a backup of this app only if the M_DB_VER row with id '01' has a
        /// VERSION that starts with "FAX" and does not end with "-CL". For example, "FAX1" is
        /// accepted, while "FAX1-CL" and "X1" are rejected.
        /// </summary>
        private bool read_version_from_DB()
        {
            SqlCeConnection mySqlCeConnection;
            string strConnectionString = "Data Source=" + this.txt_file_path.Text;

            bool _functionReturnValue = false;

            mySqlCeConnection = new SqlCeConnection(strConnectionString);
            // Unlike read_setting_from_DB, Open is inside the try. A file that cannot be opened is
            // reported in an error box and gives false.
            try
            {
                mySqlCeConnection.Open();
                string myselectQuery = "SELECT * FROM M_DB_VER WHERE id = '01'";
                DataSet ds = new DataSet();
                using (SqlCeDataAdapter da = new SqlCeDataAdapter(myselectQuery, mySqlCeConnection))
                {
                    da.Fill(ds);
                    da.Dispose();
                }

                // A NULL VERSION becomes an empty string through DBNull's ToString, which fails
                // the StartsWith test.
                string strTmp = ds.Tables[0].Rows[0]["VERSION"].ToString();
                // Uses |, so both tests always run. With bool operands the result equals ||.
                if (strTmp.StartsWith("FAX") == false | strTmp.EndsWith("-CL") == true)
                {
                    string strMessage = "このファイルは、ひかりFAX電話CTIのバックアップデータではありません。";
                    string strCaption = "エラー";
                    MessageBoxButtons eMessageBoxButton = MessageBoxButtons.OK;
                    MessageBoxIcon eMessageBoxIcon = MessageBoxIcon.Warning;
                    Logs_MessageBox.Show(strMessage, strCaption, eMessageBoxButton, eMessageBoxIcon);
                    // Returning here from inside the try still runs the finally, so the connection
                    // is closed.
                    return false;
                }
                _functionReturnValue = true;
            }
            catch (Exception ex)
            {
                string strMessage = ex.Message;
                string strCaption = "エラー";
                MessageBoxButtons eMessageBoxButton = MessageBoxButtons.OK;
                MessageBoxIcon eMessageBoxIcon = MessageBoxIcon.Error;
                Logs_MessageBox.Show(strMessage, strCaption, eMessageBoxButton, eMessageBoxIcon);
                _functionReturnValue = false;
            }
            finally
            {
                // The finally also runs after the early return false, so the connection is closed
                // on every path.
                mySqlCeConnection.Close();
            }
            return _functionReturnValue;
        }
    }
}
