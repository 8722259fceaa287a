/*
 * Writes the category table to a timestamped .BAK file in the backup folder, or loads one back,
 * through CSV. Separately, it keeps an undo stack of DataTable copies in Form1.backupD and enables
 * the undo menu item only while that stack holds any.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace カテゴリページ更新君
{
    /// <summary>
    /// categoryテーブルのバックアップ（backup\日時.BAK）と、元に戻す用の一覧（Form1.backupD）
    /// </summary>
    class backup
    {
        public void backupGO()
        {
            CSV csv = new CSV();
            csv.CSV_out("category", Form1.AppDataPath + @"\backup\" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".BAK");
        }

        public void restore(string Fname)
        {
            CSV csv = new CSV();
            csv.CSV_inp("category", Fname);
        }

        public static void backup追加(DataTable table, ToolStripMenuItem 戻す)
        {
            Form1.backupD.Add(table.Copy());
            戻す.Enabled = true;
        }

        public static void backup削除(ToolStripMenuItem 戻す)
        {
            // Pops the newest copy; the stack must not be empty, because RemoveAt(-1) throws.
            Form1.backupD.RemoveAt(Form1.backupD.Count - 1);
            戻す.Enabled = Form1.backupD.Count != 0;
        }
    }
}
