namespace Hikari_FAX_Denwa_CTI
{
    partial class Settei
    {
        private void InitializeComponentPart2()
        {
        this.pan_onsei.Controls.Add(this.txt_mitou_saisei_kaisu);
        this.pan_onsei.Controls.Add(this.label14);
        this.pan_onsei.Controls.Add(this.label13);
        this.pan_onsei.Controls.Add(this.label12);
        this.pan_onsei.Controls.Add(this.label11);
        this.pan_onsei.Controls.Add(this.label9);
        this.pan_onsei.Controls.Add(this.txt_tou_saisei_kaisu);
        this.pan_onsei.Controls.Add(this.txt_mitou_mongon2);
        this.pan_onsei.Controls.Add(this.label7);
        this.pan_onsei.Controls.Add(this.label8);
        this.pan_onsei.Controls.Add(this.txt_mitou_mongon1);
        this.pan_onsei.Controls.Add(this.txt_tou_mongon1);
        this.pan_onsei.Enabled = false;
        this.pan_onsei.Location = new System.Drawing.Point(29, 37);
        this.pan_onsei.Name = "pan_onsei";
        this.pan_onsei.Size = new System.Drawing.Size(465, 126);
        this.pan_onsei.TabIndex = 6;
        // 
        // label15
        // 
        this.label15.AutoSize = true;
        this.label15.Location = new System.Drawing.Point(330, 81);
        this.label15.Name = "label15";
        this.label15.Size = new System.Drawing.Size(53, 12);
        this.label15.TabIndex = 11;
        this.label15.Text = "再生回数";
        // 
        // label16
        // 
        this.label16.AutoSize = true;
        this.label16.Location = new System.Drawing.Point(439, 81);
        this.label16.Name = "label16";
        this.label16.Size = new System.Drawing.Size(17, 12);
        this.label16.TabIndex = 13;
        this.label16.Text = "回";
        // 
        // txt_mitou_saisei_kaisu
        // 
        this.txt_mitou_saisei_kaisu.Location = new System.Drawing.Point(389, 78);
        this.txt_mitou_saisei_kaisu.MaxLength = 2;
        this.txt_mitou_saisei_kaisu.Name = "txt_mitou_saisei_kaisu";
        this.txt_mitou_saisei_kaisu.Size = new System.Drawing.Size(44, 19);
        this.txt_mitou_saisei_kaisu.TabIndex = 12;
        // 
        // label14
        // 
        this.label14.AutoSize = true;
        this.label14.Location = new System.Drawing.Point(113, 35);
        this.label14.Name = "label14";
        this.label14.Size = new System.Drawing.Size(91, 12);
        this.label14.TabIndex = 2;
        this.label14.Text = "（担当者ふりがな）";
        // 
        // label13
        // 
        this.label13.AutoSize = true;
        this.label13.Location = new System.Drawing.Point(16, 35);
        this.label13.Name = "label13";
        this.label13.Size = new System.Drawing.Size(91, 12);
        this.label13.TabIndex = 1;
        this.label13.Text = "（会社名ふりがな）";
        // 
        // label12
        // 
        this.label12.AutoSize = true;
        this.label12.Location = new System.Drawing.Point(183, 105);
        this.label12.Name = "label12";
        this.label12.Size = new System.Drawing.Size(65, 12);
        this.label12.TabIndex = 9;
        this.label12.Text = "（着信番号）";
        // 
        // label11
        // 
        this.label11.AutoSize = true;
        this.label11.Location = new System.Drawing.Point(330, 10);
        this.label11.Name = "label11";
        this.label11.Size = new System.Drawing.Size(53, 12);
        this.label11.TabIndex = 4;
        this.label11.Text = "再生回数";
        // 
        // label9
        // 
        this.label9.AutoSize = true;
        this.label9.Location = new System.Drawing.Point(439, 10);
        this.label9.Name = "label9";
        this.label9.Size = new System.Drawing.Size(17, 12);
        this.label9.TabIndex = 6;
        this.label9.Text = "回";
        // 
        // txt_tou_saisei_kaisu
        // 
        this.txt_tou_saisei_kaisu.Location = new System.Drawing.Point(389, 7);
        this.txt_tou_saisei_kaisu.MaxLength = 2;
        this.txt_tou_saisei_kaisu.Name = "txt_tou_saisei_kaisu";
        this.txt_tou_saisei_kaisu.Size = new System.Drawing.Size(44, 19);
        this.txt_tou_saisei_kaisu.TabIndex = 5;
        // 
        // txt_mitou_mongon2
        // 
        this.txt_mitou_mongon2.Location = new System.Drawing.Point(254, 102);
        this.txt_mitou_mongon2.MaxLength = 255;
        this.txt_mitou_mongon2.Name = "txt_mitou_mongon2";
        this.txt_mitou_mongon2.Size = new System.Drawing.Size(179, 19);
        this.txt_mitou_mongon2.TabIndex = 10;
        // 
        // label7
        // 
        this.label7.AutoSize = true;
        this.label7.Location = new System.Drawing.Point(3, 74);
        this.label7.Name = "label7";
        this.label7.Size = new System.Drawing.Size(123, 12);
        this.label7.TabIndex = 7;
        this.label7.Text = "【電話番号が未登録時】";
        // 
        // label8
        // 
        this.label8.AutoSize = true;
        this.label8.Location = new System.Drawing.Point(3, 9);
        this.label8.Name = "label8";
        this.label8.Size = new System.Drawing.Size(134, 12);
        this.label8.TabIndex = 0;
        this.label8.Text = "【電話番号が登録済み時】";
        // 
        // txt_mitou_mongon1
        // 
        this.txt_mitou_mongon1.Location = new System.Drawing.Point(18, 102);
        this.txt_mitou_mongon1.MaxLength = 255;
        this.txt_mitou_mongon1.Name = "txt_mitou_mongon1";
        this.txt_mitou_mongon1.Size = new System.Drawing.Size(159, 19);
        this.txt_mitou_mongon1.TabIndex = 8;
        // 
        // txt_tou_mongon1
        // 
        this.txt_tou_mongon1.Location = new System.Drawing.Point(210, 32);
        this.txt_tou_mongon1.MaxLength = 255;
        this.txt_tou_mongon1.Name = "txt_tou_mongon1";
        this.txt_tou_mongon1.Size = new System.Drawing.Size(223, 19);
        this.txt_tou_mongon1.TabIndex = 3;
        //
        // pan_oto
        //
        this.pan_oto.Controls.Add(this.label10);
        this.pan_oto.Controls.Add(this.btn_wav_select);
        this.pan_oto.Controls.Add(this.txt_wav_fname);
        this.pan_oto.Location = new System.Drawing.Point(29, 243);
        this.pan_oto.Name = "pan_oto";
        this.pan_oto.Size = new System.Drawing.Size(392, 28);
        this.pan_oto.TabIndex = 9;
        //
        // label10
        //
        this.label10.AutoSize = true;
        this.label10.Location = new System.Drawing.Point(7, 7);
        this.label10.Name = "label10";
        this.label10.Size = new System.Drawing.Size(70, 12);
        this.label10.TabIndex = 0;
        this.label10.Text = "WAVファイル：";
        // 
        // btn_wav_select
        // 
        this.btn_wav_select.Location = new System.Drawing.Point(353, 2);
        this.btn_wav_select.Name = "btn_wav_select";
        this.btn_wav_select.Size = new System.Drawing.Size(30, 23);
        this.btn_wav_select.TabIndex = 2;
        this.btn_wav_select.Text = "…";
        this.btn_wav_select.UseVisualStyleBackColor = true;
        this.btn_wav_select.Click += new System.EventHandler(this.btn_wav_select_Click);
        // 
        // txt_wav_fname
        // 
        this.txt_wav_fname.Location = new System.Drawing.Point(84, 4);
        this.txt_wav_fname.MaxLength = 255;
        this.txt_wav_fname.Name = "txt_wav_fname";
        this.txt_wav_fname.ReadOnly = true;
        this.txt_wav_fname.Size = new System.Drawing.Size(263, 19);
        this.txt_wav_fname.TabIndex = 1;
        //
        // rbtn_none
        //
        this.rbtn_none.AutoSize = true;
        this.rbtn_none.Location = new System.Drawing.Point(16, 323);
        this.rbtn_none.Name = "rbtn_none";
        this.rbtn_none.Size = new System.Drawing.Size(73, 16);
        this.rbtn_none.TabIndex = 8;
        this.rbtn_none.TabStop = true;
        this.rbtn_none.Text = "何もしない";
        this.rbtn_none.UseVisualStyleBackColor = true;
        this.rbtn_none.CheckedChanged += new System.EventHandler(this.rbtn_none_CheckedChanged);
        //
        // rbtn_oto
        //
        this.rbtn_oto.AutoSize = true;
        this.rbtn_oto.Location = new System.Drawing.Point(16, 221);
        this.rbtn_oto.Name = "rbtn_oto";
        this.rbtn_oto.Size = new System.Drawing.Size(84, 16);
        this.rbtn_oto.TabIndex = 7;
        this.rbtn_oto.TabStop = true;
        this.rbtn_oto.Text = "音で知らせる";
        this.rbtn_oto.UseVisualStyleBackColor = true;
        this.rbtn_oto.CheckedChanged += new System.EventHandler(this.rbtn_oto_CheckedChanged);
        //
        // rbtn_onsei
        //
        this.rbtn_onsei.AutoSize = true;
        this.rbtn_onsei.Location = new System.Drawing.Point(16, 18);
        this.rbtn_onsei.Name = "rbtn_onsei";
        this.rbtn_onsei.Size = new System.Drawing.Size(96, 16);
        this.rbtn_onsei.TabIndex = 5;
        this.rbtn_onsei.TabStop = true;
        this.rbtn_onsei.Text = "音声で知らせる";
        this.rbtn_onsei.UseVisualStyleBackColor = true;
        this.rbtn_onsei.CheckedChanged += new System.EventHandler(this.rbtn_onsei_CheckedChanged);
            // 
            // pan_status
            // 
            this.pan_status.BackColor = System.Drawing.SystemColors.Window;
            this.pan_status.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pan_status.Controls.Add(this.dgv_ichiran);
            this.pan_status.Controls.Add(this.btn_status_new);
            this.pan_status.Controls.Add(this.txt_status);
            this.pan_status.Controls.Add(this.label18);
            this.pan_status.Controls.Add(this.txt_status_id);
            this.pan_status.Controls.Add(this.label17);
            this.pan_status.Controls.Add(this.btn_status_insert);
            this.pan_status.Controls.Add(this.btn_status_delete);
            this.pan_status.Location = new System.Drawing.Point(217, 12);
            this.pan_status.Name = "pan_status";
            this.pan_status.Size = new System.Drawing.Size(521, 394);
            this.pan_status.TabIndex = 6;
            //
            // dgv_ichiran
            //
            this.dgv_ichiran.AllowUserToAddRows = false;
            this.dgv_ichiran.AllowUserToDeleteRows = false;
            this.dgv_ichiran.AllowUserToOrderColumns = true;
            this.dgv_ichiran.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_ichiran.Location = new System.Drawing.Point(23, 15);
            this.dgv_ichiran.MultiSelect = false;
            this.dgv_ichiran.Name = "dgv_ichiran";
            this.dgv_ichiran.ReadOnly = true;
            this.dgv_ichiran.RowTemplate.Height = 21;
            this.dgv_ichiran.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgv_ichiran.Size = new System.Drawing.Size(471, 211);
            this.dgv_ichiran.TabIndex = 15;
            this.dgv_ichiran.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_ichiran_CellClick);
            //
            // btn_status_new
            //
            this.btn_status_new.Location = new System.Drawing.Point(336, 356);
            this.btn_status_new.Name = "btn_status_new";
            this.btn_status_new.Size = new System.Drawing.Size(50, 23);
            this.btn_status_new.TabIndex = 12;
            this.btn_status_new.Text = "新規";
            this.btn_status_new.UseVisualStyleBackColor = true;
            this.btn_status_new.Click += new System.EventHandler(this.btn_status_new_Click);
            //
            // txt_status
            //
            this.txt_status.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.txt_status.Location = new System.Drawing.Point(45, 316);
            this.txt_status.MaxLength = 255;
            this.txt_status.Name = "txt_status";
            this.txt_status.Size = new System.Drawing.Size(159, 19);
            this.txt_status.TabIndex = 11;
            //
            // label18
            //
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(30, 301);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(50, 12);
            this.label18.TabIndex = 10;
            this.label18.Text = "ステータス";
            //
            // txt_status_id
            //
            this.txt_status_id.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txt_status_id.Location = new System.Drawing.Point(45, 266);
            this.txt_status_id.MaxLength = 5;
            this.txt_status_id.Name = "txt_status_id";
            this.txt_status_id.Size = new System.Drawing.Size(66, 19);
            this.txt_status_id.TabIndex = 9;
            //
            // label17
            //
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(30, 251);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(16, 12);
            this.label17.TabIndex = 8;
            this.label17.Text = "ID";
            //
            // btn_status_insert
            //
            this.btn_status_insert.Location = new System.Drawing.Point(444, 356);
            this.btn_status_insert.Name = "btn_status_insert";
            this.btn_status_insert.Size = new System.Drawing.Size(50, 23);
            this.btn_status_insert.TabIndex = 14;
            this.btn_status_insert.Text = "登録";
            this.btn_status_insert.UseVisualStyleBackColor = true;
            this.btn_status_insert.Click += new System.EventHandler(this.btn_status_insert_Click);
            //
            // btn_status_delete
            //
            this.btn_status_delete.Location = new System.Drawing.Point(390, 356);
            this.btn_status_delete.Name = "btn_status_delete";
            this.btn_status_delete.Size = new System.Drawing.Size(50, 23);
            this.btn_status_delete.TabIndex = 13;
            this.btn_status_delete.Text = "削除";
            this.btn_status_delete.UseVisualStyleBackColor = true;
            this.btn_status_delete.Click += new System.EventHandler(this.btn_status_delete_Click);
            //
            // pan_mail_account
            //
            this.pan_mail_account.BackColor = System.Drawing.SystemColors.Window;
            this.pan_mail_account.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pan_mail_account.Controls.Add(this.tabControl1);
            this.pan_mail_account.Location = new System.Drawing.Point(217, 12);
            this.pan_mail_account.Name = "pan_mail_account";
            this.pan_mail_account.Size = new System.Drawing.Size(521, 394);
            this.pan_mail_account.TabIndex = 34;
            //
            // tabControl1
            //
            this.tabControl1.Controls.Add(this.tab_mail_1);
            this.tabControl1.Controls.Add(this.tab_mail_2);
            this.tabControl1.Controls.Add(this.tab_mail_3);
            this.tabControl1.Location = new System.Drawing.Point(3, 3);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(517, 390);
            this.tabControl1.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.tabControl1.TabIndex = 0;
            //
            // tab_mail_1
            //
            this.tab_mail_1.Controls.Add(this.chk_receive_poring_1);
            this.tab_mail_1.Controls.Add(this.label44);
            this.tab_mail_1.Controls.Add(this.label43);
            this.tab_mail_1.Controls.Add(this.txt_receive_poring_1);
            this.tab_mail_1.Controls.Add(this.lbl_imap_tyuuigaki_1);
            this.tab_mail_1.Controls.Add(this.lbl_imap_account_1);
            this.tab_mail_1.Controls.Add(this.txt_imap_account_1);
            this.tab_mail_1.Controls.Add(this.label19);
            this.tab_mail_1.Controls.Add(this.cmb_ninsyo_houshiki_1);
            this.tab_mail_1.Controls.Add(this.Chk_SendMail_SSL_1);
            this.tab_mail_1.Controls.Add(this.Chk_RecvMail_SSL_1);
            this.tab_mail_1.Controls.Add(this.Chk_SMTP_1);
            this.tab_mail_1.Controls.Add(this.Txt_SendMail_SvrPort_1);
            this.tab_mail_1.Controls.Add(this.Txt_RecvMail_SvrPort_1);
            this.tab_mail_1.Controls.Add(this.label20);
            this.tab_mail_1.Controls.Add(this.label21);
            this.tab_mail_1.Controls.Add(this.Txt_MPasswd_1);
            this.tab_mail_1.Controls.Add(this.Txt_Account_1);
            this.tab_mail_1.Controls.Add(this.Txt_SendMail_SvrAddr_1);
            this.tab_mail_1.Controls.Add(this.Txt_RecvMail_SvrAddr_1);
            this.tab_mail_1.Controls.Add(this.Txt_MailAddress_1);
            this.tab_mail_1.Controls.Add(this.Txt_Name_1);
            this.tab_mail_1.Controls.Add(this.label22);
            this.tab_mail_1.Controls.Add(this.label23);
            this.tab_mail_1.Controls.Add(this.label24);
            this.tab_mail_1.Controls.Add(this.label25);
            this.tab_mail_1.Controls.Add(this.Cmb_AccountKbn_1);
            this.tab_mail_1.Controls.Add(this.label26);
            this.tab_mail_1.Controls.Add(this.label27);
            this.tab_mail_1.Controls.Add(this.label28);
            this.tab_mail_1.Controls.Add(this.label29);
            this.tab_mail_1.Controls.Add(this.label30);
            this.tab_mail_1.Controls.Add(this.label31);
            this.tab_mail_1.Location = new System.Drawing.Point(4, 22);
            this.tab_mail_1.Name = "tab_mail_1";
            this.tab_mail_1.Padding = new System.Windows.Forms.Padding(3);
            this.tab_mail_1.Size = new System.Drawing.Size(509, 364);
            this.tab_mail_1.TabIndex = 0;
            this.tab_mail_1.Text = "メール１";
            this.tab_mail_1.UseVisualStyleBackColor = true;
            //
            // chk_receive_poring_1
            //
            this.chk_receive_poring_1.AutoSize = true;
            this.chk_receive_poring_1.Location = new System.Drawing.Point(137, 203);
            this.chk_receive_poring_1.Name = "chk_receive_poring_1";
            this.chk_receive_poring_1.Size = new System.Drawing.Size(117, 16);
            this.chk_receive_poring_1.TabIndex = 88;
            this.chk_receive_poring_1.Text = "受信ポーリング開始";
            this.chk_receive_poring_1.UseVisualStyleBackColor = true;
            //
            // label44
            //
            this.label44.AutoSize = true;
            this.label44.Location = new System.Drawing.Point(287, 205);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(98, 12);
            this.label44.TabIndex = 89;
            this.label44.Text = "受信ポーリング間隔";
            //
            // label43
            //
            this.label43.AutoSize = true;
            this.label43.Location = new System.Drawing.Point(443, 205);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(17, 12);
            this.label43.TabIndex = 91;
            this.label43.Text = "分";
            //
            // txt_receive_poring_1
            //
            this.txt_receive_poring_1.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txt_receive_poring_1.Location = new System.Drawing.Point(391, 202);
            this.txt_receive_poring_1.MaxLength = 3;
            this.txt_receive_poring_1.Name = "txt_receive_poring_1";
            this.txt_receive_poring_1.Size = new System.Drawing.Size(48, 19);
            this.txt_receive_poring_1.TabIndex = 90;
            //
            // lbl_imap_tyuuigaki_1
            //
            this.lbl_imap_tyuuigaki_1.AutoSize = true;
            this.lbl_imap_tyuuigaki_1.ForeColor = System.Drawing.Color.Red;
            this.lbl_imap_tyuuigaki_1.Location = new System.Drawing.Point(155, 342);
            this.lbl_imap_tyuuigaki_1.Name = "lbl_imap_tyuuigaki_1";
            this.lbl_imap_tyuuigaki_1.Size = new System.Drawing.Size(270, 12);
            this.lbl_imap_tyuuigaki_1.TabIndex = 101;
            this.lbl_imap_tyuuigaki_1.Text = "※未入力時は、ログオン情報のアカウント名を使用します";
            //
            // lbl_imap_account_1
            //
            this.lbl_imap_account_1.AutoSize = true;
            this.lbl_imap_account_1.Location = new System.Drawing.Point(28, 323);
            this.lbl_imap_account_1.Name = "lbl_imap_account_1";
            this.lbl_imap_account_1.Size = new System.Drawing.Size(88, 12);
            this.lbl_imap_account_1.TabIndex = 99;
            this.lbl_imap_account_1.Text = "IMAPアカウント名";
            //
            // txt_imap_account_1
            //
            this.txt_imap_account_1.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txt_imap_account_1.Location = new System.Drawing.Point(137, 320);
            this.txt_imap_account_1.MaxLength = 40;
            this.txt_imap_account_1.Name = "txt_imap_account_1";
            this.txt_imap_account_1.Size = new System.Drawing.Size(264, 19);
            this.txt_imap_account_1.TabIndex = 100;
            //
            // label19
            //
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(221, 117);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(53, 12);
            this.label19.TabIndex = 92;
            this.label19.Text = "認証方式";
            this.label19.Visible = false;
            //
            // cmb_ninsyo_houshiki_1
            //
            this.cmb_ninsyo_houshiki_1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_ninsyo_houshiki_1.FormattingEnabled = true;
            this.cmb_ninsyo_houshiki_1.Items.AddRange(new object[] {
            "AUTH CRAM-MD5",
            "AUTH LOGIN",
            "AUTH PLAIN",
            "POP Before SMTP"});
            this.cmb_ninsyo_houshiki_1.Location = new System.Drawing.Point(280, 114);
            this.cmb_ninsyo_houshiki_1.Name = "cmb_ninsyo_houshiki_1";
            this.cmb_ninsyo_houshiki_1.Size = new System.Drawing.Size(160, 20);
            this.cmb_ninsyo_houshiki_1.TabIndex = 93;
            this.cmb_ninsyo_houshiki_1.Visible = false;
            //
            // Chk_SendMail_SSL_1
            //
            this.Chk_SendMail_SSL_1.AutoSize = true;
            this.Chk_SendMail_SSL_1.Location = new System.Drawing.Point(451, 164);
            this.Chk_SendMail_SSL_1.Name = "Chk_SendMail_SSL_1";
            this.Chk_SendMail_SSL_1.Size = new System.Drawing.Size(44, 16);
            this.Chk_SendMail_SSL_1.TabIndex = 86;
            this.Chk_SendMail_SSL_1.Text = "SSL";
            this.Chk_SendMail_SSL_1.UseVisualStyleBackColor = true;
            //
            // Chk_RecvMail_SSL_1
            //
            this.Chk_RecvMail_SSL_1.AutoSize = true;
            this.Chk_RecvMail_SSL_1.Location = new System.Drawing.Point(451, 140);
            this.Chk_RecvMail_SSL_1.Name = "Chk_RecvMail_SSL_1";
            this.Chk_RecvMail_SSL_1.Size = new System.Drawing.Size(44, 16);
            this.Chk_RecvMail_SSL_1.TabIndex = 81;
            this.Chk_RecvMail_SSL_1.Text = "SSL";
            this.Chk_RecvMail_SSL_1.UseVisualStyleBackColor = true;
            //
            // Chk_SMTP_1
            //
            this.Chk_SMTP_1.AutoSize = true;
            this.Chk_SMTP_1.Location = new System.Drawing.Point(137, 187);
            this.Chk_SMTP_1.Name = "Chk_SMTP_1";
            this.Chk_SMTP_1.Size = new System.Drawing.Size(78, 16);
            this.Chk_SMTP_1.TabIndex = 87;
            this.Chk_SMTP_1.Text = "SMTP認証";
            this.Chk_SMTP_1.UseVisualStyleBackColor = true;
            //
            // Txt_SendMail_SvrPort_1
            //
            this.Txt_SendMail_SvrPort_1.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.Txt_SendMail_SvrPort_1.Location = new System.Drawing.Point(391, 162);
            this.Txt_SendMail_SvrPort_1.MaxLength = 10;
            this.Txt_SendMail_SvrPort_1.Name = "Txt_SendMail_SvrPort_1";
            this.Txt_SendMail_SvrPort_1.Size = new System.Drawing.Size(48, 19);
            this.Txt_SendMail_SvrPort_1.TabIndex = 85;
            //
            // Txt_RecvMail_SvrPort_1
            //
            this.Txt_RecvMail_SvrPort_1.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.Txt_RecvMail_SvrPort_1.Location = new System.Drawing.Point(391, 138);
            this.Txt_RecvMail_SvrPort_1.MaxLength = 10;
            this.Txt_RecvMail_SvrPort_1.Name = "Txt_RecvMail_SvrPort_1";
            this.Txt_RecvMail_SvrPort_1.Size = new System.Drawing.Size(48, 19);
            this.Txt_RecvMail_SvrPort_1.TabIndex = 80;
            //
            // label20
            //
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(358, 165);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(33, 12);
            this.label20.TabIndex = 84;
            this.label20.Text = "ポート";
            //
            // label21
            //
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(358, 141);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(33, 12);
            this.label21.TabIndex = 79;
            this.label21.Text = "ポート";
            //
            // Txt_MPasswd_1
            //
            this.Txt_MPasswd_1.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.Txt_MPasswd_1.Location = new System.Drawing.Point(137, 285);
            this.Txt_MPasswd_1.MaxLength = 20;
            this.Txt_MPasswd_1.Name = "Txt_MPasswd_1";
            this.Txt_MPasswd_1.PasswordChar = '*';
            this.Txt_MPasswd_1.Size = new System.Drawing.Size(264, 19);
            this.Txt_MPasswd_1.TabIndex = 98;
            //
            // Txt_Account_1
            //
            this.Txt_Account_1.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.Txt_Account_1.Location = new System.Drawing.Point(137, 261);
            this.Txt_Account_1.MaxLength = 40;
            this.Txt_Account_1.Name = "Txt_Account_1";
            this.Txt_Account_1.Size = new System.Drawing.Size(264, 19);
            this.Txt_Account_1.TabIndex = 96;
            //
            // Txt_SendMail_SvrAddr_1
            //
            this.Txt_SendMail_SvrAddr_1.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.Txt_SendMail_SvrAddr_1.Location = new System.Drawing.Point(137, 162);
            this.Txt_SendMail_SvrAddr_1.MaxLength = 60;
            this.Txt_SendMail_SvrAddr_1.Name = "Txt_SendMail_SvrAddr_1";
            this.Txt_SendMail_SvrAddr_1.Size = new System.Drawing.Size(215, 19);
            this.Txt_SendMail_SvrAddr_1.TabIndex = 83;
            //
            // Txt_RecvMail_SvrAddr_1
            //
            this.Txt_RecvMail_SvrAddr_1.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.Txt_RecvMail_SvrAddr_1.Location = new System.Drawing.Point(137, 138);
            this.Txt_RecvMail_SvrAddr_1.MaxLength = 60;
            this.Txt_RecvMail_SvrAddr_1.Name = "Txt_RecvMail_SvrAddr_1";
            this.Txt_RecvMail_SvrAddr_1.Size = new System.Drawing.Size(215, 19);
            this.Txt_RecvMail_SvrAddr_1.TabIndex = 78;
            //
            // Txt_MailAddress_1
            //
            this.Txt_MailAddress_1.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.Txt_MailAddress_1.Location = new System.Drawing.Point(137, 55);
            this.Txt_MailAddress_1.MaxLength = 60;
            this.Txt_MailAddress_1.Name = "Txt_MailAddress_1";
            this.Txt_MailAddress_1.Size = new System.Drawing.Size(262, 19);
            this.Txt_MailAddress_1.TabIndex = 73;
            //
            // Txt_Name_1
            //
            this.Txt_Name_1.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.Txt_Name_1.Location = new System.Drawing.Point(137, 32);
            this.Txt_Name_1.MaxLength = 40;
            this.Txt_Name_1.Name = "Txt_Name_1";
            this.Txt_Name_1.Size = new System.Drawing.Size(262, 19);
            this.Txt_Name_1.TabIndex = 71;
            //
            // label22
            //
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(28, 288);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(52, 12);
            this.label22.TabIndex = 97;
            this.label22.Text = "パスワード";
            //
            // label23
            //
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(28, 264);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(61, 12);
            this.label23.TabIndex = 95;
            this.label23.Text = "アカウント名";
            //
            // label24
            //
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(28, 165);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(97, 12);
            this.label24.TabIndex = 82;
            this.label24.Text = "送信メールサーバー";
            //
            // label25
            //
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(28, 141);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(97, 12);
            this.label25.TabIndex = 77;
            this.label25.Text = "受信メールサーバー";
            //
            // Cmb_AccountKbn_1
            //
            this.Cmb_AccountKbn_1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Cmb_AccountKbn_1.FormattingEnabled = true;
            this.Cmb_AccountKbn_1.Items.AddRange(new object[] {
            "ＰＯＰ３",
            "ＩＭＡＰ"});
            this.Cmb_AccountKbn_1.Location = new System.Drawing.Point(137, 114);
            this.Cmb_AccountKbn_1.Name = "Cmb_AccountKbn_1";
            this.Cmb_AccountKbn_1.Size = new System.Drawing.Size(68, 20);
            this.Cmb_AccountKbn_1.TabIndex = 76;
            this.Cmb_AccountKbn_1.SelectedIndexChanged += new System.EventHandler(this.Cmb_AccountKbn_SelectedIndexChanged);
            //
            // label26
            //
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(28, 117);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(83, 12);
            this.label26.TabIndex = 75;
            this.label26.Text = "アカウントの種類";
            //
            // label27
            //
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(28, 58);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(93, 12);
            this.label27.TabIndex = 72;
            this.label27.Text = "電子メールアドレス";
            //
            // label28
            //
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(28, 35);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(29, 12);
            this.label28.TabIndex = 70;
            this.label28.Text = "名前";
            //
            // label29
            //
            this.label29.AutoSize = true;
            this.label29.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label29.Location = new System.Drawing.Point(14, 240);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(168, 12);
            this.label29.TabIndex = 94;
            this.label29.Text = "メールサーバーへのログオン情報";
            //
            // label30
            //
            this.label30.AutoSize = true;
            this.label30.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label30.Location = new System.Drawing.Point(14, 96);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(75, 12);
            this.label30.TabIndex = 74;
            this.label30.Text = "サーバー情報";
            //
            // label31
            //
            this.label31.AutoSize = true;
            this.label31.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label31.Location = new System.Drawing.Point(14, 15);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(64, 12);
            this.label31.TabIndex = 69;
            this.label31.Text = "ユーザ情報";
            //
            // tab_mail_2
            //
            this.tab_mail_2.Controls.Add(this.chk_receive_poring_2);
            this.tab_mail_2.Controls.Add(this.label88);
            this.tab_mail_2.Controls.Add(this.label89);
            this.tab_mail_2.Controls.Add(this.txt_receive_poring_2);
            this.tab_mail_2.Controls.Add(this.lbl_imap_tyuuigaki_2);
            this.tab_mail_2.Controls.Add(this.lbl_imap_account_2);
            this.tab_mail_2.Controls.Add(this.txt_imap_account_2);
            this.tab_mail_2.Controls.Add(this.label92);
            this.tab_mail_2.Controls.Add(this.cmb_ninsyo_houshiki_2);
            this.tab_mail_2.Controls.Add(this.Chk_SendMail_SSL_2);
            this.tab_mail_2.Controls.Add(this.Chk_RecvMail_SSL_2);
            this.tab_mail_2.Controls.Add(this.Chk_SMTP_2);
            this.tab_mail_2.Controls.Add(this.Txt_SendMail_SvrPort_2);
            this.tab_mail_2.Controls.Add(this.Txt_RecvMail_SvrPort_2);
            this.tab_mail_2.Controls.Add(this.label95);
            this.tab_mail_2.Controls.Add(this.label97);
            this.tab_mail_2.Controls.Add(this.Txt_MPasswd_2);
            this.tab_mail_2.Controls.Add(this.Txt_Account_2);
            this.tab_mail_2.Controls.Add(this.Txt_SendMail_SvrAddr_2);
            this.tab_mail_2.Controls.Add(this.Txt_RecvMail_SvrAddr_2);
            this.tab_mail_2.Controls.Add(this.Txt_MailAddress_2);
            this.tab_mail_2.Controls.Add(this.Txt_Name_2);
            this.tab_mail_2.Controls.Add(this.label99);
            this.tab_mail_2.Controls.Add(this.label101);
            this.tab_mail_2.Controls.Add(this.label102);
            this.tab_mail_2.Controls.Add(this.label103);
            this.tab_mail_2.Controls.Add(this.Cmb_AccountKbn_2);
            this.tab_mail_2.Controls.Add(this.label104);
            this.tab_mail_2.Controls.Add(this.label105);
            this.tab_mail_2.Controls.Add(this.label106);
            this.tab_mail_2.Controls.Add(this.label107);
            this.tab_mail_2.Controls.Add(this.label108);
            this.tab_mail_2.Controls.Add(this.label109);
            this.tab_mail_2.Location = new System.Drawing.Point(4, 22);
            this.tab_mail_2.Name = "tab_mail_2";
            this.tab_mail_2.Padding = new System.Windows.Forms.Padding(3);
            this.tab_mail_2.Size = new System.Drawing.Size(509, 364);
            this.tab_mail_2.TabIndex = 1;
            this.tab_mail_2.Text = "メール２";
            this.tab_mail_2.UseVisualStyleBackColor = true;
            //
            // chk_receive_poring_2
            //
            this.chk_receive_poring_2.AutoSize = true;
            this.chk_receive_poring_2.Location = new System.Drawing.Point(137, 203);
            this.chk_receive_poring_2.Name = "chk_receive_poring_2";
            this.chk_receive_poring_2.Size = new System.Drawing.Size(117, 16);
            this.chk_receive_poring_2.TabIndex = 88;
            this.chk_receive_poring_2.Text = "受信ポーリング開始";
            this.chk_receive_poring_2.UseVisualStyleBackColor = true;
            //
            // label88
            //
            this.label88.AutoSize = true;
            this.label88.Location = new System.Drawing.Point(287, 205);
            this.label88.Name = "label88";
            this.label88.Size = new System.Drawing.Size(98, 12);
            this.label88.TabIndex = 89;
            this.label88.Text = "受信ポーリング間隔";
            //
            // label89
            //
            this.label89.AutoSize = true;
            this.label89.Location = new System.Drawing.Point(443, 205);
            this.label89.Name = "label89";
            this.label89.Size = new System.Drawing.Size(17, 12);
            this.label89.TabIndex = 91;
            this.label89.Text = "分";
            //
            // txt_receive_poring_2
            //
            this.txt_receive_poring_2.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txt_receive_poring_2.Location = new System.Drawing.Point(391, 202);
            this.txt_receive_poring_2.MaxLength = 3;
            this.txt_receive_poring_2.Name = "txt_receive_poring_2";
            this.txt_receive_poring_2.Size = new System.Drawing.Size(48, 19);
            this.txt_receive_poring_2.TabIndex = 90;
            //
            // lbl_imap_tyuuigaki_2
            //
            this.lbl_imap_tyuuigaki_2.AutoSize = true;
            this.lbl_imap_tyuuigaki_2.ForeColor = System.Drawing.Color.Red;
            this.lbl_imap_tyuuigaki_2.Location = new System.Drawing.Point(155, 342);
            this.lbl_imap_tyuuigaki_2.Name = "lbl_imap_tyuuigaki_2";
            this.lbl_imap_tyuuigaki_2.Size = new System.Drawing.Size(270, 12);
            this.lbl_imap_tyuuigaki_2.TabIndex = 101;
            this.lbl_imap_tyuuigaki_2.Text = "※未入力時は、ログオン情報のアカウント名を使用します";
            //
            // lbl_imap_account_2
            //
            this.lbl_imap_account_2.AutoSize = true;
            this.lbl_imap_account_2.Location = new System.Drawing.Point(28, 323);
            this.lbl_imap_account_2.Name = "lbl_imap_account_2";
            this.lbl_imap_account_2.Size = new System.Drawing.Size(88, 12);
            this.lbl_imap_account_2.TabIndex = 99;
            this.lbl_imap_account_2.Text = "IMAPアカウント名";
            //
            // txt_imap_account_2
            //
            this.txt_imap_account_2.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txt_imap_account_2.Location = new System.Drawing.Point(137, 320);
            this.txt_imap_account_2.MaxLength = 40;
            this.txt_imap_account_2.Name = "txt_imap_account_2";
            this.txt_imap_account_2.Size = new System.Drawing.Size(264, 19);
            this.txt_imap_account_2.TabIndex = 100;
            //
            // label92
            //
            this.label92.AutoSize = true;
            this.label92.Location = new System.Drawing.Point(221, 117);
            this.label92.Name = "label92";
            this.label92.Size = new System.Drawing.Size(53, 12);
            this.label92.TabIndex = 92;
            this.label92.Text = "認証方式";
            this.label92.Visible = false;
            //
            // cmb_ninsyo_houshiki_2
            //
            this.cmb_ninsyo_houshiki_2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_ninsyo_houshiki_2.FormattingEnabled = true;
            this.cmb_ninsyo_houshiki_2.Items.AddRange(new object[] {
            "AUTH CRAM-MD5",
            "AUTH LOGIN",
            "AUTH PLAIN",
            "POP Before SMTP"});
            this.cmb_ninsyo_houshiki_2.Location = new System.Drawing.Point(280, 114);
            this.cmb_ninsyo_houshiki_2.Name = "cmb_ninsyo_houshiki_2";
            this.cmb_ninsyo_houshiki_2.Size = new System.Drawing.Size(160, 20);
            this.cmb_ninsyo_houshiki_2.TabIndex = 93;
            this.cmb_ninsyo_houshiki_2.Visible = false;
            //
            // Chk_SendMail_SSL_2
            //
            this.Chk_SendMail_SSL_2.AutoSize = true;
            this.Chk_SendMail_SSL_2.Location = new System.Drawing.Point(451, 164);
            this.Chk_SendMail_SSL_2.Name = "Chk_SendMail_SSL_2";
            this.Chk_SendMail_SSL_2.Size = new System.Drawing.Size(44, 16);
            this.Chk_SendMail_SSL_2.TabIndex = 86;
            this.Chk_SendMail_SSL_2.Text = "SSL";
            this.Chk_SendMail_SSL_2.UseVisualStyleBackColor = true;
            //
            // Chk_RecvMail_SSL_2
            //
            this.Chk_RecvMail_SSL_2.AutoSize = true;
            this.Chk_RecvMail_SSL_2.Location = new System.Drawing.Point(451, 140);
            this.Chk_RecvMail_SSL_2.Name = "Chk_RecvMail_SSL_2";
            this.Chk_RecvMail_SSL_2.Size = new System.Drawing.Size(44, 16);
            this.Chk_RecvMail_SSL_2.TabIndex = 81;
            this.Chk_RecvMail_SSL_2.Text = "SSL";
            this.Chk_RecvMail_SSL_2.UseVisualStyleBackColor = true;
            //
            // Chk_SMTP_2
            //
            this.Chk_SMTP_2.AutoSize = true;
            this.Chk_SMTP_2.Location = new System.Drawing.Point(137, 187);
            this.Chk_SMTP_2.Name = "Chk_SMTP_2";
            this.Chk_SMTP_2.Size = new System.Drawing.Size(78, 16);
            this.Chk_SMTP_2.TabIndex = 87;
            this.Chk_SMTP_2.Text = "SMTP認証";
            this.Chk_SMTP_2.UseVisualStyleBackColor = true;
            //
            // Txt_SendMail_SvrPort_2
            //
            this.Txt_SendMail_SvrPort_2.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.Txt_SendMail_SvrPort_2.Location = new System.Drawing.Point(391, 162);
            this.Txt_SendMail_SvrPort_2.MaxLength = 10;
            this.Txt_SendMail_SvrPort_2.Name = "Txt_SendMail_SvrPort_2";
            this.Txt_SendMail_SvrPort_2.Size = new System.Drawing.Size(48, 19);
            this.Txt_SendMail_SvrPort_2.TabIndex = 85;
            //
            // Txt_RecvMail_SvrPort_2
            //
            this.Txt_RecvMail_SvrPort_2.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.Txt_RecvMail_SvrPort_2.Location = new System.Drawing.Point(391, 138);
            this.Txt_RecvMail_SvrPort_2.MaxLength = 10;
            this.Txt_RecvMail_SvrPort_2.Name = "Txt_RecvMail_SvrPort_2";
            this.Txt_RecvMail_SvrPort_2.Size = new System.Drawing.Size(48, 19);
            this.Txt_RecvMail_SvrPort_2.TabIndex = 80;
            //
            // label95
            //
            this.label95.AutoSize = true;
            this.label95.Location = new System.Drawing.Point(358, 165);
            this.label95.Name = "label95";
            this.label95.Size = new System.Drawing.Size(33, 12);
            this.label95.TabIndex = 84;
            this.label95.Text = "ポート";
            //
            // label97
            //
            this.label97.AutoSize = true;
            this.label97.Location = new System.Drawing.Point(358, 141);
            this.label97.Name = "label97";
            this.label97.Size = new System.Drawing.Size(33, 12);
            this.label97.TabIndex = 79;
            this.label97.Text = "ポート";
            //
            // Txt_MPasswd_2
            //
            this.Txt_MPasswd_2.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.Txt_MPasswd_2.Location = new System.Drawing.Point(137, 285);
            this.Txt_MPasswd_2.MaxLength = 20;
            this.Txt_MPasswd_2.Name = "Txt_MPasswd_2";
            this.Txt_MPasswd_2.PasswordChar = '*';
            this.Txt_MPasswd_2.Size = new System.Drawing.Size(264, 19);
            this.Txt_MPasswd_2.TabIndex = 98;
            //
            // Txt_Account_2
            //
            this.Txt_Account_2.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.Txt_Account_2.Location = new System.Drawing.Point(137, 261);
            this.Txt_Account_2.MaxLength = 40;
            this.Txt_Account_2.Name = "Txt_Account_2";
            this.Txt_Account_2.Size = new System.Drawing.Size(264, 19);
            this.Txt_Account_2.TabIndex = 96;
            //
            // Txt_SendMail_SvrAddr_2
            //
            this.Txt_SendMail_SvrAddr_2.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.Txt_SendMail_SvrAddr_2.Location = new System.Drawing.Point(137, 162);
            this.Txt_SendMail_SvrAddr_2.MaxLength = 60;
            this.Txt_SendMail_SvrAddr_2.Name = "Txt_SendMail_SvrAddr_2";
            this.Txt_SendMail_SvrAddr_2.Size = new System.Drawing.Size(215, 19);
            this.Txt_SendMail_SvrAddr_2.TabIndex = 83;
            //
            // Txt_RecvMail_SvrAddr_2
            //
            this.Txt_RecvMail_SvrAddr_2.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.Txt_RecvMail_SvrAddr_2.Location = new System.Drawing.Point(137, 138);
            this.Txt_RecvMail_SvrAddr_2.MaxLength = 60;
            this.Txt_RecvMail_SvrAddr_2.Name = "Txt_RecvMail_SvrAddr_2";
            this.Txt_RecvMail_SvrAddr_2.Size = new System.Drawing.Size(215, 19);
            this.Txt_RecvMail_SvrAddr_2.TabIndex = 78;
            //
            // Txt_MailAddress_2
            //
            this.Txt_MailAddress_2.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.Txt_MailAddress_2.Location = new System.Drawing.Point(137, 55);
            this.Txt_MailAddress_2.MaxLength = 60;
            this.Txt_MailAddress_2.Name = "Txt_MailAddress_2";
            this.Txt_MailAddress_2.Size = new System.Drawing.Size(262, 19);
            this.Txt_MailAddress_2.TabIndex = 73;
            //
            // Txt_Name_2
            //
            this.Txt_Name_2.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.Txt_Name_2.Location = new System.Drawing.Point(137, 32);
            this.Txt_Name_2.MaxLength = 40;
            this.Txt_Name_2.Name = "Txt_Name_2";
            this.Txt_Name_2.Size = new System.Drawing.Size(262, 19);
            this.Txt_Name_2.TabIndex = 71;
            //
            // label99
            //
            this.label99.AutoSize = true;
            this.label99.Location = new System.Drawing.Point(28, 288);
            this.label99.Name = "label99";
            this.label99.Size = new System.Drawing.Size(52, 12);
            this.label99.TabIndex = 97;
            this.label99.Text = "パスワード";
            //
            // label101
            //
            this.label101.AutoSize = true;
            this.label101.Location = new System.Drawing.Point(28, 264);
            this.label101.Name = "label101";
            this.label101.Size = new System.Drawing.Size(61, 12);
            this.label101.TabIndex = 95;
            this.label101.Text = "アカウント名";
            //
            // label102
            //
            this.label102.AutoSize = true;
            this.label102.Location = new System.Drawing.Point(28, 165);
            this.label102.Name = "label102";
            this.label102.Size = new System.Drawing.Size(97, 12);
            this.label102.TabIndex = 82;
            this.label102.Text = "送信メールサーバー";
            //
            // label103
            //
            this.label103.AutoSize = true;
            this.label103.Location = new System.Drawing.Point(28, 141);
            this.label103.Name = "label103";
            this.label103.Size = new System.Drawing.Size(97, 12);
            this.label103.TabIndex = 77;
            this.label103.Text = "受信メールサーバー";
            //
            // Cmb_AccountKbn_2
            //
            this.Cmb_AccountKbn_2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Cmb_AccountKbn_2.FormattingEnabled = true;
            this.Cmb_AccountKbn_2.Items.AddRange(new object[] {
            "ＰＯＰ３",
            "ＩＭＡＰ"});
            this.Cmb_AccountKbn_2.Location = new System.Drawing.Point(137, 114);
            this.Cmb_AccountKbn_2.Name = "Cmb_AccountKbn_2";
            this.Cmb_AccountKbn_2.Size = new System.Drawing.Size(68, 20);
            this.Cmb_AccountKbn_2.TabIndex = 76;
            this.Cmb_AccountKbn_2.SelectedIndexChanged += new System.EventHandler(this.Cmb_AccountKbn2_SelectedIndexChanged);
            //
            // label104
            //
            this.label104.AutoSize = true;
            this.label104.Location = new System.Drawing.Point(28, 117);
            this.label104.Name = "label104";
            this.label104.Size = new System.Drawing.Size(83, 12);
            this.label104.TabIndex = 75;
            this.label104.Text = "アカウントの種類";
            //
            // label105
            //
            this.label105.AutoSize = true;
            this.label105.Location = new System.Drawing.Point(28, 58);
            this.label105.Name = "label105";
            this.label105.Size = new System.Drawing.Size(93, 12);
            this.label105.TabIndex = 72;
            this.label105.Text = "電子メールアドレス";
            //
            // label106
            //
            this.label106.AutoSize = true;
            this.label106.Location = new System.Drawing.Point(28, 35);
            this.label106.Name = "label106";
            this.label106.Size = new System.Drawing.Size(29, 12);
            this.label106.TabIndex = 70;
            this.label106.Text = "名前";
            //
            // label107
            //
            this.label107.AutoSize = true;
            this.label107.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label107.Location = new System.Drawing.Point(14, 240);
            this.label107.Name = "label107";
            this.label107.Size = new System.Drawing.Size(168, 12);
            this.label107.TabIndex = 94;
            this.label107.Text = "メールサーバーへのログオン情報";
            //
            // label108
            //
            this.label108.AutoSize = true;
            this.label108.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label108.Location = new System.Drawing.Point(14, 96);
            this.label108.Name = "label108";
            this.label108.Size = new System.Drawing.Size(75, 12);
            this.label108.TabIndex = 74;
            this.label108.Text = "サーバー情報";
            //
            // label109
            //
            this.label109.AutoSize = true;
            this.label109.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label109.Location = new System.Drawing.Point(14, 15);
            this.label109.Name = "label109";
            this.label109.Size = new System.Drawing.Size(64, 12);
            this.label109.TabIndex = 69;
            this.label109.Text = "ユーザ情報";
            //
            // tab_mail_3
            //
            this.tab_mail_3.Controls.Add(this.chk_receive_poring_3);
            this.tab_mail_3.Controls.Add(this.label110);
            this.tab_mail_3.Controls.Add(this.label111);
            this.tab_mail_3.Controls.Add(this.txt_receive_poring_3);
            this.tab_mail_3.Controls.Add(this.lbl_imap_tyuuigaki_3);
            this.tab_mail_3.Controls.Add(this.lbl_imap_account_3);
            this.tab_mail_3.Controls.Add(this.txt_imap_account_3);
            this.tab_mail_3.Controls.Add(this.label114);
            this.tab_mail_3.Controls.Add(this.cmb_ninsyo_houshiki_3);
            this.tab_mail_3.Controls.Add(this.Chk_SendMail_SSL_3);
            this.tab_mail_3.Controls.Add(this.Chk_RecvMail_SSL_3);
            this.tab_mail_3.Controls.Add(this.Chk_SMTP_3);
            this.tab_mail_3.Controls.Add(this.Txt_SendMail_SvrPort_3);
            this.tab_mail_3.Controls.Add(this.Txt_RecvMail_SvrPort_3);
            this.tab_mail_3.Controls.Add(this.label115);
            this.tab_mail_3.Controls.Add(this.label116);
            this.tab_mail_3.Controls.Add(this.Txt_MPasswd_3);
            this.tab_mail_3.Controls.Add(this.Txt_Account_3);
            this.tab_mail_3.Controls.Add(this.Txt_SendMail_SvrAddr_3);
            this.tab_mail_3.Controls.Add(this.Txt_RecvMail_SvrAddr_3);
            this.tab_mail_3.Controls.Add(this.Txt_MailAddress_3);
            this.tab_mail_3.Controls.Add(this.Txt_Name_3);
            this.tab_mail_3.Controls.Add(this.label117);
            this.tab_mail_3.Controls.Add(this.label118);
            this.tab_mail_3.Controls.Add(this.label119);
            this.tab_mail_3.Controls.Add(this.label120);
            this.tab_mail_3.Controls.Add(this.Cmb_AccountKbn_3);
            this.tab_mail_3.Controls.Add(this.label121);
            this.tab_mail_3.Controls.Add(this.label122);
            this.tab_mail_3.Controls.Add(this.label123);
            this.tab_mail_3.Controls.Add(this.label124);
            this.tab_mail_3.Controls.Add(this.label125);
            this.tab_mail_3.Controls.Add(this.label126);
            this.tab_mail_3.Location = new System.Drawing.Point(4, 22);
            this.tab_mail_3.Name = "tab_mail_3";
            this.tab_mail_3.Padding = new System.Windows.Forms.Padding(3);
            this.tab_mail_3.Size = new System.Drawing.Size(509, 364);
            this.tab_mail_3.TabIndex = 2;
            this.tab_mail_3.Text = "メール３";
            this.tab_mail_3.UseVisualStyleBackColor = true;
            //
            // chk_receive_poring_3
            //
            this.chk_receive_poring_3.AutoSize = true;
            this.chk_receive_poring_3.Location = new System.Drawing.Point(137, 203);
            this.chk_receive_poring_3.Name = "chk_receive_poring_3";
            this.chk_receive_poring_3.Size = new System.Drawing.Size(117, 16);
            this.chk_receive_poring_3.TabIndex = 88;
            this.chk_receive_poring_3.Text = "受信ポーリング開始";
            this.chk_receive_poring_3.UseVisualStyleBackColor = true;
            //
            // label110
            //
            this.label110.AutoSize = true;
            this.label110.Location = new System.Drawing.Point(287, 205);
            this.label110.Name = "label110";
            this.label110.Size = new System.Drawing.Size(98, 12);
            this.label110.TabIndex = 89;
            this.label110.Text = "受信ポーリング間隔";
            //
            // label111
            //
            this.label111.AutoSize = true;
            this.label111.Location = new System.Drawing.Point(443, 205);
            this.label111.Name = "label111";
            this.label111.Size = new System.Drawing.Size(17, 12);
            this.label111.TabIndex = 91;
            this.label111.Text = "分";
            //
            // txt_receive_poring_3
            //
            this.txt_receive_poring_3.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txt_receive_poring_3.Location = new System.Drawing.Point(391, 202);
            this.txt_receive_poring_3.MaxLength = 3;
            this.txt_receive_poring_3.Name = "txt_receive_poring_3";
            this.txt_receive_poring_3.Size = new System.Drawing.Size(48, 19);
            this.txt_receive_poring_3.TabIndex = 90;
            //
            // lbl_imap_tyuuigaki_3
            //
            this.lbl_imap_tyuuigaki_3.AutoSize = true;
            this.lbl_imap_tyuuigaki_3.ForeColor = System.Drawing.Color.Red;
            this.lbl_imap_tyuuigaki_3.Location = new System.Drawing.Point(155, 342);
            this.lbl_imap_tyuuigaki_3.Name = "lbl_imap_tyuuigaki_3";
            this.lbl_imap_tyuuigaki_3.Size = new System.Drawing.Size(270, 12);
            this.lbl_imap_tyuuigaki_3.TabIndex = 101;
            this.lbl_imap_tyuuigaki_3.Text = "※未入力時は、ログオン情報のアカウント名を使用します";
            //
            // lbl_imap_account_3
            //
            this.lbl_imap_account_3.AutoSize = true;
            this.lbl_imap_account_3.Location = new System.Drawing.Point(28, 323);
            this.lbl_imap_account_3.Name = "lbl_imap_account_3";
            this.lbl_imap_account_3.Size = new System.Drawing.Size(88, 12);
            this.lbl_imap_account_3.TabIndex = 99;
            this.lbl_imap_account_3.Text = "IMAPアカウント名";
            //
            // txt_imap_account_3
            //
            this.txt_imap_account_3.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txt_imap_account_3.Location = new System.Drawing.Point(137, 320);
            this.txt_imap_account_3.MaxLength = 40;
            this.txt_imap_account_3.Name = "txt_imap_account_3";
            this.txt_imap_account_3.Size = new System.Drawing.Size(264, 19);
            this.txt_imap_account_3.TabIndex = 100;
            //
            // label114
            //
            this.label114.AutoSize = true;
            this.label114.Location = new System.Drawing.Point(221, 117);
            this.label114.Name = "label114";
            this.label114.Size = new System.Drawing.Size(53, 12);
            this.label114.TabIndex = 92;
            this.label114.Text = "認証方式";
            this.label114.Visible = false;
            //
            // cmb_ninsyo_houshiki_3
            //
            this.cmb_ninsyo_houshiki_3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_ninsyo_houshiki_3.FormattingEnabled = true;
            this.cmb_ninsyo_houshiki_3.Items.AddRange(new object[] {
            "AUTH CRAM-MD5",
            "AUTH LOGIN",
            "AUTH PLAIN",
            "POP Before SMTP"});
            this.cmb_ninsyo_houshiki_3.Location = new System.Drawing.Point(280, 114);
            this.cmb_ninsyo_houshiki_3.Name = "cmb_ninsyo_houshiki_3";
            this.cmb_ninsyo_houshiki_3.Size = new System.Drawing.Size(160, 20);
            this.cmb_ninsyo_houshiki_3.TabIndex = 93;
            this.cmb_ninsyo_houshiki_3.Visible = false;
            //
            // Chk_SendMail_SSL_3
            //
            this.Chk_SendMail_SSL_3.AutoSize = true;
            this.Chk_SendMail_SSL_3.Location = new System.Drawing.Point(451, 164);
            this.Chk_SendMail_SSL_3.Name = "Chk_SendMail_SSL_3";
            this.Chk_SendMail_SSL_3.Size = new System.Drawing.Size(44, 16);
            this.Chk_SendMail_SSL_3.TabIndex = 86;
            this.Chk_SendMail_SSL_3.Text = "SSL";
            this.Chk_SendMail_SSL_3.UseVisualStyleBackColor = true;
            //
            // Chk_RecvMail_SSL_3
            //
            this.Chk_RecvMail_SSL_3.AutoSize = true;
            this.Chk_RecvMail_SSL_3.Location = new System.Drawing.Point(451, 140);
            this.Chk_RecvMail_SSL_3.Name = "Chk_RecvMail_SSL_3";
            this.Chk_RecvMail_SSL_3.Size = new System.Drawing.Size(44, 16);
            this.Chk_RecvMail_SSL_3.TabIndex = 81;
            this.Chk_RecvMail_SSL_3.Text = "SSL";
            this.Chk_RecvMail_SSL_3.UseVisualStyleBackColor = true;
            //
            // Chk_SMTP_3
            //
            this.Chk_SMTP_3.AutoSize = true;
            this.Chk_SMTP_3.Location = new System.Drawing.Point(137, 187);
            this.Chk_SMTP_3.Name = "Chk_SMTP_3";
            this.Chk_SMTP_3.Size = new System.Drawing.Size(78, 16);
            this.Chk_SMTP_3.TabIndex = 87;
            this.Chk_SMTP_3.Text = "SMTP認証";
            this.Chk_SMTP_3.UseVisualStyleBackColor = true;
            //
            // Txt_SendMail_SvrPort_3
            //
            this.Txt_SendMail_SvrPort_3.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.Txt_SendMail_SvrPort_3.Location = new System.Drawing.Point(391, 162);
            this.Txt_SendMail_SvrPort_3.MaxLength = 10;
            this.Txt_SendMail_SvrPort_3.Name = "Txt_SendMail_SvrPort_3";
            this.Txt_SendMail_SvrPort_3.Size = new System.Drawing.Size(48, 19);
            this.Txt_SendMail_SvrPort_3.TabIndex = 85;
            //
            // Txt_RecvMail_SvrPort_3
            //
            this.Txt_RecvMail_SvrPort_3.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.Txt_RecvMail_SvrPort_3.Location = new System.Drawing.Point(391, 138);
            this.Txt_RecvMail_SvrPort_3.MaxLength = 10;
            this.Txt_RecvMail_SvrPort_3.Name = "Txt_RecvMail_SvrPort_3";
            this.Txt_RecvMail_SvrPort_3.Size = new System.Drawing.Size(48, 19);
            this.Txt_RecvMail_SvrPort_3.TabIndex = 80;
            //
            // label115
            //
            this.label115.AutoSize = true;
            this.label115.Location = new System.Drawing.Point(358, 165);
            this.label115.Name = "label115";
            this.label115.Size = new System.Drawing.Size(33, 12);
            this.label115.TabIndex = 84;
            this.label115.Text = "ポート";
            //
            // label116
            //
            this.label116.AutoSize = true;
            this.label116.Location = new System.Drawing.Point(358, 141);
            this.label116.Name = "label116";
            this.label116.Size = new System.Drawing.Size(33, 12);
            this.label116.TabIndex = 79;
            this.label116.Text = "ポート";
            //
            // Txt_MPasswd_3
            //
            this.Txt_MPasswd_3.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.Txt_MPasswd_3.Location = new System.Drawing.Point(137, 285);
            this.Txt_MPasswd_3.MaxLength = 20;
            this.Txt_MPasswd_3.Name = "Txt_MPasswd_3";
            this.Txt_MPasswd_3.PasswordChar = '*';
            this.Txt_MPasswd_3.Size = new System.Drawing.Size(264, 19);
            this.Txt_MPasswd_3.TabIndex = 98;
            //
            // Txt_Account_3
            //
            this.Txt_Account_3.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.Txt_Account_3.Location = new System.Drawing.Point(137, 261);
            this.Txt_Account_3.MaxLength = 40;
            this.Txt_Account_3.Name = "Txt_Account_3";
            this.Txt_Account_3.Size = new System.Drawing.Size(264, 19);
            this.Txt_Account_3.TabIndex = 96;
            //
            // Txt_SendMail_SvrAddr_3
            //
            this.Txt_SendMail_SvrAddr_3.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.Txt_SendMail_SvrAddr_3.Location = new System.Drawing.Point(137, 162);
            this.Txt_SendMail_SvrAddr_3.MaxLength = 60;
            this.Txt_SendMail_SvrAddr_3.Name = "Txt_SendMail_SvrAddr_3";
            this.Txt_SendMail_SvrAddr_3.Size = new System.Drawing.Size(215, 19);
            this.Txt_SendMail_SvrAddr_3.TabIndex = 83;
            //
            // Txt_RecvMail_SvrAddr_3
            //
            this.Txt_RecvMail_SvrAddr_3.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.Txt_RecvMail_SvrAddr_3.Location = new System.Drawing.Point(137, 138);
            this.Txt_RecvMail_SvrAddr_3.MaxLength = 60;
            this.Txt_RecvMail_SvrAddr_3.Name = "Txt_RecvMail_SvrAddr_3";
            this.Txt_RecvMail_SvrAddr_3.Size = new System.Drawing.Size(215, 19);
            this.Txt_RecvMail_SvrAddr_3.TabIndex = 78;
            //
            // Txt_MailAddress_3
            //
            this.Txt_MailAddress_3.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.Txt_MailAddress_3.Location = new System.Drawing.Point(137, 55);
            this.Txt_MailAddress_3.MaxLength = 60;
            this.Txt_MailAddress_3.Name = "Txt_MailAddress_3";
            this.Txt_MailAddress_3.Size = new System.Drawing.Size(262, 19);
            this.Txt_MailAddress_3.TabIndex = 73;
            //
            // Txt_Name_3
            //
            this.Txt_Name_3.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.Txt_Name_3.Location = new System.Drawing.Point(137, 32);
            this.Txt_Name_3.MaxLength = 40;
            this.Txt_Name_3.Name = "Txt_Name_3";
            this.Txt_Name_3.Size = new System.Drawing.Size(262, 19);
            this.Txt_Name_3.TabIndex = 71;
            //
            // label117
            //
            this.label117.AutoSize = true;
            this.label117.Location = new System.Drawing.Point(28, 288);
            this.label117.Name = "label117";
            this.label117.Size = new System.Drawing.Size(52, 12);
            this.label117.TabIndex = 97;
            this.label117.Text = "パスワード";
            //
            // label118
            //
            this.label118.AutoSize = true;
            this.label118.Location = new System.Drawing.Point(28, 264);
            this.label118.Name = "label118";
            this.label118.Size = new System.Drawing.Size(61, 12);
            this.label118.TabIndex = 95;
            this.label118.Text = "アカウント名";
            //
            // label119
            //
            this.label119.AutoSize = true;
            this.label119.Location = new System.Drawing.Point(28, 165);
            this.label119.Name = "label119";
            this.label119.Size = new System.Drawing.Size(97, 12);
            this.label119.TabIndex = 82;
            this.label119.Text = "送信メールサーバー";
            //
            // label120
            //
            this.label120.AutoSize = true;
            this.label120.Location = new System.Drawing.Point(28, 141);
            this.label120.Name = "label120";
            this.label120.Size = new System.Drawing.Size(97, 12);
            this.label120.TabIndex = 77;
            this.label120.Text = "受信メールサーバー";
            //
            // Cmb_AccountKbn_3
            //
            this.Cmb_AccountKbn_3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Cmb_AccountKbn_3.FormattingEnabled = true;
            this.Cmb_AccountKbn_3.Items.AddRange(new object[] {
            "ＰＯＰ３",
            "ＩＭＡＰ"});
            this.Cmb_AccountKbn_3.Location = new System.Drawing.Point(137, 114);
            this.Cmb_AccountKbn_3.Name = "Cmb_AccountKbn_3";
            this.Cmb_AccountKbn_3.Size = new System.Drawing.Size(68, 20);
            this.Cmb_AccountKbn_3.TabIndex = 76;
            this.Cmb_AccountKbn_3.SelectedIndexChanged += new System.EventHandler(this.Cmb_AccountKbn3_SelectedIndexChanged);
            //
            // label121
            //
            this.label121.AutoSize = true;
            this.label121.Location = new System.Drawing.Point(28, 117);
            this.label121.Name = "label121";
            this.label121.Size = new System.Drawing.Size(83, 12);
            this.label121.TabIndex = 75;
            this.label121.Text = "アカウントの種類";
            //
            // label122
            //
            this.label122.AutoSize = true;
            this.label122.Location = new System.Drawing.Point(28, 58);
            this.label122.Name = "label122";
            this.label122.Size = new System.Drawing.Size(93, 12);
            this.label122.TabIndex = 72;
            this.label122.Text = "電子メールアドレス";
            //
            // label123
            //
            this.label123.AutoSize = true;
            this.label123.Location = new System.Drawing.Point(28, 35);
            this.label123.Name = "label123";
            this.label123.Size = new System.Drawing.Size(29, 12);
            this.label123.TabIndex = 70;
            this.label123.Text = "名前";
            //
            // label124
            //
            this.label124.AutoSize = true;
            this.label124.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label124.Location = new System.Drawing.Point(14, 240);
            this.label124.Name = "label124";
            this.label124.Size = new System.Drawing.Size(168, 12);
            this.label124.TabIndex = 94;
            this.label124.Text = "メールサーバーへのログオン情報";
            //
            // label125
            //
            this.label125.AutoSize = true;
            this.label125.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label125.Location = new System.Drawing.Point(14, 96);
            this.label125.Name = "label125";
            this.label125.Size = new System.Drawing.Size(75, 12);
            this.label125.TabIndex = 74;
            this.label125.Text = "サーバー情報";
            //
            // label126
            //
            this.label126.AutoSize = true;
            this.label126.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label126.Location = new System.Drawing.Point(14, 15);
            this.label126.Name = "label126";
            this.label126.Size = new System.Drawing.Size(64, 12);
            this.label126.TabIndex = 69;
            this.label126.Text = "ユーザ情報";
            //
            // pan_jikyoku
            //
            this.pan_jikyoku.BackColor = System.Drawing.SystemColors.Window;
            this.pan_jikyoku.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pan_jikyoku.Controls.Add(this.label4);
            this.pan_jikyoku.Controls.Add(this.label3);
            this.pan_jikyoku.Controls.Add(this.txt_gaisen_tel);
            this.pan_jikyoku.Controls.Add(this.label42);
            this.pan_jikyoku.Controls.Add(this.txt_gaisen_daihyou_tel);
            this.pan_jikyoku.Controls.Add(this.label41);
            this.pan_jikyoku.Controls.Add(this.dgv_gaisen_ichiran);
            this.pan_jikyoku.Controls.Add(this.btn_gaisen_new);
            this.pan_jikyoku.Controls.Add(this.txt_gaisen_youto);
            this.pan_jikyoku.Controls.Add(this.label39);
            this.pan_jikyoku.Controls.Add(this.txt_gaisen_id);
            this.pan_jikyoku.Controls.Add(this.label40);
            this.pan_jikyoku.Controls.Add(this.btn_gaisen_insert);
            this.pan_jikyoku.Controls.Add(this.btn_gaisen_delete);
            this.pan_jikyoku.Location = new System.Drawing.Point(217, 12);
            this.pan_jikyoku.Name = "pan_jikyoku";
            this.pan_jikyoku.Size = new System.Drawing.Size(521, 394);
            this.pan_jikyoku.TabIndex = 35;
            //
            // label4
            //
            this.label4.AutoSize = true;
            this.label4.ForeColor = System.Drawing.Color.Red;
            this.label4.Location = new System.Drawing.Point(226, 281);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(0, 12);
            this.label4.TabIndex = 27;
            //
            // label3
            //
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.Color.Red;
            this.label3.Location = new System.Drawing.Point(156, 273);
            this.label3.Name = "label3";
        }
    }
}
