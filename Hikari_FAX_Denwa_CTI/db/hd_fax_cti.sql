-- =============================================================================
-- hd_fax_cti.sdf  内部データベースの雛形（DBバージョン FAX1.0）
--
-- ビルド時に sqlite3 でこのスクリプトを流し、出力フォルダに hd_fax_cti.sdf を作る
-- （SQL Server Compact の代わりに SQLite のファイルを使う。stubs/SqlServerCe 参照）。
-- 初回起動時に Main.db_upgrade() が FAX1.0 → FAX1.8 へ更新する。そのため、
-- db_upgrade() が追加する列・表はここには入れない：
--   setting の 52 列（自動応答 5 列、LINE 通知 15 列、メールアカウント２・３の 32 列）、
--   m_kokyaku.email2、tyakushin_rireki.id、
--   M_SOUSHIN_BUNSHO_LINE、M_SOUSHIN_BUNSHO_FAX_LINE、mail2_rireki、mail3_rireki。
-- 文字列の列は SQL CE と同じく大文字小文字を区別しない比較（COLLATE NOCASE）。
-- rowversion の列は stubs/SqlServerCe が CREATE TABLE で作るものと同じ形
-- （挿入時 randomblob(8)、更新のたびにトリガーで新しい値）。
-- =============================================================================

-- DBバージョン（ID = '01' の 1 行）
CREATE TABLE M_DB_VER (
    ID       nvarchar(2) COLLATE NOCASE   NOT NULL,
    VERSION  nvarchar(20) COLLATE NOCASE  NULL,
    CONSTRAINT pk_M_DB_VER PRIMARY KEY (ID)
);

