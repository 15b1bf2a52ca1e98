namespace Hikari_FAX_Denwa_CTI
{
    // クライアントハンドラのデリゲート（スレッドからフォームへのテキスト渡し用）
    delegate void dlgWriteText(ClientHandler cl, string text);

    // ログ出力のデリゲート（スレッドからフォームへのログ渡し用）
    delegate void dlgWriteLog(string strlog);
}
