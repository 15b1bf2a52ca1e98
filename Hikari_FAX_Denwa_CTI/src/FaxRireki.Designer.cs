namespace Hikari_FAX_Denwa_CTI
{
    partial class FaxRireki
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
            this.dgv_ichiran = new System.Windows.Forms.DataGridView();
            this.btn_disp_update = new System.Windows.Forms.Button();
            this.btn_close = new System.Windows.Forms.Button();
            this.lbl_kensu = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_ichiran)).BeginInit();
            this.SuspendLayout();
            // 
            // dgv_ichiran
            // 
            this.dgv_ichiran.AllowUserToAddRows = false;
            this.dgv_ichiran.AllowUserToDeleteRows = false;
            this.dgv_ichiran.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgv_ichiran.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_ichiran.Location = new System.Drawing.Point(12, 41);
            this.dgv_ichiran.MultiSelect = false;
            this.dgv_ichiran.Name = "dgv_ichiran";
            this.dgv_ichiran.ReadOnly = true;
            this.dgv_ichiran.RowHeadersWidth = 25;
            this.dgv_ichiran.RowTemplate.Height = 21;
            this.dgv_ichiran.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgv_ichiran.Size = new System.Drawing.Size(876, 407);
            this.dgv_ichiran.TabIndex = 3;
            this.dgv_ichiran.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_ichiran_CellDoubleClick);
            // 
            // btn_disp_update
            // 
            this.btn_disp_update.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_disp_update.Location = new System.Drawing.Point(726, 12);
            this.btn_disp_update.Name = "btn_disp_update";
            this.btn_disp_update.Size = new System.Drawing.Size(75, 23);
            this.btn_disp_update.TabIndex = 1;
            this.btn_disp_update.Text = "表示更新";
            this.btn_disp_update.UseVisualStyleBackColor = true;
            this.btn_disp_update.Click += new System.EventHandler(this.btn_disp_update_Click);
            // 
            // btn_close
            // 
            this.btn_close.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_close.Location = new System.Drawing.Point(813, 12);
            this.btn_close.Name = "btn_close";
            this.btn_close.Size = new System.Drawing.Size(75, 23);
            this.btn_close.TabIndex = 2;
            this.btn_close.Text = "閉じる";
            this.btn_close.UseVisualStyleBackColor = true;
            this.btn_close.Click += new System.EventHandler(this.btn_close_Click);
            // 
            // lbl_kensu
            // 
            this.lbl_kensu.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_kensu.Location = new System.Drawing.Point(626, 17);
            this.lbl_kensu.Name = "lbl_kensu";
            this.lbl_kensu.Size = new System.Drawing.Size(90, 15);
            this.lbl_kensu.TabIndex = 4;
            this.lbl_kensu.Text = "0件";
            this.lbl_kensu.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // FaxRireki
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(900, 460);
            this.Controls.Add(this.lbl_kensu);
            this.Controls.Add(this.dgv_ichiran);
            this.Controls.Add(this.btn_disp_update);
            this.Controls.Add(this.btn_close);
            this.Name = "FaxRireki";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FAX送受信履歴";
            this.Load += new System.EventHandler(this.FaxRireki_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgv_ichiran)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.DataGridView dgv_ichiran;
        private System.Windows.Forms.Button btn_disp_update;
        private System.Windows.Forms.Button btn_close;
        private System.Windows.Forms.Label lbl_kensu;
    }
}
