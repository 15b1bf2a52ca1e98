// スタンドイン: SQL Server Compact (System.Data.SqlServerCe) の代わり。
// SELECT は Mono.Data.Sqlite で実行し、結果を SQL CE と同じ型の列の DataTable にする。
namespace System.Data.SqlServerCe
{
    public sealed class SqlCeDataAdapter : IDisposable
    {
        private readonly SqlCeCommand selectCommand;

        public SqlCeDataAdapter(string selectCommandText, SqlCeConnection selectConnection)
        {
            selectCommand = new SqlCeCommand(selectCommandText, selectConnection);
        }

        public SqlCeCommand SelectCommand
        {
            get { return selectCommand; }
        }

        // 結果は DataSet の "Table" 表に入る。入れた行数を返す。
        public int Fill(DataSet dataSet)
        {
            DataTable table = dataSet.Tables.Contains("Table") ? dataSet.Tables["Table"] : dataSet.Tables.Add("Table");
            return selectCommand.Fill(table);
        }

        public void Dispose()
        {
        }
    }
}
