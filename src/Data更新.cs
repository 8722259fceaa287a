/*
 * Writes edits in a DataTable back to the category table, sending one UPDATE per row that has
 * changed columns. 更新 compares each column's Current and Original versions and puts only the
 * differing columns in the SET list, binding their values in order. Columns named in a fixed list
 * keep their typed value, and all others are sent as strings. The connection is opened only if it
 * was closed, and it is closed at the end either way.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.OleDb;
using System.Linq;

namespace カテゴリページ更新君
{
    class Data更新
    {
        public static void 更新(DataTable table, OleDbConnection Cn)
        {
            OleDbCommand cmd = Cn.CreateCommand();

            // A null table sends nothing and leaves the connection untouched.
            if (table != null)
            {
                if (Cn.State == ConnectionState.Closed) Cn.Open();
                try
                {
                    // Only these exact column names are bound with their typed value. Any other
                    // column goes through ToString, so a DBNull there is written as an empty
                    // string, not null.
                    ArrayList 文字でない列 = new ArrayList();
                    文字でない列.Add("取得");
                    文字でない列.Add("更新");
                    文字でない列.Add("favorite");
                    文字でない列.Add("セット番号");
                    文字でない列.Add("順位");
                    文字でない列.Add("選択行");

                    foreach (DataRow dtRow in table.Rows)
                    {
                        string sSQL = "";
                        cmd.Parameters.Clear();
                        for (int j = 0; j < table.Columns.Count; j++)
                        {
                            // Both versions must exist: an Added row has no Original and a Deleted
                            // row no Current, so either throws here. Row states are not accepted
                            // afterwards, so calling again resends the same changes.
                            if (!dtRow[j, DataRowVersion.Current].Equals(dtRow[j, DataRowVersion.Original]))
                            {
                                if (文字でない列.Contains(table.Columns[j].ColumnName))
                                {
                                    sSQL += "[" + table.Columns[j].ColumnName + "]=?,";
                                    cmd.Parameters.AddWithValue("?", dtRow[j]);
                                }
                                else
                                {
                                    sSQL += "[" + table.Columns[j].ColumnName + "]=?,";
                                    cmd.Parameters.AddWithValue("?", dtRow[j].ToString());
                                }
                            }
                        }
                        // A row with no differing column produces no UPDATE.
                        if (sSQL.Length > 0)
                        {
                            cmd.CommandText = String.Format("UPDATE category SET {0} WHERE [No]=?;", sSQL.Trim(','));
                            // The key is read from column index 3, not by name, so the table's column
                            // order must put [No] fourth. Its original value is used, so a row whose
                            // key was edited is still found. Its parameter must be added last to
                            // match the final ? marker.
                            cmd.Parameters.AddWithValue("?", dtRow[3, DataRowVersion.Original].ToString());
                            cmd.ExecuteNonQuery();
                        }
                    }
                }
                finally
                {
                    if (Cn.State == ConnectionState.Open) Cn.Close();
                }
            }
        }
    }
}
