namespace Hikari_FAX_Denwa_CTI
{
    partial class message_customize_fax_line
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を返します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナ生成のコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(message_customize_fax_line));
            this.btn_touroku = new System.Windows.Forms.Button();
            this.Label6 = new System.Windows.Forms.Label();
            this.Txt_Kenmei = new System.Windows.Forms.TextBox();
            this.Label2 = new System.Windows.Forms.Label();
            this.Txt_Honbun = new System.Windows.Forms.TextBox();
            this.btn_fax_nichiji = new System.Windows.Forms.Button();
            this.btn_fax_bangou = new System.Windows.Forms.Button();
            this.btn_kokyaku_ID = new System.Windows.Forms.Button();
            this.btn_kaisya_name = new System.Windows.Forms.Button();
            this.btn_tantousya_name = new System.Windows.Forms.Button();
            this.btn_jikyoku_bangou = new System.Windows.Forms.Button();
            this.btn_kbn = new System.Windows.Forms.Button();
            this.btn_pages = new System.Windows.Forms.Button();
            this.btn_device = new System.Windows.Forms.Button();
            this.btn_size = new System.Windows.Forms.Button();
            this.btn_faxid = new System.Windows.Forms.Button();
            this.btn_kensaku = new System.Windows.Forms.Button();
            this.btn_kenmei = new System.Windows.Forms.Button();
            this.btn_comm_start = new System.Windows.Forms.Button();
            this.btn_comm_end = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btn_touroku
            // 
            this.btn_touroku.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_touroku.Location = new System.Drawing.Point(597, 12);
            this.btn_touroku.Name = "btn_touroku";
            this.btn_touroku.Size = new System.Drawing.Size(75, 23);
            this.btn_touroku.TabIndex = 0;
            this.btn_touroku.Text = "更新";
            this.btn_touroku.UseVisualStyleBackColor = true;
            this.btn_touroku.Click += new System.EventHandler(this.Btn_Input_Click);
            // 
            // Label6
            // 
            this.Label6.AutoSize = true;
            this.Label6.Location = new System.Drawing.Point(12, 44);
            this.Label6.Name = "Label6";
            this.Label6.Size = new System.Drawing.Size(29, 12);
            this.Label6.TabIndex = 3;
            this.Label6.Text = "件名";
            // 
            // Txt_Kenmei
            // 
            this.Txt_Kenmei.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.Txt_Kenmei.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Txt_Kenmei.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.Txt_Kenmei.Location = new System.Drawing.Point(47, 41);
            this.Txt_Kenmei.MaxLength = 4000;
            this.Txt_Kenmei.Name = "Txt_Kenmei";
            this.Txt_Kenmei.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.Txt_Kenmei.Size = new System.Drawing.Size(625, 19);
            this.Txt_Kenmei.TabIndex = 4;
            this.Txt_Kenmei.Enter += new System.EventHandler(this.Txt_Kenmei_Enter);
            this.Txt_Kenmei.Leave += new System.EventHandler(this.Txt_Kenmei_Leave);
            // 
            // Label2
            // 
            this.Label2.AutoSize = true;
            this.Label2.Location = new System.Drawing.Point(12, 69);
            this.Label2.Name = "Label2";
            this.Label2.Size = new System.Drawing.Size(29, 12);
            this.Label2.TabIndex = 5;
            this.Label2.Text = "本文";
            // 
            // Txt_Honbun
            // 
            this.Txt_Honbun.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Txt_Honbun.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Txt_Honbun.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.Txt_Honbun.Location = new System.Drawing.Point(47, 66);
            this.Txt_Honbun.MaxLength = 4000;
            this.Txt_Honbun.Multiline = true;
            this.Txt_Honbun.Name = "Txt_Honbun";
            this.Txt_Honbun.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.Txt_Honbun.Size = new System.Drawing.Size(625, 395);
            this.Txt_Honbun.TabIndex = 6;
            this.Txt_Honbun.Enter += new System.EventHandler(this.Txt_Honbun_Enter);
            this.Txt_Honbun.Leave += new System.EventHandler(this.Txt_Honbun_Leave);
            // 
            // btn_fax_nichiji
            // 
            this.btn_fax_nichiji.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btn_fax_nichiji.Location = new System.Drawing.Point(48, 467);
            this.btn_fax_nichiji.Name = "btn_fax_nichiji";
            this.btn_fax_nichiji.Size = new System.Drawing.Size(75, 23);
            this.btn_fax_nichiji.TabIndex = 7;
            this.btn_fax_nichiji.Text = "FAX日時";
            this.btn_fax_nichiji.UseVisualStyleBackColor = true;
            this.btn_fax_nichiji.Click += new System.EventHandler(this.btn_fax_nichiji_Click);
            // 
            // btn_fax_bangou
            // 
            this.btn_fax_bangou.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btn_fax_bangou.Location = new System.Drawing.Point(129, 467);
            this.btn_fax_bangou.Name = "btn_fax_bangou";
            this.btn_fax_bangou.Size = new System.Drawing.Size(75, 23);
            this.btn_fax_bangou.TabIndex = 8;
            this.btn_fax_bangou.Text = "FAX番号";
            this.btn_fax_bangou.UseVisualStyleBackColor = true;
            this.btn_fax_bangou.Click += new System.EventHandler(this.btn_fax_bangou_Click);
            // 
            // btn_kokyaku_ID
            // 
            this.btn_kokyaku_ID.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btn_kokyaku_ID.Location = new System.Drawing.Point(210, 467);
            this.btn_kokyaku_ID.Name = "btn_kokyaku_ID";
            this.btn_kokyaku_ID.Size = new System.Drawing.Size(75, 23);
            this.btn_kokyaku_ID.TabIndex = 9;
            this.btn_kokyaku_ID.Text = "顧客ID";
            this.btn_kokyaku_ID.UseVisualStyleBackColor = true;
            this.btn_kokyaku_ID.Click += new System.EventHandler(this.btn_kokyaku_ID_Click);
            // 
            // btn_kaisya_name
            // 
            this.btn_kaisya_name.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btn_kaisya_name.Location = new System.Drawing.Point(291, 467);
            this.btn_kaisya_name.Name = "btn_kaisya_name";
            this.btn_kaisya_name.Size = new System.Drawing.Size(75, 23);
            this.btn_kaisya_name.TabIndex = 10;
            this.btn_kaisya_name.Text = "会社名";
            this.btn_kaisya_name.UseVisualStyleBackColor = true;
            this.btn_kaisya_name.Click += new System.EventHandler(this.btn_kaisya_name_Click);
            // 
            // btn_tantousya_name
            // 
            this.btn_tantousya_name.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btn_tantousya_name.Location = new System.Drawing.Point(372, 467);
            this.btn_tantousya_name.Name = "btn_tantousya_name";
            this.btn_tantousya_name.Size = new System.Drawing.Size(93, 23);
            this.btn_tantousya_name.TabIndex = 11;
            this.btn_tantousya_name.Text = "担当者名";
            this.btn_tantousya_name.UseVisualStyleBackColor = true;
            this.btn_tantousya_name.Click += new System.EventHandler(this.btn_tantousya_name_Click);
            // 
            // btn_jikyoku_bangou
            // 
            this.btn_jikyoku_bangou.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btn_jikyoku_bangou.Location = new System.Drawing.Point(471, 467);
            this.btn_jikyoku_bangou.Name = "btn_jikyoku_bangou";
            this.btn_jikyoku_bangou.Size = new System.Drawing.Size(93, 23);
            this.btn_jikyoku_bangou.TabIndex = 12;
            this.btn_jikyoku_bangou.Text = "自局FAX番号";
            this.btn_jikyoku_bangou.UseVisualStyleBackColor = true;
            this.btn_jikyoku_bangou.Click += new System.EventHandler(this.btn_jikyoku_bangou_Click);
            // 
            // btn_kbn
            // 
            this.btn_kbn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btn_kbn.Location = new System.Drawing.Point(570, 467);
            this.btn_kbn.Name = "btn_kbn";
            this.btn_kbn.Size = new System.Drawing.Size(93, 23);
            this.btn_kbn.TabIndex = 13;
            this.btn_kbn.Text = "送受信区分";
            this.btn_kbn.UseVisualStyleBackColor = true;
            this.btn_kbn.Click += new System.EventHandler(this.btn_kbn_Click);
            // 
            // btn_pages
            // 
            this.btn_pages.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btn_pages.Location = new System.Drawing.Point(129, 496);
            this.btn_pages.Name = "btn_pages";
            this.btn_pages.Size = new System.Drawing.Size(75, 23);
            this.btn_pages.TabIndex = 16;
            this.btn_pages.Text = "ページ数";
            this.btn_pages.UseVisualStyleBackColor = true;
            this.btn_pages.Click += new System.EventHandler(this.btn_pages_Click);
            // 
            // btn_device
            // 
            this.btn_device.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btn_device.Location = new System.Drawing.Point(372, 496);
            this.btn_device.Name = "btn_device";
            this.btn_device.Size = new System.Drawing.Size(93, 23);
            this.btn_device.TabIndex = 19;
            this.btn_device.Text = "通信デバイス名";
            this.btn_device.UseVisualStyleBackColor = true;
            this.btn_device.Click += new System.EventHandler(this.btn_device_Click);
            // 
            // btn_size
            // 
            this.btn_size.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btn_size.Location = new System.Drawing.Point(291, 496);
            this.btn_size.Name = "btn_size";
            this.btn_size.Size = new System.Drawing.Size(75, 23);
            this.btn_size.TabIndex = 18;
            this.btn_size.Text = "サイズ";
            this.btn_size.UseVisualStyleBackColor = true;
            this.btn_size.Click += new System.EventHandler(this.btn_size_Click);
            // 
            // btn_faxid
            // 
            this.btn_faxid.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btn_faxid.Location = new System.Drawing.Point(210, 496);
            this.btn_faxid.Name = "btn_faxid";
            this.btn_faxid.Size = new System.Drawing.Size(75, 23);
            this.btn_faxid.TabIndex = 17;
            this.btn_faxid.Text = "FAXID";
            this.btn_faxid.UseVisualStyleBackColor = true;
            this.btn_faxid.Click += new System.EventHandler(this.btn_faxid_Click);
            // 
            // btn_kensaku
            // 
            this.btn_kensaku.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btn_kensaku.Location = new System.Drawing.Point(669, 467);
            this.btn_kensaku.Name = "btn_kensaku";
            this.btn_kensaku.Size = new System.Drawing.Size(182, 23);
            this.btn_kensaku.TabIndex = 14;
            this.btn_kensaku.Text = "電話番号検索サイトのリンク";
            this.btn_kensaku.UseVisualStyleBackColor = true;
            this.btn_kensaku.Click += new System.EventHandler(this.btn_kensaku_Click);
            // 
            // btn_kenmei
            // 
            this.btn_kenmei.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btn_kenmei.Location = new System.Drawing.Point(48, 496);
            this.btn_kenmei.Name = "btn_kenmei";
            this.btn_kenmei.Size = new System.Drawing.Size(75, 23);
            this.btn_kenmei.TabIndex = 15;
            this.btn_kenmei.Text = "件名";
            this.btn_kenmei.UseVisualStyleBackColor = true;
            this.btn_kenmei.Click += new System.EventHandler(this.btn_kenmei_Click);
            // 
            // btn_comm_start
            // 
            this.btn_comm_start.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btn_comm_start.Location = new System.Drawing.Point(471, 496);
            this.btn_comm_start.Name = "btn_comm_start";
            this.btn_comm_start.Size = new System.Drawing.Size(93, 23);
            this.btn_comm_start.TabIndex = 20;
            this.btn_comm_start.Text = "通信開始日時";
            this.btn_comm_start.UseVisualStyleBackColor = true;
            this.btn_comm_start.Click += new System.EventHandler(this.btn_comm_start_Click);
            // 
            // btn_comm_end
            // 
            this.btn_comm_end.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btn_comm_end.Location = new System.Drawing.Point(570, 496);
            this.btn_comm_end.Name = "btn_comm_end";
            this.btn_comm_end.Size = new System.Drawing.Size(93, 23);
            this.btn_comm_end.TabIndex = 21;
            this.btn_comm_end.Text = "通信終了日時";
            this.btn_comm_end.UseVisualStyleBackColor = true;
            this.btn_comm_end.Click += new System.EventHandler(this.btn_comm_end_Click);
            // 
            // message_customize_fax_line
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(684, 531);
            this.Controls.Add(this.btn_comm_end);
            this.Controls.Add(this.btn_comm_start);
            this.Controls.Add(this.btn_kenmei);
            this.Controls.Add(this.btn_device);
            this.Controls.Add(this.btn_size);
            this.Controls.Add(this.btn_faxid);
            this.Controls.Add(this.btn_kensaku);
            this.Controls.Add(this.btn_pages);
            this.Controls.Add(this.btn_kbn);
            this.Controls.Add(this.btn_jikyoku_bangou);
            this.Controls.Add(this.btn_tantousya_name);
            this.Controls.Add(this.btn_kaisya_name);
            this.Controls.Add(this.btn_kokyaku_ID);
            this.Controls.Add(this.btn_fax_bangou);
            this.Controls.Add(this.btn_fax_nichiji);
            this.Controls.Add(this.Label6);
            this.Controls.Add(this.Txt_Kenmei);
            this.Controls.Add(this.Label2);
            this.Controls.Add(this.Txt_Honbun);
            this.Controls.Add(this.btn_touroku);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "message_customize_fax_line";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "LINEメッセージの定義をカスタマイズ（ＦＡＸ送受信通知）";
            this.Load += new System.EventHandler(this.Log_Sysytem_Load);
            this.Shown += new System.EventHandler(this.Log_Sysytem_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btn_touroku;
        internal System.Windows.Forms.Label Label6;
        internal System.Windows.Forms.TextBox Txt_Kenmei;
        internal System.Windows.Forms.Label Label2;
        internal System.Windows.Forms.TextBox Txt_Honbun;
        private System.Windows.Forms.Button btn_fax_nichiji;
        private System.Windows.Forms.Button btn_fax_bangou;
        private System.Windows.Forms.Button btn_kokyaku_ID;
        private System.Windows.Forms.Button btn_kaisya_name;
        private System.Windows.Forms.Button btn_tantousya_name;
        private System.Windows.Forms.Button btn_jikyoku_bangou;
        private System.Windows.Forms.Button btn_kbn;
        private System.Windows.Forms.Button btn_pages;
        private System.Windows.Forms.Button btn_device;
        private System.Windows.Forms.Button btn_size;
        private System.Windows.Forms.Button btn_faxid;
        private System.Windows.Forms.Button btn_kensaku;
        private System.Windows.Forms.Button btn_kenmei;
        private System.Windows.Forms.Button btn_comm_start;
        private System.Windows.Forms.Button btn_comm_end;
    }

}