-- 設定（id = '01' の 1 行）
CREATE TABLE setting (
    id                       nvarchar(2) COLLATE NOCASE    NOT NULL,
    sip_svr_addr             nvarchar(100) COLLATE NOCASE  NULL,
    cmb_dijest_ninsyou       nvarchar(10) COLLATE NOCASE   NULL,
    user_id                  nvarchar(50) COLLATE NOCASE   NULL,
    passwd                   nvarchar(50) COLLATE NOCASE   NULL,
    inner_number             nvarchar(10) COLLATE NOCASE   NULL,    -- db_upgrade で nvarchar(20) に広げる
    port                     nvarchar(10) COLLATE NOCASE   NULL,
    top_most                 nvarchar(3) COLLATE NOCASE    NULL,
    disp_timer               nvarchar(10) COLLATE NOCASE   NULL,
    pc_name                  nvarchar(255) COLLATE NOCASE  NULL,
    ip_addr                  nvarchar(64) COLLATE NOCASE   NULL,
    gw_addr                  nvarchar(64) COLLATE NOCASE   NULL,
    mac_addr                 nvarchar(30) COLLATE NOCASE   NULL,
    listen_port              nvarchar(10) COLLATE NOCASE   NULL,
    popup_disp               nvarchar(1) COLLATE NOCASE    NULL,
    disp_posi_normal         nvarchar(1) COLLATE NOCASE    NULL,
    disp_poji_mini           nvarchar(1) COLLATE NOCASE    NULL,
    popupMini_box_argb       nvarchar(20) COLLATE NOCASE   NULL,
    popupMini_back_argb      nvarchar(20) COLLATE NOCASE   NULL,
    trb_toumeido             int                           NULL,
    chk_no_disp_on_fax       nvarchar(1) COLLATE NOCASE    NULL,
    Toast_Title              nvarchar(255) COLLATE NOCASE  NULL,
    Toast_tuuchi             nvarchar(1) COLLATE NOCASE    NULL,
    tyakushin_dousa          nvarchar(1) COLLATE NOCASE    NULL,
    tou_mess                 nvarchar(255) COLLATE NOCASE  NULL,
    mitou_mess1              nvarchar(255) COLLATE NOCASE  NULL,
    mitou_mess2              nvarchar(255) COLLATE NOCASE  NULL,
    wav_file                 nvarchar(255) COLLATE NOCASE  NULL,
    tou_saisei_kaisu         int                           NULL,
    mitou_saisei_kaisu       int                           NULL,
    USER_NM                  nvarchar(40) COLLATE NOCASE   NULL,
    Mail                     nvarchar(60) COLLATE NOCASE   NULL,
    AccountKbn               nvarchar(1) COLLATE NOCASE    NULL,
    RecvSvr_Addr             nvarchar(60) COLLATE NOCASE   NULL,
    RecvSvr_Port             nvarchar(10) COLLATE NOCASE   NULL,
    SendSvr_Addr             nvarchar(60) COLLATE NOCASE   NULL,
    SendSvr_Port             nvarchar(10) COLLATE NOCASE   NULL,
    RecvSvr_SSL              nvarchar(1) COLLATE NOCASE    NULL,
    SendSvr_SSL              nvarchar(1) COLLATE NOCASE    NULL,
    SMTP_Auth_Houshiki       nvarchar(50) COLLATE NOCASE   NULL,
    AccountNM                nvarchar(40) COLLATE NOCASE   NULL,
    MPasswd                  nvarchar(20) COLLATE NOCASE   NULL,
    SMTP_Auth                nvarchar(1) COLLATE NOCASE    NULL,
    IMAP4_AccountNM          nvarchar(40) COLLATE NOCASE   NULL,
    RecvPoring               smallint                      NULL,
    RecvPoringFlag           nvarchar(1) COLLATE NOCASE    NULL,
    Tsuuchi1                 nvarchar(1) COLLATE NOCASE    NULL,
    Tsuuchi2                 nvarchar(1) COLLATE NOCASE    NULL,
    Tsuuchi3                 nvarchar(1) COLLATE NOCASE    NULL,
    Tsuuchi_Maddr_1          nvarchar(60) COLLATE NOCASE   NULL,
    Tsuuchi_Maddr_2          nvarchar(60) COLLATE NOCASE   NULL,
    Tsuuchi_Maddr_3          nvarchar(60) COLLATE NOCASE   NULL,
    MojiCode1                nvarchar(50) COLLATE NOCASE   NULL,
    MojiCode2                nvarchar(50) COLLATE NOCASE   NULL,
    MojiCode3                nvarchar(50) COLLATE NOCASE   NULL,
    Syurui1                  nvarchar(20) COLLATE NOCASE   NULL,
    Syurui2                  nvarchar(20) COLLATE NOCASE   NULL,
    Syurui3                  nvarchar(20) COLLATE NOCASE   NULL,
    Mail_Title               nvarchar(255) COLLATE NOCASE  NULL,
    Mail_Title_FAX           nvarchar(255) COLLATE NOCASE  NULL,
    Oshirase                 nvarchar(1) COLLATE NOCASE    NULL,
    Oshirase_FAX             nvarchar(1) COLLATE NOCASE    NULL,
    chk_fax_tenpu            nvarchar(1) COLLATE NOCASE    NULL,
    chk_mail_tsuuchi_houhou  nvarchar(1) COLLATE NOCASE    NULL,
    chk_web_1                nvarchar(1) COLLATE NOCASE    NULL,
    chk_web_2                nvarchar(1) COLLATE NOCASE    NULL,
    chk_web_3                nvarchar(1) COLLATE NOCASE    NULL,
    chk_web_4                nvarchar(1) COLLATE NOCASE    NULL,
    chk_web_5                nvarchar(1) COLLATE NOCASE    NULL,
    site_1                   nvarchar(100) COLLATE NOCASE  NULL,
    site_2                   nvarchar(100) COLLATE NOCASE  NULL,
    site_3                   nvarchar(100) COLLATE NOCASE  NULL,
    site_4                   nvarchar(100) COLLATE NOCASE  NULL,
    site_5                   nvarchar(100) COLLATE NOCASE  NULL,
    url_str_1                nvarchar(255) COLLATE NOCASE  NULL,
    url_str_2                nvarchar(255) COLLATE NOCASE  NULL,
    url_str_3                nvarchar(255) COLLATE NOCASE  NULL,
    url_str_4                nvarchar(255) COLLATE NOCASE  NULL,
    url_str_5                nvarchar(255) COLLATE NOCASE  NULL,
    chk_mail_to_fax          nvarchar(1) COLLATE NOCASE    NULL,
    m2f_USER_NM              nvarchar(40) COLLATE NOCASE   NULL,
    m2f_Mail                 nvarchar(60) COLLATE NOCASE   NULL,
    m2f_AccountKbn           nvarchar(1) COLLATE NOCASE    NULL,
    m2f_RecvSvr_Addr         nvarchar(60) COLLATE NOCASE   NULL,
    m2f_RecvSvr_Port         nvarchar(10) COLLATE NOCASE   NULL,
    m2f_RecvSvr_SSL          nvarchar(1) COLLATE NOCASE    NULL,
    m2f_AccountNM            nvarchar(40) COLLATE NOCASE   NULL,
    m2f_MPasswd              nvarchar(20) COLLATE NOCASE   NULL,
    m2f_IMAP4_AccountNM      nvarchar(40) COLLATE NOCASE   NULL,
    m2f_RecvPoring           smallint                      NULL,
    m2f_RecvPoringFlag       nvarchar(1) COLLATE NOCASE    NULL,
    m2f_chk_delete_mail      nvarchar(1) COLLATE NOCASE    NULL,
    m2f_fax_uketsuke_sel     nvarchar(1) COLLATE NOCASE    NULL,
    m2f_txt_maddr1           nvarchar(60) COLLATE NOCASE   NULL,
    m2f_txt_maddr2           nvarchar(60) COLLATE NOCASE   NULL,
    m2f_txt_maddr3           nvarchar(60) COLLATE NOCASE   NULL,
    m2f_txt_maddr4           nvarchar(60) COLLATE NOCASE   NULL,
    m2f_txt_maddr5           nvarchar(60) COLLATE NOCASE   NULL,
    m2f_txt_maddr6           nvarchar(60) COLLATE NOCASE   NULL,
    m2f_txt_maddr7           nvarchar(60) COLLATE NOCASE   NULL,
    m2f_txt_maddr8           nvarchar(60) COLLATE NOCASE   NULL,
    m2f_txt_maddr9           nvarchar(60) COLLATE NOCASE   NULL,
    m2f_txt_maddr10          nvarchar(60) COLLATE NOCASE   NULL,
    m2f_chk_maddr1           nvarchar(1) COLLATE NOCASE    NULL,
    m2f_chk_maddr2           nvarchar(1) COLLATE NOCASE    NULL,
    m2f_chk_maddr3           nvarchar(1) COLLATE NOCASE    NULL,
    m2f_chk_maddr4           nvarchar(1) COLLATE NOCASE    NULL,
    m2f_chk_maddr5           nvarchar(1) COLLATE NOCASE    NULL,
    m2f_chk_maddr6           nvarchar(1) COLLATE NOCASE    NULL,
    m2f_chk_maddr7           nvarchar(1) COLLATE NOCASE    NULL,
    m2f_chk_maddr8           nvarchar(1) COLLATE NOCASE    NULL,
    m2f_chk_maddr9           nvarchar(1) COLLATE NOCASE    NULL,
    m2f_chk_maddr10          nvarchar(1) COLLATE NOCASE    NULL,
    m2f_Cmb_MojiCode         nvarchar(50) COLLATE NOCASE   NULL,
    client_access_flag       nvarchar(1) COLLATE NOCASE    NULL,
    chk_auto_douki           nvarchar(1) COLLATE NOCASE    NULL,
    cmb_douki_kokyaku        nvarchar(50) COLLATE NOCASE   NULL,
    cmb_douki_tyakushin      nvarchar(50) COLLATE NOCASE   NULL,
    cmb_douki_fax            nvarchar(50) COLLATE NOCASE   NULL,
    cmb_douki_settei         nvarchar(50) COLLATE NOCASE   NULL,
    chk_prog1                nvarchar(1) COLLATE NOCASE    NULL,
    cmb_prog_jikyoku1        nvarchar(50) COLLATE NOCASE   NULL,
    txt_prog_path1           nvarchar(255) COLLATE NOCASE  NULL,
    chk_brow1                nvarchar(1) COLLATE NOCASE    NULL,
    cmb_brow_jikyoku1        nvarchar(50) COLLATE NOCASE   NULL,
    txt_brow_url1            nvarchar(255) COLLATE NOCASE  NULL,
    CONSTRAINT pk_setting PRIMARY KEY (id)
);

