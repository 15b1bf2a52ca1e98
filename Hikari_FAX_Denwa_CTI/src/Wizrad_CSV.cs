/*
 * Exports every m_kokyaku row to a Shift_JIS CSV file and imports such a file back. The retsu
 * array fixes both the export column order and the set of columns that import will accept. Export
 * reads the whole table into a DataSet, closes the connection, then writes a header line and one
 * fully quoted line per row. Import maps header names to known columns, then for each data row
 * checks whether its id exists and issues an UPDATE or an INSERT. All of this runs in one
 * transaction that is rolled back on the first error. Both button handlers show a wait cursor,
 * report the row count and turn any exception into an error box.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Microsoft.VisualBasic.FileIO;

namespace Hikari_FAX_Denwa_CTI
{
    /// <summary>
    /// 顧客マスター（m_kokyaku）をCSVファイルへ出力し、CSVファイルから取り込む（Shift_JIS、1行目は列名）。
    /// 取り込みはIDが既にあれば更新、なければ追加する。
    /// </summary>
    public partial class Wizrad_CSV : Form
    {
        //CSVの列（m_kokyaku の rowver と rownum 以外の列）
        private readonly string[] retsu = {
            "id", "name", "name_kana", "s_date", "sex", "corp_name", "corp_name_kana", "busyo", "yakusyoku",
            "renrakusaki", "renraku_houhou", "biko", "yubin_no", "jyusho1", "jyusho2", "tel1", "tel2", "tel3",
            "fax", "mobile", "ip_tel", "email", "email2", "url", "pict_file",
            "tegakimemo1", "tegakimemo2", "tegakimemo3", "gazoutemp1", "gazoutemp2", "gazoutemp3",
            "pdf1", "pdf2", "pdf3" };

        public Wizrad_CSV()
        {
            InitializeComponent();
        }

        //CSV出力
        private void btn_export_Click(object sender, EventArgs e)
        {
            try
            {
                using (SaveFileDialog sfd = new SaveFileDialog())
                {
                    sfd.Title = "出力するCSVファイル";
                    sfd.Filter = "CSVファイル(*.csv)|*.csv|すべてのファイル(*.*)|*.*";
                    sfd.FileName = "m_kokyaku.csv";
                    // Cancelling the dialog returns before any database access or file write.
                    if (sfd.ShowDialog(this) != DialogResult.OK)
                    {
                        return;
                    }

                    Cursor.Current = Cursors.WaitCursor;
                    int cnt = export_csv(sfd.FileName);
                    // If export_csv throws, this line is skipped and the catch block restores the
                    // cursor instead.
                    Cursor.Current = Cursors.Default;
                    Logs_MessageBox.Show(cnt.ToString() + "件の顧客情報を出力しました。", "確認", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                Cursor.Current = Cursors.Default;
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        //全顧客をCSVに書き出し、件数を返す
        private int export_csv(string fname)
        {
            DataSet dataset = new DataSet();
            SqlCeConnection dbcon = new SqlCeConnection(Properties.Settings.Default.App_Data);
            dbcon.Open();
            try
            {
                // The column list comes from retsu, so the SELECT and the header line written
                // below share the same order; rows are sorted by id ascending.
                using (SqlCeDataAdapter adapter = new SqlCeDataAdapter("SELECT " + string.Join(", ", retsu) + " FROM m_kokyaku ORDER BY id ASC", dbcon))
                {
                    adapter.Fill(dataset);
                    adapter.Dispose();
                }
            }
            finally
            {
                // The data is fully loaded into the DataSet before the connection closes; the file
                // is then written from memory.
                dbcon.Close();
            }

            // Passing false for append overwrites any existing file at that path.
            using (StreamWriter sw = new StreamWriter(fname, false, Encoding.GetEncoding("shift-jis")))
            {
                sw.WriteLine(string.Join(",", retsu));
                foreach (DataRow dr in dataset.Tables[0].Rows)
                {
                    string[] line = new string[retsu.Length];
                    for (int i = 0; i < retsu.Length; i++)
                    {
                        object v = dr[retsu[i]];
                        // DateTime values use the fixed yyyy/MM/dd HH:mm:ss pattern instead of the
                        // culture default; DBNull.ToString gives an empty string, so NULL columns
                        // become "".
                        string s = (v is DateTime) ? ((DateTime)v).ToString("yyyy/MM/dd HH:mm:ss") : v.ToString();
                        //ダブルクォートで囲み、中のダブルクォートは二重にする
                        line[i] = "\"" + s.Replace("\"", "\"\"") + "\"";
                    }
                    // For example, a name value a"b is written as "a""b", and a NULL field is
                    // written as "".
                    sw.WriteLine(string.Join(",", line));
                }
            }

            // The count is the number of data rows, not counting the header line.
            return dataset.Tables[0].Rows.Count;
        }

        //CSV取込
        private void btn_import_Click(object sender, EventArgs e)
        {
            try
            {
                using (OpenFileDialog ofd = new OpenFileDialog())
                {
                    ofd.Title = "取り込むCSVファイル";
                    ofd.Filter = "CSVファイル(*.csv)|*.csv|すべてのファイル(*.*)|*.*";
                    if (ofd.ShowDialog(this) != DialogResult.OK)
                    {
                        return;
                    }

                    // A second confirmation is required because rows with matching ids are
                    // overwritten; answering Cancel returns without reading the file.
                    if (Logs_MessageBox.Show("CSVファイルの顧客情報を取り込みます。" + Environment.NewLine +
                                             "同じIDの顧客情報は上書きされます。よろしいですか？",
                                             "確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
                    {
                        return;
                    }

                    Cursor.Current = Cursors.WaitCursor;
                    int cnt = import_csv(ofd.FileName);
                    Cursor.Current = Cursors.Default;

                    Logs_MessageBox.Show(cnt.ToString() + "件の顧客情報を取り込みました。", "確認", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                Cursor.Current = Cursors.Default;
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        //CSVを読んで追加・更新する。途中でエラーになったら全て取り消す。
        private int import_csv(string fname)
        {
            int cnt = 0;

            // TextFieldParser splits on commas outside quotes and reads doubled quotes as one
            // quote, which matches the quoting export_csv writes.
            using (TextFieldParser parser = new TextFieldParser(fname, Encoding.GetEncoding("shift-jis")))
            {
                parser.TextFieldType = FieldType.Delimited;
                parser.SetDelimiters(",");
                parser.HasFieldsEnclosedInQuotes = true;
                // Leading and trailing spaces inside field values are kept as written.
                parser.TrimWhiteSpace = false;

                //1行目の列名から、知っている列だけを使う
                string[] header = parser.ReadFields();
                // An empty file gives a null header, so zero rows are imported and the database is
                // never opened.
                if (header == null)
                {
                    return 0;
                }
                List<string> cols = new List<string>();
                List<int> pos = new List<int>();
                int id_pos = -1;
                // Header names are trimmed and compared in lower case, so " Name " matches name,
                // and unknown names are ignored. id is caught first, and the > 0 test also keeps
                // index 0 of retsu, which is id, out of cols. pos holds each kept column's
                // position in the file, so the CSV may order its columns differently from retsu.
                for (int i = 0; i < header.Length; i++)
                {
                    string h = header[i].Trim();
                    if (h.ToLower() == "id")
                    {
                        id_pos = i;
                    }
                    else if (Array.IndexOf(retsu, h.ToLower()) > 0)
                    {
                        cols.Add(h.ToLower());
                        pos.Add(i);
                    }
                }
                // Without an id column no row could be matched, so the import is refused before
                // any database work.
                if (id_pos < 0)
                {
                    throw new Exception("CSVファイルの1行目に id 列がありません。");
                }

                SqlCeConnection sqlConnection = new SqlCeConnection(Properties.Settings.Default.App_Data);
                sqlConnection.Open();
                // All inserts and updates share this transaction, and the catch below rolls back
                // everything, so one bad row leaves the table unchanged.
                SqlCeTransaction sqlTrans = sqlConnection.BeginTransaction();
                try
                {
                    while (!parser.EndOfData)
                    {
                        // The line number is read before ReadFields advances the parser, so error
                        // messages name the line on which the row started.
                        long line_no = parser.LineNumber;
                        string[] f = parser.ReadFields();
                        // Blank lines, which parse as a single empty field, are skipped and not
                        // counted.
                        if (f == null || f.Length == 0 || (f.Length == 1 && f[0].Length == 0))
                        {
                            continue;
                        }

                        int id;
                        // A row too short to reach the id position, or a non-integer id, aborts
                        // the whole import; for example " 42 " is trimmed and accepted, while "4a"
                        // throws.
                        if (f.Length <= id_pos || !int.TryParse(f[id_pos].Trim(), out id))
                        {
                            throw new Exception(line_no.ToString() + "行目：IDが数値ではありません。");
                        }

                        //存在チェック
                        SqlCeCommand cmd_chk = sqlConnection.CreateCommand();
                        cmd_chk.Transaction = sqlTrans;
                        cmd_chk.CommandText = "SELECT COUNT(*) FROM m_kokyaku WHERE id = @id";
                        cmd_chk.Parameters.AddWithValue("@id", id);
                        // The COUNT(*) result decides between UPDATE and INSERT for this id.
                        bool aru = Convert.ToInt32(cmd_chk.ExecuteScalar()) > 0;

                        SqlCeCommand cmd = sqlConnection.CreateCommand();
                        cmd.Transaction = sqlTrans;
                        if (aru)
                        {
                            //id 以外の列がなければ更新するものはない
                            if (cols.Count == 0)
                            {
                                // An existing id with no other known columns is skipped and not
                                // counted in cnt.
                                continue;
                            }
                            string set_str = "";
                            for (int i = 0; i < cols.Count; i++)
                            {
                                // For cols [name, tel1] this builds "name = @name" and "tel1 =
                                // @tel1" joined by a comma and a line break; parameter names
                                // always equal column names.
                                set_str += (i == 0 ? "" : ",\r\n") + cols[i] + " = @" + cols[i];
                            }
                            cmd.CommandText = "UPDATE m_kokyaku SET\r\n" + set_str + "\r\nWHERE id = @id";
                        }
                        else
                        {
                            // A new row gets the id plus only the known columns present in the
                            // header; other table columns are not set by this INSERT.
                            cmd.CommandText = "INSERT INTO m_kokyaku (id" + (cols.Count > 0 ? ", " + string.Join(", ", cols) : "") + ")\r\n" +
                                              "VALUES (@id" + (cols.Count > 0 ? ", @" + string.Join(", @", cols) : "") + ")";
                        }
                        cmd.Parameters.AddWithValue("@id", id);
                        for (int i = 0; i < cols.Count; i++)
                        {
                            // In a row shorter than the header, missing trailing fields are
                            // treated as empty.
                            string s = pos[i] < f.Length ? f[pos[i]] : "";
                            object v = DBNull.Value;
                            // Blank or whitespace-only fields are stored as NULL. For s_date, text
                            // that DateTime.TryParse rejects also stays NULL. Every other column
                            // is stored as the untrimmed string.
                            if (s.Trim().Length > 0)
                            {
                                if (cols[i] == "s_date")
                                {
                                    DateTime d;
                                    if (DateTime.TryParse(s, out d))
                                    {
                                        v = d;
                                    }
                                }
                                else
                                {
                                    v = s;
                                }
                            }
                            cmd.Parameters.AddWithValue("@" + cols[i], v);
                        }
                        cmd.ExecuteNonQuery();
                        // cnt counts only rows that were actually inserted or updated.
                        cnt++;
                    }
                    sqlTrans.Commit();
                }
                catch
                {
                    sqlTrans.Rollback();
                    // Rethrowing after the rollback lets btn_import_Click show the message, and
                    // the finally block still closes the connection.
                    throw;
                }
                finally
                {
                    sqlConnection.Close();
                }
            }

            return cnt;
        }

        private void btn_close_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
