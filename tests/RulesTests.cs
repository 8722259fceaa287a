/*
 * Checks the offline rules the form's jobs rely on: CSV export and import, Data更新's partial row
 * writes, 暗号化 round trips, and the search window's filter, find, replace, append and editor
 * buttons. The extern alias takes the OleDb types from the assembly aliased app, so the tests use
 * the same OleDb classes that Data更新 receives. The search tests share the Rows fixture of three
 * categories and the Search helper, which opens the search form on a chosen cell and runs its
 * Activated handler before any button is pressed.
 */
extern alias app;

using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using OleDbConnection = app::System.Data.OleDb.OleDbConnection;
using OleDbDataAdapter = app::System.Data.OleDb.OleDbDataAdapter;

namespace カテゴリページ更新君.Tests
{
    /// <summary>The rules the offline jobs rest on: CSV, Data更新, 暗号化 and the search window.</summary>
    public class RulesTests
    {
        [Fact]
        public void Csv_round_trip_keeps_quotes_commas_newlines_and_empty_numbers()
        {
            UI.Run(() =>
            {
                using (var app = new App())
                {
                    // The name holds a double quote, a comma and an apostrophe, and the
                    // description a CR LF, all of which the CSV quoting must carry through.
                    app.Category("a\"b\", It's c", "1", 1, "行1\r\n行2");
                    // A NULL set number checks that an empty numeric field comes back as DBNull
                    // rather than zero.
                    app.Sql("UPDATE category SET [セット番号]=NULL");
                    // Form1.Cn is pointed at this test's database before the CSV class runs, since
                    // CSV is given only a table name and a file.
                    Form1.Cn.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + app.Dir + @"\category.mdb";
                    string file = Path.Combine(app.Dir, "c.csv");
                    new CSV().CSV_out("category", file);
                    // The name is overwritten so the import below must restore it from the file.
                    app.Sql("UPDATE category SET [カテゴリ名]='x'");
                    new CSV().CSV_inp("category", file);
                    var row = app.Query("SELECT * FROM category").Rows.Cast<DataRow>().Single();
                    Assert.Equal("a\"b\", It's c", row["カテゴリ名"]);
                    Assert.Equal("行1\r\n行2", row["カテゴリ説明文上"]);
                    Assert.Equal(DBNull.Value, row["セット番号"]);
                    Assert.Equal(1L, row["順位"]);
                    Assert.Equal(false, row["取得"]);

                    // Same round trip on categorySET with a NULL set number.
                    app.Sql("INSERT INTO categorySET VALUES ('セットA', NULL)");
                    new CSV().CSV_out("categorySET", file);
                    new CSV().CSV_inp("categorySET", file);
                    Assert.Equal(DBNull.Value, app.Query("SELECT [set番号] FROM categorySET").Rows[0][0]);
                }
            });
        }

        [Fact]
        public void Data_update_sends_only_the_changed_columns_of_changed_rows()
        {
            UI.Run(() =>
            {
                using (var app = new App())
                {
                    // Two rows, order 1 and 2; the table below is loaded before another writer
                    // changes both.
                    app.Category("靴", "1", 1);
                    app.Category("鞄", "2", 2);
                    var cn = new OleDbConnection { ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + app.Dir + @"\category.mdb" };
                    var table = new DataTable();
                    new OleDbDataAdapter("SELECT * FROM category ORDER BY 順位", cn).Fill(table);
                    // Only row 0 changes in the table: its name and its 取得 flag.
                    table.Rows[0]["カテゴリ名"] = "ブーツ";
                    table.Rows[0]["取得"] = true;
                    // A write outside the table changes the image URL of both rows and the name of
                    // both rows.
                    app.Sql("UPDATE category SET [メイン画像URL]='changed elsewhere', [カテゴリ名]='ハット' WHERE [No] IN ('1','2')");
                    // Data更新.更新 writes only the columns changed in the table, and only for changed
                    // rows: row 0 gets ブーツ and 取得 while keeping the outside image URL, and row 1
                    // keeps ハット.
                    Data更新.更新(table, cn);
                    var rows = app.Query("SELECT * FROM category ORDER BY 順位").Rows;
                    Assert.Equal("ブーツ", rows[0]["カテゴリ名"]);
                    Assert.Equal(true, rows[0]["取得"]);
                    Assert.Equal("changed elsewhere", rows[0]["メイン画像URL"]);
                    Assert.Equal("ハット", rows[1]["カテゴリ名"]);
                    // 更新 leaves the connection closed after it returns.
                    Assert.Equal(ConnectionState.Closed, cn.State);
                }
            });
        }

