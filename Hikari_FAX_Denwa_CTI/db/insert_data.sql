-- LINE通知の送信文書（着信）: メール通知の送信文書を引き継ぐ
INSERT INTO M_SOUSHIN_BUNSHO_LINE (BUNSHO_ID, Kenmei, Honbun, Ins_Date, Upd_Date)
SELECT BUNSHO_ID, Kenmei, Honbun, Ins_Date, Upd_Date FROM M_SOUSHIN_BUNSHO
GO
-- LINE通知の送信文書（ＦＡＸ）: ＦＡＸ通知メールの送信文書を引き継ぐ
INSERT INTO M_SOUSHIN_BUNSHO_FAX_LINE (BUNSHO_ID, Kenmei, Honbun, Ins_Date, Upd_Date)
SELECT BUNSHO_ID, Kenmei, Honbun, Ins_Date, Upd_Date FROM M_SOUSHIN_BUNSHO_FAX
GO
