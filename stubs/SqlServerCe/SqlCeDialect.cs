// スタンドイン: SQL Server Compact (System.Data.SqlServerCe) の代わり。
// SQL CE の書き方を Mono.Data.Sqlite (SQLite) の書き方に直し、SQLite の値を SQL CE と同じ型で返す。
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    internal static class SqlCeDialect
    {
        private const RegexOptions Options = RegexOptions.IgnoreCase | RegexOptions.CultureInvariant;

        // 文の始め (空白と、隠したコメント)
        private const string Lead = @"^(?:\s|\u0001\d+\u0001)*";

        // SQL CE の文を SQLite の文にする。SQLite で何もしなくてよい文 (ALTER COLUMN) は null。
        // 文字列リテラルとコメントは書き換えない。
        internal static string Translate(string sql)
        {
            List<string> literals = new List<string>();
            string s = Hide(sql ?? "", literals);

            // ALTER TABLE … ALTER COLUMN: SQLite は型の長さを見ないので変更は要らない
            if (Regex.IsMatch(s, Lead + @"ALTER\s+TABLE\s*(\[[^\]]*\]|\w+)\s*ALTER\s+COLUMN\b", Options))
            {
                // SQLite does not enforce declared lengths such as nvarchar(50), so a string
                // longer than the column, which SQL CE would reject, is stored here.
                return null;
            }

            // INSERT t (...) → INSERT INTO t (...)
            s = Regex.Replace(s, "(" + Lead + @"INSERT)\b\s*(?!INTO\b)(?=[\[\w])", "$1 INTO ", Options);

            // SELECT TOP(n) … → SELECT … LIMIT n
            Match top = Regex.Match(s, @"\bTOP\s*\(\s*(\d+)\s*\)", Options);
            if (top.Success)
            {
                // Only the first TOP is rewritten, and its LIMIT goes at the very end of the whole
                // text, so a TOP inside a subquery limits the outer query here, unlike SQL CE,
                // where it applies to its own SELECT.
                s = s.Remove(top.Index, top.Length).TrimEnd().TrimEnd(';') + "\nLIMIT " + top.Groups[1].Value;
            }

            Match create = Regex.Match(s, Lead + @"CREATE\s+TABLE\s*(\[[^\]]*\]|\w+)", Options);
            Match add = Regex.Match(s, Lead + @"ALTER\s+TABLE\s*(\[[^\]]*\]|\w+)\s*ADD\s+(?!COLUMN\b|CONSTRAINT\b)", Options);

            // ALTER TABLE [t] ADD [c] type → ADD COLUMN
            if (add.Success)
            {
                s = s.Substring(0, add.Length) + "COLUMN " + s.Substring(add.Length);
            }

            if (create.Success || add.Success)
            {
                // 文字列の列は SQL CE と同じく大文字小文字を区別しない比較にする
                s = Regex.Replace(s, @"(?<=[\]\w]\s+)(n?varchar|n?char|ntext|text)\b(\s*\(\s*(\d+|max)\s*\))?", "$0 COLLATE NOCASE", Options);
            }

            if (create.Success)
            {
                // rowversion の列: 挿入時に 8 バイトの値、更新のたびに新しい値 (トリガー)
                string table = Unbracket(create.Groups[1].Value);
                StringBuilder triggers = new StringBuilder();
                // SQL CE gives rowversion values that increase across the database; here each
                // value is 8 random bytes, so the values do not sort by order of change.
                s = Regex.Replace(s, @"(\[[^\]]*\]|\w+)\s+rowversion\b", m =>
                {
                    string column = Unbracket(m.Groups[1].Value);
                    triggers.Append("\n;CREATE TRIGGER [" + table + "_" + column + "_rowversion] AFTER UPDATE ON [" + table + "] FOR EACH ROW BEGIN "
                        + "UPDATE [" + table + "] SET [" + column + "] = randomblob(8) WHERE rowid = NEW.rowid; END");
                    return m.Value + " DEFAULT (randomblob(8))";
                }, Options);
                s = s.TrimEnd().TrimEnd(';') + triggers;
            }

            return Regex.Replace(s, "\u0001(\\d+)\u0001", m => literals[int.Parse(m.Groups[1].Value)]);
        }

        // 文字列リテラル ('…', "…") とコメント (--, /* */) を \u0001番号\u0001 に置き換える。[名前] はそのまま。
        private static string Hide(string sql, List<string> literals)
        {
            StringBuilder result = new StringBuilder();
            int i = 0;
            while (i < sql.Length)
            {
                char c = sql[i];
                int end;
                if (c == '[')
                {
                    end = sql.IndexOf(']', i + 1);
                    end = end < 0 ? sql.Length : end + 1;
                    result.Append(sql, i, end - i);
                    i = end;
                    continue;
                }

                if (c == '\'' || c == '"')
                {
                    end = i + 1;
                    while (end < sql.Length && (sql[end] != c || (end + 1 < sql.Length && sql[end + 1] == c)))
                    {
                        end += sql[end] == c ? 2 : 1;
                    }
                    end = Math.Min(end + 1, sql.Length);
                }
                else if (c == '-' && i + 1 < sql.Length && sql[i + 1] == '-')
                {
                    end = sql.IndexOf('\n', i);
                    end = end < 0 ? sql.Length : end;
                }
                else if (c == '/' && i + 1 < sql.Length && sql[i + 1] == '*')
                {
                    end = sql.IndexOf("*/", i + 2, StringComparison.Ordinal);
                    end = end < 0 ? sql.Length : end + 2;
                }
                else
                {
                    result.Append(c);
                    i++;
                    continue;
                }

                result.Append('\u0001').Append(literals.Count).Append('\u0001');
                literals.Add(sql.Substring(i, end - i));
                i = end;
            }
            return result.ToString();
        }

        private static string Unbracket(string name)
        {
            return name.Trim('[', ']');
        }

        // 列の型: 宣言された型から SQL CE と同じ型にする。式の列 (COUNT(*) など) は null で、値から決める。
        internal static Type ColumnType(SqliteDataReader reader, int i)
        {
            string declared = (reader.GetDataTypeName(i) ?? "").ToLowerInvariant();
            int paren = declared.IndexOf('(');
            declared = (paren < 0 ? declared : declared.Substring(0, paren)).Trim();

            if (declared == "")
            {
                return null;
            }
            if (declared == "datetime" || declared == "date")
            {
                return typeof(DateTime);
            }
            if (declared == "rowversion" || declared == "timestamp" || declared == "image" || declared.EndsWith("binary"))
            {
                return typeof(byte[]);
            }

            Type type = reader.GetFieldType(i);
            return type == typeof(long) && declared != "bigint" ? typeof(int) : type;
        }

        // 1 つの値。NULL は DBNull、日時の列は文字列から DateTime、整数は Int32 (収まらない時だけ Int64)。
        internal static object Value(SqliteDataReader reader, int i, Type type)
        {
            if (reader.IsDBNull(i))
            {
                return DBNull.Value;
            }
            if (type == typeof(DateTime))
            {
                // Dates are kept as text in this stub, where SQL CE stores a binary datetime; a
                // string that matches no known format raises SqlCeException.
                return ParseDateTime(reader.GetString(i));
            }

            object value = reader.GetValue(i);
            if (value is long && type != typeof(long) && (long)value >= int.MinValue && (long)value <= int.MaxValue)
            {
                return (int)(long)value;
            }
            return value;
        }

        // SELECT の結果をすべて DataTable に入れ、行数を返す
        internal static int Fill(SqliteDataReader reader, DataTable table)
        {
            int count = reader.FieldCount;
            Type[] types = new Type[count];
            for (int i = 0; i < count; i++)
            {
                types[i] = ColumnType(reader, i);
            }

            List<object[]> rows = new List<object[]>();
            while (reader.Read())
            {
                object[] row = new object[count];
                for (int i = 0; i < count; i++)
                {
                    row[i] = Value(reader, i, types[i]);
                }
                rows.Add(row);
            }

            if (table.Columns.Count == 0)
            {
                for (int i = 0; i < count; i++)
                {
                    // 式の列は最初の NULL でない値の型
                    Type type = types[i]
                        ?? rows.Select(r => r[i]).Where(v => !(v is DBNull)).Select(v => v.GetType()).FirstOrDefault()
                        ?? typeof(object);

                    string name = reader.GetName(i);
                    if (string.IsNullOrEmpty(name) || table.Columns.Contains(name))
                    {
                        name = (string.IsNullOrEmpty(name) ? "Column" : name) + (i + 1);
                    }
                    table.Columns.Add(name, type);
                }
            }

            foreach (object[] row in rows)
            {
                table.Rows.Add(row);
            }
            return rows.Count;
        }

        // コードが書く日時の文字列 (yyyy/MM/dd HH:mm:ss, yyyy/MM/dd など) を DateTime にする
        private static readonly string[] DateTimeFormats =
        {
            "yyyy/MM/dd HH:mm:ss", "yyyy/M/d H:mm:ss", "yyyy/MM/dd", "yyyy/M/d",
            "yyyy-MM-dd HH:mm:ss", "yyyy-MM-dd HH:mm:ss.FFFFFFF", "yyyy-MM-ddTHH:mm:ss.FFFFFFF", "yyyy-MM-dd",
        };

        private static DateTime ParseDateTime(string text)
        {
            DateTime result;
            if (DateTime.TryParseExact(text.Trim(), DateTimeFormats, CultureInfo.InvariantCulture, DateTimeStyles.None, out result)
                || DateTime.TryParse(text, CultureInfo.CurrentCulture, DateTimeStyles.None, out result)
                || DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.None, out result))
            {
                return result;
            }
            throw new SqlCeException("日時に変換できない値です: '" + text + "'", null);
        }
    }

    // SQL CE の LEN(文字列): 後ろの空白を除いた文字数
    [SqliteFunction(Name = "LEN", Arguments = 1, FuncType = FunctionType.Scalar)]
    internal class LenFunction : SqliteFunction
    {
        public override object Invoke(object[] args)
        {
            if (args[0] == null || args[0] is DBNull)
            {
                return DBNull.Value;
            }
            return Convert.ToString(args[0], CultureInfo.InvariantCulture).TrimEnd(' ').Length;
        }
    }

    // SQL CE の REPLICATE(文字列, 回数): 文字列を回数分つなげる
    [SqliteFunction(Name = "REPLICATE", Arguments = 2, FuncType = FunctionType.Scalar)]
    internal class ReplicateFunction : SqliteFunction
    {
        public override object Invoke(object[] args)
        {
            if (args[0] == null || args[0] is DBNull || args[1] == null || args[1] is DBNull)
            {
                return DBNull.Value;
            }
            int times = Convert.ToInt32(args[1], CultureInfo.InvariantCulture);
            return times < 0 ? (object)DBNull.Value : string.Concat(Enumerable.Repeat(Convert.ToString(args[0], CultureInfo.InvariantCulture), times));
        }
    }
}
