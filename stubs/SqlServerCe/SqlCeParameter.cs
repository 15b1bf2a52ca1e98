// スタンドイン: SQL Server Compact (System.Data.SqlServerCe) の代わり。
// パラメーターは実行時に Mono.Data.Sqlite のパラメーター (@名前) に渡す。
using System.Collections.Generic;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeParameter
    {
        /// <summary>
        /// Unlike SQL CE, where ParameterName is a public property that can be set, the name here
        /// is fixed at construction and hidden from callers.
        /// </summary>
        internal readonly string ParameterName;

        // 型と長さは SQLite では使わない (値の型のまま渡す)
        public SqlCeParameter(string parameterName, SqlDbType dbType, int size)
        {
            ParameterName = parameterName;
        }

        internal SqlCeParameter(string parameterName, object value)
        {
            ParameterName = parameterName;
            Value = value;
        }

        public object Value { get; set; }
    }

    public sealed class SqlCeParameterCollection
    {
        internal readonly List<SqlCeParameter> Items = new List<SqlCeParameter>();

        public SqlCeParameter Add(SqlCeParameter value)
        {
            Items.Add(value);
            return value;
        }

        public SqlCeParameter AddWithValue(string parameterName, object value)
        {
            return Add(new SqlCeParameter(parameterName, value));
        }

        public SqlCeParameter this[string parameterName]
        {
            get
            {
                SqlCeParameter found = Items.Find(p => string.Equals(p.ParameterName, parameterName, StringComparison.OrdinalIgnoreCase));
                if (found == null)
                {
                    throw new IndexOutOfRangeException("パラメーター " + parameterName + " がありません。");
                }
                return found;
            }
        }
    }
}
