/*
 * Runs the online jobs of Form1 end to end against a local server process that the Rms class
 * starts from a shop JSON document, then checks the database, the grid, the dialogs and the pages
 * that server answers. Each test builds a fresh App (database and form), fills credentials with
 * Login, queues dialog answers with Dialogs.Reply and calls a form handler by name through App.Do.
 * The Rms instance is disposed before the App because it is declared first in the using chain, so
 * the server process only stops after the form work ends.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using Xunit;

namespace カテゴリページ更新君.Tests
{
    /// <summary>The RMS stand-in (stubs/RmsServer) on the address App.config names, serving one shop.</summary>
    class Rms : IDisposable
    {
        /// <summary>
        /// Resolved from the test output folder four levels up, so the tests expect the server
        /// project to be built in Debug before they run.
        /// </summary>
        static readonly string Exe = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs/RmsServer/bin/Debug/net48/RmsServer.exe"));
        /// <summary>
        /// Four GetDirectoryName steps climb from the exe's path: RmsServer.exe to net48, Debug,
        /// bin and then the RmsServer project folder, which is where the sample JSON files are read
        /// from.
        /// </summary>
        static readonly string Samples = Path.GetDirectoryName(Path.GetDirectoryName(Path.GetDirectoryName(Path.GetDirectoryName(Exe))));
        readonly Process process;

        /// <summary>
        /// Starts one server process per instance; the shop it serves is the JSON text passed in.
        /// </summary>
        public Rms(string shopJson)
        {
            // A GUID in the name keeps the shop files of separate tests from overwriting each
            // other in the shared temp folder.
            string file = Path.Combine(Path.GetTempPath(), "shop-" + Guid.NewGuid().ToString("N") + ".json");
            File.WriteAllText(file, shopJson);
            // Standard output is redirected so the constructor can read it; the exe is run through
            // mono with the exe path and the shop file path quoted, so paths with spaces stay one
            // argument each.
            process = Process.Start(new ProcessStartInfo("mono", "\"" + Exe + "\" \"" + file + "\"") { UseShellExecute = false, RedirectStandardOutput = true });
            // Blocks until the process writes its first line, so requests the test makes right
            // after construction only go out once the server has written something.
            process.StandardOutput.ReadLine();
        }

        public static string Sample(string name)
        {
            return File.ReadAllText(Path.Combine(Samples, name));
        }

        /// <summary>The edit page the server answers now for a category.</summary>
        public static string EditPage(string id)
        {
            using (var wc = new WebClient { Encoding = Encoding.UTF8 })
                return WebUtility.HtmlDecode(wc.DownloadString("http://127.0.0.1:18765/category.rms.rakuten.co.jp/rms/mall/rsf/category/vc?__event=ES00_001_001&shop_bid=sample-shop&category_id=" + id));
        }

        /// <summary>
        /// Kill then WaitForExit, so the process has fully ended before the next test starts
        /// another server on the same address.
        /// </summary>
        public void Dispose()
        {
            process.Kill();
            process.WaitForExit();
        }
    }

    /// <summary>The jobs against RMS, through the browser stand-in and the RMS stand-in.</summary>
    public class OnlineTests
    {
        /// <summary>
        /// Both credential pairs are static fields on Form1, so they persist across tests until
        /// reset here; a test that skips this call runs with whatever the fields hold.
        /// </summary>
        static void Login()
        {
            Form1.R_ID = "user1";
            Form1.R_PASS = "pass1";
            Form1.R_ID2 = "user2";
            Form1.R_PASS2 = "pass2";
        }

        /// <summary>
        /// Reads one column cell by cell into an object array, so Assert.Equal compares the boxed
        /// cell values (strings, longs) as they sit in the grid.
        /// </summary>
        static object[] Column(App app, string column)
        {
            return Enumerable.Range(0, app.Grid.RowCount).Select(i => app.Grid[column, i].Value).ToArray();
        }

        /// <summary>The sample shop's categories in the database, as 全カテゴリ一覧取得 leaves them.</summary>
        static void SampleRows(App app, params string[] checkedFor)
        {
            string[] ids = { "101", "102", "103", "104", "105", "106" };
            for (int i = 0; i < ids.Length; i++) app.Category("c" + ids[i], ids[i], i);
            foreach (string c in checkedFor) app.Sql("UPDATE category SET [" + c.Split(':')[0] + "]=1 WHERE [No]='" + c.Split(':')[1] + "'");
        }

        [Fact]
        public void All_categories_of_a_shop_without_sets()
        {
            UI.Run(() =>
            {
                using (new Rms(Rms.Sample("shop.json")))
                using (var app = new App())
                {
                    // A COMB項目 row is put in place before the fetch runs.
                    app.Sql("INSERT INTO [COMB項目] VALUES ('目玉商品', '使用しない', '0', 0, '目玉商品0')");
                    var f = app.Open();
                    Login();
                    // Queues the Yes answer for the confirmation the fetch asks before it starts.
                    Dialogs.Reply(Dialogs.Result(DialogResult.Yes));
                    App.Do(f, "categoryNameGet_Click");
                    Assert.Contains("取得しました。", Dialogs.Seen);
                    // The six categories come back in server order; フルパス joins ancestor names with
                    // backslashes, e.g. チョコレート under お菓子 under 食品.
                    Assert.Equal(new object[] { "食品", "お菓子", "チョコレート", "飲料", "雑貨", "旧商品" }, Column(app, "カテゴリ名"));
                    Assert.Equal(new object[] { "101", "102", "103", "104", "105", "106" }, Column(app, "No"));
                    Assert.Equal(new object[] { "食品", @"食品\お菓子", @"食品\お菓子\チョコレート", @"食品\飲料", "雑貨", "旧商品" }, Column(app, "フルパス"));
                    // Only 旧商品 reads "1" for ステータス.
                    Assert.Equal(new object[] { "0", "0", "0", "0", "0", "1" }, Column(app, "ステータス"));
                    // With no sets in the shop every row gets the set number 9999 as a long.
                    Assert.All(Column(app, "セット番号"), v => Assert.Equal(9999L, v));
                    // The grid columns must match Form1.Mtable's columns by name and in the same
                    // order.
                    Assert.Equal(Form1.Mtable.Columns.Cast<System.Data.DataColumn>().Select(c => c.ColumnName), app.Grid.Columns.Cast<DataGridViewColumn>().Select(c => c.Name));
                    // The set combo stays hidden when the shop has no sets, and no browser form is
                    // left open afterwards.
                    Assert.False(App.Get<ComboBox>(f, "comboBox1").Visible);
                    Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), x => x.Name == "ChromeForm");
                }
            });
        }

        [Fact]
        public void All_categories_needs_credentials_and_a_known_id()
        {
            UI.Run(() =>
            {
                using (new Rms(Rms.Sample("shop.json")))
                using (var app = new App())
                {
                    // First attempt runs before Login, with the credential fields as they stand.
                    var f = app.Open();
                    Dialogs.Reply(Dialogs.Result(DialogResult.Yes));
                    App.Do(f, "categoryNameGet_Click");
                    Assert.Contains("楽天 ログイン情報を確認してください。", Dialogs.Seen);

                    Login();
                    // Valid second pair but an ID the server does not accept, so login fails and
                    // nothing is written to the grid.
                    Form1.R_ID = "nobody";
                    Dialogs.Reply(Dialogs.Result(DialogResult.Yes));
                    App.Do(f, "categoryNameGet_Click");
                    Assert.Contains("楽天RMSにログインできませんでした。\r\nログイン情報の確認をお願いします。", Dialogs.Seen);
                    Assert.Equal(0, app.Grid.RowCount);
                }
            });
        }

        [Fact]
        public void Sets_of_a_shop_then_the_categories_of_the_chosen_set()
        {
            UI.Run(() =>
            {
                using (new Rms(Rms.Sample("shop-sets.json")))
                using (var app = new App())
                {
                    var f = app.Open();
                    Login();
                    Dialogs.Reply(Dialogs.Result(DialogResult.Yes));
                    App.Do(f, "categoryNameGet_Click");
                    // A shop with sets fills categorySET; each set name carries a parenthesised
                    // suffix.
                    var sets = app.Query("SELECT * FROM categorySET ORDER BY set番号").Rows;
                    Assert.Equal("通常セット(3)", sets[0]["set名"]);
                    Assert.Equal("セール用セット(2)", sets[1]["set名"]);
                    var combo = App.Get<ComboBox>(f, "comboBox1");
                    Assert.True(combo.Visible);

                    // A long is assigned because the set numbers are compared as longs (see the 2L
                    // values below).
                    combo.SelectedValue = 2L;
                    Dialogs.Reply(Dialogs.Result(DialogResult.Yes));
                    // Fetches only the categories of the chosen set; every resulting row carries
                    // that set's number.
                    App.Do(f, "button2_Click");
                    Assert.Contains("取得しました。", Dialogs.Seen);
                    Assert.Equal(new object[] { "セール会場", "半額" }, Column(app, "カテゴリ名"));
                    Assert.Equal(new object[] { 2L, 2L }, Column(app, "セット番号"));
                }
            });
        }

        [Fact]
        public void Details_bring_settings_template_combos_tag_check_and_a_backup()
        {
            UI.Run(() =>
            {
                using (new Rms(Rms.Sample("shop.json")))
                using (var app = new App())
                {
                    // Only rows 101 and 102 are marked for the detail fetch.
                    SampleRows(app, "取得:101", "取得:102");
                    var f = app.Open();
                    Login();
                    // No dialog answer is queued; the fetch is expected to finish without a Yes/No
                    // prompt.
                    App.Do(f, "categoryGet_Click");
                    Assert.Contains("取得しました。", Dialogs.Seen);
                    var g = app.Grid;
                    Assert.Equal("1", g["ヘッダー・フッター・レフトナビ", 0].Value);
                    Assert.Equal("<b>おいしい食品</b><br>毎日発送", g["カテゴリ説明文上", 0].Value);
                    Assert.Equal("", g["error", 0].Value);
                    // The main image URL is saved in the database even though the grid may not
                    // show it.
                    Assert.Equal("https://example.com/img/okashi.jpg", app.Query("SELECT [メイン画像URL] FROM category WHERE [No]='102'").Rows[0][0]);
                    // The comparison starts after the first character of the smartphone text.
                    Assert.Equal("字でセール中", g["NEWスマートフォン用カテゴリ説明文", 1].Value.ToString().Substring(1));
                    // Forbidden tags in the smartphone text are reported in that row's error cell,
                    // not in a dialog.
                    Assert.Equal("スマートフォン用カテゴリ説明文に禁止タグがあります！", g["error", 1].Value);
                    // Row 103 was not marked, so its settings stay empty.
                    Assert.Equal("", g["ヘッダー・フッター・レフトナビ", 2].Value);
                    // Fetching turns 目玉商品 into a combo column; its choices are stored in COMB項目,
                    // three of them for ヘッダー・フッター・レフトナビ.
                    Assert.IsType<DataGridViewComboBoxColumn>(g.Columns["目玉商品"]);
                    Assert.Equal(3, app.Query("SELECT * FROM [COMB項目] WHERE [項目名]='ヘッダー・フッター・レフトナビ'").Rows.Count);
                    Assert.Equal("今月のおすすめ", app.Query("SELECT [項目表題] FROM [COMB項目] WHERE [検索]='目玉商品1'").Rows[0][0]);
                    // Exactly one .BAK file is written to the backup folder per fetch.
                    Assert.Single(Directory.GetFiles(Path.Combine(app.Dir, "backup"), "*.BAK"));

                    // The uncheck-all menu works on the current cell's column, so the cell is
                    // moved to 取得 first; the queued OK answers that menu's dialog.
                    g.CurrentCell = g["取得", 0];
                    Dialogs.Reply(Dialogs.Click("OK"));
                    App.Do(f, "すべてチェック外すToolStripMenuItem_Click");
                    App.Do(f, "categoryGet_Click");
                    Assert.Contains("取得にチェックが入ってません。\n取得する品番にチェックを入れて下さい。", Dialogs.Seen);
                }
            });
        }

        [Fact]
        public void Update_pushes_checked_rows_and_puts_input_errors_on_their_row()
        {
            UI.Run(() =>
            {
                using (new Rms(Rms.Sample("shop.json")))
                using (var app = new App())
                {
                    // Rows 101 and 104 are marked for update; 101 gets valid edits, 104 an invalid
                    // image URL.
                    SampleRows(app, "更新:101", "更新:104");
                    // One description uses a bare \n and the other \r\n; both must reach the
                    // server page as \r\n.
                    app.Sql("UPDATE category SET [名称（ALT）]='新しいALT', [ステータス]='1', [カテゴリ説明文下]='一行目\n二行目', [カテゴリ説明文上]='上1\r\n上2' WHERE [No]='101'");
                    app.Sql("UPDATE category SET [メイン画像URL]='ftp://bad' WHERE [No]='104'");
                    var f = app.Open();
                    Login();
                    // The invalid row does not stop the run: valid rows are sent and the finish
                    // message still shows.
                    App.Do(f, "bupdate_Click");
                    Assert.Contains("変更処理終了しました。", Dialogs.Seen);
                    string page = Rms.EditPage("101");
                    Assert.Contains("value=\"新しいALT\"", page);
                    Assert.Contains("一行目\r\n二行目</textarea>", page);
                    Assert.Contains("上1\r\n上2</textarea>", page);
                    Assert.Contains("name=\"visible\" value=\"1\" checked", page);
                    Assert.DoesNotContain("ftp://bad", Rms.EditPage("104"));
                    // The error text is written to the database and to the grid cell of 104, which
                    // is grid row index 3.
                    string error = (string)app.Query("SELECT error FROM category WHERE [No]='104'").Rows[0][0];
                    Assert.StartsWith("エラーがあり、更新されませんでした。\r\n", error);
                    Assert.Contains("●メイン画像URLはhttp://またはhttps://で始めてください", error);
                    Assert.Equal(error, app.Grid["error", 3].Value);
                    Assert.Equal("", app.Grid["error", 0].Value);

                    // Moving to row 104 makes the error-check menu open that category in the
                    // browser form, whose page source holds the server's input-error text.
                    app.Grid.CurrentCell = app.Grid["カテゴリ名", 3];
                    App.Do(f, "更新処理エラー確認ToolStripMenuItem_Click");
                    Assert.Contains("表示しました。\r\n確認をお願いします。", Dialogs.Seen);
                    Assert.Contains(Application.OpenForms.Cast<Form>(), x => x.Name == "ChromeForm");
                    Assert.Contains("入力エラーがあります", Form1.chromeBrowser.GetSourceAsync().Result);
                }
            });
        }

        [Fact]
        public void Update_without_checked_rows_says_so()
        {
            UI.Run(() =>
            {
                using (var app = new App())
                {
                    // No Rms server runs here; the job must refuse before any network work because
                    // nothing is marked 更新.
                    SampleRows(app);
                    var f = app.Open();
                    Login();
                    App.Do(f, "bupdate_Click");
                    Assert.Contains("更新にチェックが入ってません。\n更新する品番にチェックを入れて下さい。", Dialogs.Seen);
                }
            });
        }

        [Fact]
        public void Stop_ends_a_running_fetch_and_closes_the_browser()
        {
            UI.Run(() =>
            {
                using (new Rms(Rms.Sample("shop.json")))
                using (var app = new App())
                {
                    // All six rows are marked so the fetch runs long enough for the timer to catch
                    // its progress label.
                    SampleRows(app, "取得:101", "取得:102", "取得:103", "取得:104", "取得:105", "取得:106");
                    var f = app.Open();
                    Login();
                    bool cancelShown = false;
                    // A Forms timer ticks on the UI thread, so its handler only runs while the
                    // fetch keeps processing window messages.
                    var timer = new Timer { Interval = 50 };
                    timer.Tick += (s, e) =>
                    {
                        // Waits until the label shows 2 of 6 done, then stops the timer so the
                        // stop button is pressed only once.
                        if (App.Get<Label>(f, "label1").Text != "2/6件") return;
                        timer.Stop();
                        App.Do(f, "button3_Click");
                        // Records whether the cancel form is open right after stop is pressed.
                        cancelShown = Application.OpenForms.Cast<Form>().Any(x => x is CancelForm);
                    };
                    timer.Start();
                    App.Do(f, "categoryGet_Click");
                    timer.Dispose();
                    Assert.True(cancelShown);
                    Assert.DoesNotContain("取得しました。", Dialogs.Seen);
                    Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), x => x.Name == "ChromeForm" || x is CancelForm);
                    // Row 106 is never fetched, so its setting column stays empty, and Gstop is
                    // back to false when the job has ended.
                    Assert.Equal("", app.Query("SELECT [ヘッダー・フッター・レフトナビ] FROM category WHERE [No]='106'").Rows[0][0]);
                    Assert.False(Form1.Gstop);
                }
            });
        }

        [Fact]
        public void Category_test_button_pushes_row_324()
        {
            var shop = JObject.Parse(Rms.Sample("shop.json"));
            // Replaces the sample categories with 330 flat ones, ids 1001 to 1330; c324 has id
            // 1324.
            shop["categories"] = new JArray(Enumerable.Range(1, 330).Select(i => new JObject { ["id"] = (1000 + i).ToString(), ["name"] = "c" + i, ["depth"] = 1, ["count"] = 0 }));
            UI.Run(() =>
            {
                using (new Rms(shop.ToString()))
                using (var app = new App())
                {
                    for (int i = 1; i <= 330; i++) app.Category("c" + i, (1000 + i).ToString(), i);
                    // Only 1324 gets an image URL, so the page of 1323 shows whether a
                    // neighbouring row was pushed too.
                    app.Sql("UPDATE category SET [メイン画像URL]='https://example.com/324.jpg' WHERE [No]='1324'");
                    var f = app.Open();
                    Login();
                    App.Do(f, "button1_Click");
                    Assert.Contains("https://example.com/324.jpg", Rms.EditPage("1324"));
                    Assert.DoesNotContain("https://example.com/324.jpg", Rms.EditPage("1323"));
                }
            });
        }

        [Fact]
        public void Tag_check_flags_and_cleans_forbidden_tags_only()
        {
            using (new Rms(Rms.Sample("shop.json")))
            {
                // HTTP削除 sets H_Kaku when forbidden tags were found and leaves the cleaned HTML in
                // N_HTML.
                var check = new ZalmeFenタグ削除();
                check.HTTP削除("<b>太字</b>\r\n<span style=\"x\">赤</span>");
                // The span is dropped but its text 赤 is kept; <b> and line breaks stay.
                Assert.True(check.H_Kaku);
                Assert.Equal("<b>太字</b>\r\n赤", check.N_HTML);
                // With only allowed tags, H_Kaku goes back to false and the text passes through
                // unchanged.
                check.HTTP削除("<b>太字</b>\r\n<br>");
                Assert.False(check.H_Kaku);
                Assert.Equal("<b>太字</b>\r\n<br>", check.N_HTML);
            }
        }
    }
}
