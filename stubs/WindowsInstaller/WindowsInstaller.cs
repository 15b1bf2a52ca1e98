// スタンドイン（stand-in）: Windows Installer の COM オートメーション（msi.dll、相互運用アセンブリ
// Interop.WindowsInstaller）の代わり。Windows Installer はここでは動かず、msi データベースは読めない:
// Mono では ProgID からの COM の生成（Type.GetTypeFromProgID）が実装されていないので、
// Program.get_msi_version はこれらの型に届く前に例外で終わる。ここにあるのは、呼び出し側が
// コンパイルできるように、使うメンバーだけを宣言した COM のインターフェイスで、実装は無い。
namespace WindowsInstaller
{
    /// <summary>Windows Installer（ProgID "WindowsInstaller.Installer"）</summary>
    public interface Installer
    {
        /// <summary>msi データベースを開く。OpenMode 0 は読み取り専用</summary>
        Database OpenDatabase(string DatabasePath, object OpenMode);
    }

    /// <summary>msi データベース</summary>
    public interface Database
    {
        /// <summary>SQL のビューを作る</summary>
        View OpenView(string Sql);
    }

    /// <summary>msi データベースのビュー</summary>
    public interface View
    {
        /// <summary>ビューを実行する。Params は SQL の ? に入れる値（無ければ null）</summary>
        void Execute(Record Params);

        /// <summary>次の行。もう無ければ null</summary>
        Record Fetch();
    }

    /// <summary>msi データベースの 1 行</summary>
    public interface Record
    {
        /// <summary>列の文字列（列の番号は 1 から）</summary>
        string this[int Field] { get; }
    }
}