        [Fact]
        public void Encryption_round_trips_and_needs_the_same_password()
        {
            string text = "ショップ§§800§§600";
            string enc = 暗号化.EncryptString(text, "pw");
            Assert.NotEqual(text, enc);
            Assert.Equal(text, 暗号化.DecryptString(enc, "pw"));
            string other;
            // A wrong password either throws CryptographicException or gives other text; both
            // count as not restoring the input.
            try { other = 暗号化.DecryptString(enc, "other"); }
            catch (System.Security.Cryptography.CryptographicException) { other = null; }
            Assert.NotEqual(text, other);
        }

        /// <summary>
        /// The search form works on the current cell's column, so the cell is set first; Activated
        /// is run explicitly because the form is not activated during the test.
        /// </summary>
        static serach Search(App app, string column, int row)
        {
            var g = app.Grid;
            g.CurrentCell = g[column, row];
            App.Do(app.Form, "検索置換ToolStripMenuItem_Click");
            var s = (serach)Application.OpenForms["serach"];
            App.Do(s, "serach_Activated");
            return s;
        }

        static T Control<T>(serach s, string name) { return App.Get<T>(s, name); }

        /// <summary>
        /// Three rows: 赤い靴 has ステータス "1" and a description, the others use the defaults; the caller
        /// disposes the App.
        /// </summary>
        static App Rows()
        {
            var app = new App();
            app.Category("赤い靴", "1", 1, "top", status: "1");
            app.Category("青い鞄", "2", 2);
            app.Category("赤い帽子", "3", 3);
            app.Open();
            return app;
        }

        static object[] Names(App app)
        {
            return Enumerable.Range(0, app.Grid.RowCount).Select(i => app.Grid["カテゴリ名", i].Value).ToArray();
        }

        [Fact]
        public void Search_filter_by_text_not_combo_value_and_selected_rows()
        {
            UI.Run(() =>
            {
                using (var app = Rows())
                {
                    // Filter by text keeps rows containing 赤い; checkNot keeps the others; bcancell
                    // shows all three again.
                    var s = Search(app, "カテゴリ名", 0);
                    Control<TextBox>(s, "textBox1").Text = "赤い";
                    App.Do(s, "bfilter_Click");
                    Assert.Equal(new object[] { "赤い靴", "赤い帽子" }, Names(app));
                    Control<CheckBox>(s, "checkNot").Checked = true;
                    App.Do(s, "bfilter_Click");
                    Assert.Equal(new object[] { "青い鞄" }, Names(app));
                    App.Do(s, "bcancell_Click");
                    Assert.Equal(3, app.Grid.RowCount);

                    Control<CheckBox>(s, "checkNot").Checked = false;
                    app.Grid.ClearSelection();
                    // With checkBox2 ticked only the selected cells count: rows 1 and 2 are
                    // selected and only 赤い帽子 contains 赤い.
                    app.Grid["カテゴリ名", 1].Selected = true;
                    app.Grid["カテゴリ名", 2].Selected = true;
                    Control<CheckBox>(s, "checkBox2").Checked = true;
                    App.Do(s, "bfilter_Click");
                    Assert.Equal(new object[] { "赤い帽子" }, Names(app));
                    App.Do(s, "bcancell_Click");

                    // On the status column the keyword comes from comboBox1's value, so "1" keeps
                    // 赤い靴.
                    s = Search(app, "ステータス", 0);
                    Control<CheckBox>(s, "checkBox1").Checked = true;
                    Control<ComboBox>(s, "comboBox1").SelectedValue = "1";
                    App.Do(s, "bfilter_Click");
                    Assert.Equal(new object[] { "赤い靴" }, Names(app));
                    s.Close();
                }
            });
        }

