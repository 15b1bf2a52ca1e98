/*
 * Sets layout, input limits, dropdown items and event handlers for settings-form controls; three
 * panels share one location and size, so they occupy the same area.
 */
using System;
using System.Windows.Forms;

namespace Hikari_FAX_Denwa_CTI {
	public partial class Settei:Form {
		/// <summary>
		/// Every control field must already be constructed before this runs, since each statement
		/// dereferences one.
		/// </summary>
		private void InitializeComponentPart3() {
			this.label3.Size = new System.Drawing.Size(337, 12);
			this.label3.TabIndex = 26;
			this.label3.Text = "※FAX回線の場合は、文字列の中に「FAX」の3文字を含めてください。";
			this.txt_gaisen_tel.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.txt_gaisen_tel.Location = new System.Drawing.Point(45, 223);
			this.txt_gaisen_tel.MaxLength = 20;
			this.txt_gaisen_tel.Name = "txt_gaisen_tel";
			this.txt_gaisen_tel.Size = new System.Drawing.Size(159, 19);
			this.txt_gaisen_tel.TabIndex = 17;
			// 
			// label42
			// 
			this.label42.AutoSize = true;
			this.label42.Location = new System.Drawing.Point(30, 208);
			this.label42.Name = "label42";
			this.label42.Size = new System.Drawing.Size(53, 12);
			this.label42.TabIndex = 16;
			this.label42.Text = "電話番号";
			// 
			// txt_gaisen_daihyou_tel
			// 
			this.txt_gaisen_daihyou_tel.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.txt_gaisen_daihyou_tel.Location = new System.Drawing.Point(45, 315);
			this.txt_gaisen_daihyou_tel.MaxLength = 20;
			this.txt_gaisen_daihyou_tel.Name = "txt_gaisen_daihyou_tel";
			this.txt_gaisen_daihyou_tel.Size = new System.Drawing.Size(159, 19);
			this.txt_gaisen_daihyou_tel.TabIndex = 21;
			// 
			// label41
			// 
			this.label41.AutoSize = true;
			this.label41.Location = new System.Drawing.Point(30, 254);
			this.label41.Name = "label41";
			this.label41.Size = new System.Drawing.Size(29, 12);
			this.label41.TabIndex = 18;
			this.label41.Text = "種別";
			// 
			// dgv_gaisen_ichiran
			// 
			this.dgv_gaisen_ichiran.AllowUserToAddRows = false;
			this.dgv_gaisen_ichiran.AllowUserToDeleteRows = false;
			this.dgv_gaisen_ichiran.AllowUserToOrderColumns = true;
			this.dgv_gaisen_ichiran.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgv_gaisen_ichiran.Location = new System.Drawing.Point(23, 15);
			this.dgv_gaisen_ichiran.MultiSelect = false;
			this.dgv_gaisen_ichiran.Name = "dgv_gaisen_ichiran";
			this.dgv_gaisen_ichiran.ReadOnly = true;
			this.dgv_gaisen_ichiran.RowTemplate.Height = 21;
			this.dgv_gaisen_ichiran.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dgv_gaisen_ichiran.Size = new System.Drawing.Size(471, 127);
			this.dgv_gaisen_ichiran.TabIndex = 25;
			this.dgv_gaisen_ichiran.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_gaisen_ichiran_CellClick);
			// 
			// btn_gaisen_new
			// 
			this.btn_gaisen_new.Location = new System.Drawing.Point(336, 356);
			this.btn_gaisen_new.Name = "btn_gaisen_new";
			this.btn_gaisen_new.Size = new System.Drawing.Size(50, 23);
			this.btn_gaisen_new.TabIndex = 22;
			this.btn_gaisen_new.Text = "新規";
			this.btn_gaisen_new.UseVisualStyleBackColor = true;
			this.btn_gaisen_new.Click += new System.EventHandler(this.btn_gaisen_new_Click);
			// 
			// txt_gaisen_youto
			// 
			this.txt_gaisen_youto.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
			this.txt_gaisen_youto.Location = new System.Drawing.Point(45, 269);
			this.txt_gaisen_youto.MaxLength = 255;
			this.txt_gaisen_youto.Name = "txt_gaisen_youto";
			this.txt_gaisen_youto.Size = new System.Drawing.Size(105, 19);
			this.txt_gaisen_youto.TabIndex = 19;
			// 
			// label39
			// 
			this.label39.AutoSize = true;
			this.label39.Location = new System.Drawing.Point(30, 300);
			this.label39.Name = "label39";
			this.label39.Size = new System.Drawing.Size(77, 12);
			this.label39.TabIndex = 20;
			this.label39.Text = "表示電話番号";
			// 
			// txt_gaisen_id
			// 
			this.txt_gaisen_id.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.txt_gaisen_id.Location = new System.Drawing.Point(45, 177);
			this.txt_gaisen_id.MaxLength = 5;
			this.txt_gaisen_id.Name = "txt_gaisen_id";
			this.txt_gaisen_id.Size = new System.Drawing.Size(66, 19);
			this.txt_gaisen_id.TabIndex = 15;
			// 
			// label40
			// 
			this.label40.AutoSize = true;
			this.label40.Location = new System.Drawing.Point(30, 162);
			this.label40.Name = "label40";
			this.label40.Size = new System.Drawing.Size(16, 12);
			this.label40.TabIndex = 14;
			this.label40.Text = "ID";
			// 
			// btn_gaisen_insert
			// 
			this.btn_gaisen_insert.Location = new System.Drawing.Point(444, 356);
			this.btn_gaisen_insert.Name = "btn_gaisen_insert";
			this.btn_gaisen_insert.Size = new System.Drawing.Size(50, 23);
			this.btn_gaisen_insert.TabIndex = 24;
			this.btn_gaisen_insert.Text = "登録";
			this.btn_gaisen_insert.UseVisualStyleBackColor = true;
			this.btn_gaisen_insert.Click += new System.EventHandler(this.btn_gaisen_insert_Click);
			// 
			// btn_gaisen_delete
			// 
			this.btn_gaisen_delete.Location = new System.Drawing.Point(390, 356);
			this.btn_gaisen_delete.Name = "btn_gaisen_delete";
			this.btn_gaisen_delete.Size = new System.Drawing.Size(50, 23);
			this.btn_gaisen_delete.TabIndex = 23;
			this.btn_gaisen_delete.Text = "削除";
			this.btn_gaisen_delete.UseVisualStyleBackColor = true;
			this.btn_gaisen_delete.Click += new System.EventHandler(this.btn_gaisen_delete_Click);
			// 
			// pan_tel_kensaku
			// 
			this.pan_tel_kensaku.BackColor = System.Drawing.SystemColors.Window;
			this.pan_tel_kensaku.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pan_tel_kensaku.Controls.Add(this.txt_site_5);
			this.pan_tel_kensaku.Controls.Add(this.txt_site_4);
			this.pan_tel_kensaku.Controls.Add(this.txt_site_3);
			this.pan_tel_kensaku.Controls.Add(this.txt_site_2);
			this.pan_tel_kensaku.Controls.Add(this.txt_site_1);
			this.pan_tel_kensaku.Controls.Add(this.chk_web_5);
			this.pan_tel_kensaku.Controls.Add(this.chk_web_4);
			this.pan_tel_kensaku.Controls.Add(this.label51);
			this.pan_tel_kensaku.Controls.Add(this.txt_url_5);
			this.pan_tel_kensaku.Controls.Add(this.label52);
			this.pan_tel_kensaku.Controls.Add(this.label53);
			this.pan_tel_kensaku.Controls.Add(this.txt_url_4);
			this.pan_tel_kensaku.Controls.Add(this.label54);
			this.pan_tel_kensaku.Controls.Add(this.chk_web_3);
			this.pan_tel_kensaku.Controls.Add(this.chk_web_2);
			this.pan_tel_kensaku.Controls.Add(this.chk_web_1);
			this.pan_tel_kensaku.Controls.Add(this.label45);
			this.pan_tel_kensaku.Controls.Add(this.txt_url_3);
			this.pan_tel_kensaku.Controls.Add(this.label46);
			this.pan_tel_kensaku.Controls.Add(this.label47);
			this.pan_tel_kensaku.Controls.Add(this.txt_url_2);
			this.pan_tel_kensaku.Controls.Add(this.label48);
			this.pan_tel_kensaku.Controls.Add(this.label49);
			this.pan_tel_kensaku.Controls.Add(this.txt_url_1);
			this.pan_tel_kensaku.Controls.Add(this.label50);
			this.pan_tel_kensaku.Location = new System.Drawing.Point(217, 12);
			this.pan_tel_kensaku.Name = "pan_tel_kensaku";
			this.pan_tel_kensaku.Size = new System.Drawing.Size(521, 394);
			this.pan_tel_kensaku.TabIndex = 36;
			// 
			// txt_site_5
			// 
			this.txt_site_5.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
			this.txt_site_5.Location = new System.Drawing.Point(124, 319);
			this.txt_site_5.MaxLength = 100;
			this.txt_site_5.Name = "txt_site_5";
			this.txt_site_5.Size = new System.Drawing.Size(300, 19);
			this.txt_site_5.TabIndex = 47;
			// 
			// txt_site_4
			// 
			this.txt_site_4.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
			this.txt_site_4.Location = new System.Drawing.Point(124, 246);
			this.txt_site_4.MaxLength = 100;
			this.txt_site_4.Name = "txt_site_4";
			this.txt_site_4.Size = new System.Drawing.Size(300, 19);
			this.txt_site_4.TabIndex = 42;
			// 
			// txt_site_3
			// 
			this.txt_site_3.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
			this.txt_site_3.Location = new System.Drawing.Point(124, 173);
			this.txt_site_3.MaxLength = 100;
			this.txt_site_3.Name = "txt_site_3";
			this.txt_site_3.Size = new System.Drawing.Size(300, 19);
			this.txt_site_3.TabIndex = 37;
			// 
			// txt_site_2
			// 
			this.txt_site_2.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
			this.txt_site_2.Location = new System.Drawing.Point(124, 100);
			this.txt_site_2.MaxLength = 100;
			this.txt_site_2.Name = "txt_site_2";
			this.txt_site_2.Size = new System.Drawing.Size(300, 19);
			this.txt_site_2.TabIndex = 32;
			// 
			// txt_site_1
			// 
			this.txt_site_1.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
			this.txt_site_1.Location = new System.Drawing.Point(124, 27);
			this.txt_site_1.MaxLength = 100;
			this.txt_site_1.Name = "txt_site_1";
			this.txt_site_1.Size = new System.Drawing.Size(300, 19);
			this.txt_site_1.TabIndex = 27;
			// 
			// chk_web_5
			// 
			this.chk_web_5.AutoSize = true;
			this.chk_web_5.Location = new System.Drawing.Point(21, 321);
			this.chk_web_5.Name = "chk_web_5";
			this.chk_web_5.Size = new System.Drawing.Size(15, 14);
			this.chk_web_5.TabIndex = 45;
			this.chk_web_5.UseVisualStyleBackColor = true;
			// 
			// chk_web_4
			// 
			this.chk_web_4.AutoSize = true;
			this.chk_web_4.Location = new System.Drawing.Point(21, 248);
			this.chk_web_4.Name = "chk_web_4";
			this.chk_web_4.Size = new System.Drawing.Size(15, 14);
			this.chk_web_4.TabIndex = 40;
			this.chk_web_4.UseVisualStyleBackColor = true;
			// 
			// label51
			// 
			this.label51.AutoSize = true;
			this.label51.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.label51.Location = new System.Drawing.Point(42, 322);
			this.label51.Name = "label51";
			this.label51.Size = new System.Drawing.Size(50, 12);
			this.label51.TabIndex = 46;
			this.label51.Text = "サイト名5";
			// 
			// txt_url_5
			// 
			this.txt_url_5.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.txt_url_5.Location = new System.Drawing.Point(124, 340);
			this.txt_url_5.MaxLength = 255;
			this.txt_url_5.Name = "txt_url_5";
			this.txt_url_5.Size = new System.Drawing.Size(348, 19);
			this.txt_url_5.TabIndex = 49;
			// 
			// label52
			// 
			this.label52.AutoSize = true;
			this.label52.Location = new System.Drawing.Point(42, 343);
			this.label52.Name = "label52";
			this.label52.Size = new System.Drawing.Size(69, 12);
			this.label52.TabIndex = 48;
			this.label52.Text = "URL文字列5";
			// 
			// label53
			// 
			this.label53.AutoSize = true;
			this.label53.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.label53.Location = new System.Drawing.Point(42, 249);
			this.label53.Name = "label53";
			this.label53.Size = new System.Drawing.Size(50, 12);
			this.label53.TabIndex = 41;
			this.label53.Text = "サイト名4";
			// 
			// txt_url_4
			// 
			this.txt_url_4.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.txt_url_4.Location = new System.Drawing.Point(124, 267);
			this.txt_url_4.MaxLength = 255;
			this.txt_url_4.Name = "txt_url_4";
			this.txt_url_4.Size = new System.Drawing.Size(348, 19);
			this.txt_url_4.TabIndex = 44;
			// 
			// label54
			// 
			this.label54.AutoSize = true;
			this.label54.Location = new System.Drawing.Point(42, 270);
			this.label54.Name = "label54";
			this.label54.Size = new System.Drawing.Size(69, 12);
			this.label54.TabIndex = 43;
			this.label54.Text = "URL文字列4";
			// 
			// chk_web_3
			// 
			this.chk_web_3.AutoSize = true;
			this.chk_web_3.Location = new System.Drawing.Point(21, 175);
			this.chk_web_3.Name = "chk_web_3";
			this.chk_web_3.Size = new System.Drawing.Size(15, 14);
			this.chk_web_3.TabIndex = 35;
			this.chk_web_3.UseVisualStyleBackColor = true;
			// 
			// chk_web_2
			// 
			this.chk_web_2.AutoSize = true;
			this.chk_web_2.Location = new System.Drawing.Point(21, 102);
			this.chk_web_2.Name = "chk_web_2";
			this.chk_web_2.Size = new System.Drawing.Size(15, 14);
			this.chk_web_2.TabIndex = 30;
			this.chk_web_2.UseVisualStyleBackColor = true;
			// 
			// chk_web_1
			// 
			this.chk_web_1.AutoSize = true;
			this.chk_web_1.Location = new System.Drawing.Point(21, 29);
			this.chk_web_1.Name = "chk_web_1";
			this.chk_web_1.Size = new System.Drawing.Size(15, 14);
			this.chk_web_1.TabIndex = 25;
			this.chk_web_1.UseVisualStyleBackColor = true;
			// 
			// label45
			// 
			this.label45.AutoSize = true;
			this.label45.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.label45.Location = new System.Drawing.Point(42, 176);
			this.label45.Name = "label45";
			this.label45.Size = new System.Drawing.Size(50, 12);
			this.label45.TabIndex = 36;
			this.label45.Text = "サイト名3";
			// 
			// txt_url_3
			// 
			this.txt_url_3.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.txt_url_3.Location = new System.Drawing.Point(124, 194);
			this.txt_url_3.MaxLength = 255;
			this.txt_url_3.Name = "txt_url_3";
			this.txt_url_3.Size = new System.Drawing.Size(348, 19);
			this.txt_url_3.TabIndex = 39;
			// 
			// label46
			// 
			this.label46.AutoSize = true;
			this.label46.Location = new System.Drawing.Point(42, 197);
			this.label46.Name = "label46";
			this.label46.Size = new System.Drawing.Size(69, 12);
			this.label46.TabIndex = 38;
			this.label46.Text = "URL文字列3";
			// 
			// label47
			// 
			this.label47.AutoSize = true;
			this.label47.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.label47.Location = new System.Drawing.Point(42, 103);
			this.label47.Name = "label47";
			this.label47.Size = new System.Drawing.Size(50, 12);
			this.label47.TabIndex = 31;
			this.label47.Text = "サイト名2";
			// 
			// txt_url_2
			// 
			this.txt_url_2.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.txt_url_2.Location = new System.Drawing.Point(124, 121);
			this.txt_url_2.MaxLength = 255;
			this.txt_url_2.Name = "txt_url_2";
			this.txt_url_2.Size = new System.Drawing.Size(348, 19);
			this.txt_url_2.TabIndex = 34;
			// 
			// label48
			// 
			this.label48.AutoSize = true;
			this.label48.Location = new System.Drawing.Point(42, 124);
			this.label48.Name = "label48";
			this.label48.Size = new System.Drawing.Size(69, 12);
			this.label48.TabIndex = 33;
			this.label48.Text = "URL文字列2";
			// 
			// label49
			// 
			this.label49.AutoSize = true;
			this.label49.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.label49.Location = new System.Drawing.Point(42, 30);
			this.label49.Name = "label49";
			this.label49.Size = new System.Drawing.Size(50, 12);
			this.label49.TabIndex = 26;
			this.label49.Text = "サイト名1";
			// 
			// txt_url_1
			// 
			this.txt_url_1.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.txt_url_1.Location = new System.Drawing.Point(124, 48);
			this.txt_url_1.MaxLength = 255;
			this.txt_url_1.Name = "txt_url_1";
			this.txt_url_1.Size = new System.Drawing.Size(348, 19);
			this.txt_url_1.TabIndex = 29;
			// 
			// label50
			// 
			this.label50.AutoSize = true;
			this.label50.Location = new System.Drawing.Point(42, 51);
			this.label50.Name = "label50";
			this.label50.Size = new System.Drawing.Size(69, 12);
			this.label50.TabIndex = 28;
			this.label50.Text = "URL文字列1";
			// 
			// pan_mail_fax_tsuuchi
			// 
			this.pan_mail_fax_tsuuchi.BackColor = System.Drawing.SystemColors.Window;
			this.pan_mail_fax_tsuuchi.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pan_mail_fax_tsuuchi.Controls.Add(this.label127);
			this.pan_mail_fax_tsuuchi.Controls.Add(this.label67);
			this.pan_mail_fax_tsuuchi.Controls.Add(this.label68);
			this.pan_mail_fax_tsuuchi.Controls.Add(this.label72);
			this.pan_mail_fax_tsuuchi.Controls.Add(this.Cmb_Syurui_3);
			this.pan_mail_fax_tsuuchi.Controls.Add(this.Cmb_Syurui_2);
			this.pan_mail_fax_tsuuchi.Controls.Add(this.Cmb_Syurui_1);
			this.pan_mail_fax_tsuuchi.Controls.Add(this.lbl_fax_2);
			this.pan_mail_fax_tsuuchi.Controls.Add(this.lbl_tyakushin_2);
			this.pan_mail_fax_tsuuchi.Controls.Add(this.btn_customize_fax);
			this.pan_mail_fax_tsuuchi.Controls.Add(this.lbl_fax_1);
			this.pan_mail_fax_tsuuchi.Controls.Add(this.lbl_tyakushin_1);
			this.pan_mail_fax_tsuuchi.Controls.Add(this.groupBox5);
			this.pan_mail_fax_tsuuchi.Controls.Add(this.txt_fax_title);
			this.pan_mail_fax_tsuuchi.Controls.Add(this.btn_customize);
			this.pan_mail_fax_tsuuchi.Controls.Add(this.rbtn_customize);
			this.pan_mail_fax_tsuuchi.Controls.Add(this.rbtn_kitei);
			this.pan_mail_fax_tsuuchi.Controls.Add(this.groupBox1);
			this.pan_mail_fax_tsuuchi.Controls.Add(this.txt_mail_title);
			this.pan_mail_fax_tsuuchi.Controls.Add(this.lbl_mail_title);
			this.pan_mail_fax_tsuuchi.Controls.Add(this.chk_mail_3);
			this.pan_mail_fax_tsuuchi.Controls.Add(this.chk_mail_2);
			this.pan_mail_fax_tsuuchi.Controls.Add(this.chk_mail_1);
			this.pan_mail_fax_tsuuchi.Controls.Add(this.label36);
			this.pan_mail_fax_tsuuchi.Controls.Add(this.Cmb_MojiCode_3);
			this.pan_mail_fax_tsuuchi.Controls.Add(this.label34);
			this.pan_mail_fax_tsuuchi.Controls.Add(this.Txt_tsuuchisakiMailAddr_3);
			this.pan_mail_fax_tsuuchi.Controls.Add(this.label35);
			this.pan_mail_fax_tsuuchi.Controls.Add(this.Cmb_MojiCode_2);
			this.pan_mail_fax_tsuuchi.Controls.Add(this.label32);
			this.pan_mail_fax_tsuuchi.Controls.Add(this.Txt_tsuuchisakiMailAddr_2);
			this.pan_mail_fax_tsuuchi.Controls.Add(this.label33);
			this.pan_mail_fax_tsuuchi.Controls.Add(this.Cmb_MojiCode_1);
			this.pan_mail_fax_tsuuchi.Controls.Add(this.Lbl_MojiCode);
			this.pan_mail_fax_tsuuchi.Controls.Add(this.Txt_tsuuchisakiMailAddr_1);
			this.pan_mail_fax_tsuuchi.Controls.Add(this.Lbl_TensousakiMailAddr);
			this.pan_mail_fax_tsuuchi.Location = new System.Drawing.Point(217, 12);
			this.pan_mail_fax_tsuuchi.Name = "pan_mail_fax_tsuuchi";
			this.pan_mail_fax_tsuuchi.Size = new System.Drawing.Size(521, 394);
			this.pan_mail_fax_tsuuchi.TabIndex = 37;
			// 
			// label127
			// 
			this.label127.AutoSize = true;
			this.label127.ForeColor = System.Drawing.Color.Red;
			this.label127.Location = new System.Drawing.Point(254, 377);
			this.label127.Name = "label127";
			this.label127.Size = new System.Drawing.Size(262, 12);
			this.label127.TabIndex = 35;
			this.label127.Text = "※通知はメール１のアカウントを使用して送信されます。";
			// 
			// label67
			// 
			this.label67.AutoSize = true;
			this.label67.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.label67.Location = new System.Drawing.Point(408, 112);
			this.label67.Name = "label67";
			this.label67.Size = new System.Drawing.Size(59, 12);
			this.label67.TabIndex = 19;
			this.label67.Text = "通知種類3";
			// 
			// label68
			// 
			this.label68.AutoSize = true;
			this.label68.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.label68.Location = new System.Drawing.Point(408, 66);
			this.label68.Name = "label68";
			this.label68.Size = new System.Drawing.Size(59, 12);
			this.label68.TabIndex = 12;
			this.label68.Text = "通知種類2";
			// 
			// label72
			// 
			this.label72.AutoSize = true;
			this.label72.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.label72.Location = new System.Drawing.Point(408, 20);
			this.label72.Name = "label72";
			this.label72.Size = new System.Drawing.Size(59, 12);
			this.label72.TabIndex = 5;
			this.label72.Text = "通知種類1";
			// 
			// Cmb_Syurui_3
			// 
			this.Cmb_Syurui_3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.Cmb_Syurui_3.FormattingEnabled = true;
			this.Cmb_Syurui_3.Items.AddRange(new object[] {
            "着信のみ",
            "FAXのみ",
            "両方"});
			this.Cmb_Syurui_3.Location = new System.Drawing.Point(416, 130);
			this.Cmb_Syurui_3.Name = "Cmb_Syurui_3";
			this.Cmb_Syurui_3.Size = new System.Drawing.Size(84, 20);
			this.Cmb_Syurui_3.TabIndex = 20;
			// 
			// Cmb_Syurui_2
			// 
			this.Cmb_Syurui_2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.Cmb_Syurui_2.FormattingEnabled = true;
			this.Cmb_Syurui_2.Items.AddRange(new object[] {
            "着信のみ",
            "FAXのみ",
            "両方"});
			this.Cmb_Syurui_2.Location = new System.Drawing.Point(416, 84);
			this.Cmb_Syurui_2.Name = "Cmb_Syurui_2";
			this.Cmb_Syurui_2.Size = new System.Drawing.Size(84, 20);
			this.Cmb_Syurui_2.TabIndex = 13;
			// 
			// Cmb_Syurui_1
			// 
			this.Cmb_Syurui_1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.Cmb_Syurui_1.FormattingEnabled = true;
			this.Cmb_Syurui_1.Items.AddRange(new object[] {
            "着信のみ",
            "FAXのみ",
            "両方"});
			this.Cmb_Syurui_1.Location = new System.Drawing.Point(416, 38);
			this.Cmb_Syurui_1.Name = "Cmb_Syurui_1";
			this.Cmb_Syurui_1.Size = new System.Drawing.Size(84, 20);
			this.Cmb_Syurui_1.TabIndex = 6;
			// 
			// lbl_fax_2
			// 
			this.lbl_fax_2.AutoSize = true;
			this.lbl_fax_2.Location = new System.Drawing.Point(50, 354);
			this.lbl_fax_2.Name = "lbl_fax_2";
			this.lbl_fax_2.Size = new System.Drawing.Size(39, 12);
			this.lbl_fax_2.TabIndex = 31;
			this.lbl_fax_2.Text = "（FAX）";
			// 
			// lbl_tyakushin_2
			// 
			this.lbl_tyakushin_2.AutoSize = true;
			this.lbl_tyakushin_2.Location = new System.Drawing.Point(50, 325);
			this.lbl_tyakushin_2.Name = "lbl_tyakushin_2";
			this.lbl_tyakushin_2.Size = new System.Drawing.Size(41, 12);
			this.lbl_tyakushin_2.TabIndex = 29;
			this.lbl_tyakushin_2.Text = "（着信）";
			// 
			// btn_customize_fax
			// 
			this.btn_customize_fax.Location = new System.Drawing.Point(95, 349);
			this.btn_customize_fax.Name = "btn_customize_fax";
			this.btn_customize_fax.Size = new System.Drawing.Size(222, 23);
			this.btn_customize_fax.TabIndex = 32;
			this.btn_customize_fax.Text = "メッセージの定義をカスタマイズする";
			this.btn_customize_fax.UseVisualStyleBackColor = true;
			this.btn_customize_fax.Click += new System.EventHandler(this.btn_customize_fax_Click);
			// 
			// lbl_fax_1
			// 
			this.lbl_fax_1.AutoSize = true;
			this.lbl_fax_1.Location = new System.Drawing.Point(50, 270);
			this.lbl_fax_1.Name = "lbl_fax_1";
			this.lbl_fax_1.Size = new System.Drawing.Size(39, 12);
			this.lbl_fax_1.TabIndex = 26;
			this.lbl_fax_1.Text = "（FAX）";
			// 
			// lbl_tyakushin_1
			// 
			this.lbl_tyakushin_1.AutoSize = true;
			this.lbl_tyakushin_1.Location = new System.Drawing.Point(50, 245);
			this.lbl_tyakushin_1.Name = "lbl_tyakushin_1";
			this.lbl_tyakushin_1.Size = new System.Drawing.Size(41, 12);
			this.lbl_tyakushin_1.TabIndex = 24;
			this.lbl_tyakushin_1.Text = "（着信）";
			// 
			// groupBox5
			// 
			this.groupBox5.Controls.Add(this.rbtn_tsuuchi_fax_TX);
			this.groupBox5.Controls.Add(this.chk_fax_tenpu);
			this.groupBox5.Controls.Add(this.rbtn_tsuuchi_fax_TXRX);
			this.groupBox5.Controls.Add(this.rbtn_tsuuchi_fax_RX);
			this.groupBox5.Location = new System.Drawing.Point(330, 253);
			this.groupBox5.Name = "groupBox5";
			this.groupBox5.Size = new System.Drawing.Size(169, 119);
			this.groupBox5.TabIndex = 34;
			this.groupBox5.TabStop = false;
			this.groupBox5.Text = "FAX送受信の通知";
			// 
			// rbtn_tsuuchi_fax_TX
			// 
			this.rbtn_tsuuchi_fax_TX.AutoSize = true;
			this.rbtn_tsuuchi_fax_TX.Location = new System.Drawing.Point(17, 61);
			this.rbtn_tsuuchi_fax_TX.Name = "rbtn_tsuuchi_fax_TX";
			this.rbtn_tsuuchi_fax_TX.Size = new System.Drawing.Size(141, 16);
			this.rbtn_tsuuchi_fax_TX.TabIndex = 2;
			this.rbtn_tsuuchi_fax_TX.TabStop = true;
			this.rbtn_tsuuchi_fax_TX.Text = "FAX送信後のみ知らせる";
			this.rbtn_tsuuchi_fax_TX.UseVisualStyleBackColor = true;
			// 
			// chk_fax_tenpu
			// 
			this.chk_fax_tenpu.AutoSize = true;
			this.chk_fax_tenpu.Location = new System.Drawing.Point(17, 90);
			this.chk_fax_tenpu.Name = "chk_fax_tenpu";
			this.chk_fax_tenpu.Size = new System.Drawing.Size(135, 16);
			this.chk_fax_tenpu.TabIndex = 3;
			this.chk_fax_tenpu.Text = "FAXのコピーを添付する";
			this.chk_fax_tenpu.UseVisualStyleBackColor = true;
			// 
			// rbtn_tsuuchi_fax_TXRX
			// 
			this.rbtn_tsuuchi_fax_TXRX.AutoSize = true;
			this.rbtn_tsuuchi_fax_TXRX.Location = new System.Drawing.Point(17, 18);
			this.rbtn_tsuuchi_fax_TXRX.Name = "rbtn_tsuuchi_fax_TXRX";
			this.rbtn_tsuuchi_fax_TXRX.Size = new System.Drawing.Size(141, 16);
			this.rbtn_tsuuchi_fax_TXRX.TabIndex = 0;
			this.rbtn_tsuuchi_fax_TXRX.TabStop = true;
			this.rbtn_tsuuchi_fax_TXRX.Text = "FAX送受信後に知らせる";
			this.rbtn_tsuuchi_fax_TXRX.UseVisualStyleBackColor = true;
			// 
			// rbtn_tsuuchi_fax_RX
			// 
			this.rbtn_tsuuchi_fax_RX.AutoSize = true;
			this.rbtn_tsuuchi_fax_RX.Location = new System.Drawing.Point(17, 39);
			this.rbtn_tsuuchi_fax_RX.Name = "rbtn_tsuuchi_fax_RX";
			this.rbtn_tsuuchi_fax_RX.Size = new System.Drawing.Size(141, 16);
			this.rbtn_tsuuchi_fax_RX.TabIndex = 1;
			this.rbtn_tsuuchi_fax_RX.TabStop = true;
			this.rbtn_tsuuchi_fax_RX.Text = "FAX受信後のみ知らせる";
			this.rbtn_tsuuchi_fax_RX.UseVisualStyleBackColor = true;
			// 
			// txt_fax_title
			// 
			this.txt_fax_title.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
			this.txt_fax_title.Location = new System.Drawing.Point(95, 267);
			this.txt_fax_title.MaxLength = 255;
			this.txt_fax_title.Name = "txt_fax_title";
			this.txt_fax_title.Size = new System.Drawing.Size(222, 19);
			this.txt_fax_title.TabIndex = 27;
			// 
			// btn_customize
			// 
			this.btn_customize.Location = new System.Drawing.Point(95, 320);
			this.btn_customize.Name = "btn_customize";
			this.btn_customize.Size = new System.Drawing.Size(222, 23);
			this.btn_customize.TabIndex = 30;
			this.btn_customize.Text = "メッセージの定義をカスタマイズする";
			this.btn_customize.UseVisualStyleBackColor = true;
			this.btn_customize.Click += new System.EventHandler(this.btn_customize_Click);
			// 
			// rbtn_customize
			// 
			this.rbtn_customize.AutoSize = true;
			this.rbtn_customize.Location = new System.Drawing.Point(32, 300);
			this.rbtn_customize.Name = "rbtn_customize";
			this.rbtn_customize.Size = new System.Drawing.Size(192, 16);
			this.rbtn_customize.TabIndex = 28;
			this.rbtn_customize.TabStop = true;
			this.rbtn_customize.Text = "カスタマイズしたメッセージを通知する";
			this.rbtn_customize.UseVisualStyleBackColor = true;
			this.rbtn_customize.Click += new System.EventHandler(this.rbtn_customize_Click);
			// 
			// rbtn_kitei
			// 
			this.rbtn_kitei.AutoSize = true;
			this.rbtn_kitei.Location = new System.Drawing.Point(32, 201);
			this.rbtn_kitei.Name = "rbtn_kitei";
			this.rbtn_kitei.Size = new System.Drawing.Size(154, 16);
			this.rbtn_kitei.TabIndex = 22;
			this.rbtn_kitei.TabStop = true;
			this.rbtn_kitei.Text = "既定のメッセージを通知する";
			this.rbtn_kitei.UseVisualStyleBackColor = true;
			this.rbtn_kitei.Click += new System.EventHandler(this.rbtn_kitei_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.rbtn_tsuuchi_all);
			this.groupBox1.Controls.Add(this.rbtn_tsuuchi_kokyaku);
			this.groupBox1.Location = new System.Drawing.Point(330, 173);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(170, 65);
			this.groupBox1.TabIndex = 33;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "着信・FAX送受信の通知";
			// 
			// rbtn_tsuuchi_all
			// 
			this.rbtn_tsuuchi_all.AutoSize = true;
			this.rbtn_tsuuchi_all.Location = new System.Drawing.Point(17, 18);
			this.rbtn_tsuuchi_all.Name = "rbtn_tsuuchi_all";
			this.rbtn_tsuuchi_all.Size = new System.Drawing.Size(91, 16);
			this.rbtn_tsuuchi_all.TabIndex = 0;
			this.rbtn_tsuuchi_all.TabStop = true;
			this.rbtn_tsuuchi_all.Text = "すべて知らせる";
			this.rbtn_tsuuchi_all.UseVisualStyleBackColor = true;
			// 
			// rbtn_tsuuchi_kokyaku
			// 
			this.rbtn_tsuuchi_kokyaku.AutoSize = true;
			this.rbtn_tsuuchi_kokyaku.Location = new System.Drawing.Point(17, 40);
			this.rbtn_tsuuchi_kokyaku.Name = "rbtn_tsuuchi_kokyaku";
			this.rbtn_tsuuchi_kokyaku.Size = new System.Drawing.Size(143, 16);
			this.rbtn_tsuuchi_kokyaku.TabIndex = 1;
			this.rbtn_tsuuchi_kokyaku.TabStop = true;
			this.rbtn_tsuuchi_kokyaku.Text = "顧客登録済のみ知らせる";
			this.rbtn_tsuuchi_kokyaku.UseVisualStyleBackColor = true;
			// 
			// txt_mail_title
			// 
			this.txt_mail_title.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
			this.txt_mail_title.Location = new System.Drawing.Point(95, 242);
			this.txt_mail_title.MaxLength = 255;
			this.txt_mail_title.Name = "txt_mail_title";
			this.txt_mail_title.Size = new System.Drawing.Size(222, 19);
			this.txt_mail_title.TabIndex = 25;
			// 
			// lbl_mail_title
			// 
			this.lbl_mail_title.AutoSize = true;
			this.lbl_mail_title.Location = new System.Drawing.Point(42, 222);
			this.lbl_mail_title.Name = "lbl_mail_title";
			this.lbl_mail_title.Size = new System.Drawing.Size(114, 12);
			this.lbl_mail_title.TabIndex = 23;
			this.lbl_mail_title.Text = "メールのタイトル（件名）";
			// 
			// chk_mail_3
			// 
			this.chk_mail_3.AutoSize = true;
			this.chk_mail_3.Location = new System.Drawing.Point(19, 112);
			this.chk_mail_3.Name = "chk_mail_3";
			this.chk_mail_3.Size = new System.Drawing.Size(130, 16);
			this.chk_mail_3.TabIndex = 14;
			this.chk_mail_3.Text = "通知先メールアドレス3";
			this.chk_mail_3.UseVisualStyleBackColor = true;
			// 
			// chk_mail_2
			// 
			this.chk_mail_2.AutoSize = true;
			this.chk_mail_2.Location = new System.Drawing.Point(19, 66);
			this.chk_mail_2.Name = "chk_mail_2";
			this.chk_mail_2.Size = new System.Drawing.Size(130, 16);
			this.chk_mail_2.TabIndex = 7;
			this.chk_mail_2.Text = "通知先メールアドレス2";
			this.chk_mail_2.UseVisualStyleBackColor = true;
			// 
			// chk_mail_1
			// 
			this.chk_mail_1.AutoSize = true;
			this.chk_mail_1.Location = new System.Drawing.Point(19, 20);
			this.chk_mail_1.Name = "chk_mail_1";
			this.chk_mail_1.Size = new System.Drawing.Size(130, 16);
			this.chk_mail_1.TabIndex = 0;
			this.chk_mail_1.Text = "通知先メールアドレス1";
			this.chk_mail_1.UseVisualStyleBackColor = true;
			// 
			// label36
			// 
			this.label36.AutoSize = true;
			this.label36.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.label36.Location = new System.Drawing.Point(17, 176);
			this.label36.Name = "label36";
			this.label36.Size = new System.Drawing.Size(57, 12);
			this.label36.TabIndex = 21;
			this.label36.Text = "通知方法";
			// 
			// Cmb_MojiCode_3
			// 
			this.Cmb_MojiCode_3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.Cmb_MojiCode_3.FormattingEnabled = true;
			this.Cmb_MojiCode_3.Items.AddRange(new object[] {
            "utf-8",
            "shift_jis",
            "iso-2022-jp"});
			this.Cmb_MojiCode_3.Location = new System.Drawing.Point(316, 130);
			this.Cmb_MojiCode_3.Name = "Cmb_MojiCode_3";
			this.Cmb_MojiCode_3.Size = new System.Drawing.Size(84, 20);
			this.Cmb_MojiCode_3.TabIndex = 18;
			// 
			// label34
			// 
			this.label34.AutoSize = true;
			this.label34.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.label34.Location = new System.Drawing.Point(308, 112);
			this.label34.Name = "label34";
			this.label34.Size = new System.Drawing.Size(62, 12);
			this.label34.TabIndex = 17;
			this.label34.Text = "文字コード3";
			// 
			// Txt_tsuuchisakiMailAddr_3
			// 
			this.Txt_tsuuchisakiMailAddr_3.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.Txt_tsuuchisakiMailAddr_3.Location = new System.Drawing.Point(56, 130);
			this.Txt_tsuuchisakiMailAddr_3.MaxLength = 60;
			this.Txt_tsuuchisakiMailAddr_3.Name = "Txt_tsuuchisakiMailAddr_3";
			this.Txt_tsuuchisakiMailAddr_3.Size = new System.Drawing.Size(239, 19);
			this.Txt_tsuuchisakiMailAddr_3.TabIndex = 16;
			// 
			// label35
			// 
			this.label35.AutoSize = true;
			this.label35.Location = new System.Drawing.Point(36, 112);
			this.label35.Name = "label35";
			this.label35.Size = new System.Drawing.Size(0, 12);
			this.label35.TabIndex = 15;
			// 
			// Cmb_MojiCode_2
			// 
			this.Cmb_MojiCode_2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.Cmb_MojiCode_2.FormattingEnabled = true;
			this.Cmb_MojiCode_2.Items.AddRange(new object[] {
            "utf-8",
            "shift_jis",
            "iso-2022-jp"});
			this.Cmb_MojiCode_2.Location = new System.Drawing.Point(316, 84);
			this.Cmb_MojiCode_2.Name = "Cmb_MojiCode_2";
			this.Cmb_MojiCode_2.Size = new System.Drawing.Size(84, 20);
			this.Cmb_MojiCode_2.TabIndex = 11;
			// 
			// label32
			// 
			this.label32.AutoSize = true;
			this.label32.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.label32.Location = new System.Drawing.Point(308, 66);
			this.label32.Name = "label32";
			this.label32.Size = new System.Drawing.Size(62, 12);
			this.label32.TabIndex = 10;
			this.label32.Text = "文字コード2";
			// 
			// Txt_tsuuchisakiMailAddr_2
			// 
			this.Txt_tsuuchisakiMailAddr_2.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.Txt_tsuuchisakiMailAddr_2.Location = new System.Drawing.Point(56, 84);
			this.Txt_tsuuchisakiMailAddr_2.MaxLength = 60;
			this.Txt_tsuuchisakiMailAddr_2.Name = "Txt_tsuuchisakiMailAddr_2";
			this.Txt_tsuuchisakiMailAddr_2.Size = new System.Drawing.Size(239, 19);
			this.Txt_tsuuchisakiMailAddr_2.TabIndex = 9;
			// 
			// label33
			// 
			this.label33.AutoSize = true;
			this.label33.Location = new System.Drawing.Point(36, 68);
			this.label33.Name = "label33";
			this.label33.Size = new System.Drawing.Size(0, 12);
			this.label33.TabIndex = 8;
			// 
			// Cmb_MojiCode_1
			// 
			this.Cmb_MojiCode_1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.Cmb_MojiCode_1.FormattingEnabled = true;
			this.Cmb_MojiCode_1.Items.AddRange(new object[] {
            "utf-8",
            "shift_jis",
            "iso-2022-jp"});
			this.Cmb_MojiCode_1.Location = new System.Drawing.Point(316, 38);
			this.Cmb_MojiCode_1.Name = "Cmb_MojiCode_1";
			this.Cmb_MojiCode_1.Size = new System.Drawing.Size(84, 20);
			this.Cmb_MojiCode_1.TabIndex = 4;
			// 
			// Lbl_MojiCode
			// 
			this.Lbl_MojiCode.AutoSize = true;
			this.Lbl_MojiCode.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.Lbl_MojiCode.Location = new System.Drawing.Point(308, 20);
			this.Lbl_MojiCode.Name = "Lbl_MojiCode";
			this.Lbl_MojiCode.Size = new System.Drawing.Size(62, 12);
			this.Lbl_MojiCode.TabIndex = 3;
			this.Lbl_MojiCode.Text = "文字コード1";
			// 
			// Txt_tsuuchisakiMailAddr_1
			// 
			this.Txt_tsuuchisakiMailAddr_1.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.Txt_tsuuchisakiMailAddr_1.Location = new System.Drawing.Point(56, 38);
			this.Txt_tsuuchisakiMailAddr_1.MaxLength = 60;
			this.Txt_tsuuchisakiMailAddr_1.Name = "Txt_tsuuchisakiMailAddr_1";
			this.Txt_tsuuchisakiMailAddr_1.Size = new System.Drawing.Size(239, 19);
			this.Txt_tsuuchisakiMailAddr_1.TabIndex = 2;
			// 
			// Lbl_TensousakiMailAddr
			// 
			this.Lbl_TensousakiMailAddr.AutoSize = true;
			this.Lbl_TensousakiMailAddr.Location = new System.Drawing.Point(36, 22);
			this.Lbl_TensousakiMailAddr.Name = "Lbl_TensousakiMailAddr";
			this.Lbl_TensousakiMailAddr.Size = new System.Drawing.Size(0, 12);
			this.Lbl_TensousakiMailAddr.TabIndex = 1;
			// 
			// pan_mail_to_fax
			// 
			this.pan_mail_to_fax.BackColor = System.Drawing.SystemColors.Window;
			this.pan_mail_to_fax.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pan_mail_to_fax.Controls.Add(this.chk_mail_to_fax);
			this.pan_mail_to_fax.Controls.Add(this.m2f_tabControl);
			this.pan_mail_to_fax.Location = new System.Drawing.Point(217, 12);
			this.pan_mail_to_fax.Name = "pan_mail_to_fax";
			this.pan_mail_to_fax.Size = new System.Drawing.Size(521, 394);
			this.pan_mail_to_fax.TabIndex = 38;
			// 
			// chk_mail_to_fax
			// 
			this.chk_mail_to_fax.AutoSize = true;
			this.chk_mail_to_fax.Location = new System.Drawing.Point(346, 7);
			this.chk_mail_to_fax.Name = "chk_mail_to_fax";
			this.chk_mail_to_fax.Size = new System.Drawing.Size(169, 16);
			this.chk_mail_to_fax.TabIndex = 0;
			this.chk_mail_to_fax.Text = "メールtoFAX機能を有効にする";
			this.chk_mail_to_fax.UseVisualStyleBackColor = true;
			this.chk_mail_to_fax.CheckedChanged += new System.EventHandler(this.chk_mail_to_fax_CheckedChanged);
			// 
			// m2f_tabControl
			// 
			this.m2f_tabControl.Controls.Add(this.tabPage2);
			this.m2f_tabControl.Controls.Add(this.tabPage1);
			this.m2f_tabControl.Location = new System.Drawing.Point(3, 33);
			this.m2f_tabControl.Name = "m2f_tabControl";
			this.m2f_tabControl.SelectedIndex = 0;
			this.m2f_tabControl.Size = new System.Drawing.Size(513, 356);
			this.m2f_tabControl.TabIndex = 1;
			// 
			// tabPage2
			// 
			this.tabPage2.Controls.Add(this.m2f_Cmb_MojiCode);
			this.tabPage2.Controls.Add(this.label65);
			this.tabPage2.Controls.Add(this.m2f_rbtn_all);
			this.tabPage2.Controls.Add(this.m2f_grp_uketsuke_kanou);
			this.tabPage2.Controls.Add(this.m2f_rbtn_tokutei_nomi);
			this.tabPage2.Location = new System.Drawing.Point(4, 22);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage2.Size = new System.Drawing.Size(505, 330);
			this.tabPage2.TabIndex = 1;
			this.tabPage2.Text = "FAX受付可能者";
			this.tabPage2.UseVisualStyleBackColor = true;
			// 
			// m2f_Cmb_MojiCode
			// 
			this.m2f_Cmb_MojiCode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m2f_Cmb_MojiCode.FormattingEnabled = true;
			this.m2f_Cmb_MojiCode.Items.AddRange(new object[] {
            "utf-8",
            "shift_jis",
            "iso-2022-jp"});
			this.m2f_Cmb_MojiCode.Location = new System.Drawing.Point(395, 30);
			this.m2f_Cmb_MojiCode.Name = "m2f_Cmb_MojiCode";
			this.m2f_Cmb_MojiCode.Size = new System.Drawing.Size(84, 20);
			this.m2f_Cmb_MojiCode.TabIndex = 5;
			// 
			// label65
			// 
			this.label65.AutoSize = true;
			this.label65.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.label65.Location = new System.Drawing.Point(290, 33);
			this.label65.Name = "label65";
			this.label65.Size = new System.Drawing.Size(99, 12);
			this.label65.TabIndex = 4;
			this.label65.Text = "使用する文字コード";
			// 
			// m2f_rbtn_all
			// 
			this.m2f_rbtn_all.AutoSize = true;
			this.m2f_rbtn_all.Location = new System.Drawing.Point(12, 14);
			this.m2f_rbtn_all.Name = "m2f_rbtn_all";
			this.m2f_rbtn_all.Size = new System.Drawing.Size(184, 16);
			this.m2f_rbtn_all.TabIndex = 1;
			this.m2f_rbtn_all.TabStop = true;
			this.m2f_rbtn_all.Text = "すべてのメールアドレスで受付可能";
			this.m2f_rbtn_all.UseVisualStyleBackColor = true;
			this.m2f_rbtn_all.Click += new System.EventHandler(this.m2f_rbtn_all_Click);
			// 
			// m2f_grp_uketsuke_kanou
			// 
			this.m2f_grp_uketsuke_kanou.Controls.Add(this.m2f_chk_maddr10);
			this.m2f_grp_uketsuke_kanou.Controls.Add(this.m2f_txt_maddr10);
			this.m2f_grp_uketsuke_kanou.Controls.Add(this.m2f_chk_maddr9);
			this.m2f_grp_uketsuke_kanou.Controls.Add(this.m2f_txt_maddr9);
			this.m2f_grp_uketsuke_kanou.Controls.Add(this.m2f_chk_maddr8);
			this.m2f_grp_uketsuke_kanou.Controls.Add(this.m2f_chk_maddr7);
			this.m2f_grp_uketsuke_kanou.Controls.Add(this.m2f_chk_maddr6);
			this.m2f_grp_uketsuke_kanou.Controls.Add(this.m2f_txt_maddr8);
			this.m2f_grp_uketsuke_kanou.Controls.Add(this.m2f_txt_maddr7);
			this.m2f_grp_uketsuke_kanou.Controls.Add(this.m2f_txt_maddr6);
			this.m2f_grp_uketsuke_kanou.Controls.Add(this.m2f_chk_maddr5);
			this.m2f_grp_uketsuke_kanou.Controls.Add(this.m2f_txt_maddr5);
			this.m2f_grp_uketsuke_kanou.Controls.Add(this.m2f_chk_maddr4);
			this.m2f_grp_uketsuke_kanou.Controls.Add(this.m2f_txt_maddr4);
			this.m2f_grp_uketsuke_kanou.Controls.Add(this.m2f_chk_maddr3);
			this.m2f_grp_uketsuke_kanou.Controls.Add(this.m2f_chk_maddr2);
			this.m2f_grp_uketsuke_kanou.Controls.Add(this.m2f_chk_maddr1);
			this.m2f_grp_uketsuke_kanou.Controls.Add(this.m2f_txt_maddr3);
			this.m2f_grp_uketsuke_kanou.Controls.Add(this.m2f_txt_maddr2);
			this.m2f_grp_uketsuke_kanou.Controls.Add(this.m2f_txt_maddr1);
			this.m2f_grp_uketsuke_kanou.Location = new System.Drawing.Point(25, 70);
			this.m2f_grp_uketsuke_kanou.Name = "m2f_grp_uketsuke_kanou";
			this.m2f_grp_uketsuke_kanou.Size = new System.Drawing.Size(470, 252);
			this.m2f_grp_uketsuke_kanou.TabIndex = 3;
			this.m2f_grp_uketsuke_kanou.TabStop = false;
			this.m2f_grp_uketsuke_kanou.Text = "受付可能なメールアドレス";
			// 
			// m2f_chk_maddr10
			// 
			this.m2f_chk_maddr10.AutoSize = true;
			this.m2f_chk_maddr10.Location = new System.Drawing.Point(250, 202);
			this.m2f_chk_maddr10.Name = "m2f_chk_maddr10";
			this.m2f_chk_maddr10.Size = new System.Drawing.Size(100, 16);
			this.m2f_chk_maddr10.TabIndex = 22;
			this.m2f_chk_maddr10.Text = "メールアドレス10";
			this.m2f_chk_maddr10.UseVisualStyleBackColor = true;
			// 
			// m2f_txt_maddr10
			// 
			this.m2f_txt_maddr10.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.m2f_txt_maddr10.Location = new System.Drawing.Point(286, 221);
			this.m2f_txt_maddr10.MaxLength = 60;
			this.m2f_txt_maddr10.Name = "m2f_txt_maddr10";
			this.m2f_txt_maddr10.Size = new System.Drawing.Size(168, 19);
			this.m2f_txt_maddr10.TabIndex = 23;
			// 
			// m2f_chk_maddr9
			// 
			this.m2f_chk_maddr9.AutoSize = true;
			this.m2f_chk_maddr9.Location = new System.Drawing.Point(250, 157);
			this.m2f_chk_maddr9.Name = "m2f_chk_maddr9";
			this.m2f_chk_maddr9.Size = new System.Drawing.Size(94, 16);
			this.m2f_chk_maddr9.TabIndex = 20;
			this.m2f_chk_maddr9.Text = "メールアドレス9";
			this.m2f_chk_maddr9.UseVisualStyleBackColor = true;
			// 
			// m2f_txt_maddr9
			// 
			this.m2f_txt_maddr9.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.m2f_txt_maddr9.Location = new System.Drawing.Point(286, 176);
			this.m2f_txt_maddr9.MaxLength = 60;
			this.m2f_txt_maddr9.Name = "m2f_txt_maddr9";
			this.m2f_txt_maddr9.Size = new System.Drawing.Size(168, 19);
			this.m2f_txt_maddr9.TabIndex = 21;
			// 
			// m2f_chk_maddr8
			// 
			this.m2f_chk_maddr8.AutoSize = true;
			this.m2f_chk_maddr8.Location = new System.Drawing.Point(250, 112);
			this.m2f_chk_maddr8.Name = "m2f_chk_maddr8";
			this.m2f_chk_maddr8.Size = new System.Drawing.Size(94, 16);
			this.m2f_chk_maddr8.TabIndex = 18;
			this.m2f_chk_maddr8.Text = "メールアドレス8";
			this.m2f_chk_maddr8.UseVisualStyleBackColor = true;
			// 
			// m2f_chk_maddr7
			// 
			this.m2f_chk_maddr7.AutoSize = true;
			this.m2f_chk_maddr7.Location = new System.Drawing.Point(250, 67);
			this.m2f_chk_maddr7.Name = "m2f_chk_maddr7";
			this.m2f_chk_maddr7.Size = new System.Drawing.Size(94, 16);
			this.m2f_chk_maddr7.TabIndex = 16;
			this.m2f_chk_maddr7.Text = "メールアドレス7";
			this.m2f_chk_maddr7.UseVisualStyleBackColor = true;
			// 
			// m2f_chk_maddr6
			// 
			this.m2f_chk_maddr6.AutoSize = true;
			this.m2f_chk_maddr6.Location = new System.Drawing.Point(250, 22);
			this.m2f_chk_maddr6.Name = "m2f_chk_maddr6";
			this.m2f_chk_maddr6.Size = new System.Drawing.Size(94, 16);
			this.m2f_chk_maddr6.TabIndex = 14;
			this.m2f_chk_maddr6.Text = "メールアドレス6";
			this.m2f_chk_maddr6.UseVisualStyleBackColor = true;
			// 
			// m2f_txt_maddr8
			// 
			this.m2f_txt_maddr8.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.m2f_txt_maddr8.Location = new System.Drawing.Point(286, 131);
			this.m2f_txt_maddr8.MaxLength = 60;
			this.m2f_txt_maddr8.Name = "m2f_txt_maddr8";
			this.m2f_txt_maddr8.Size = new System.Drawing.Size(168, 19);
			this.m2f_txt_maddr8.TabIndex = 19;
			// 
			// m2f_txt_maddr7
			// 
			this.m2f_txt_maddr7.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.m2f_txt_maddr7.Location = new System.Drawing.Point(286, 86);
			this.m2f_txt_maddr7.MaxLength = 60;
			this.m2f_txt_maddr7.Name = "m2f_txt_maddr7";
			this.m2f_txt_maddr7.Size = new System.Drawing.Size(168, 19);
			this.m2f_txt_maddr7.TabIndex = 17;
			// 
			// m2f_txt_maddr6
			// 
			this.m2f_txt_maddr6.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.m2f_txt_maddr6.Location = new System.Drawing.Point(286, 41);
			this.m2f_txt_maddr6.MaxLength = 60;
			this.m2f_txt_maddr6.Name = "m2f_txt_maddr6";
			this.m2f_txt_maddr6.Size = new System.Drawing.Size(168, 19);
			this.m2f_txt_maddr6.TabIndex = 15;
			// 
			// m2f_chk_maddr5
			// 
			this.m2f_chk_maddr5.AutoSize = true;
			this.m2f_chk_maddr5.Location = new System.Drawing.Point(15, 202);
			this.m2f_chk_maddr5.Name = "m2f_chk_maddr5";
			this.m2f_chk_maddr5.Size = new System.Drawing.Size(94, 16);
			this.m2f_chk_maddr5.TabIndex = 12;
			this.m2f_chk_maddr5.Text = "メールアドレス5";
			this.m2f_chk_maddr5.UseVisualStyleBackColor = true;
			// 
			// m2f_txt_maddr5
			// 
			this.m2f_txt_maddr5.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.m2f_txt_maddr5.Location = new System.Drawing.Point(51, 221);
			this.m2f_txt_maddr5.MaxLength = 60;
			this.m2f_txt_maddr5.Name = "m2f_txt_maddr5";
			this.m2f_txt_maddr5.Size = new System.Drawing.Size(168, 19);
			this.m2f_txt_maddr5.TabIndex = 13;
			// 
			// m2f_chk_maddr4
			// 
			this.m2f_chk_maddr4.AutoSize = true;
			this.m2f_chk_maddr4.Location = new System.Drawing.Point(15, 157);
			this.m2f_chk_maddr4.Name = "m2f_chk_maddr4";
			this.m2f_chk_maddr4.Size = new System.Drawing.Size(94, 16);
			this.m2f_chk_maddr4.TabIndex = 10;
			this.m2f_chk_maddr4.Text = "メールアドレス4";
			this.m2f_chk_maddr4.UseVisualStyleBackColor = true;
			// 
			// m2f_txt_maddr4
			// 
			this.m2f_txt_maddr4.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.m2f_txt_maddr4.Location = new System.Drawing.Point(51, 176);
			this.m2f_txt_maddr4.MaxLength = 60;
			this.m2f_txt_maddr4.Name = "m2f_txt_maddr4";
			this.m2f_txt_maddr4.Size = new System.Drawing.Size(168, 19);
			this.m2f_txt_maddr4.TabIndex = 11;
			// 
			// m2f_chk_maddr3
			// 
			this.m2f_chk_maddr3.AutoSize = true;
			this.m2f_chk_maddr3.Location = new System.Drawing.Point(15, 112);
			this.m2f_chk_maddr3.Name = "m2f_chk_maddr3";
			this.m2f_chk_maddr3.Size = new System.Drawing.Size(94, 16);
			this.m2f_chk_maddr3.TabIndex = 8;
			this.m2f_chk_maddr3.Text = "メールアドレス3";
			this.m2f_chk_maddr3.UseVisualStyleBackColor = true;
			// 
			// m2f_chk_maddr2
			// 
			this.m2f_chk_maddr2.AutoSize = true;
			this.m2f_chk_maddr2.Location = new System.Drawing.Point(15, 67);
			this.m2f_chk_maddr2.Name = "m2f_chk_maddr2";
			this.m2f_chk_maddr2.Size = new System.Drawing.Size(94, 16);
			this.m2f_chk_maddr2.TabIndex = 6;
			this.m2f_chk_maddr2.Text = "メールアドレス2";
			this.m2f_chk_maddr2.UseVisualStyleBackColor = true;
			// 
			// m2f_chk_maddr1
			// 
			this.m2f_chk_maddr1.AutoSize = true;
			this.m2f_chk_maddr1.Location = new System.Drawing.Point(15, 22);
			this.m2f_chk_maddr1.Name = "m2f_chk_maddr1";
			this.m2f_chk_maddr1.Size = new System.Drawing.Size(94, 16);
			this.m2f_chk_maddr1.TabIndex = 4;
			this.m2f_chk_maddr1.Text = "メールアドレス1";
			this.m2f_chk_maddr1.UseVisualStyleBackColor = true;
			// 
			// m2f_txt_maddr3
			// 
			this.m2f_txt_maddr3.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.m2f_txt_maddr3.Location = new System.Drawing.Point(51, 131);
			this.m2f_txt_maddr3.MaxLength = 60;
			this.m2f_txt_maddr3.Name = "m2f_txt_maddr3";
			this.m2f_txt_maddr3.Size = new System.Drawing.Size(168, 19);
			this.m2f_txt_maddr3.TabIndex = 9;
			// 
			// m2f_txt_maddr2
			// 
			this.m2f_txt_maddr2.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.m2f_txt_maddr2.Location = new System.Drawing.Point(51, 86);
			this.m2f_txt_maddr2.MaxLength = 60;
			this.m2f_txt_maddr2.Name = "m2f_txt_maddr2";
			this.m2f_txt_maddr2.Size = new System.Drawing.Size(168, 19);
			this.m2f_txt_maddr2.TabIndex = 7;
			// 
			// m2f_txt_maddr1
			// 
			this.m2f_txt_maddr1.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.m2f_txt_maddr1.Location = new System.Drawing.Point(51, 41);
			this.m2f_txt_maddr1.MaxLength = 60;
			this.m2f_txt_maddr1.Name = "m2f_txt_maddr1";
			this.m2f_txt_maddr1.Size = new System.Drawing.Size(168, 19);
			this.m2f_txt_maddr1.TabIndex = 5;
			// 
			// m2f_rbtn_tokutei_nomi
			// 
			this.m2f_rbtn_tokutei_nomi.AutoSize = true;
			this.m2f_rbtn_tokutei_nomi.Location = new System.Drawing.Point(12, 44);
			this.m2f_rbtn_tokutei_nomi.Name = "m2f_rbtn_tokutei_nomi";
			this.m2f_rbtn_tokutei_nomi.Size = new System.Drawing.Size(208, 16);
			this.m2f_rbtn_tokutei_nomi.TabIndex = 2;
			this.m2f_rbtn_tokutei_nomi.TabStop = true;
			this.m2f_rbtn_tokutei_nomi.Text = "特定のメールアドレスからのみ受付可能";
			this.m2f_rbtn_tokutei_nomi.UseVisualStyleBackColor = true;
			this.m2f_rbtn_tokutei_nomi.Click += new System.EventHandler(this.m2f_rbtn_tokutei_nomi_Click);
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.Add(this.label66);
			this.tabPage1.Controls.Add(this.m2f_chk_delete_mail);
			this.tabPage1.Controls.Add(this.m2f_lbl_imap_tyuuigaki);
			this.tabPage1.Controls.Add(this.m2f_chk_receive_poring);
			this.tabPage1.Controls.Add(this.label63);
			this.tabPage1.Controls.Add(this.label64);
			this.tabPage1.Controls.Add(this.m2f_txt_receive_poring);
			this.tabPage1.Controls.Add(this.m2f_lbl_imap_account);
			this.tabPage1.Controls.Add(this.m2f_txt_imap_account);
			this.tabPage1.Controls.Add(this.m2f_Chk_RecvMail_SSL);
			this.tabPage1.Controls.Add(this.m2f_Txt_RecvMail_SvrPort);
			this.tabPage1.Controls.Add(this.label69);
			this.tabPage1.Controls.Add(this.m2f_Txt_MPasswd);
			this.tabPage1.Controls.Add(this.m2f_Txt_Account);
			this.tabPage1.Controls.Add(this.m2f_Txt_RecvMail_SvrAddr);
			this.tabPage1.Controls.Add(this.m2f_Txt_MailAddress);
			this.tabPage1.Controls.Add(this.m2f_Txt_Name);
			this.tabPage1.Controls.Add(this.label70);
			this.tabPage1.Controls.Add(this.label71);
			this.tabPage1.Controls.Add(this.label73);
			this.tabPage1.Controls.Add(this.m2f_Cmb_AccountKbn);
			this.tabPage1.Controls.Add(this.label74);
			this.tabPage1.Controls.Add(this.label75);
			this.tabPage1.Controls.Add(this.label76);
			this.tabPage1.Controls.Add(this.label77);
			this.tabPage1.Controls.Add(this.label78);
			this.tabPage1.Controls.Add(this.label79);
			this.tabPage1.Location = new System.Drawing.Point(4, 22);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage1.Size = new System.Drawing.Size(505, 330);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "受信用メールアカウント設定";
			this.tabPage1.UseVisualStyleBackColor = true;
			// 
			// label66
			// 
			this.label66.AutoSize = true;
			this.label66.ForeColor = System.Drawing.Color.Red;
			this.label66.Location = new System.Drawing.Point(267, 190);
			this.label66.Name = "label66";
			this.label66.Size = new System.Drawing.Size(156, 12);
			this.label66.TabIndex = 128;
			this.label66.Text = "※なるべくチェックを付けてください";
			// 
			// m2f_chk_delete_mail
			// 
			this.m2f_chk_delete_mail.AutoSize = true;
			this.m2f_chk_delete_mail.Location = new System.Drawing.Point(135, 176);
			this.m2f_chk_delete_mail.Name = "m2f_chk_delete_mail";
			this.m2f_chk_delete_mail.Size = new System.Drawing.Size(233, 16);
			this.m2f_chk_delete_mail.TabIndex = 10;
			this.m2f_chk_delete_mail.Text = "受信したメールはメールサーバーから削除する";
			this.m2f_chk_delete_mail.UseVisualStyleBackColor = true;
			// 
			// m2f_lbl_imap_tyuuigaki
			// 
			this.m2f_lbl_imap_tyuuigaki.AutoSize = true;
			this.m2f_lbl_imap_tyuuigaki.ForeColor = System.Drawing.Color.Red;
			this.m2f_lbl_imap_tyuuigaki.Location = new System.Drawing.Point(153, 308);
			this.m2f_lbl_imap_tyuuigaki.Name = "m2f_lbl_imap_tyuuigaki";
			this.m2f_lbl_imap_tyuuigaki.Size = new System.Drawing.Size(270, 12);
			this.m2f_lbl_imap_tyuuigaki.TabIndex = 127;
			this.m2f_lbl_imap_tyuuigaki.Text = "※未入力時は、ログオン情報のアカウント名を使用します";
			// 
			// m2f_chk_receive_poring
			// 
			this.m2f_chk_receive_poring.AutoSize = true;
			this.m2f_chk_receive_poring.Location = new System.Drawing.Point(135, 156);
			this.m2f_chk_receive_poring.Name = "m2f_chk_receive_poring";
			this.m2f_chk_receive_poring.Size = new System.Drawing.Size(117, 16);
			this.m2f_chk_receive_poring.TabIndex = 8;
			this.m2f_chk_receive_poring.Text = "受信ポーリング開始";
			this.m2f_chk_receive_poring.UseVisualStyleBackColor = true;
			// 
			// label63
			// 
			this.label63.AutoSize = true;
			this.label63.Location = new System.Drawing.Point(285, 158);
			this.label63.Name = "label63";
			this.label63.Size = new System.Drawing.Size(98, 12);
			this.label63.TabIndex = 121;
			this.label63.Text = "受信ポーリング間隔";
			// 
			// label64
			// 
			this.label64.AutoSize = true;
			this.label64.Location = new System.Drawing.Point(441, 158);
			this.label64.Name = "label64";
			this.label64.Size = new System.Drawing.Size(17, 12);
			this.label64.TabIndex = 122;
			this.label64.Text = "分";
			// 
			// m2f_txt_receive_poring
			// 
			this.m2f_txt_receive_poring.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.m2f_txt_receive_poring.Location = new System.Drawing.Point(389, 155);
			this.m2f_txt_receive_poring.MaxLength = 3;
			this.m2f_txt_receive_poring.Name = "m2f_txt_receive_poring";
			this.m2f_txt_receive_poring.Size = new System.Drawing.Size(48, 19);
			this.m2f_txt_receive_poring.TabIndex = 9;
			// 
			// m2f_lbl_imap_account
			// 
			this.m2f_lbl_imap_account.AutoSize = true;
			this.m2f_lbl_imap_account.Location = new System.Drawing.Point(26, 289);
			this.m2f_lbl_imap_account.Name = "m2f_lbl_imap_account";
			this.m2f_lbl_imap_account.Size = new System.Drawing.Size(88, 12);
			this.m2f_lbl_imap_account.TabIndex = 126;
			this.m2f_lbl_imap_account.Text = "IMAPアカウント名";
			// 
			// m2f_txt_imap_account
			// 
			this.m2f_txt_imap_account.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.m2f_txt_imap_account.Location = new System.Drawing.Point(135, 286);
			this.m2f_txt_imap_account.MaxLength = 40;
			this.m2f_txt_imap_account.Name = "m2f_txt_imap_account";
			this.m2f_txt_imap_account.Size = new System.Drawing.Size(264, 19);
			this.m2f_txt_imap_account.TabIndex = 13;
			// 
			// m2f_Chk_RecvMail_SSL
			// 
			this.m2f_Chk_RecvMail_SSL.AutoSize = true;
			this.m2f_Chk_RecvMail_SSL.Location = new System.Drawing.Point(449, 132);
			this.m2f_Chk_RecvMail_SSL.Name = "m2f_Chk_RecvMail_SSL";
			this.m2f_Chk_RecvMail_SSL.Size = new System.Drawing.Size(44, 16);
			this.m2f_Chk_RecvMail_SSL.TabIndex = 7;
			this.m2f_Chk_RecvMail_SSL.Text = "SSL";
			this.m2f_Chk_RecvMail_SSL.UseVisualStyleBackColor = true;
			// 
			// m2f_Txt_RecvMail_SvrPort
			// 
			this.m2f_Txt_RecvMail_SvrPort.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.m2f_Txt_RecvMail_SvrPort.Location = new System.Drawing.Point(389, 130);
			this.m2f_Txt_RecvMail_SvrPort.MaxLength = 10;
			this.m2f_Txt_RecvMail_SvrPort.Name = "m2f_Txt_RecvMail_SvrPort";
			this.m2f_Txt_RecvMail_SvrPort.Size = new System.Drawing.Size(48, 19);
			this.m2f_Txt_RecvMail_SvrPort.TabIndex = 6;
			// 
			// label69
			// 
			this.label69.AutoSize = true;
			this.label69.Location = new System.Drawing.Point(356, 133);
			this.label69.Name = "label69";
			this.label69.Size = new System.Drawing.Size(33, 12);
			this.label69.TabIndex = 120;
			this.label69.Text = "ポート";
			// 
			// m2f_Txt_MPasswd
			// 
			this.m2f_Txt_MPasswd.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.m2f_Txt_MPasswd.Location = new System.Drawing.Point(135, 249);
			this.m2f_Txt_MPasswd.MaxLength = 20;
			this.m2f_Txt_MPasswd.Name = "m2f_Txt_MPasswd";
			this.m2f_Txt_MPasswd.PasswordChar = '*';
			this.m2f_Txt_MPasswd.Size = new System.Drawing.Size(264, 19);
			this.m2f_Txt_MPasswd.TabIndex = 12;
			// 
			// m2f_Txt_Account
			// 
			this.m2f_Txt_Account.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.m2f_Txt_Account.Location = new System.Drawing.Point(135, 225);
			this.m2f_Txt_Account.MaxLength = 40;
			this.m2f_Txt_Account.Name = "m2f_Txt_Account";
			this.m2f_Txt_Account.Size = new System.Drawing.Size(264, 19);
			this.m2f_Txt_Account.TabIndex = 11;
			// 
			// m2f_Txt_RecvMail_SvrAddr
			// 
			this.m2f_Txt_RecvMail_SvrAddr.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.m2f_Txt_RecvMail_SvrAddr.Location = new System.Drawing.Point(135, 130);
			this.m2f_Txt_RecvMail_SvrAddr.MaxLength = 60;
			this.m2f_Txt_RecvMail_SvrAddr.Name = "m2f_Txt_RecvMail_SvrAddr";
			this.m2f_Txt_RecvMail_SvrAddr.Size = new System.Drawing.Size(215, 19);
			this.m2f_Txt_RecvMail_SvrAddr.TabIndex = 5;
			// 
			// m2f_Txt_MailAddress
			// 
			this.m2f_Txt_MailAddress.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.m2f_Txt_MailAddress.Location = new System.Drawing.Point(135, 51);
			this.m2f_Txt_MailAddress.MaxLength = 60;
			this.m2f_Txt_MailAddress.Name = "m2f_Txt_MailAddress";
			this.m2f_Txt_MailAddress.Size = new System.Drawing.Size(262, 19);
			this.m2f_Txt_MailAddress.TabIndex = 3;
			// 
			// m2f_Txt_Name
			// 
			this.m2f_Txt_Name.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
			this.m2f_Txt_Name.Location = new System.Drawing.Point(135, 28);
			this.m2f_Txt_Name.MaxLength = 40;
			this.m2f_Txt_Name.Name = "m2f_Txt_Name";
			this.m2f_Txt_Name.Size = new System.Drawing.Size(262, 19);
			this.m2f_Txt_Name.TabIndex = 2;
			// 
			// label70
			// 
			this.label70.AutoSize = true;
			this.label70.Location = new System.Drawing.Point(26, 252);
			this.label70.Name = "label70";
			this.label70.Size = new System.Drawing.Size(52, 12);
			this.label70.TabIndex = 125;
			this.label70.Text = "パスワード";
			// 
			// label71
			// 
			this.label71.AutoSize = true;
			this.label71.Location = new System.Drawing.Point(26, 228);
			this.label71.Name = "label71";
			this.label71.Size = new System.Drawing.Size(61, 12);
			this.label71.TabIndex = 124;
			this.label71.Text = "アカウント名";
			// 
			// label73
			// 
			this.label73.AutoSize = true;
			this.label73.Location = new System.Drawing.Point(26, 133);
			this.label73.Name = "label73";
			this.label73.Size = new System.Drawing.Size(97, 12);
			this.label73.TabIndex = 119;
			this.label73.Text = "受信メールサーバー";
			// 
			// m2f_Cmb_AccountKbn
			// 
			this.m2f_Cmb_AccountKbn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m2f_Cmb_AccountKbn.FormattingEnabled = true;
			this.m2f_Cmb_AccountKbn.Items.AddRange(new object[] {
            "ＰＯＰ３",
            "ＩＭＡＰ"});
			this.m2f_Cmb_AccountKbn.Location = new System.Drawing.Point(135, 106);
			this.m2f_Cmb_AccountKbn.Name = "m2f_Cmb_AccountKbn";
			this.m2f_Cmb_AccountKbn.Size = new System.Drawing.Size(68, 20);
			this.m2f_Cmb_AccountKbn.TabIndex = 4;
			this.m2f_Cmb_AccountKbn.SelectedIndexChanged += new System.EventHandler(this.m2f_Cmb_AccountKbn_SelectedIndexChanged);
			// 
			// label74
			// 
			this.label74.AutoSize = true;
		}
	}
}
