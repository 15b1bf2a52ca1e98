// スタンドイン: SQL Server Compact (System.Data.SqlServerCe) の代わり。
// SQL CE の文を SQLite の文に直して (SqlCeDialect)、Mono.Data.Sqlite で実行する。
using System.Globalization;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeCommand
    {
        private readonly SqlCeConnection connection;
        private readonly SqlCeParameterCollection parameters = new SqlCeParameterCollection();

        public SqlCeCommand(string commandText, SqlCeConnection connection)
        {
            CommandText = commandText;
            this.connection = connection;
        }

        public string CommandText { get; set; }

        public SqlCeTransaction Transaction { get; set; }

        public SqlCeParameterCollection Parameters
        {
            get { return parameters; }
        }

        // 変更した行数を返す
        public int ExecuteNonQuery()
        {
            // Unlike SQL CE, which runs every statement as written, this stub first rewrites the
            // text for SQLite, and an ALTER COLUMN runs nothing and returns -1.
            string sql = SqlCeDialect.Translate(CommandText);
            if (sql == null)
            {
                // SQLite では変更の要らない文 (ALTER COLUMN)
                return -1;
            }

            try
            {
                using (SqliteCommand command = Create(sql))
                {
                    return command.ExecuteNonQuery();
                }
            }
            catch (SqliteException e)
            {
                throw new SqlCeException(e.Message, e);
            }
        }

        // 先頭の行の先頭の列。整数は SQL CE と同じく Int32 で返す。行が無ければ null。
        public object ExecuteScalar()
        {
            try
            {
                using (SqliteCommand command = Create(SqlCeDialect.Translate(CommandText)))
                using (SqliteDataReader reader = command.ExecuteReader())
                {
                    Type type = SqlCeDialect.ColumnType(reader, 0);
                    return reader.Read() ? SqlCeDialect.Value(reader, 0, type) : null;
                }
            }
            catch (SqliteException e)
            {
                throw new SqlCeException(e.Message, e);
            }
        }

        // SELECT の結果を DataTable に入れる (SqlCeDataAdapter.Fill から)
        internal int Fill(DataTable table)
        {
            bool open = connection.Inner == null;
            if (open)
            {
                connection.Open();
            }

            try
            {
                using (SqliteCommand command = Create(SqlCeDialect.Translate(CommandText)))
                using (SqliteDataReader reader = command.ExecuteReader())
                {
                    return SqlCeDialect.Fill(reader, table);
                }
            }
            catch (SqliteException e)
            {
                throw new SqlCeException(e.Message, e);
            }
            finally
            {
                if (open)
                {
                    connection.Close();
                }
            }
        }

        private SqliteCommand Create(string sql)
        {
            SqliteCommand command = connection.Inner.CreateCommand();
            command.CommandText = sql;
            if (Transaction != null)
            {
                command.Transaction = Transaction.Inner;
            }

            foreach (SqlCeParameter p in parameters.Items)
            {
                object value = p.Value ?? DBNull.Value;
                if (value is DateTime)
                {
                    // 日時はコードが書く文字列と同じ形で入れる
                    value = ((DateTime)value).ToString("yyyy/MM/dd HH:mm:ss", CultureInfo.InvariantCulture);
                }
                SqliteParameter parameter = command.CreateParameter();
                parameter.ParameterName = p.ParameterName;
                parameter.Value = value;
                command.Parameters.Add(parameter);
            }
            return command;
        }
    }
}