        [Fact]
        public void Search_filter_refuses_the_check_columns_and_an_empty_keyword()
        {
            UI.Run(() =>
            {
                using (var app = Rows())
                {
                    // The 取得 and 更新 columns are refused before any filtering; an empty keyword is
                    // refused and leaves all three rows.
                    var s = Search(app, "取得", 0);
                    App.Do(s, "bfilter_Click");
                    Assert.Contains("取得・更新の項目では検索・選択等は出来ません。", Dialogs.Seen);
                    s = Search(app, "カテゴリ名", 0);
                    App.Do(s, "bfilter_Click");
                    Assert.Contains("絞り込むキーワードを入力して下さい。", Dialogs.Seen);
                    Assert.Equal(3, app.Grid.RowCount);
                    s.Close();
                }
            });
        }

        [Fact]
        public void Search_finds_the_next_hit_and_the_next_miss_with_not()
        {
            UI.Run(() =>
            {
                using (var app = Rows())
                {
                    var s = Search(app, "カテゴリ名", 0);
                    Control<TextBox>(s, "textBox1").Text = "赤い";
                    // The first search hits row 0, where the current cell already is, the next one
                    // row 2, and a third one finds nothing further and says so.
                    App.Do(s, "bserch_Click");
                    Assert.Equal(0, app.Grid.CurrentCell.RowIndex);
                    App.Do(s, "bserch_Click");
                    Assert.Equal(2, app.Grid.CurrentCell.RowIndex);
                    App.Do(s, "bserch_Click");
                    Assert.Contains("最後まで検索しましたがありませんでした。", Dialogs.Seen);
                    Control<CheckBox>(s, "checkNot").Checked = true;
                    // With checkNot the search goes to the first row not containing the keyword,
                    // 青い鞄 at row 1.
                    App.Do(s, "bserch_Click");
                    Assert.Equal(1, app.Grid.CurrentCell.RowIndex);

                    Control<CheckBox>(s, "checkNot").Checked = false;
                    app.Grid.ClearSelection();
                    app.Grid["カテゴリ名", 0].Selected = true;
                    app.Grid["カテゴリ名", 2].Selected = true;
                    // With checkBox2 and rows 0 and 2 selected the grid shows two rows after the
                    // search.
                    Control<CheckBox>(s, "checkBox2").Checked = true;
                    App.Do(s, "bserch_Click");
                    Assert.Equal(2, app.Grid.RowCount);
                    Control<CheckBox>(s, "checkBox1").Checked = true;
                    Control<CheckBox>(s, "checkBox2").Checked = true;
                    Control<TextBox>(s, "textBox1").Text = "緑";
                    // With checkBox1 also ticked and a keyword with no hit, all three rows show
                    // again.
                    App.Do(s, "bserch_Click");
                    Assert.Equal(3, app.Grid.RowCount);
                    s.Close();
                }
            });
        }

