/*
 * Opens a new SqlCeConnection for each call, to the live database or to the given file, so tests
 * can seed and check data apart from the running program.
 */
using System.Data;
using System.Data.SqlServerCe;

namespace HikariFAXDenwaCTI.Tests
{
    // 内部DB（SQL CE スタンドイン経由）を読む・書く
    internal static class Db
    {
        public static DataTable Rows(string sql, string file = null)
        {
            using (SqlCeConnection con = new SqlCeConnection("Data Source=" + (file ?? AppRunner.LiveDb)))
            using (SqlCeDataAdapter da = new SqlCeDataAdapter(sql, con))
            {
                DataSet ds = new DataSet();
                da.Fill(ds);
                // Only the first result table is returned.
                return ds.Tables[0];
            }
        }

        public static object Scalar(string sql, string file = null)
        {
            DataTable t = Rows(sql, file);
            // Null when no row comes back; a database NULL in the first cell is returned as it is.
            return t.Rows.Count == 0 ? null : t.Rows[0][0];
        }

        public static int Execute(string sql, string file = null)
        {
            using (SqlCeConnection con = new SqlCeConnection("Data Source=" + (file ?? AppRunner.LiveDb)))
            {
                con.Open();
                SqlCeCommand cmd = con.CreateCommand();
                cmd.CommandText = sql;
                // Returns the number of affected rows.
                return cmd.ExecuteNonQuery();
            }
        }
    }
}
