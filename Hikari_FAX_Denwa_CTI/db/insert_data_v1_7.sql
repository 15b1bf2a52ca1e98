-- メールアカウント２・３: 自動受信の間隔（分）と自動受信フラグの初期値
UPDATE setting SET RecvPoring2 = 15, RecvPoringFlag2 = '0', RecvPoring3 = 15, RecvPoringFlag3 = '0' WHERE id = '01'
GO