        [Fact]
        public void Search_replace_plain_regex_and_combo_value()
        {
            UI.Run(() =>
            {
                using (var app = Rows())
                {
                    var s = Search(app, "カテゴリ名", 0);
                    Control<TextBox>(s, "textBox1").Text = "赤い";
                    Control<TextBox>(s, "textBox2").Text = "紅の";
                    // Plain replace changes every cell of the column containing the keyword; 青い鞄
                    // has none.
                    App.Do(s, "replaceB_Click");
                    Assert.Equal(new object[] { "紅の靴", "青い鞄", "紅の帽子" }, Names(app));
                    Control<CheckBox>(s, "checkseiki").Checked = true;
                    // Regex replace: in 紅の靴, ^(.)の matches 紅の with $1 = 紅, giving [紅]靴; 青い鞄 has い,
                    // not の, as its second character.
                    Control<TextBox>(s, "textBox1").Text = "^(.)の";
                    Control<TextBox>(s, "textBox2").Text = "[$1]";
                    App.Do(s, "replaceB_Click");
                    Assert.Equal(new object[] { "[紅]靴", "青い鞄", "[紅]帽子" }, Names(app));
                    // Each of the two replaces adds one undo entry to backupD.
                    Assert.Equal(2, Form1.backupD.Count);
                    Control<TextBox>(s, "textBox1").Text = "";
                    // An empty keyword is refused; after it and a hand edit of a description cell,
                    // backupD holds four entries.
                    App.Do(s, "replaceB_Click");
                    Assert.Contains("置換するキーワードを入力して下さい。", Dialogs.Seen);
                    app.Grid["カテゴリ説明文上", 1].Value = "手で";
                    Assert.Equal(4, Form1.backupD.Count);

                    s = Search(app, "ステータス", 1);
                    Control<CheckBox>(s, "checkseiki").Checked = false;
                    // On the status column the from and to values come from the two combos, so
                    // every "0" becomes "1" and all three rows end at "1".
                    Control<ComboBox>(s, "comboBox1").SelectedValue = "0";
                    Control<ComboBox>(s, "comboBox2").SelectedValue = "1";
                    App.Do(s, "replaceB_Click");
                    Assert.All(Enumerable.Range(0, 3), i => Assert.Equal("1", app.Grid["ステータス", i].Value));
                    s.Close();
                }
            });
        }

        [Fact]
        public void Search_prepend_append_and_set_on_all_or_selected_cells()
        {
            UI.Run(() =>
            {
                using (var app = Rows())
                {
                    var s = Search(app, "カテゴリ名", 0);
                    Control<TextBox>(s, "textBox1").Text = "新";
                    // Prepend and append apply to every cell of the column: 赤い靴 becomes 新赤い靴!.
                    App.Do(s, "beforAppend_Click");
                    Control<TextBox>(s, "textBox1").Text = "!";
                    App.Do(s, "afterAppend_Click");
                    Assert.Equal(new object[] { "新赤い靴!", "新青い鞄!", "新赤い帽子!" }, Names(app));

                    // With checkBox2 only the selected cell, row 1, is set to 同じ.
                    Control<CheckBox>(s, "checkBox2").Checked = true;
                    app.Grid.ClearSelection();
                    app.Grid["カテゴリ名", 1].Selected = true;
                    Control<TextBox>(s, "textBox1").Text = "同じ";
                    App.Do(s, "bupdate_Click");
                    Assert.Equal(new object[] { "新赤い靴!", "同じ", "新赤い帽子!" }, Names(app));
                    // Setting with empty text is run next; the hand edit after it adds exactly one
                    // undo entry.
                    Control<TextBox>(s, "textBox1").Text = "";
                    App.Do(s, "bupdate_Click");
                    int undo = Form1.backupD.Count;
                    app.Grid["カテゴリ説明文上", 0].Value = "手で";
                    Assert.Equal(undo + 1, Form1.backupD.Count);

                    // The status column refuses prepend with a message asking for copy and paste.
                    s = Search(app, "ステータス", 0);
                    App.Do(s, "beforAppend_Click");
                    Assert.Contains("追加・置換ができない場所です。\nコピー・ペーストにてお願いします。", Dialogs.Seen);
                    s.Close();
                }
            });
        }

        [Fact]
        public void Search_window_opens_the_editor_for_both_texts()
        {
            UI.Run(() =>
            {
                using (var app = Rows())
                {
                    var s = Search(app, "カテゴリ名", 0);
                    // Two answers are queued, one per editor window: each fills the editor with
                    // its text and presses OK, so zoom1 writes textBox1 and zoom2 writes textBox2,
                    // line breaks kept.
                    Dialogs.Reply(Dialogs.Fill("OK", "長い\r\n検索語"), Dialogs.Fill("OK", "置換後"));
                    App.Do(s, "zoom1_Click");
                    App.Do(s, "zoom2_Click");
                    Assert.Equal("長い\r\n検索語", Control<TextBox>(s, "textBox1").Text);
                    Assert.Equal("置換後", Control<TextBox>(s, "textBox2").Text);
                    s.Close();
                }
            });
        }
    }
}
