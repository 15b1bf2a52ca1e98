namespace Hikari_FAX_Denwa_CTI
{
    partial class message_customize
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
            this.btn_touroku = new System.Windows.Forms.Button();
            this.Label6 = new System.Windows.Forms.Label();
            this.Txt_Kenmei = new System.Windows.Forms.TextBox();
            this.Label2 = new System.Windows.Forms.Label();
            this.Txt_Honbun = new System.Windows.Forms.TextBox();
            this.btn_tyakushin_nichiji = new System.Windows.Forms.Button();
            this.btn_tyakushin_bangou = new System.Windows.Forms.Button();
            this.btn_jikyoku_bangou = new System.Windows.Forms.Button();
            this.btn_kokyaku_ID = new System.Windows.Forms.Button();
            this.btn_kaisya_name = new System.Windows.Forms.Button();
            this.btn_tantousya_name = new System.Windows.Forms.Button();
            this.btn_kensaku = new System.Windows.Forms.Button();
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
            this.Label6.TabIndex = 1;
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
            this.Txt_Kenmei.Size = new System.Drawing.Size(625, 19);
            this.Txt_Kenmei.TabIndex = 2;
            this.Txt_Kenmei.Enter += new System.EventHandler(this.Txt_Kenmei_Enter);
            this.Txt_Kenmei.Leave += new System.EventHandler(this.Txt_Leave);
            // 
            // Label2
            // 
            this.Label2.AutoSize = true;
            this.Label2.Location = new System.Drawing.Point(12, 69);
            this.Label2.Name = "Label2";
            this.Label2.Size = new System.Drawing.Size(29, 12);
            this.Label2.TabIndex = 3;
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
            this.Txt_Honbun.TabIndex = 4;
            this.Txt_Honbun.Enter += new System.EventHandler(this.Txt_Honbun_Enter);
            this.Txt_Honbun.Leave += new System.EventHandler(this.Txt_Leave);
            // 
            // btn_tyakushin_nichiji
            // 
            this.btn_tyakushin_nichiji.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btn_tyakushin_nichiji.Location = new System.Drawing.Point(48, 467);
            this.btn_tyakushin_nichiji.Name = "btn_tyakushin_nichiji";
            this.btn_tyakushin_nichiji.Size = new System.Drawing.Size(75, 23);
            this.btn_tyakushin_nichiji.TabIndex = 5;
            this.btn_tyakushin_nichiji.Tag = "{{着信日時}}";
            this.btn_tyakushin_nichiji.Text = "着信日時";
            this.btn_tyakushin_nichiji.UseVisualStyleBackColor = true;
            this.btn_tyakushin_nichiji.Click += new System.EventHandler(this.btn_sashikomi_Click);
            // 
            // btn_tyakushin_bangou
            // 
            this.btn_tyakushin_bangou.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btn_tyakushin_bangou.Location = new System.Drawing.Point(129, 467);
            this.btn_tyakushin_bangou.Name = "btn_tyakushin_bangou";
            this.btn_tyakushin_bangou.Size = new System.Drawing.Size(75, 23);
            this.btn_tyakushin_bangou.TabIndex = 6;
            this.btn_tyakushin_bangou.Tag = "{{着信番号}}";
            this.btn_tyakushin_bangou.Text = "着信番号";
            this.btn_tyakushin_bangou.UseVisualStyleBackColor = true;
            this.btn_tyakushin_bangou.Click += new System.EventHandler(this.btn_sashikomi_Click);
            // 
            // btn_jikyoku_bangou
            // 
            this.btn_jikyoku_bangou.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btn_jikyoku_bangou.Location = new System.Drawing.Point(210, 467);
            this.btn_jikyoku_bangou.Name = "btn_jikyoku_bangou";
            this.btn_jikyoku_bangou.Size = new System.Drawing.Size(75, 23);
            this.btn_jikyoku_bangou.TabIndex = 7;
            this.btn_jikyoku_bangou.Tag = "{{自局番号}}";
            this.btn_jikyoku_bangou.Text = "自局番号";
            this.btn_jikyoku_bangou.UseVisualStyleBackColor = true;
            this.btn_jikyoku_bangou.Click += new System.EventHandler(this.btn_sashikomi_Click);
            // 
            // btn_kokyaku_ID
            // 
            this.btn_kokyaku_ID.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btn_kokyaku_ID.Location = new System.Drawing.Point(291, 467);
            this.btn_kokyaku_ID.Name = "btn_kokyaku_ID";
            this.btn_kokyaku_ID.Size = new System.Drawing.Size(75, 23);
            this.btn_kokyaku_ID.TabIndex = 8;
            this.btn_kokyaku_ID.Tag = "{{顧客ID}}";
            this.btn_kokyaku_ID.Text = "顧客ID";
            this.btn_kokyaku_ID.UseVisualStyleBackColor = true;
            this.btn_kokyaku_ID.Click += new System.EventHandler(this.btn_sashikomi_Click);
            // 
            // btn_kaisya_name
            // 
            this.btn_kaisya_name.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btn_kaisya_name.Location = new System.Drawing.Point(372, 467);
            this.btn_kaisya_name.Name = "btn_kaisya_name";
            this.btn_kaisya_name.Size = new System.Drawing.Size(75, 23);
            this.btn_kaisya_name.TabIndex = 9;
            this.btn_kaisya_name.Tag = "{{会社名}}";
            this.btn_kaisya_name.Text = "会社名";
            this.btn_kaisya_name.UseVisualStyleBackColor = true;
            this.btn_kaisya_name.Click += new System.EventHandler(this.btn_sashikomi_Click);
            // 
            // btn_tantousya_name
            // 
            this.btn_tantousya_name.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btn_tantousya_name.Location = new System.Drawing.Point(453, 467);
            this.btn_tantousya_name.Name = "btn_tantousya_name";
            this.btn_tantousya_name.Size = new System.Drawing.Size(75, 23);
            this.btn_tantousya_name.TabIndex = 10;
            this.btn_tantousya_name.Tag = "{{担当者名}}";
            this.btn_tantousya_name.Text = "担当者名";
            this.btn_tantousya_name.UseVisualStyleBackColor = true;
            this.btn_tantousya_name.Click += new System.EventHandler(this.btn_sashikomi_Click);
            // 
            // btn_kensaku
            // 
            this.btn_kensaku.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btn_kensaku.Location = new System.Drawing.Point(48, 496);
            this.btn_kensaku.Name = "btn_kensaku";
            this.btn_kensaku.Size = new System.Drawing.Size(182, 23);
            this.btn_kensaku.TabIndex = 11;
            this.btn_kensaku.Tag = "{{電話番号検索サイトのリンク}}";
            this.btn_kensaku.Text = "電話番号検索サイトのリンク";
            this.btn_kensaku.UseVisualStyleBackColor = true;
            this.btn_kensaku.Click += new System.EventHandler(this.btn_sashikomi_Click);
            // 
            // message_customize
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(684, 531);
            this.Controls.Add(this.btn_kensaku);
            this.Controls.Add(this.btn_tantousya_name);
            this.Controls.Add(this.btn_kaisya_name);
            this.Controls.Add(this.btn_kokyaku_ID);
            this.Controls.Add(this.btn_jikyoku_bangou);
            this.Controls.Add(this.btn_tyakushin_bangou);
            this.Controls.Add(this.btn_tyakushin_nichiji);
            this.Controls.Add(this.Label6);
            this.Controls.Add(this.Txt_Kenmei);
            this.Controls.Add(this.Label2);
            this.Controls.Add(this.Txt_Honbun);
            this.Controls.Add(this.btn_touroku);
            this.Name = "message_customize";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "メッセージの定義をカスタマイズ（着信通知）";
            this.Load += new System.EventHandler(this.message_customize_Load);
            this.Shown += new System.EventHandler(this.message_customize_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btn_touroku;
        internal System.Windows.Forms.Label Label6;
        internal System.Windows.Forms.TextBox Txt_Kenmei;
        internal System.Windows.Forms.Label Label2;
        internal System.Windows.Forms.TextBox Txt_Honbun;
        private System.Windows.Forms.Button btn_tyakushin_nichiji;
        private System.Windows.Forms.Button btn_tyakushin_bangou;
        private System.Windows.Forms.Button btn_jikyoku_bangou;
        private System.Windows.Forms.Button btn_kokyaku_ID;
        private System.Windows.Forms.Button btn_kaisya_name;
        private System.Windows.Forms.Button btn_tantousya_name;
        private System.Windows.Forms.Button btn_kensaku;
    }
}
