/*
 * Copies data between a database table and a Shift_JIS CSV file through the shared connection
 * Form1.Cn. CSV_inp reads the table's schema, matches CSV header names against its columns,
 * empties the table, then inserts one parameterized row per CSV record. CSV_out fills the whole
 * table and writes a header line plus one line per row, quoting string columns. CSV_inp opens and
 * closes the connection itself, while CSV_out leaves that to the adapter's Fill. Both call
 * Application.DoEvents once per row, so the UI keeps handling messages during long runs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Microsoft.VisualBasic.FileIO;


namespace カテゴリページ更新君
{
    class CSV
    {
        /// <summary>
        /// Replaces every row of TableName with the CSV contents. The table is emptied before any
        /// row is inserted, so a failure partway leaves it partial. Cn must be closed on entry
        /// because Open is called here; it is closed again even when the import fails.
        /// </summary>
        public void CSV_inp(string TableName, string Fname)
        {

            Form1.Cn.Open();
            try
            {
                DataTable dt = new DataTable();
                // The fill is kept for its schema, since column names and types decide which CSV
                // fields are imported and how they are bound. The rows it fetches are wiped by the
                // DELETE that follows.
                OleDbDataAdapter da = new OleDbDataAdapter("SELECT *  FROM " + TableName, Form1.Cn);

                //「dt」という名前のテーブルへ「SELECT *」と指定しているのでスプレッドシートのデータが全てテーブルへ入力される
                da.Fill(dt);
                List<string> 列名 = new List<string>();

                // 文字列カラム[i] is true when table column i holds strings. Such values are bound as
                // trimmed text, and all other columns go through Convert.ChangeType to their own
                // type.
                bool[] 文字列カラム = new bool[dt.Columns.Count];
                for (int i = 0; i < dt.Columns.Count; i++)
                {
                    列名.Add(dt.Columns[i].ColumnName);

                    if (dt.Columns[i].DataType == Type.GetType("System.String"))
                    {
                        文字列カラム[i] = true;
                    }
                    else
                    {
                        文字列カラム[i] = false;
                    }
                }
                // One command serves the DELETE and every INSERT, so its text and parameters are
                // replaced for each row.
                OleDbCommand cmd = Form1.Cn.CreateCommand();
                cmd.CommandText = "DELETE FROM " + TableName;
                cmd.ExecuteNonQuery();


                string w_列名 = "";

                // Reads the file as Shift_JIS, the same encoding CSV_out writes.
                using (TextFieldParser parser = new TextFieldParser(Fname, Encoding.GetEncoding("shift_jis")))
                {
                    parser.TextFieldType = FieldType.Delimited;
                    //カンマ区切りであることを指定
                    parser.SetDelimiters(",");
                    //フィールドが引用符で囲まれているか
                    parser.HasFieldsEnclosedInQuotes = true;
                    //フィールド読み込み時に前後の空白を切り落とさない

                    parser.TrimWhiteSpace = false;
                    w_列名 = "";
                    // Entry i of 有効列 is a CSV field position and entry i of 型列 is the table column
                    // it maps to, both in header order.
                    List<int> 有効列 = new List<int>();
                    List<int> 型列 = new List<int>();

                    // The first record is the header. Names that match no table column are
                    // dropped, and table columns absent from the CSV are left out of the INSERT.
                    // For example, header Name,Extra,Price against columns Price,Name gives w_列名
                    // "[Name],[Price]", 有効列 {0,2} and 型列 {1,0}.
                    string[] 見出し = parser.ReadFields();
                    for (int i = 0; i < 見出し.Length; i++)
                    {
                        if (列名.Contains(見出し[i]))
                        {
                            w_列名 = w_列名 + "[" + 見出し[i] + "],";
                            有効列.Add(i);
                            型列.Add(列名.IndexOf(見出し[i]));
                        }
                    }
                    w_列名 = w_列名.Trim(',');

                    while (!parser.EndOfData)
                    {
                        //行を読み込む

                        string[] Field値 = parser.ReadFields();
                        string w_値 = "";
                        // OleDb parameters are positional, so the previous row's values must be
                        // cleared before this row's values are added in ? order.
                        cmd.Parameters.Clear();

                        for (int i = 0; i < 有効列.Count; i++)
                        {
                            if (文字列カラム[型列[i]])
                            {
                                w_値 = w_値 + "?,";
                                cmd.Parameters.AddWithValue("?", Field値[有効列[i]].Trim());
                            }
                            else
                            {
                                // An empty or blank non-string field is written as SQL null,
                                // because Convert.ChangeType would throw on "". String columns
                                // keep "" trimmed.
                                if (!string.IsNullOrWhiteSpace(Field値[有効列[i]]))
                                {
                                    w_値 = w_値 + "?,";
                                    // Conversion uses the column's DataType. For example, " 42 "
                                    // for an Int32 column is trimmed to "42" and bound as 42. Text
                                    // that cannot convert throws and ends the import.
                                    cmd.Parameters.AddWithValue("?", Convert.ChangeType(Field値[有効列[i]].Trim(), dt.Columns[型列[i]].DataType));
                                }
                                else
                                {
                                    // The null is written into the SQL as a literal with no
                                    // parameter, so the remaining ? markers still line up with the
                                    // parameters in order.
                                    w_値 += "null,";

                                }

                            }
                        }
                        w_値 = w_値.Trim(',');


                        // The column list and the value list both follow 有効列 order, so the nth
                        // name pairs with the nth value.
                        cmd.CommandText = "INSERT INTO " + TableName + " (" + w_列名 + ") VALUES ("
                            + w_値 + ")";
                        cmd.ExecuteNonQuery();

                        Application.DoEvents();

                    }
                }
            }
            finally
            {
                Form1.Cn.Close();
            }
        }

        /// <summary>
        /// Overwrites Fname with every row of TName. Header names are always quoted. Data values
        /// are quoted only in string columns, and other values use ToString, so DBNull becomes an
        /// empty field.
        /// </summary>
        public void CSV_out(string TName, string Fname)
        {
            DataTable dt = new DataTable();
            OleDbDataAdapter da = new OleDbDataAdapter("SELECT * FROM " + TName, Form1.Cn);
            // Fill opens a closed connection and closes it again, so Cn need not be open here.
            da.Fill(dt);


            bool[] 文字列カラム = new bool[dt.Columns.Count];
            for (int i = 0; i < dt.Columns.Count; i++)
            {


                if (dt.Columns[i].DataType == Type.GetType("System.String"))
                {
                    文字列カラム[i] = true;
                }
                else
                {
                    文字列カラム[i] = false;
                }
            }
                //結果出力CSV
                string OutCsv = "";
                using (StreamWriter sw = new StreamWriter(Fname, false, Encoding.GetEncoding("shift_jis")))
                {
                    for (int i = 0; i < dt.Columns.Count; i++)
                    {
                        // OutCsv first accumulates the header, then is reset at the start of each
                        // data row.
                        OutCsv = OutCsv + "\"" + dt.Columns[i].ColumnName + "\",";
                    }
                    sw.WriteLine(OutCsv.Trim(','));
                    foreach (DataRow item in dt.Rows)
                    {
                        OutCsv = "";
                        Application.DoEvents();
                        for (int i = 0; i < dt.Columns.Count; i++)
                        {
                            if (文字列カラム[i])
                            {
                                // Doubles embedded quotes as CSV escaping.
                                OutCsv = OutCsv + "\"" + item[i].ToString().Replace("\"", "\"\"") + "\",";
                            }
                            else
                            {
                                OutCsv = OutCsv + item[i].ToString() + ",";
                            }
                        }
                        // Only the last comma goes, so trailing empty fields keep their place.
                        sw.WriteLine(OutCsv.Remove(OutCsv.Length - 1));
                    }

                }

            }

        }

    }
