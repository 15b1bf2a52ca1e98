namespace Hikari_FAX_Denwa_CTI
{
    partial class m2f_FAX_Send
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
            this.txt_rx_fax_number = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txt_rx_name = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txt_kenmei = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txt_bunsyo_fpath = new System.Windows.Forms.TextBox();
            this.btn_sansyou = new System.Windows.Forms.Button();
            this.btn_soushin = new System.Windows.Forms.Button();
            this.btn_close = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 18);
            this.label1.Name = "label1";
            this.label1.TabIndex = 7;
            this.label1.Text = "送信先FAX番号";
            // 
            // txt_rx_fax_number
            // 
            this.txt_rx_fax_number.Location = new System.Drawing.Point(110, 15);
            this.txt_rx_fax_number.MaxLength = 100;
            this.txt_rx_fax_number.Name = "txt_rx_fax_number";
            this.txt_rx_fax_number.Size = new System.Drawing.Size(180, 19);
            this.txt_rx_fax_number.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 45);
            this.label2.Name = "label2";
            this.label2.TabIndex = 8;
            this.label2.Text = "送信先名";
            // 
            // txt_rx_name
            // 
            this.txt_rx_name.Location = new System.Drawing.Point(110, 42);
            this.txt_rx_name.MaxLength = 100;
            this.txt_rx_name.Name = "txt_rx_name";
            this.txt_rx_name.Size = new System.Drawing.Size(300, 19);
            this.txt_rx_name.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 72);
            this.label3.Name = "label3";
            this.label3.TabIndex = 9;
            this.label3.Text = "件名";
            // 
            // txt_kenmei
            // 
            this.txt_kenmei.Location = new System.Drawing.Point(110, 69);
            this.txt_kenmei.MaxLength = 255;
            this.txt_kenmei.Name = "txt_kenmei";
            this.txt_kenmei.Size = new System.Drawing.Size(380, 19);
            this.txt_kenmei.TabIndex = 2;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 99);
            this.label4.Name = "label4";
            this.label4.TabIndex = 10;
            this.label4.Text = "文書ファイル";
            // 
            // txt_bunsyo_fpath
            // 
            this.txt_bunsyo_fpath.Location = new System.Drawing.Point(110, 96);
            this.txt_bunsyo_fpath.Name = "txt_bunsyo_fpath";
            this.txt_bunsyo_fpath.Size = new System.Drawing.Size(380, 19);
            this.txt_bunsyo_fpath.TabIndex = 3;
            // 
            // btn_sansyou
            // 
            this.btn_sansyou.Location = new System.Drawing.Point(496, 94);
            this.btn_sansyou.Name = "btn_sansyou";
            this.btn_sansyou.Size = new System.Drawing.Size(56, 23);
            this.btn_sansyou.TabIndex = 4;
            this.btn_sansyou.Text = "参照...";
            this.btn_sansyou.UseVisualStyleBackColor = true;
            this.btn_sansyou.Click += new System.EventHandler(this.btn_sansyou_Click);
            // 
            // btn_soushin
            // 
            this.btn_soushin.Location = new System.Drawing.Point(396, 132);
            this.btn_soushin.Name = "btn_soushin";
            this.btn_soushin.Size = new System.Drawing.Size(75, 23);
            this.btn_soushin.TabIndex = 5;
            this.btn_soushin.Text = "送信";
            this.btn_soushin.UseVisualStyleBackColor = true;
            this.btn_soushin.Click += new System.EventHandler(this.btn_soushin_Click);
            // 
            // btn_close
            // 
            this.btn_close.Location = new System.Drawing.Point(477, 132);
            this.btn_close.Name = "btn_close";
            this.btn_close.Size = new System.Drawing.Size(75, 23);
            this.btn_close.TabIndex = 6;
            this.btn_close.Text = "閉じる";
            this.btn_close.UseVisualStyleBackColor = true;
            this.btn_close.Click += new System.EventHandler(this.btn_close_Click);
            // 
            // m2f_FAX_Send
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(564, 167);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txt_rx_fax_number);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txt_rx_name);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txt_kenmei);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txt_bunsyo_fpath);
            this.Controls.Add(this.btn_sansyou);
            this.Controls.Add(this.btn_soushin);
            this.Controls.Add(this.btn_close);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "m2f_FAX_Send";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "FAX送信";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txt_rx_fax_number;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txt_rx_name;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txt_kenmei;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txt_bunsyo_fpath;
        private System.Windows.Forms.Button btn_sansyou;
        private System.Windows.Forms.Button btn_soushin;
        private System.Windows.Forms.Button btn_close;
    }
}
