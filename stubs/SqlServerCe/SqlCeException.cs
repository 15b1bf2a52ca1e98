// スタンドイン: SQL Server Compact (System.Data.SqlServerCe) の代わり。
// Mono.Data.Sqlite (SQLite) のエラーを、そのメッセージのまま SqlCeException として渡す。
using System.Data.Common;

namespace System.Data.SqlServerCe
{
    public class SqlCeException : DbException
    {
        internal SqlCeException(string message, Exception inner)
            : base(message, inner)
        {
        }
    }
}