-- 顧客マスタ
CREATE TABLE m_kokyaku (
    id              int                            NOT NULL,
    name            nvarchar(100) COLLATE NOCASE   NULL,
    name_kana       nvarchar(100) COLLATE NOCASE   NULL,
    s_date          datetime                       NULL,
    sex             nvarchar(10) COLLATE NOCASE    NULL,
    corp_name       nvarchar(100) COLLATE NOCASE   NULL,
    corp_name_kana  nvarchar(100) COLLATE NOCASE   NULL,
    busyo           nvarchar(100) COLLATE NOCASE   NULL,
    yakusyoku       nvarchar(100) COLLATE NOCASE   NULL,
    renrakusaki     nvarchar(100) COLLATE NOCASE   NULL,
    renraku_houhou  nvarchar(100) COLLATE NOCASE   NULL,
    biko            nvarchar(4000) COLLATE NOCASE  NULL,
    yubin_no        nvarchar(20) COLLATE NOCASE    NULL,
    jyusho1         nvarchar(255) COLLATE NOCASE   NULL,
    jyusho2         nvarchar(255) COLLATE NOCASE   NULL,
    tel1            nvarchar(50) COLLATE NOCASE    NULL,
    tel2            nvarchar(50) COLLATE NOCASE    NULL,
    tel3            nvarchar(50) COLLATE NOCASE    NULL,
    fax             nvarchar(50) COLLATE NOCASE    NULL,
    mobile          nvarchar(50) COLLATE NOCASE    NULL,
    ip_tel          nvarchar(50) COLLATE NOCASE    NULL,
    email           nvarchar(255) COLLATE NOCASE   NULL,
    url             nvarchar(255) COLLATE NOCASE   NULL,
    pict_file       nvarchar(255) COLLATE NOCASE   NULL,
    tegakimemo1     nvarchar(255) COLLATE NOCASE   NULL,
    tegakimemo2     nvarchar(255) COLLATE NOCASE   NULL,
    tegakimemo3     nvarchar(255) COLLATE NOCASE   NULL,
    gazoutemp1      nvarchar(255) COLLATE NOCASE   NULL,
    gazoutemp2      nvarchar(255) COLLATE NOCASE   NULL,
    gazoutemp3      nvarchar(255) COLLATE NOCASE   NULL,
    pdf1            nvarchar(255) COLLATE NOCASE   NULL,
    pdf2            nvarchar(255) COLLATE NOCASE   NULL,
    pdf3            nvarchar(255) COLLATE NOCASE   NULL,
    rowver          rowversion                     NOT NULL DEFAULT (randomblob(8)),
    rownum          varbinary(8)                   NULL,
    CONSTRAINT pk_m_kokyaku PRIMARY KEY (id)
);

