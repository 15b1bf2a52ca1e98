// アセンブリの名前・バージョンなどの属性はビルド時に生成される（GenerateAssemblyInfo）。
// ここには log4net の設定読み込みだけを置く。

// log4net の設定をアプリケーション構成ファイル（Hikari_FAX_Denwa_CTI.exe.config）から読み込む
[assembly: log4net.Config.XmlConfigurator(Watch = true)]
