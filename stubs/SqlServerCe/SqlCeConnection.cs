// スタンドイン: SQL Server Compact (System.Data.SqlServerCe) の代わり。
// 実際の処理は Mono.Data.Sqlite に渡し、Data Source の .sdf ファイルを SQLite のデータベースとして扱う。
using System;
using System.Data.Common;
using System.IO;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeConnection : IDisposable
    {
        private readonly string connectionString;

        // 開いている間の SQLite 接続
        internal SqliteConnection Inner;

        static SqlCeConnection()
        {
            // SQL CE の関数 LEN と REPLICATE を SQLite に登録する
            SqliteFunction.RegisterFunction(typeof(LenFunction));
            SqliteFunction.RegisterFunction(typeof(ReplicateFunction));
        }

        public SqlCeConnection(string connectionString)
        {
            this.connectionString = connectionString;
        }

        public void Open()
        {
            string path = FilePath();

            // SQL CE と同じく、無いファイルは作らずにエラーにする
            if (!File.Exists(path))
            {
                throw new SqlCeException("データベース ファイルが見つかりません。データベースへのパスを確認してください。 [ Data Source = " + path + " ]", null);
            }

            try
            {
                Inner = new SqliteConnection("Data Source=" + path + ";FailIfMissing=True");
                Inner.Open();
            }
            catch (SqliteException e)
            {
                Inner = null;
                throw new SqlCeException(e.Message, e);
            }
        }

        public void Close()
        {
            if (Inner != null)
            {
                Inner.Dispose();
                Inner = null;
            }
        }

        public void Dispose()
        {
            Close();
        }

        public SqlCeTransaction BeginTransaction()
        {
            try
            {
                return new SqlCeTransaction(Inner.BeginTransaction());
            }
            catch (SqliteException e)
            {
                throw new SqlCeException(e.Message, e);
            }
        }

        public SqlCeCommand CreateCommand()
        {
            return new SqlCeCommand(null, this);
        }

        // "Data Source=" のファイル名。|DataDirectory| はアプリのフォルダ、
        // Windows の区切り文字 \ はこの OS の区切り文字にする (SQLite は MONO_IOMAP を通らないため)。
        private string FilePath()
        {
            // Only Data Source is read from the connection string; other keys that SQL CE applies,
            // such as a password, are ignored here.
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
            builder.ConnectionString = connectionString;
            object value;
            string path = builder.TryGetValue("Data Source", out value) ? value.ToString() : "";

            string dataDirectory = AppDomain.CurrentDomain.GetData("DataDirectory") as string ?? AppDomain.CurrentDomain.BaseDirectory;
            path = path.Replace("|DataDirectory|", dataDirectory.TrimEnd('\\', '/') + "\\");

            if (Path.DirectorySeparatorChar == '/')
            {
                path = path.Replace('\\', '/');
            }
            return path;
        }
    }
}