CREATE TRIGGER [m_kokyaku_rowver_rowversion] AFTER UPDATE ON [m_kokyaku] FOR EACH ROW BEGIN UPDATE [m_kokyaku] SET [rowver] = randomblob(8) WHERE rowid = NEW.rowid; END;

-- 対応履歴
CREATE TABLE taiou_rireki (
    id        nvarchar(10) COLLATE NOCASE    NULL,
    taiou_bi  nvarchar(100) COLLATE NOCASE   NULL,
    kenmei    nvarchar(255) COLLATE NOCASE   NULL,
    naiyou    nvarchar(4000) COLLATE NOCASE  NULL,
    status    nvarchar(255) COLLATE NOCASE   NULL,
    rowver    rowversion                     NOT NULL DEFAULT (randomblob(8)),
    rownum    varbinary(8)                   NULL
);

CREATE TRIGGER [taiou_rireki_rowver_rowversion] AFTER UPDATE ON [taiou_rireki] FOR EACH ROW BEGIN UPDATE [taiou_rireki] SET [rowver] = randomblob(8) WHERE rowid = NEW.rowid; END;

-- ステータスマスタ
CREATE TABLE m_status (
    id      int                           NOT NULL,
    status  nvarchar(255) COLLATE NOCASE  NULL,
    CONSTRAINT pk_m_status PRIMARY KEY (id)
);

