namespace Hikari_FAX_Denwa_CTI
{
    /// <summary>
    /// ユーザーインターフェース
    /// 設定設定入力・更新・キャンセル
    /// </summary>
    public partial class Settei : System.Windows.Forms.Form
    {
		private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.tssl_online = new System.Windows.Forms.ToolStripStatusLabel();
            this.btn_input = new System.Windows.Forms.Button();
            this.timer1 = new System.Windows.Forms.Timer( this.components );
            this.btn_cancel = new System.Windows.Forms.Button();
            this.lst_selector = new System.Windows.Forms.ListBox();
            this.pan_setsuzoku = new System.Windows.Forms.Panel();
            this.label61 = new System.Windows.Forms.Label();
            this.cmb_dijest_ninsyou = new System.Windows.Forms.ComboBox();
            this.txt_inner_number = new System.Windows.Forms.TextBox();
            this.label38 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txt_sip_svr_addr = new System.Windows.Forms.TextBox();
            this.txt_disp_timer = new System.Windows.Forms.TextBox();
            this.txt_user_id = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txt_passwd = new System.Windows.Forms.TextBox();
            this.lbl_passwd = new System.Windows.Forms.Label();
            this.txt_port = new System.Windows.Forms.TextBox();
            this.lbl_user_id = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btn_trace_log = new System.Windows.Forms.Button();
            this.btn_pjsua_log = new System.Windows.Forms.Button();
            this.txt_mac_addr = new System.Windows.Forms.TextBox();
            this.label62 = new System.Windows.Forms.Label();
            this.txt_kadou_jyoutai = new System.Windows.Forms.TextBox();
            this.label59 = new System.Windows.Forms.Label();
            this.btn_system_log = new System.Windows.Forms.Button();
            this.btn_data_log = new System.Windows.Forms.Button();
            this.label58 = new System.Windows.Forms.Label();
            this.txt_client_count = new System.Windows.Forms.TextBox();
            this.label57 = new System.Windows.Forms.Label();
            this.txt_cti_svr_addr = new System.Windows.Forms.TextBox();
            this.label56 = new System.Windows.Forms.Label();
            this.label55 = new System.Windows.Forms.Label();
            this.txt_cti_port = new System.Windows.Forms.TextBox();
            this.pan_popup = new System.Windows.Forms.Panel();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.label37 = new System.Windows.Forms.Label();
            this.label60 = new System.Windows.Forms.Label();
            this.trb_toumeido = new System.Windows.Forms.TrackBar();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btn_toast_customize = new System.Windows.Forms.Button();
            this.rbtn_toast_customize = new System.Windows.Forms.RadioButton();
            this.rbtn_toast_kitei = new System.Windows.Forms.RadioButton();
            this.txt_toast_title = new System.Windows.Forms.TextBox();
            this.rbtn_toast = new System.Windows.Forms.RadioButton();
            this.chk_no_disp_on_fax = new System.Windows.Forms.CheckBox();
            this.rbtn_normal_size = new System.Windows.Forms.RadioButton();
            this.rbtn_mini_size = new System.Windows.Forms.RadioButton();
            this.rbtn_no_disp = new System.Windows.Forms.RadioButton();
            this.grp_mini_color = new System.Windows.Forms.GroupBox();
            this.btn_foreColor = new System.Windows.Forms.Button();
            this.btn_sampleColor = new System.Windows.Forms.Button();
            this.txt_foreColor = new System.Windows.Forms.TextBox();
            this.txt_backColor = new System.Windows.Forms.TextBox();
            this.btn_backColor = new System.Windows.Forms.Button();
            this.grp_disp_posi2 = new System.Windows.Forms.GroupBox();
            this.rbtn_mini_CB = new System.Windows.Forms.RadioButton();
            this.rbtn_mini_LB = new System.Windows.Forms.RadioButton();
            this.rbtn_mini_LT = new System.Windows.Forms.RadioButton();
            this.rbtn_mini_RT = new System.Windows.Forms.RadioButton();
            this.rbtn_mini_RB = new System.Windows.Forms.RadioButton();
            this.rbtn_mini_CT = new System.Windows.Forms.RadioButton();
            this.grp_disp_posi1 = new System.Windows.Forms.GroupBox();
            this.rbtn_normal_LB = new System.Windows.Forms.RadioButton();
            this.rbtn_normal_LT = new System.Windows.Forms.RadioButton();
            this.rbtn_normal_RT = new System.Windows.Forms.RadioButton();
            this.rbtn_normal_RB = new System.Windows.Forms.RadioButton();
            this.rbtn_normal_C = new System.Windows.Forms.RadioButton();
            this.pan_tyakushin_tsuchi = new System.Windows.Forms.Panel();
            this.pan_onsei = new System.Windows.Forms.Panel();
            this.label15 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.txt_mitou_saisei_kaisu = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.txt_tou_saisei_kaisu = new System.Windows.Forms.TextBox();
            this.txt_mitou_mongon2 = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.txt_mitou_mongon1 = new System.Windows.Forms.TextBox();
            this.txt_tou_mongon1 = new System.Windows.Forms.TextBox();
            this.pan_oto = new System.Windows.Forms.Panel();
            this.label10 = new System.Windows.Forms.Label();
            this.btn_wav_select = new System.Windows.Forms.Button();
            this.txt_wav_fname = new System.Windows.Forms.TextBox();
            this.rbtn_none = new System.Windows.Forms.RadioButton();
            this.rbtn_oto = new System.Windows.Forms.RadioButton();
            this.rbtn_onsei = new System.Windows.Forms.RadioButton();
            this.pan_status = new System.Windows.Forms.Panel();
            this.dgv_ichiran = new System.Windows.Forms.DataGridView();
            this.btn_status_new = new System.Windows.Forms.Button();
            this.txt_status = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.txt_status_id = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.btn_status_insert = new System.Windows.Forms.Button();
            this.btn_status_delete = new System.Windows.Forms.Button();
            this.pan_mail_account = new System.Windows.Forms.Panel();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tab_mail_1 = new System.Windows.Forms.TabPage();
            this.chk_receive_poring_1 = new System.Windows.Forms.CheckBox();
            this.label44 = new System.Windows.Forms.Label();
            this.label43 = new System.Windows.Forms.Label();
            this.txt_receive_poring_1 = new System.Windows.Forms.TextBox();
            this.lbl_imap_tyuuigaki_1 = new System.Windows.Forms.Label();
            this.lbl_imap_account_1 = new System.Windows.Forms.Label();
            this.txt_imap_account_1 = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.cmb_ninsyo_houshiki_1 = new System.Windows.Forms.ComboBox();
            this.Chk_SendMail_SSL_1 = new System.Windows.Forms.CheckBox();
            this.Chk_RecvMail_SSL_1 = new System.Windows.Forms.CheckBox();
            this.Chk_SMTP_1 = new System.Windows.Forms.CheckBox();
            this.Txt_SendMail_SvrPort_1 = new System.Windows.Forms.TextBox();
            this.Txt_RecvMail_SvrPort_1 = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.Txt_MPasswd_1 = new System.Windows.Forms.TextBox();
            this.Txt_Account_1 = new System.Windows.Forms.TextBox();
            this.Txt_SendMail_SvrAddr_1 = new System.Windows.Forms.TextBox();
            this.Txt_RecvMail_SvrAddr_1 = new System.Windows.Forms.TextBox();
            this.Txt_MailAddress_1 = new System.Windows.Forms.TextBox();
            this.Txt_Name_1 = new System.Windows.Forms.TextBox();
            this.label22 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.Cmb_AccountKbn_1 = new System.Windows.Forms.ComboBox();
            this.label26 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.tab_mail_2 = new System.Windows.Forms.TabPage();
            this.chk_receive_poring_2 = new System.Windows.Forms.CheckBox();
            this.label88 = new System.Windows.Forms.Label();
            this.label89 = new System.Windows.Forms.Label();
            this.txt_receive_poring_2 = new System.Windows.Forms.TextBox();
            this.lbl_imap_tyuuigaki_2 = new System.Windows.Forms.Label();
            this.lbl_imap_account_2 = new System.Windows.Forms.Label();
            this.txt_imap_account_2 = new System.Windows.Forms.TextBox();
            this.label92 = new System.Windows.Forms.Label();
            this.cmb_ninsyo_houshiki_2 = new System.Windows.Forms.ComboBox();
            this.Chk_SendMail_SSL_2 = new System.Windows.Forms.CheckBox();
            this.Chk_RecvMail_SSL_2 = new System.Windows.Forms.CheckBox();
            this.Chk_SMTP_2 = new System.Windows.Forms.CheckBox();
            this.Txt_SendMail_SvrPort_2 = new System.Windows.Forms.TextBox();
            this.Txt_RecvMail_SvrPort_2 = new System.Windows.Forms.TextBox();
            this.label95 = new System.Windows.Forms.Label();
            this.label97 = new System.Windows.Forms.Label();
            this.Txt_MPasswd_2 = new System.Windows.Forms.TextBox();
            this.Txt_Account_2 = new System.Windows.Forms.TextBox();
            this.Txt_SendMail_SvrAddr_2 = new System.Windows.Forms.TextBox();
            this.Txt_RecvMail_SvrAddr_2 = new System.Windows.Forms.TextBox();
            this.Txt_MailAddress_2 = new System.Windows.Forms.TextBox();
            this.Txt_Name_2 = new System.Windows.Forms.TextBox();
            this.label99 = new System.Windows.Forms.Label();
            this.label101 = new System.Windows.Forms.Label();
            this.label102 = new System.Windows.Forms.Label();
            this.label103 = new System.Windows.Forms.Label();
            this.Cmb_AccountKbn_2 = new System.Windows.Forms.ComboBox();
            this.label104 = new System.Windows.Forms.Label();
            this.label105 = new System.Windows.Forms.Label();
            this.label106 = new System.Windows.Forms.Label();
            this.label107 = new System.Windows.Forms.Label();
            this.label108 = new System.Windows.Forms.Label();
            this.label109 = new System.Windows.Forms.Label();
            this.tab_mail_3 = new System.Windows.Forms.TabPage();
            this.chk_receive_poring_3 = new System.Windows.Forms.CheckBox();
            this.label110 = new System.Windows.Forms.Label();
            this.label111 = new System.Windows.Forms.Label();
            this.txt_receive_poring_3 = new System.Windows.Forms.TextBox();
            this.lbl_imap_tyuuigaki_3 = new System.Windows.Forms.Label();
            this.lbl_imap_account_3 = new System.Windows.Forms.Label();
            this.txt_imap_account_3 = new System.Windows.Forms.TextBox();
            this.label114 = new System.Windows.Forms.Label();
            this.cmb_ninsyo_houshiki_3 = new System.Windows.Forms.ComboBox();
            this.Chk_SendMail_SSL_3 = new System.Windows.Forms.CheckBox();
            this.Chk_RecvMail_SSL_3 = new System.Windows.Forms.CheckBox();
            this.Chk_SMTP_3 = new System.Windows.Forms.CheckBox();
            this.Txt_SendMail_SvrPort_3 = new System.Windows.Forms.TextBox();
            this.Txt_RecvMail_SvrPort_3 = new System.Windows.Forms.TextBox();
            this.label115 = new System.Windows.Forms.Label();
            this.label116 = new System.Windows.Forms.Label();
            this.Txt_MPasswd_3 = new System.Windows.Forms.TextBox();
            this.Txt_Account_3 = new System.Windows.Forms.TextBox();
            this.Txt_SendMail_SvrAddr_3 = new System.Windows.Forms.TextBox();
            this.Txt_RecvMail_SvrAddr_3 = new System.Windows.Forms.TextBox();
            this.Txt_MailAddress_3 = new System.Windows.Forms.TextBox();
            this.Txt_Name_3 = new System.Windows.Forms.TextBox();
            this.label117 = new System.Windows.Forms.Label();
            this.label118 = new System.Windows.Forms.Label();
            this.label119 = new System.Windows.Forms.Label();
            this.label120 = new System.Windows.Forms.Label();
            this.Cmb_AccountKbn_3 = new System.Windows.Forms.ComboBox();
            this.label121 = new System.Windows.Forms.Label();
            this.label122 = new System.Windows.Forms.Label();
            this.label123 = new System.Windows.Forms.Label();
            this.label124 = new System.Windows.Forms.Label();
            this.label125 = new System.Windows.Forms.Label();
            this.label126 = new System.Windows.Forms.Label();
            this.pan_jikyoku = new System.Windows.Forms.Panel();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.txt_gaisen_tel = new System.Windows.Forms.TextBox();
            this.label42 = new System.Windows.Forms.Label();
            this.txt_gaisen_daihyou_tel = new System.Windows.Forms.TextBox();
            this.label41 = new System.Windows.Forms.Label();
            this.dgv_gaisen_ichiran = new System.Windows.Forms.DataGridView();
            this.btn_gaisen_new = new System.Windows.Forms.Button();
            this.txt_gaisen_youto = new System.Windows.Forms.TextBox();
            this.label39 = new System.Windows.Forms.Label();
            this.txt_gaisen_id = new System.Windows.Forms.TextBox();
            this.label40 = new System.Windows.Forms.Label();
            this.btn_gaisen_insert = new System.Windows.Forms.Button();
            this.btn_gaisen_delete = new System.Windows.Forms.Button();
            this.pan_tel_kensaku = new System.Windows.Forms.Panel();
            this.txt_site_5 = new System.Windows.Forms.TextBox();
            this.txt_site_4 = new System.Windows.Forms.TextBox();
            this.txt_site_3 = new System.Windows.Forms.TextBox();
            this.txt_site_2 = new System.Windows.Forms.TextBox();
            this.txt_site_1 = new System.Windows.Forms.TextBox();
            this.chk_web_5 = new System.Windows.Forms.CheckBox();
            this.chk_web_4 = new System.Windows.Forms.CheckBox();
            this.label51 = new System.Windows.Forms.Label();
            this.txt_url_5 = new System.Windows.Forms.TextBox();
            this.label52 = new System.Windows.Forms.Label();
            this.label53 = new System.Windows.Forms.Label();
            this.txt_url_4 = new System.Windows.Forms.TextBox();
            this.label54 = new System.Windows.Forms.Label();
            this.chk_web_3 = new System.Windows.Forms.CheckBox();
            this.chk_web_2 = new System.Windows.Forms.CheckBox();
            this.chk_web_1 = new System.Windows.Forms.CheckBox();
            this.label45 = new System.Windows.Forms.Label();
            this.txt_url_3 = new System.Windows.Forms.TextBox();
            this.label46 = new System.Windows.Forms.Label();
            this.label47 = new System.Windows.Forms.Label();
            this.txt_url_2 = new System.Windows.Forms.TextBox();
            this.label48 = new System.Windows.Forms.Label();
            this.label49 = new System.Windows.Forms.Label();
            this.txt_url_1 = new System.Windows.Forms.TextBox();
            this.label50 = new System.Windows.Forms.Label();
            this.pan_mail_fax_tsuuchi = new System.Windows.Forms.Panel();
            this.label127 = new System.Windows.Forms.Label();
            this.label67 = new System.Windows.Forms.Label();
            this.label68 = new System.Windows.Forms.Label();
            this.label72 = new System.Windows.Forms.Label();
            this.Cmb_Syurui_3 = new System.Windows.Forms.ComboBox();
            this.Cmb_Syurui_2 = new System.Windows.Forms.ComboBox();
            this.Cmb_Syurui_1 = new System.Windows.Forms.ComboBox();
            this.lbl_fax_2 = new System.Windows.Forms.Label();
            this.lbl_tyakushin_2 = new System.Windows.Forms.Label();
            this.btn_customize_fax = new System.Windows.Forms.Button();
            this.lbl_fax_1 = new System.Windows.Forms.Label();
            this.lbl_tyakushin_1 = new System.Windows.Forms.Label();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.rbtn_tsuuchi_fax_TX = new System.Windows.Forms.RadioButton();
            this.chk_fax_tenpu = new System.Windows.Forms.CheckBox();
            this.rbtn_tsuuchi_fax_TXRX = new System.Windows.Forms.RadioButton();
            this.rbtn_tsuuchi_fax_RX = new System.Windows.Forms.RadioButton();
            this.txt_fax_title = new System.Windows.Forms.TextBox();
            this.btn_customize = new System.Windows.Forms.Button();
            this.rbtn_customize = new System.Windows.Forms.RadioButton();
            this.rbtn_kitei = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rbtn_tsuuchi_all = new System.Windows.Forms.RadioButton();
            this.rbtn_tsuuchi_kokyaku = new System.Windows.Forms.RadioButton();
            this.txt_mail_title = new System.Windows.Forms.TextBox();
            this.lbl_mail_title = new System.Windows.Forms.Label();
            this.chk_mail_3 = new System.Windows.Forms.CheckBox();
            this.chk_mail_2 = new System.Windows.Forms.CheckBox();
            this.chk_mail_1 = new System.Windows.Forms.CheckBox();
            this.label36 = new System.Windows.Forms.Label();
            this.Cmb_MojiCode_3 = new System.Windows.Forms.ComboBox();
            this.label34 = new System.Windows.Forms.Label();
            this.Txt_tsuuchisakiMailAddr_3 = new System.Windows.Forms.TextBox();
            this.label35 = new System.Windows.Forms.Label();
            this.Cmb_MojiCode_2 = new System.Windows.Forms.ComboBox();
            this.label32 = new System.Windows.Forms.Label();
            this.Txt_tsuuchisakiMailAddr_2 = new System.Windows.Forms.TextBox();
            this.label33 = new System.Windows.Forms.Label();
            this.Cmb_MojiCode_1 = new System.Windows.Forms.ComboBox();
            this.Lbl_MojiCode = new System.Windows.Forms.Label();
            this.Txt_tsuuchisakiMailAddr_1 = new System.Windows.Forms.TextBox();
            this.Lbl_TensousakiMailAddr = new System.Windows.Forms.Label();
            this.pan_mail_to_fax = new System.Windows.Forms.Panel();
            this.chk_mail_to_fax = new System.Windows.Forms.CheckBox();
            this.m2f_tabControl = new System.Windows.Forms.TabControl();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.m2f_Cmb_MojiCode = new System.Windows.Forms.ComboBox();
            this.label65 = new System.Windows.Forms.Label();
            this.m2f_rbtn_all = new System.Windows.Forms.RadioButton();
            this.m2f_grp_uketsuke_kanou = new System.Windows.Forms.GroupBox();
            this.m2f_chk_maddr10 = new System.Windows.Forms.CheckBox();
            this.m2f_txt_maddr10 = new System.Windows.Forms.TextBox();
            this.m2f_chk_maddr9 = new System.Windows.Forms.CheckBox();
            this.m2f_txt_maddr9 = new System.Windows.Forms.TextBox();
            this.m2f_chk_maddr8 = new System.Windows.Forms.CheckBox();
            this.m2f_chk_maddr7 = new System.Windows.Forms.CheckBox();
            this.m2f_chk_maddr6 = new System.Windows.Forms.CheckBox();
            this.m2f_txt_maddr8 = new System.Windows.Forms.TextBox();
            this.m2f_txt_maddr7 = new System.Windows.Forms.TextBox();
            this.m2f_txt_maddr6 = new System.Windows.Forms.TextBox();
            this.m2f_chk_maddr5 = new System.Windows.Forms.CheckBox();
            this.m2f_txt_maddr5 = new System.Windows.Forms.TextBox();
            this.m2f_chk_maddr4 = new System.Windows.Forms.CheckBox();
            this.m2f_txt_maddr4 = new System.Windows.Forms.TextBox();
            this.m2f_chk_maddr3 = new System.Windows.Forms.CheckBox();
            this.m2f_chk_maddr2 = new System.Windows.Forms.CheckBox();
            this.m2f_chk_maddr1 = new System.Windows.Forms.CheckBox();
            this.m2f_txt_maddr3 = new System.Windows.Forms.TextBox();
            this.m2f_txt_maddr2 = new System.Windows.Forms.TextBox();
            this.m2f_txt_maddr1 = new System.Windows.Forms.TextBox();
            this.m2f_rbtn_tokutei_nomi = new System.Windows.Forms.RadioButton();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.label66 = new System.Windows.Forms.Label();
            this.m2f_chk_delete_mail = new System.Windows.Forms.CheckBox();
            this.m2f_lbl_imap_tyuuigaki = new System.Windows.Forms.Label();
            this.m2f_chk_receive_poring = new System.Windows.Forms.CheckBox();
            this.label63 = new System.Windows.Forms.Label();
            this.label64 = new System.Windows.Forms.Label();
            this.m2f_txt_receive_poring = new System.Windows.Forms.TextBox();
            this.m2f_lbl_imap_account = new System.Windows.Forms.Label();
            this.m2f_txt_imap_account = new System.Windows.Forms.TextBox();
            this.m2f_Chk_RecvMail_SSL = new System.Windows.Forms.CheckBox();
            this.m2f_Txt_RecvMail_SvrPort = new System.Windows.Forms.TextBox();
            this.label69 = new System.Windows.Forms.Label();
            this.m2f_Txt_MPasswd = new System.Windows.Forms.TextBox();
            this.m2f_Txt_Account = new System.Windows.Forms.TextBox();
            this.m2f_Txt_RecvMail_SvrAddr = new System.Windows.Forms.TextBox();
            this.m2f_Txt_MailAddress = new System.Windows.Forms.TextBox();
            this.m2f_Txt_Name = new System.Windows.Forms.TextBox();
            this.label70 = new System.Windows.Forms.Label();
            this.label71 = new System.Windows.Forms.Label();
            this.label73 = new System.Windows.Forms.Label();
            this.m2f_Cmb_AccountKbn = new System.Windows.Forms.ComboBox();
            this.label74 = new System.Windows.Forms.Label();
            this.label75 = new System.Windows.Forms.Label();
            this.label76 = new System.Windows.Forms.Label();
            this.label77 = new System.Windows.Forms.Label();
            this.label78 = new System.Windows.Forms.Label();
            this.label79 = new System.Windows.Forms.Label();
            this.pan_access_seigen = new System.Windows.Forms.Panel();
            this.chk_access_seigen = new System.Windows.Forms.CheckBox();
            this.client_access_pan = new System.Windows.Forms.Panel();
            this.label82 = new System.Windows.Forms.Label();
            this.txt_ca_id = new System.Windows.Forms.TextBox();
            this.label80 = new System.Windows.Forms.Label();
            this.txt_ca_mac_addr = new System.Windows.Forms.TextBox();
            this.label81 = new System.Windows.Forms.Label();
            this.txt_ca_ip_addr = new System.Windows.Forms.TextBox();
            this.label86 = new System.Windows.Forms.Label();
            this.txt_ca_passwd = new System.Windows.Forms.TextBox();
            this.label93 = new System.Windows.Forms.Label();
            this.dgv_ca_ichiran = new System.Windows.Forms.DataGridView();
            this.btn_ca_new = new System.Windows.Forms.Button();
            this.btn_ca_Insert = new System.Windows.Forms.Button();
            this.btn_ca_delete = new System.Windows.Forms.Button();
            this.pan_jidou_outou_tensou = new System.Windows.Forms.Panel();
            this.label83 = new System.Windows.Forms.Label();
            this.lbl_tensousaki_sip_addr = new System.Windows.Forms.Label();
            this.txt_tensousaki_sip_addr = new System.Windows.Forms.TextBox();
            this.chk_jidou_tensou = new System.Windows.Forms.CheckBox();
            this.lbl_jidou_tensou = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.rbtn_onsei_gousei = new System.Windows.Forms.RadioButton();
            this.txt_onsei_mongon = new System.Windows.Forms.TextBox();
            this.rbtn_muon_outou = new System.Windows.Forms.RadioButton();
            this.pan_onsei_file = new System.Windows.Forms.Panel();
            this.lbl_onsei_wav_fname = new System.Windows.Forms.Label();
            this.btn_onsei_wav_select = new System.Windows.Forms.Button();
            this.txt_onsei_wav_fname = new System.Windows.Forms.TextBox();
            this.rbtn_outou_nashi = new System.Windows.Forms.RadioButton();
            this.rbtn_onsei_file = new System.Windows.Forms.RadioButton();
            this.pan_line_fax_tsuuchi = new System.Windows.Forms.Panel();
            this.label84 = new System.Windows.Forms.Label();
            this.label85 = new System.Windows.Forms.Label();
            this.label87 = new System.Windows.Forms.Label();
            this.cmb_line_syurui_3 = new System.Windows.Forms.ComboBox();
            this.cmb_line_syurui_2 = new System.Windows.Forms.ComboBox();
            this.cmb_line_syurui_1 = new System.Windows.Forms.ComboBox();
            this.lbl_line_fax_2 = new System.Windows.Forms.Label();
            this.lbl_line_tyakushin_2 = new System.Windows.Forms.Label();
            this.btn_line_customize_fax = new System.Windows.Forms.Button();
            this.lbl_line_fax_1 = new System.Windows.Forms.Label();
            this.lbl_line_tyakushin_1 = new System.Windows.Forms.Label();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.rbtn_line_tsuuchi_fax_TX = new System.Windows.Forms.RadioButton();
            this.rbtn_line_tsuuchi_fax_TXRX = new System.Windows.Forms.RadioButton();
            this.rbtn_line_tsuuchi_fax_RX = new System.Windows.Forms.RadioButton();
            this.txt_line_fax_title = new System.Windows.Forms.TextBox();
            this.btn_line_customize = new System.Windows.Forms.Button();
            this.rbtn_line_customize = new System.Windows.Forms.RadioButton();
            this.rbtn_line_kitei = new System.Windows.Forms.RadioButton();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.rbtn_line_tsuuchi_all = new System.Windows.Forms.RadioButton();
            this.rbtn_line_tsuuchi_kokyaku = new System.Windows.Forms.RadioButton();
            this.txt_line_title = new System.Windows.Forms.TextBox();
            this.lbl_line_title = new System.Windows.Forms.Label();
            this.chk_line_3 = new System.Windows.Forms.CheckBox();
            this.chk_line_2 = new System.Windows.Forms.CheckBox();
            this.chk_line_1 = new System.Windows.Forms.CheckBox();
            this.label94 = new System.Windows.Forms.Label();
            this.txt_line_access_token_3 = new System.Windows.Forms.TextBox();
            this.label96 = new System.Windows.Forms.Label();
            this.txt_line_access_token_2 = new System.Windows.Forms.TextBox();
            this.label98 = new System.Windows.Forms.Label();
            this.txt_line_access_token_1 = new System.Windows.Forms.TextBox();
            this.label100 = new System.Windows.Forms.Label();
            this.pan_mainte = new System.Windows.Forms.Panel();
            this.btn_tyakureki_convert = new System.Windows.Forms.Button();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.statusStrip1.SuspendLayout();
            this.pan_setsuzoku.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.pan_popup.SuspendLayout();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trb_toumeido)).BeginInit();
            this.groupBox3.SuspendLayout();
            this.panel1.SuspendLayout();
            this.grp_mini_color.SuspendLayout();
            this.grp_disp_posi2.SuspendLayout();
            this.grp_disp_posi1.SuspendLayout();
            this.pan_tyakushin_tsuchi.SuspendLayout();
            this.pan_onsei.SuspendLayout();
            this.pan_oto.SuspendLayout();
            this.pan_status.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_ichiran)).BeginInit();
            this.pan_mail_account.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tab_mail_1.SuspendLayout();
            this.tab_mail_2.SuspendLayout();
            this.tab_mail_3.SuspendLayout();
            this.pan_jikyoku.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_gaisen_ichiran)).BeginInit();
            this.pan_tel_kensaku.SuspendLayout();
            this.pan_mail_fax_tsuuchi.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.pan_mail_to_fax.SuspendLayout();
            this.m2f_tabControl.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.m2f_grp_uketsuke_kanou.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.pan_access_seigen.SuspendLayout();
            this.client_access_pan.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_ca_ichiran)).BeginInit();
            this.pan_jidou_outou_tensou.SuspendLayout();
            this.panel3.SuspendLayout();
            this.pan_onsei_file.SuspendLayout();
            this.pan_line_fax_tsuuchi.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.pan_mainte.SuspendLayout();
            this.SuspendLayout();
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tssl_online});
            this.statusStrip1.Location = new System.Drawing.Point(0, 439);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(750, 22);
            this.statusStrip1.SizingGrip = false;
            this.statusStrip1.TabIndex = 2;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // tssl_online
            // 
            this.tssl_online.Image = global::Hikari_FAX_Denwa_CTI.Properties.Resources.tel11_5b;
            this.tssl_online.Name = "tssl_online";
            this.tssl_online.Size = new System.Drawing.Size(16, 17);
            // 
            // btn_input
            // 
            this.btn_input.Location = new System.Drawing.Point(582, 412);
            this.btn_input.Name = "btn_input";
            this.btn_input.Size = new System.Drawing.Size(75, 23);
            this.btn_input.TabIndex = 0;
            this.btn_input.Text = "OK";
            this.btn_input.UseVisualStyleBackColor = true;
            this.btn_input.Click += new System.EventHandler(this.btn_input_Click);
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // btn_cancel
            // 
            this.btn_cancel.Location = new System.Drawing.Point(663, 412);
            this.btn_cancel.Name = "btn_cancel";
            this.btn_cancel.Size = new System.Drawing.Size(75, 23);
            this.btn_cancel.TabIndex = 1;
            this.btn_cancel.Text = "キャンセル";
            this.btn_cancel.UseVisualStyleBackColor = true;
            this.btn_cancel.Click += new System.EventHandler(this.btn_cancel_Click);
            // 
            // lst_selector
            // 
            this.lst_selector.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.lst_selector.FormattingEnabled = true;
            this.lst_selector.ItemHeight = 30;
            this.lst_selector.Items.AddRange(new object[] {
            "接続設定",
            "自局番号",
            "ステータス",
            "ポップアップ表示方法",
            "メールアカウント設定",
            "着信時の通知方法",
            "着信時・FAX送受信時メール通知",
            "着信時・FAX送受信時LINE通知",
            "電話番号検索サイト",
            "メールtoFAX設定",
            "クライアントアクセス制限",
            "自動応答・自動転送設定",
            "メンテナンス"});
            this.lst_selector.Location = new System.Drawing.Point(12, 12);
            this.lst_selector.Name = "lst_selector";
            this.lst_selector.Size = new System.Drawing.Size(199, 394);
            this.lst_selector.TabIndex = 4;
            this.lst_selector.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.lst_selector_DrawItem);
            this.lst_selector.SelectedIndexChanged += new System.EventHandler(this.lst_selector_SelectedIndexChanged);
            // 
            // pan_setsuzoku
            // 
            this.pan_setsuzoku.BackColor = System.Drawing.SystemColors.Window;
            this.pan_setsuzoku.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pan_setsuzoku.Controls.Add(this.label61);
            this.pan_setsuzoku.Controls.Add(this.cmb_dijest_ninsyou);
            this.pan_setsuzoku.Controls.Add(this.txt_inner_number);
            this.pan_setsuzoku.Controls.Add(this.label38);
            this.pan_setsuzoku.Controls.Add(this.label6);
            this.pan_setsuzoku.Controls.Add(this.label1);
            this.pan_setsuzoku.Controls.Add(this.label2);
            this.pan_setsuzoku.Controls.Add(this.txt_sip_svr_addr);
            this.pan_setsuzoku.Controls.Add(this.txt_disp_timer);
            this.pan_setsuzoku.Controls.Add(this.txt_user_id);
            this.pan_setsuzoku.Controls.Add(this.label5);
            this.pan_setsuzoku.Controls.Add(this.txt_passwd);
            this.pan_setsuzoku.Controls.Add(this.lbl_passwd);
            this.pan_setsuzoku.Controls.Add(this.txt_port);
            this.pan_setsuzoku.Controls.Add(this.lbl_user_id);
            this.pan_setsuzoku.Controls.Add(this.groupBox2);
            this.pan_setsuzoku.Location = new System.Drawing.Point(217, 12);
            this.pan_setsuzoku.Name = "pan_setsuzoku";
            this.pan_setsuzoku.Size = new System.Drawing.Size(521, 394);
            this.pan_setsuzoku.TabIndex = 5;
            // 
            // label61
            // 
            this.label61.AutoSize = true;
            this.label61.Location = new System.Drawing.Point(17, 69);
            this.label61.Name = "label61";
            this.label61.Size = new System.Drawing.Size(81, 12);
            this.label61.TabIndex = 18;
            this.label61.Text = "ダイジェスト認証";
            // 
            // cmb_dijest_ninsyou
            // 
            this.cmb_dijest_ninsyou.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_dijest_ninsyou.FormattingEnabled = true;
            this.cmb_dijest_ninsyou.Items.AddRange(new object[] {
            "行う",
            "行わない"});
            this.cmb_dijest_ninsyou.Location = new System.Drawing.Point(32, 84);
            this.cmb_dijest_ninsyou.Name = "cmb_dijest_ninsyou";
            this.cmb_dijest_ninsyou.Size = new System.Drawing.Size(79, 20);
            this.cmb_dijest_ninsyou.TabIndex = 19;
            this.cmb_dijest_ninsyou.SelectedIndexChanged += new System.EventHandler(this.cmb_dijest_ninsyou_SelectedIndexChanged);
            // 
            // txt_inner_number
            // 
            this.txt_inner_number.Location = new System.Drawing.Point(32, 237);
            this.txt_inner_number.MaxLength = 20;
            this.txt_inner_number.Name = "txt_inner_number";
            this.txt_inner_number.Size = new System.Drawing.Size(138, 19);
            this.txt_inner_number.TabIndex = 25;
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.Location = new System.Drawing.Point(17, 222);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(143, 12);
            this.label38.TabIndex = 24;
            this.label38.Text = "内線番号　（050 電話番号）";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.ForeColor = System.Drawing.Color.Red;
            this.label6.Location = new System.Drawing.Point(91, 342);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(91, 12);
            this.label6.TabIndex = 30;
            this.label6.Text = "（0は、ずっと表示）";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(17, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(153, 12);
            this.label1.TabIndex = 16;
            this.label1.Text = "SIPサーバーアドレス　（ドメイン）";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(17, 324);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(136, 12);
            this.label2.TabIndex = 28;
            this.label2.Text = "ポップアップ表示　時間（秒）";
            // 
            // txt_sip_svr_addr
            // 
            this.txt_sip_svr_addr.Location = new System.Drawing.Point(32, 33);
            this.txt_sip_svr_addr.MaxLength = 30;
            this.txt_sip_svr_addr.Name = "txt_sip_svr_addr";
            this.txt_sip_svr_addr.Size = new System.Drawing.Size(195, 19);
            this.txt_sip_svr_addr.TabIndex = 17;
            // 
            // txt_disp_timer
            // 
            this.txt_disp_timer.Location = new System.Drawing.Point(32, 339);
            this.txt_disp_timer.MaxLength = 5;
            this.txt_disp_timer.Name = "txt_disp_timer";
            this.txt_disp_timer.Size = new System.Drawing.Size(53, 19);
            this.txt_disp_timer.TabIndex = 29;
            // 
            // txt_user_id
            // 
            this.txt_user_id.Location = new System.Drawing.Point(32, 135);
            this.txt_user_id.MaxLength = 20;
            this.txt_user_id.Name = "txt_user_id";
            this.txt_user_id.Size = new System.Drawing.Size(138, 19);
            this.txt_user_id.TabIndex = 21;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(17, 273);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(57, 12);
            this.label5.TabIndex = 26;
            this.label5.Text = "ポート番号";
            // 
            // txt_passwd
            // 
            this.txt_passwd.Location = new System.Drawing.Point(32, 186);
            this.txt_passwd.MaxLength = 20;
            this.txt_passwd.Name = "txt_passwd";
            this.txt_passwd.PasswordChar = '*';
            this.txt_passwd.Size = new System.Drawing.Size(138, 19);
            this.txt_passwd.TabIndex = 23;
            // 
            // lbl_passwd
            // 
            this.lbl_passwd.AutoSize = true;
            this.lbl_passwd.Location = new System.Drawing.Point(17, 171);
            this.lbl_passwd.Name = "lbl_passwd";
            this.lbl_passwd.Size = new System.Drawing.Size(52, 12);
            this.lbl_passwd.TabIndex = 22;
            this.lbl_passwd.Text = "パスワード";
            // 
            // txt_port
            // 
            this.txt_port.Location = new System.Drawing.Point(32, 288);
            this.txt_port.MaxLength = 10;
            this.txt_port.Name = "txt_port";
            this.txt_port.Size = new System.Drawing.Size(53, 19);
            this.txt_port.TabIndex = 27;
            // 
            // lbl_user_id
            // 
            this.lbl_user_id.AutoSize = true;
            this.lbl_user_id.Location = new System.Drawing.Point(17, 120);
            this.lbl_user_id.Name = "lbl_user_id";
            this.lbl_user_id.Size = new System.Drawing.Size(111, 12);
            this.lbl_user_id.TabIndex = 20;
            this.lbl_user_id.Text = "ユーザーID　（認証ID）";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.btn_trace_log);
            this.groupBox2.Controls.Add(this.btn_pjsua_log);
            this.groupBox2.Controls.Add(this.txt_mac_addr);
            this.groupBox2.Controls.Add(this.label62);
            this.groupBox2.Controls.Add(this.txt_kadou_jyoutai);
            this.groupBox2.Controls.Add(this.label59);
            this.groupBox2.Controls.Add(this.btn_system_log);
            this.groupBox2.Controls.Add(this.btn_data_log);
            this.groupBox2.Controls.Add(this.label58);
            this.groupBox2.Controls.Add(this.txt_client_count);
            this.groupBox2.Controls.Add(this.label57);
            this.groupBox2.Controls.Add(this.txt_cti_svr_addr);
            this.groupBox2.Controls.Add(this.label56);
            this.groupBox2.Controls.Add(this.label55);
            this.groupBox2.Controls.Add(this.txt_cti_port);
            this.groupBox2.Location = new System.Drawing.Point(250, 18);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(250, 355);
            this.groupBox2.TabIndex = 31;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "ＣＴＩサーバー機能";
            // 
            // btn_trace_log
            // 
            this.btn_trace_log.Location = new System.Drawing.Point(130, 321);
            this.btn_trace_log.Name = "btn_trace_log";
            this.btn_trace_log.Size = new System.Drawing.Size(81, 23);
            this.btn_trace_log.TabIndex = 16;
            this.btn_trace_log.Text = "トレースログ";
            this.btn_trace_log.UseVisualStyleBackColor = true;
            this.btn_trace_log.Click += new System.EventHandler(this.btn_trace_log_Click);
            // 
            // btn_pjsua_log
            // 
            this.btn_pjsua_log.Location = new System.Drawing.Point(40, 321);
            this.btn_pjsua_log.Name = "btn_pjsua_log";
            this.btn_pjsua_log.Size = new System.Drawing.Size(81, 23);
            this.btn_pjsua_log.TabIndex = 15;
            this.btn_pjsua_log.Text = "PJSUAログ";
            this.btn_pjsua_log.UseVisualStyleBackColor = true;
            this.btn_pjsua_log.Click += new System.EventHandler(this.btn_pjsua_log_Click);
            // 
            // txt_mac_addr
            // 
            this.txt_mac_addr.Location = new System.Drawing.Point(40, 97);
            this.txt_mac_addr.MaxLength = 30;
            this.txt_mac_addr.Name = "txt_mac_addr";
            this.txt_mac_addr.ReadOnly = true;
            this.txt_mac_addr.Size = new System.Drawing.Size(100, 19);
            this.txt_mac_addr.TabIndex = 3;
            // 
            // label62
            // 
            this.label62.AutoSize = true;
            this.label62.Location = new System.Drawing.Point(24, 82);
            this.label62.Name = "label62";
            this.label62.Size = new System.Drawing.Size(66, 12);
            this.label62.TabIndex = 2;
            this.label62.Text = "MACアドレス";
            // 
            // txt_kadou_jyoutai
            // 
            this.txt_kadou_jyoutai.BackColor = System.Drawing.SystemColors.Window;
            this.txt_kadou_jyoutai.Location = new System.Drawing.Point(40, 201);
            this.txt_kadou_jyoutai.MaxLength = 30;
            this.txt_kadou_jyoutai.Name = "txt_kadou_jyoutai";
            this.txt_kadou_jyoutai.ReadOnly = true;
            this.txt_kadou_jyoutai.Size = new System.Drawing.Size(53, 19);
            this.txt_kadou_jyoutai.TabIndex = 7;
            this.txt_kadou_jyoutai.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label59
            // 
            this.label59.AutoSize = true;
            this.label59.Location = new System.Drawing.Point(24, 186);
            this.label59.Name = "label59";
            this.label59.Size = new System.Drawing.Size(63, 12);
            this.label59.TabIndex = 6;
            this.label59.Text = "現在の状態";
            // 
            // btn_system_log
            // 
            this.btn_system_log.Location = new System.Drawing.Point(130, 297);
            this.btn_system_log.Name = "btn_system_log";
            this.btn_system_log.Size = new System.Drawing.Size(81, 23);
            this.btn_system_log.TabIndex = 12;
            this.btn_system_log.Text = "システムログ";
            this.btn_system_log.UseVisualStyleBackColor = true;
            this.btn_system_log.Click += new System.EventHandler(this.btn_system_log_Click);
            // 
            // btn_data_log
            // 
            this.btn_data_log.Location = new System.Drawing.Point(40, 297);
            this.btn_data_log.Name = "btn_data_log";
            this.btn_data_log.Size = new System.Drawing.Size(81, 23);
            this.btn_data_log.TabIndex = 11;
            this.btn_data_log.Text = "データログ";
            this.btn_data_log.UseVisualStyleBackColor = true;
            this.btn_data_log.Click += new System.EventHandler(this.btn_data_log_Click);
            // 
            // label58
            // 
            this.label58.AutoSize = true;
            this.label58.Location = new System.Drawing.Point(99, 257);
            this.label58.Name = "label58";
            this.label58.Size = new System.Drawing.Size(17, 12);
            this.label58.TabIndex = 10;
            this.label58.Text = "台";
            // 
            // txt_client_count
            // 
            this.txt_client_count.Location = new System.Drawing.Point(40, 253);
            this.txt_client_count.MaxLength = 30;
            this.txt_client_count.Name = "txt_client_count";
            this.txt_client_count.ReadOnly = true;
            this.txt_client_count.Size = new System.Drawing.Size(53, 19);
            this.txt_client_count.TabIndex = 9;
            // 
            // label57
            // 
            this.label57.AutoSize = true;
            this.label57.Location = new System.Drawing.Point(24, 238);
            this.label57.Name = "label57";
            this.label57.Size = new System.Drawing.Size(138, 12);
            this.label57.TabIndex = 8;
            this.label57.Text = "現在接続中のクライアント数";
            // 
            // txt_cti_svr_addr
            // 
            this.txt_cti_svr_addr.Location = new System.Drawing.Point(40, 45);
            this.txt_cti_svr_addr.MaxLength = 30;
            this.txt_cti_svr_addr.Name = "txt_cti_svr_addr";
            this.txt_cti_svr_addr.ReadOnly = true;
            this.txt_cti_svr_addr.Size = new System.Drawing.Size(100, 19);
            this.txt_cti_svr_addr.TabIndex = 1;
            // 
            // label56
            // 
            this.label56.AutoSize = true;
            this.label56.Location = new System.Drawing.Point(24, 30);
            this.label56.Name = "label56";
            this.label56.Size = new System.Drawing.Size(51, 12);
            this.label56.TabIndex = 0;
            this.label56.Text = "IPアドレス";
            // 
            // label55
            // 
            this.label55.AutoSize = true;
            this.label55.Location = new System.Drawing.Point(24, 134);
            this.label55.Name = "label55";
            this.label55.Size = new System.Drawing.Size(107, 12);
            this.label55.TabIndex = 4;
            this.label55.Text = "Listenするポート番号";
            // 
            // txt_cti_port
            // 
            this.txt_cti_port.Location = new System.Drawing.Point(40, 149);
            this.txt_cti_port.MaxLength = 10;
            this.txt_cti_port.Name = "txt_cti_port";
            this.txt_cti_port.Size = new System.Drawing.Size(53, 19);
            this.txt_cti_port.TabIndex = 5;
            // 
            // pan_popup
            // 
            this.pan_popup.BackColor = System.Drawing.SystemColors.Window;
            this.pan_popup.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pan_popup.Controls.Add(this.groupBox4);
            this.pan_popup.Controls.Add(this.groupBox3);
            this.pan_popup.Controls.Add(this.grp_mini_color);
            this.pan_popup.Controls.Add(this.grp_disp_posi2);
            this.pan_popup.Controls.Add(this.grp_disp_posi1);
            this.pan_popup.Location = new System.Drawing.Point(217, 12);
            this.pan_popup.Name = "pan_popup";
            this.pan_popup.Size = new System.Drawing.Size(521, 394);
            this.pan_popup.TabIndex = 32;
            this.pan_popup.Visible = false;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.label37);
            this.groupBox4.Controls.Add(this.label60);
            this.groupBox4.Controls.Add(this.trb_toumeido);
            this.groupBox4.Location = new System.Drawing.Point(287, 173);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(213, 78);
            this.groupBox4.TabIndex = 8;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "ミニサイズ表示の透明度レベル";
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Location = new System.Drawing.Point(161, 57);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(17, 12);
            this.label37.TabIndex = 2;
            this.label37.Text = "10";
            // 
            // label60
            // 
            this.label60.AutoSize = true;
            this.label60.Location = new System.Drawing.Point(39, 57);
            this.label60.Name = "label60";
            this.label60.Size = new System.Drawing.Size(11, 12);
            this.label60.TabIndex = 1;
            this.label60.Text = "1";
            // 
            // trb_toumeido
            // 
            this.trb_toumeido.Location = new System.Drawing.Point(31, 22);
            this.trb_toumeido.Minimum = 1;
            this.trb_toumeido.Name = "trb_toumeido";
            this.trb_toumeido.Size = new System.Drawing.Size(151, 45);
            this.trb_toumeido.TabIndex = 0;
            this.trb_toumeido.Value = 1;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.panel1);
            this.groupBox3.Controls.Add(this.rbtn_toast);
            this.groupBox3.Controls.Add(this.chk_no_disp_on_fax);
            this.groupBox3.Controls.Add(this.rbtn_normal_size);
            this.groupBox3.Controls.Add(this.rbtn_mini_size);
            this.groupBox3.Controls.Add(this.rbtn_no_disp);
            this.groupBox3.Location = new System.Drawing.Point(17, 19);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(250, 358);
            this.groupBox3.TabIndex = 5;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "表示方法";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btn_toast_customize);
            this.panel1.Controls.Add(this.rbtn_toast_customize);
            this.panel1.Controls.Add(this.rbtn_toast_kitei);
            this.panel1.Controls.Add(this.txt_toast_title);
            this.panel1.Location = new System.Drawing.Point(17, 120);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(227, 117);
            this.panel1.TabIndex = 3;
            // 
            // btn_toast_customize
            // 
            this.btn_toast_customize.Location = new System.Drawing.Point(42, 83);
            this.btn_toast_customize.Name = "btn_toast_customize";
            this.btn_toast_customize.Size = new System.Drawing.Size(174, 23);
            this.btn_toast_customize.TabIndex = 7;
            this.btn_toast_customize.Text = "通知の定義をカスタマイズする";
            this.btn_toast_customize.UseVisualStyleBackColor = true;
            this.btn_toast_customize.Click += new System.EventHandler(this.btn_toast_customize_Click);
            // 
            // rbtn_toast_customize
            // 
            this.rbtn_toast_customize.AutoSize = true;
            this.rbtn_toast_customize.Location = new System.Drawing.Point(18, 61);
            this.rbtn_toast_customize.Name = "rbtn_toast_customize";
            this.rbtn_toast_customize.Size = new System.Drawing.Size(201, 16);
            this.rbtn_toast_customize.TabIndex = 6;
            this.rbtn_toast_customize.TabStop = true;
            this.rbtn_toast_customize.Text = "カスタマイズしたメッセージを通知をする";
            this.rbtn_toast_customize.UseVisualStyleBackColor = true;
            this.rbtn_toast_customize.CheckedChanged += new System.EventHandler(this.rbtn_toast_customize_CheckedChanged);
            // 
            // rbtn_toast_kitei
            // 
            this.rbtn_toast_kitei.AutoSize = true;
            this.rbtn_toast_kitei.Location = new System.Drawing.Point(18, 3);
            this.rbtn_toast_kitei.Name = "rbtn_toast_kitei";
            this.rbtn_toast_kitei.Size = new System.Drawing.Size(154, 16);
            this.rbtn_toast_kitei.TabIndex = 4;
            this.rbtn_toast_kitei.TabStop = true;
            this.rbtn_toast_kitei.Text = "既定のメッセージを通知する";
            this.rbtn_toast_kitei.UseVisualStyleBackColor = true;
            this.rbtn_toast_kitei.CheckedChanged += new System.EventHandler(this.rbtn_toast_kitei_CheckedChanged);
            // 
            // txt_toast_title
            // 
            this.txt_toast_title.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.txt_toast_title.Location = new System.Drawing.Point(42, 25);
            this.txt_toast_title.MaxLength = 255;
            this.txt_toast_title.Name = "txt_toast_title";
            this.txt_toast_title.Size = new System.Drawing.Size(174, 19);
            this.txt_toast_title.TabIndex = 5;
            // 
            // rbtn_toast
            // 
            this.rbtn_toast.AutoSize = true;
            this.rbtn_toast.Location = new System.Drawing.Point(17, 94);
            this.rbtn_toast.Name = "rbtn_toast";
            this.rbtn_toast.Size = new System.Drawing.Size(210, 16);
            this.rbtn_toast.TabIndex = 2;
            this.rbtn_toast.Text = "トースト通知（バルーン通知）で表示する";
            this.rbtn_toast.UseVisualStyleBackColor = true;
            this.rbtn_toast.CheckedChanged += new System.EventHandler(this.rbtn_toast_CheckedChanged);
            // 
            // chk_no_disp_on_fax
            // 
            this.chk_no_disp_on_fax.AutoSize = true;
            this.chk_no_disp_on_fax.BackColor = System.Drawing.Color.Transparent;
            this.chk_no_disp_on_fax.ForeColor = System.Drawing.SystemColors.ControlText;
            this.chk_no_disp_on_fax.Location = new System.Drawing.Point(17, 317);
            this.chk_no_disp_on_fax.Name = "chk_no_disp_on_fax";
            this.chk_no_disp_on_fax.Size = new System.Drawing.Size(131, 16);
            this.chk_no_disp_on_fax.TabIndex = 9;
            this.chk_no_disp_on_fax.Text = "FAXの時は表示しない";
            this.chk_no_disp_on_fax.UseVisualStyleBackColor = false;
            // 
            // rbtn_normal_size
            // 
            this.rbtn_normal_size.AutoSize = true;
            this.rbtn_normal_size.Location = new System.Drawing.Point(17, 20);
            this.rbtn_normal_size.Name = "rbtn_normal_size";
            this.rbtn_normal_size.Size = new System.Drawing.Size(213, 16);
            this.rbtn_normal_size.TabIndex = 0;
            this.rbtn_normal_size.Text = "通常サイズのポップアップ画面を表示する";
            this.rbtn_normal_size.UseVisualStyleBackColor = true;
            // 
            // rbtn_mini_size
            // 
            this.rbtn_mini_size.AutoSize = true;
            this.rbtn_mini_size.Location = new System.Drawing.Point(17, 57);
            this.rbtn_mini_size.Name = "rbtn_mini_size";
            this.rbtn_mini_size.Size = new System.Drawing.Size(205, 16);
            this.rbtn_mini_size.TabIndex = 1;
            this.rbtn_mini_size.Text = "ミニサイズのポップアップ画面を表示する";
            this.rbtn_mini_size.UseVisualStyleBackColor = true;
            // 
            // rbtn_no_disp
            // 
            this.rbtn_no_disp.AutoSize = true;
            this.rbtn_no_disp.Location = new System.Drawing.Point(17, 267);
            this.rbtn_no_disp.Name = "rbtn_no_disp";
            this.rbtn_no_disp.Size = new System.Drawing.Size(76, 16);
            this.rbtn_no_disp.TabIndex = 8;
            this.rbtn_no_disp.Text = "表示しない";
            this.rbtn_no_disp.UseVisualStyleBackColor = true;
            // 
            // grp_mini_color
            // 
            this.grp_mini_color.Controls.Add(this.btn_foreColor);
            this.grp_mini_color.Controls.Add(this.btn_sampleColor);
            this.grp_mini_color.Controls.Add(this.txt_foreColor);
            this.grp_mini_color.Controls.Add(this.txt_backColor);
            this.grp_mini_color.Controls.Add(this.btn_backColor);
            this.grp_mini_color.Location = new System.Drawing.Point(287, 257);
            this.grp_mini_color.Name = "grp_mini_color";
            this.grp_mini_color.Size = new System.Drawing.Size(213, 120);
            this.grp_mini_color.TabIndex = 9;
            this.grp_mini_color.TabStop = false;
            this.grp_mini_color.Text = "ミニサイズの表示色";
            // 
            // btn_foreColor
            // 
            this.btn_foreColor.Location = new System.Drawing.Point(15, 25);
            this.btn_foreColor.Name = "btn_foreColor";
            this.btn_foreColor.Size = new System.Drawing.Size(75, 23);
            this.btn_foreColor.TabIndex = 0;
            this.btn_foreColor.Text = "BOX色選択";
            this.btn_foreColor.UseVisualStyleBackColor = true;
            this.btn_foreColor.Click += new System.EventHandler(this.btn_foreColor_Click);
            // 
            // btn_sampleColor
            // 
            this.btn_sampleColor.Location = new System.Drawing.Point(124, 84);
            this.btn_sampleColor.Name = "btn_sampleColor";
            this.btn_sampleColor.Size = new System.Drawing.Size(75, 23);
            this.btn_sampleColor.TabIndex = 4;
            this.btn_sampleColor.Text = "サンプル表示";
            this.btn_sampleColor.UseVisualStyleBackColor = true;
            this.btn_sampleColor.Click += new System.EventHandler(this.btn_sampleColor_Click);
            // 
            // txt_foreColor
            // 
            this.txt_foreColor.BackColor = System.Drawing.Color.LemonChiffon;
            this.txt_foreColor.Location = new System.Drawing.Point(96, 27);
            this.txt_foreColor.Name = "txt_foreColor";
            this.txt_foreColor.ReadOnly = true;
            this.txt_foreColor.Size = new System.Drawing.Size(36, 19);
            this.txt_foreColor.TabIndex = 1;
            this.txt_foreColor.TabStop = false;
            // 
            // txt_backColor
            // 
            this.txt_backColor.BackColor = System.Drawing.Color.LightSkyBlue;
            this.txt_backColor.Location = new System.Drawing.Point(96, 56);
            this.txt_backColor.Name = "txt_backColor";
            this.txt_backColor.ReadOnly = true;
            this.txt_backColor.Size = new System.Drawing.Size(36, 19);
            this.txt_backColor.TabIndex = 3;
            this.txt_backColor.TabStop = false;
            // 
            // btn_backColor
            // 
            this.btn_backColor.Location = new System.Drawing.Point(15, 54);
            this.btn_backColor.Name = "btn_backColor";
            this.btn_backColor.Size = new System.Drawing.Size(75, 23);
            this.btn_backColor.TabIndex = 2;
            this.btn_backColor.Text = "背景色選択";
            this.btn_backColor.UseVisualStyleBackColor = true;
            this.btn_backColor.Click += new System.EventHandler(this.btn_backColor_Click);
            // 
            // grp_disp_posi2
            // 
            this.grp_disp_posi2.Controls.Add(this.rbtn_mini_CB);
            this.grp_disp_posi2.Controls.Add(this.rbtn_mini_LB);
            this.grp_disp_posi2.Controls.Add(this.rbtn_mini_LT);
            this.grp_disp_posi2.Controls.Add(this.rbtn_mini_RT);
            this.grp_disp_posi2.Controls.Add(this.rbtn_mini_RB);
            this.grp_disp_posi2.Controls.Add(this.rbtn_mini_CT);
            this.grp_disp_posi2.Location = new System.Drawing.Point(287, 95);
            this.grp_disp_posi2.Name = "grp_disp_posi2";
            this.grp_disp_posi2.Size = new System.Drawing.Size(213, 72);
            this.grp_disp_posi2.TabIndex = 7;
            this.grp_disp_posi2.TabStop = false;
            this.grp_disp_posi2.Text = "ミニサイズの表示位置";
            // 
            // rbtn_mini_CB
            // 
            this.rbtn_mini_CB.AutoSize = true;
            this.rbtn_mini_CB.Location = new System.Drawing.Point(82, 42);
            this.rbtn_mini_CB.Name = "rbtn_mini_CB";
            this.rbtn_mini_CB.Size = new System.Drawing.Size(59, 16);
            this.rbtn_mini_CB.TabIndex = 7;
            this.rbtn_mini_CB.Text = "中央下";
            this.rbtn_mini_CB.UseVisualStyleBackColor = true;
            // 
            // rbtn_mini_LB
            // 
            this.rbtn_mini_LB.AutoSize = true;
            this.rbtn_mini_LB.Location = new System.Drawing.Point(17, 42);
            this.rbtn_mini_LB.Name = "rbtn_mini_LB";
            this.rbtn_mini_LB.Size = new System.Drawing.Size(47, 16);
            this.rbtn_mini_LB.TabIndex = 5;
            this.rbtn_mini_LB.Text = "左下";
            this.rbtn_mini_LB.UseVisualStyleBackColor = true;
            // 
            // rbtn_mini_LT
            // 
            this.rbtn_mini_LT.AutoSize = true;
            this.rbtn_mini_LT.Location = new System.Drawing.Point(17, 20);
            this.rbtn_mini_LT.Name = "rbtn_mini_LT";
            this.rbtn_mini_LT.Size = new System.Drawing.Size(47, 16);
            this.rbtn_mini_LT.TabIndex = 4;
            this.rbtn_mini_LT.Text = "左上";
            this.rbtn_mini_LT.UseVisualStyleBackColor = true;
            // 
            // rbtn_mini_RT
            // 
            this.rbtn_mini_RT.AutoSize = true;
            this.rbtn_mini_RT.Location = new System.Drawing.Point(152, 20);
            this.rbtn_mini_RT.Name = "rbtn_mini_RT";
            this.rbtn_mini_RT.Size = new System.Drawing.Size(47, 16);
            this.rbtn_mini_RT.TabIndex = 8;
            this.rbtn_mini_RT.Text = "右上";
            this.rbtn_mini_RT.UseVisualStyleBackColor = true;
            // 
            // rbtn_mini_RB
            // 
            this.rbtn_mini_RB.AutoSize = true;
            this.rbtn_mini_RB.Location = new System.Drawing.Point(152, 42);
            this.rbtn_mini_RB.Name = "rbtn_mini_RB";
            this.rbtn_mini_RB.Size = new System.Drawing.Size(47, 16);
            this.rbtn_mini_RB.TabIndex = 9;
            this.rbtn_mini_RB.Text = "右下";
            this.rbtn_mini_RB.UseVisualStyleBackColor = true;
            // 
            // rbtn_mini_CT
            // 
            this.rbtn_mini_CT.AutoSize = true;
            this.rbtn_mini_CT.Location = new System.Drawing.Point(82, 20);
            this.rbtn_mini_CT.Name = "rbtn_mini_CT";
            this.rbtn_mini_CT.Size = new System.Drawing.Size(59, 16);
            this.rbtn_mini_CT.TabIndex = 6;
            this.rbtn_mini_CT.Text = "中央上";
            this.rbtn_mini_CT.UseVisualStyleBackColor = true;
            // 
            // grp_disp_posi1
            // 
            this.grp_disp_posi1.Controls.Add(this.rbtn_normal_LB);
            this.grp_disp_posi1.Controls.Add(this.rbtn_normal_LT);
            this.grp_disp_posi1.Controls.Add(this.rbtn_normal_RT);
            this.grp_disp_posi1.Controls.Add(this.rbtn_normal_RB);
            this.grp_disp_posi1.Controls.Add(this.rbtn_normal_C);
            this.grp_disp_posi1.Location = new System.Drawing.Point(287, 19);
            this.grp_disp_posi1.Name = "grp_disp_posi1";
            this.grp_disp_posi1.Size = new System.Drawing.Size(213, 70);
            this.grp_disp_posi1.TabIndex = 6;
            this.grp_disp_posi1.TabStop = false;
            this.grp_disp_posi1.Text = "通常サイズの表示位置";
            // 
            // rbtn_normal_LB
            // 
            this.rbtn_normal_LB.AutoSize = true;
            this.rbtn_normal_LB.Location = new System.Drawing.Point(17, 42);
            this.rbtn_normal_LB.Name = "rbtn_normal_LB";
            this.rbtn_normal_LB.Size = new System.Drawing.Size(47, 16);
            this.rbtn_normal_LB.TabIndex = 4;
            this.rbtn_normal_LB.Text = "左下";
            this.rbtn_normal_LB.UseVisualStyleBackColor = true;
            // 
            // rbtn_normal_LT
            // 
            this.rbtn_normal_LT.AutoSize = true;
            this.rbtn_normal_LT.Location = new System.Drawing.Point(17, 20);
            this.rbtn_normal_LT.Name = "rbtn_normal_LT";
            this.rbtn_normal_LT.Size = new System.Drawing.Size(47, 16);
            this.rbtn_normal_LT.TabIndex = 3;
            this.rbtn_normal_LT.Text = "左上";
            this.rbtn_normal_LT.UseVisualStyleBackColor = true;
            // 
            // rbtn_normal_RT
            // 
            this.rbtn_normal_RT.AutoSize = true;
            this.rbtn_normal_RT.Location = new System.Drawing.Point(152, 20);
            this.rbtn_normal_RT.Name = "rbtn_normal_RT";
            this.rbtn_normal_RT.Size = new System.Drawing.Size(47, 16);
            this.rbtn_normal_RT.TabIndex = 6;
            this.rbtn_normal_RT.Text = "右上";
            this.rbtn_normal_RT.UseVisualStyleBackColor = true;
            // 
            // rbtn_normal_RB
            // 
            this.rbtn_normal_RB.AutoSize = true;
            this.rbtn_normal_RB.Location = new System.Drawing.Point(152, 42);
            this.rbtn_normal_RB.Name = "rbtn_normal_RB";
            this.rbtn_normal_RB.Size = new System.Drawing.Size(47, 16);
            this.rbtn_normal_RB.TabIndex = 7;
            this.rbtn_normal_RB.Text = "右下";
            this.rbtn_normal_RB.UseVisualStyleBackColor = true;
            // 
            // rbtn_normal_C
            // 
            this.rbtn_normal_C.AutoSize = true;
            this.rbtn_normal_C.Location = new System.Drawing.Point(82, 31);
            this.rbtn_normal_C.Name = "rbtn_normal_C";
            this.rbtn_normal_C.Size = new System.Drawing.Size(47, 16);
            this.rbtn_normal_C.TabIndex = 5;
            this.rbtn_normal_C.Text = "中央";
            this.rbtn_normal_C.UseVisualStyleBackColor = true;
            // 
            // pan_tyakushin_tsuchi
            // 
            this.pan_tyakushin_tsuchi.BackColor = System.Drawing.SystemColors.Window;
            this.pan_tyakushin_tsuchi.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pan_tyakushin_tsuchi.Controls.Add(this.pan_onsei);
            this.pan_tyakushin_tsuchi.Controls.Add(this.pan_oto);
            this.pan_tyakushin_tsuchi.Controls.Add(this.rbtn_none);
            this.pan_tyakushin_tsuchi.Controls.Add(this.rbtn_oto);
            this.pan_tyakushin_tsuchi.Controls.Add(this.rbtn_onsei);
            this.pan_tyakushin_tsuchi.Location = new System.Drawing.Point(217, 12);
            this.pan_tyakushin_tsuchi.Name = "pan_tyakushin_tsuchi";
            this.pan_tyakushin_tsuchi.Size = new System.Drawing.Size(521, 394);
            this.pan_tyakushin_tsuchi.TabIndex = 33;
            // 
            // pan_onsei
            // 
            this.pan_onsei.Controls.Add(this.label15);
            this.pan_onsei.Controls.Add(this.label16);
            this.InitializeComponentPart2();
            this.InitializeComponentPart3();
            this.InitializeComponentPart4();
        }
    }
}
