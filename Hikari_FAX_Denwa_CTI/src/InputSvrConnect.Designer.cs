namespace Hikari_FAX_Denwa_CTI
{
    partial class InputSvrConnect
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.txt_ip_addr = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txt_sc_port = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txt_cti_port = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chk_popup = new System.Windows.Forms.CheckBox();
            this.chk_tyakushin = new System.Windows.Forms.CheckBox();
            this.chk_telno_kensaku = new System.Windows.Forms.CheckBox();
            this.chk_mail_account = new System.Windows.Forms.CheckBox();
            this.chk_tyakushin_mail = new System.Windows.Forms.CheckBox();
            this.chk_mail_to_fax_copyflag = new System.Windows.Forms.CheckBox();
            this.chk_tyakushin_line = new System.Windows.Forms.CheckBox();
            this.btn_ok = new System.Windows.Forms.Button();
            this.btn_cancel = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(20, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(150, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "CTIサーバーのIPアドレス";
            // 
            // txt_ip_addr
            // 
            this.txt_ip_addr.Location = new System.Drawing.Point(200, 20);
            this.txt_ip_addr.MaxLength = 15;
            this.txt_ip_addr.Name = "txt_ip_addr";
            this.txt_ip_addr.Size = new System.Drawing.Size(120, 19);
            this.txt_ip_addr.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(20, 53);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(150, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "スマートコネクトのポート番号";
            // 
            // txt_sc_port
            // 
            this.txt_sc_port.Location = new System.Drawing.Point(200, 50);
            this.txt_sc_port.MaxLength = 10;
            this.txt_sc_port.Name = "txt_sc_port";
            this.txt_sc_port.Size = new System.Drawing.Size(60, 19);
            this.txt_sc_port.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(20, 83);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(150, 12);
            this.label3.TabIndex = 4;
            this.label3.Text = "CTIサーバーのポート番号";
            // 
            // txt_cti_port
            // 
            this.txt_cti_port.Location = new System.Drawing.Point(200, 80);
            this.txt_cti_port.MaxLength = 10;
            this.txt_cti_port.Name = "txt_cti_port";
            this.txt_cti_port.Size = new System.Drawing.Size(60, 19);
            this.txt_cti_port.TabIndex = 5;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chk_popup);
            this.groupBox1.Controls.Add(this.chk_tyakushin);
            this.groupBox1.Controls.Add(this.chk_telno_kensaku);
            this.groupBox1.Controls.Add(this.chk_mail_account);
            this.groupBox1.Controls.Add(this.chk_tyakushin_mail);
            this.groupBox1.Controls.Add(this.chk_mail_to_fax_copyflag);
            this.groupBox1.Controls.Add(this.chk_tyakushin_line);
            this.groupBox1.Location = new System.Drawing.Point(20, 115);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(300, 198);
            this.groupBox1.TabIndex = 6;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "コピーする設定";
            // 
            // chk_popup
            // 
            this.chk_popup.AutoSize = true;
            this.chk_popup.Location = new System.Drawing.Point(15, 22);
            this.chk_popup.Name = "chk_popup";
            this.chk_popup.Size = new System.Drawing.Size(250, 16);
            this.chk_popup.TabIndex = 0;
            this.chk_popup.Text = "ポップアップ表示方法";
            this.chk_popup.UseVisualStyleBackColor = true;
            // 
            // chk_tyakushin
            // 
            this.chk_tyakushin.AutoSize = true;
            this.chk_tyakushin.Location = new System.Drawing.Point(15, 46);
            this.chk_tyakushin.Name = "chk_tyakushin";
            this.chk_tyakushin.Size = new System.Drawing.Size(250, 16);
            this.chk_tyakushin.TabIndex = 1;
            this.chk_tyakushin.Text = "着信時の通知方法";
            this.chk_tyakushin.UseVisualStyleBackColor = true;
            // 
            // chk_telno_kensaku
            // 
            this.chk_telno_kensaku.AutoSize = true;
            this.chk_telno_kensaku.Location = new System.Drawing.Point(15, 70);
            this.chk_telno_kensaku.Name = "chk_telno_kensaku";
            this.chk_telno_kensaku.Size = new System.Drawing.Size(250, 16);
            this.chk_telno_kensaku.TabIndex = 2;
            this.chk_telno_kensaku.Text = "電話番号検索サイト";
            this.chk_telno_kensaku.UseVisualStyleBackColor = true;
            // 
            // chk_mail_account
            // 
            this.chk_mail_account.AutoSize = true;
            this.chk_mail_account.Location = new System.Drawing.Point(15, 94);
            this.chk_mail_account.Name = "chk_mail_account";
            this.chk_mail_account.Size = new System.Drawing.Size(250, 16);
            this.chk_mail_account.TabIndex = 3;
            this.chk_mail_account.Text = "メールアカウント設定";
            this.chk_mail_account.UseVisualStyleBackColor = true;
            // 
            // chk_tyakushin_mail
            // 
            this.chk_tyakushin_mail.AutoSize = true;
            this.chk_tyakushin_mail.Location = new System.Drawing.Point(15, 118);
            this.chk_tyakushin_mail.Name = "chk_tyakushin_mail";
            this.chk_tyakushin_mail.Size = new System.Drawing.Size(250, 16);
            this.chk_tyakushin_mail.TabIndex = 4;
            this.chk_tyakushin_mail.Text = "着信時・FAX送受信時メール通知";
            this.chk_tyakushin_mail.UseVisualStyleBackColor = true;
            // 
            // chk_mail_to_fax_copyflag
            // 
            this.chk_mail_to_fax_copyflag.AutoSize = true;
            this.chk_mail_to_fax_copyflag.Location = new System.Drawing.Point(15, 142);
            this.chk_mail_to_fax_copyflag.Name = "chk_mail_to_fax_copyflag";
            this.chk_mail_to_fax_copyflag.Size = new System.Drawing.Size(250, 16);
            this.chk_mail_to_fax_copyflag.TabIndex = 5;
            this.chk_mail_to_fax_copyflag.Text = "メールtoFAX設定";
            this.chk_mail_to_fax_copyflag.UseVisualStyleBackColor = true;
            // 
            // chk_tyakushin_line
            // 
            this.chk_tyakushin_line.AutoSize = true;
            this.chk_tyakushin_line.Location = new System.Drawing.Point(15, 166);
            this.chk_tyakushin_line.Name = "chk_tyakushin_line";
            this.chk_tyakushin_line.Size = new System.Drawing.Size(250, 16);
            this.chk_tyakushin_line.TabIndex = 6;
            this.chk_tyakushin_line.Text = "着信時・FAX送受信時LINE通知";
            this.chk_tyakushin_line.UseVisualStyleBackColor = true;
            // 
            // btn_ok
            // 
            this.btn_ok.Location = new System.Drawing.Point(164, 328);
            this.btn_ok.Name = "btn_ok";
            this.btn_ok.Size = new System.Drawing.Size(75, 23);
            this.btn_ok.TabIndex = 7;
            this.btn_ok.Text = "OK";
            this.btn_ok.UseVisualStyleBackColor = true;
            this.btn_ok.Click += new System.EventHandler(this.btn_ok_Click);
            // 
            // btn_cancel
            // 
            this.btn_cancel.Location = new System.Drawing.Point(245, 328);
            this.btn_cancel.Name = "btn_cancel";
            this.btn_cancel.Size = new System.Drawing.Size(75, 23);
            this.btn_cancel.TabIndex = 8;
            this.btn_cancel.Text = "キャンセル";
            this.btn_cancel.UseVisualStyleBackColor = true;
            this.btn_cancel.Click += new System.EventHandler(this.btn_cancel_Click);
            // 
            // InputSvrConnect
            // 
            this.AcceptButton = this.btn_ok;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btn_cancel;
            this.ClientSize = new System.Drawing.Size(340, 366);
            this.Controls.Add(this.btn_cancel);
            this.Controls.Add(this.btn_ok);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.txt_cti_port);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txt_sc_port);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txt_ip_addr);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "InputSvrConnect";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "CTIサーバー接続先の指定";
            this.Load += new System.EventHandler(this.InputSvrConnect_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txt_ip_addr;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txt_sc_port;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txt_cti_port;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox chk_popup;
        private System.Windows.Forms.CheckBox chk_tyakushin;
        private System.Windows.Forms.CheckBox chk_telno_kensaku;
        private System.Windows.Forms.CheckBox chk_mail_account;
        private System.Windows.Forms.CheckBox chk_tyakushin_mail;
        private System.Windows.Forms.CheckBox chk_mail_to_fax_copyflag;
        private System.Windows.Forms.CheckBox chk_tyakushin_line;
        private System.Windows.Forms.Button btn_ok;
        private System.Windows.Forms.Button btn_cancel;
    }
}