-- 着信履歴
CREATE TABLE tyakushin_rireki (
    taiou_bi        nvarchar(100) COLLATE NOCASE  NULL,
    tel_no          nvarchar(50) COLLATE NOCASE   NULL,
    jikyoku_tel_no  nvarchar(50) COLLATE NOCASE   NULL,
    youto           nvarchar(255) COLLATE NOCASE  NULL
);

-- ＦＡＸ送受信履歴
CREATE TABLE fax_rireki (
    id                 nvarchar(10) COLLATE NOCASE   NOT NULL,
    fax_bi             nvarchar(100) COLLATE NOCASE  NOT NULL,
    kbn                nvarchar(1) COLLATE NOCASE    NULL,
    kenmei             nvarchar(255) COLLATE NOCASE  NULL,
    fax_id             nvarchar(100) COLLATE NOCASE  NULL,
    SX_FAX_No          nvarchar(100) COLLATE NOCASE  NULL,
    RX_FAX_No          nvarchar(100) COLLATE NOCASE  NULL,
    Pages              int                           NULL,
    Size               int                           NULL,
    DeviceName         nvarchar(255) COLLATE NOCASE  NULL,
    TransmissionStart  nvarchar(100) COLLATE NOCASE  NULL,
    TransmissionEnd    nvarchar(100) COLLATE NOCASE  NULL,
    CONSTRAINT pk_fax_rireki PRIMARY KEY (id, fax_bi)
);

-- メール履歴（アカウント１）
CREATE TABLE mail_rireki (
    id           nvarchar(10) COLLATE NOCASE   NOT NULL,
    mail_bi      nvarchar(100) COLLATE NOCASE  NOT NULL,
    kbn          nvarchar(1) COLLATE NOCASE    NULL,
    kenmei       nvarchar(100) COLLATE NOCASE  NULL,
    uid          nvarchar(100) COLLATE NOCASE  NULL,
    SX_MailAddr  nvarchar(60) COLLATE NOCASE   NULL,
    RX_MailAddr  nvarchar(60) COLLATE NOCASE   NULL,
    mail_box     nvarchar(100) COLLATE NOCASE  NULL,
    CONSTRAINT pk_mail_rireki PRIMARY KEY (id, mail_bi)
);

-- メールtoＦＡＸ履歴
CREATE TABLE m2f_rireki (
    m2f_bi             nvarchar(100) COLLATE NOCASE  NOT NULL,
    id                 nvarchar(10) COLLATE NOCASE   NULL,
    kbn                nvarchar(1) COLLATE NOCASE    NULL,
    kenmei             nvarchar(255) COLLATE NOCASE  NULL,
    uid                nvarchar(255) COLLATE NOCASE  NULL,
    SX_MailAddr        nvarchar(60) COLLATE NOCASE   NULL,
    RX_MailAddr        nvarchar(60) COLLATE NOCASE   NULL,
    mail_box           nvarchar(100) COLLATE NOCASE  NULL,
    fax_bi             nvarchar(100) COLLATE NOCASE  NULL,
    fax_kbn            nvarchar(1) COLLATE NOCASE    NULL,
    fax_kenmei         nvarchar(255) COLLATE NOCASE  NULL,
    fax_id             nvarchar(100) COLLATE NOCASE  NULL,
    SX_FAX_No          nvarchar(100) COLLATE NOCASE  NULL,
    SX_FAX_Name        nvarchar(100) COLLATE NOCASE  NULL,
    RX_FAX_No          nvarchar(100) COLLATE NOCASE  NULL,
    RX_FAX_Name        nvarchar(100) COLLATE NOCASE  NULL,
    doc_name           nvarchar(255) COLLATE NOCASE  NULL,
    Pages              int                           NULL,
    Size               int                           NULL,
    priority           nvarchar(10) COLLATE NOCASE   NULL,
    Device_ID          nvarchar(50) COLLATE NOCASE   NULL,
    TransmissionStart  nvarchar(100) COLLATE NOCASE  NULL,
    TransmissionEnd    nvarchar(100) COLLATE NOCASE  NULL,
    status             nvarchar(255) COLLATE NOCASE  NULL,
    ext_status         nvarchar(255) COLLATE NOCASE  NULL,
    ext_status_code    nvarchar(100) COLLATE NOCASE  NULL,
    CONSTRAINT pk_m2f_rireki PRIMARY KEY (m2f_bi)
);

-- メールtoＦＡＸ送信者情報
CREATE TABLE m2f_soushin_info (
    id             nvarchar(10) COLLATE NOCASE   NULL,
    name           nvarchar(100) COLLATE NOCASE  NULL,
    fax            nvarchar(50) COLLATE NOCASE   NULL,
    email          nvarchar(255) COLLATE NOCASE  NULL,
    corp_name      nvarchar(100) COLLATE NOCASE  NULL,
    busyo          nvarchar(100) COLLATE NOCASE  NULL,
    yakusyoku      nvarchar(100) COLLATE NOCASE  NULL,
    kinmusaki      nvarchar(255) COLLATE NOCASE  NULL,
    jyusyo         nvarchar(255) COLLATE NOCASE  NULL,
    tel_jitaku     nvarchar(50) COLLATE NOCASE   NULL,
    tel_kinmusaki  nvarchar(50) COLLATE NOCASE   NULL
);

-- 自局番号マスタ
CREATE TABLE m_gaisen (
    id           int                           NOT NULL,
    gaisen_tel   nvarchar(20) COLLATE NOCASE   NULL,
    daihyou_tel  nvarchar(20) COLLATE NOCASE   NULL,
    youto        nvarchar(255) COLLATE NOCASE  NULL,
    CONSTRAINT pk_m_gaisen PRIMARY KEY (id)
);

-- 接続許可クライアント
CREATE TABLE m_client_access (
    id        int                          NOT NULL,
    ip_addr   nvarchar(30) COLLATE NOCASE  NULL,
    mac_addr  nvarchar(30) COLLATE NOCASE  NULL,
    passwd    nvarchar(20) COLLATE NOCASE  NULL,
    CONSTRAINT pk_m_client_access PRIMARY KEY (id)
);

-- 送信文書設定（着信通知メール）
CREATE TABLE M_SOUSHIN_BUNSHO (
    BUNSHO_ID  nvarchar(2) COLLATE NOCASE     NOT NULL,
    Kenmei     nvarchar(4000) COLLATE NOCASE  NULL,
    Honbun     nvarchar(4000) COLLATE NOCASE  NULL,
    Ins_Date   datetime                       NULL,
    Upd_Date   datetime                       NULL,
    Send_Mode  nvarchar(1) COLLATE NOCASE     NULL,
    CONSTRAINT pk_M_SOUSHIN_BUNSHO PRIMARY KEY (BUNSHO_ID)
);

-- 送信文書設定（ＦＡＸ通知メール）
CREATE TABLE M_SOUSHIN_BUNSHO_FAX (
    BUNSHO_ID  nvarchar(2) COLLATE NOCASE     NOT NULL,
    Kenmei     nvarchar(4000) COLLATE NOCASE  NULL,
    Honbun     nvarchar(4000) COLLATE NOCASE  NULL,
    Ins_Date   datetime                       NULL,
    Upd_Date   datetime                       NULL,
    Send_Mode  nvarchar(1) COLLATE NOCASE     NULL,
    CONSTRAINT pk_M_SOUSHIN_BUNSHO_FAX PRIMARY KEY (BUNSHO_ID)
);

-- 送信文書設定（トースト通知）
CREATE TABLE M_SOUSHIN_BUNSHO_TOAST (
    BUNSHO_ID  nvarchar(2) COLLATE NOCASE     NOT NULL,
    Kenmei     nvarchar(4000) COLLATE NOCASE  NULL,
    Honbun     nvarchar(4000) COLLATE NOCASE  NULL,
    Ins_Date   datetime                       NULL,
    Upd_Date   datetime                       NULL,
    Send_Mode  nvarchar(1) COLLATE NOCASE     NULL,
    byou       nvarchar(10) COLLATE NOCASE    NULL,
    CONSTRAINT pk_M_SOUSHIN_BUNSHO_TOAST PRIMARY KEY (BUNSHO_ID)
);

-- 初期データ
INSERT INTO M_DB_VER (ID, VERSION) VALUES ('01', 'FAX1.0');
INSERT INTO setting (id) VALUES ('01');
