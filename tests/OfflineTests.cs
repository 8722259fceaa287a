/*
 * Tests the main window's offline features end to end. Each test runs on the shared UI thread,
 * builds a fresh App database, opens Form1 and calls its private handlers, while queued Dialogs
 * replies answer the messages and input forms those handlers show. Results are read back from grid
 * cells, Form1's static fields, the SQLite rows, and the credential and settings files, which are
 * written and read with one key and the Shift_JIS encoding. ThreeRows is the common three-row
 * fixture, and GridActions reaches grid handlers that need typed event arguments.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace カテゴリページ更新君.Tests
{
    /// <summary>The jobs that need no server, through the main window as a user runs them.</summary>
    public class OfflineTests
    {
        /// <summary>
        /// Write and Read share this key, so Read recovers exactly what Write stored.
        /// </summary>
        const string Key = "ENCRYPTION_KEY_PLACEHOLDER";

        static void Write(string path, string text)
        {
            // The text is encrypted first, then stored in Shift_JIS; Read reverses both steps in
            // the opposite order.
            File.WriteAllText(path, 暗号化.EncryptString(text, Key), Encoding.GetEncoding("shift_jis"));
        }

        static string Read(string path)
        {
            return 暗号化.DecryptString(File.ReadAllText(path, Encoding.GetEncoding("shift_jis")), Key);
        }

        /// <summary>
        /// Sorted by 順位, the grid shows 鞄 in row 0, 靴 in row 1 and 帽子 in row 2, and the tests index
        /// by those rows. Only 鞄's current and NEW smartphone texts differ.
        /// </summary>
        static App ThreeRows()
        {
            var app = new App();
            app.Category("靴", "11", 2, "上の説明", "<b>靴</b>", "<b>靴</b>");
            app.Category("鞄", "10", 1, "鞄の説明", "<span>鞄</span>", "鞄", "1");
            app.Category("帽子", "12", 3);
            // Marks 鞄 and 帽子 for update; 靴 stays unmarked, which the forbidden-tag tests rely on.
            app.Sql("UPDATE category SET [更新]=1 WHERE [No] IN ('10','12')");
            app.Open();
            return app;
        }

        [Fact]
        public void Start_loads_grid_combos_set_choice_credentials_and_size()
        {
            UI.Run(() =>
            {
                using (var app = new App())
                {
                    app.Category("靴", "11", 2);
                    app.Category("鞄", "10", 1, status: "1");
                    // The single categorySET row is what makes comboBox1 and button2 expected to
                    // be visible.
                    app.Sql("INSERT INTO categorySET VALUES (?,?)", "セットA(2)", 1);
                    // Rlogin.id holds two ID and password pairs; s.shop holds a key, the window
                    // width and another number. In both files the fields are joined by §§.
                    Write(Path.Combine(app.Dir, "Rlogin.id"), "id1§§pw1§§id2§§pw2");
                    Write(Path.Combine(app.Dir, "s.shop"), "KEY§§900§§700");
                    var f = app.Open();
                    Assert.True(Form1.認証);
                    // 鞄 has 順位 1, so it comes first although it was inserted second.
                    Assert.Equal("鞄", app.Grid["カテゴリ名", 0].Value);
                    Assert.IsType<DataGridViewComboBoxColumn>(app.Grid.Columns["ステータス"]);
                    Assert.True(App.Get<ComboBox>(f, "comboBox1").Visible);
                    Assert.True(App.Get<Button>(f, "button2").Visible);
                    Assert.Equal(new[] { "id1", "pw1", "id2", "pw2" }, new[] { Form1.R_ID, Form1.R_PASS, Form1.R_ID2, Form1.R_PASS2 });
                    Assert.Equal(900, f.Width);
                }
            });
        }

        [Fact]
        public void Login_info_dialog_shows_and_stores_the_two_pairs()
        {
            UI.Run(() =>
            {
                using (var app = new App())
                {
                    var f = app.Open();
                    // Set before the click so the dialog's text can be checked for the current ID.
                    Form1.R_ID = "old-id";
                    // Fill puts u1, p1, u2 and p2 into textBox1 to textBox4 in name order, then
                    // presses OK.
                    Dialogs.Reply(Dialogs.Fill("OK", "u1", "p1", "u2", "p2"));
                    App.Do(f, "楽天RMSログイン情報_Click");
                    Assert.Contains("old-id", Dialogs.Seen[0]);
                    Assert.Equal("u1§§p1§§u2§§p2", Read(Path.Combine(app.Dir, "Rlogin.id")));
                    Assert.Equal("u2", Form1.R_ID2);
                }
            });
        }

        [Fact]
        public void Licence_key_is_saved_then_refused_and_the_window_closes()
        {
            UI.Run(() =>
            {
                using (var app = new App())
                {
                    var f = app.Open();
                    // Expected sequence: KEY-1 entered and refused, the refusal dismissed, KEY-1
                    // entered again, and the second refusal closed with the default OK.
                    Dialogs.Reply(Dialogs.Fill("OK", "KEY-1"), Dialogs.Result(DialogResult.OK), Dialogs.Fill("OK", "KEY-1"));
                    App.Do(f, "zalmeFen認証キーToolStripMenuItem_Click");
                    Assert.False(Form1.認証);
                    Assert.Equal(2, Dialogs.Seen.Count(s => s.Contains("認証できませんでした！")));
                    // The key is saved even though it was refused; only the first §§ field is
                    // checked.
                    Assert.StartsWith("KEY-1§§", Read(Path.Combine(app.Dir, "s.shop")));
                    Assert.True(f.IsDisposed || !f.Visible);
                }
            });
        }

        [Fact]
        public void Closing_saves_edits_column_widths_and_window_size()
        {
            UI.Run(() =>
            {
                using (var app = new App())
                {
                    app.Category("靴", "11", 1);
                    app.Category("鞄", "10", 2);
                    var f = app.Open();
                    // The edit is left uncommitted in the editing control, so the assert below
                    // shows that closing commits it and writes it to the table.
                    app.Grid.CurrentCell = app.Grid["カテゴリ名", 0];
                    app.Grid.BeginEdit(true);
                    app.Grid.EditingControl.Text = "ブーツ";
                    app.Grid.Columns["カテゴリ名"].Width = 210;
                    f.Width = 820;
                    f.Close();
                    Assert.Equal("ブーツ", app.Query("SELECT [カテゴリ名] FROM category WHERE [No]='11'").Rows[0][0]);
                    // SQLite returns integers as long, hence 210L.
                    Assert.Equal(210L, app.Query("SELECT * FROM ColumnWidth").Rows[0]["カテゴリ名"]);
                    // The second §§ field of s.shop is the window width.
                    Assert.Equal("820", Read(Path.Combine(app.Dir, "s.shop")).Replace("§§", "\n").Split('\n')[1]);
                }
            });
        }

        [Fact]
        public void Closing_with_no_rows_saves_without_error()
        {
            UI.Run(() =>
            {
                using (var app = new App())
                {
                    app.Open().Close();
                    // Closing with an empty grid still leaves exactly one ColumnWidth row.
                    Assert.Equal(1, app.Query("SELECT * FROM ColumnWidth").Rows.Count);
                }
            });
        }

        [Fact]
        public void Forbidden_tag_removal_and_restore_touch_only_update_rows()
        {
            UI.Run(() =>
            {
                using (var app = ThreeRows())
                {
                    // Forbidden-tag removal changes only rows marked 更新: 鞄 loses its span tag,
                    // while unmarked 靴 keeps <b>靴</b>.
                    App.Do(app.Form, "button4_Click");
                    Assert.Equal("鞄", app.Grid["スマートフォン用カテゴリ説明文", 0].Value);
                    Assert.Equal("<b>靴</b>", app.Grid["スマートフォン用カテゴリ説明文", 1].Value);
                    // button5 puts the earlier text back, and completion is reported with the
                    // 変更しました。 message.
                    App.Do(app.Form, "button5_Click");
                    Assert.Equal("<span>鞄</span>", app.Grid["スマートフォン用カテゴリ説明文", 0].Value);
                    Assert.Contains("変更しました。", Dialogs.Seen);
                }
            });
        }

        [Fact]
        public void Stop_ends_forbidden_tag_removal_and_closes_its_message()
        {
            UI.Run(() =>
            {
                using (var app = ThreeRows())
                {
                    // A 20 ms timer on the UI thread can fire only while button4's handler lets
                    // messages run. It presses stop once and stops itself so it cannot fire again.
                    var timer = new Timer { Interval = 20 };
                    timer.Tick += (s, e) => { timer.Stop(); App.Do(app.Form, "button3_Click"); };
                    timer.Start();
                    App.Do(app.Form, "button4_Click");
                    timer.Dispose();
                    // A stop must skip the completion message and must also close the CancelForm
                    // progress window.
                    Assert.DoesNotContain("変更しました。", Dialogs.Seen);
                    Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), x => x is CancelForm);
                }
            });
        }

        [Fact]
        public void Stop_while_the_tables_are_emptied_gives_the_window_back()
        {
            UI.Run(() =>
            {
                using (var app = ThreeRows())
                {
                    Form1.R_ID = Form1.R_PASS = "x";
                    // Clearing Mtable posts a press of stop, so it runs at the job's next message
                    // pump and not inside Clear itself.
                    Form1.Mtable.TableCleared += (s, e) => app.Form.BeginInvoke((Action)(() => App.Do(app.Form, "button3_Click")));
                    // The job's Yes/No question is answered Yes so that it goes on to empty the
                    // tables.
                    Dialogs.Reply(Dialogs.Result(DialogResult.Yes));
                    App.Do(app.Form, "categoryNameGet_Click");
                    // After the stop, the button is enabled again and Gstop is back to false, so
                    // the next run does not stop at once.
                    Assert.True(App.Get<Button>(app.Form, "categoryNameGet").Enabled);
                    Assert.False(Form1.Gstop);
                    Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), x => x is CancelForm);
                }
            });
        }

        [Fact]
        public void Forbidden_tag_removal_without_update_rows_says_so()
        {
            UI.Run(() =>
            {
                using (var app = new App())
                {
                    // The only row is unmarked and has tags in its smartphone text, so nothing may
                    // change.
                    app.Category("靴", "11", 1, sp: "<span>x</span>", newSp: "x");
                    App.Do(app.Open(), "button4_Click");
                    Assert.Contains("更新チェックした商品がありません。", Dialogs.Seen);
                    Assert.Equal("<span>x</span>", app.Grid["スマートフォン用カテゴリ説明文", 0].Value);
                }
            });
        }

        [Fact]
        public void Zoom_edit_changes_the_text_and_the_smartphone_editor_recomputes_the_error()
        {
            UI.Run(() =>
            {
                using (var app = ThreeRows())
                {
                    var g = app.Grid;
                    Dialogs.Reply(Dialogs.Fill("OK", "新しい説明"));
                    // Opens the zoom editor on 靴's upper description; Fill types the new text, and
                    // OK writes it to the cell.
                    g.Form1Double(app.Form, "カテゴリ説明文上", 1);
                    Assert.Equal("新しい説明", g["カテゴリ説明文上", 1].Value);

                    // Cancel leaves the cell as it was.
                    Dialogs.Reply(Dialogs.Click("キャンセル"));
                    g.Form1Double(app.Form, "カテゴリ説明文上", 1);
                    Assert.Equal("新しい説明", g["カテゴリ説明文上", 1].Value);

                    // Setting 鞄's smartphone text to plain 鞄 clears its error, and <i>靴</i> sets
                    // the forbidden-tag message on 靴. The error is worked out again from the new
                    // text on each edit.
                    Dialogs.Reply(Dialogs.Fill("OK", "鞄"));
                    g.Form1Double(app.Form, "スマートフォン用カテゴリ説明文", 0);
                    Assert.Equal("", g["error", 0].Value);
                    Dialogs.Reply(Dialogs.Fill("OK", "<i>靴</i>"));
                    g.Form1Double(app.Form, "スマートフォン用カテゴリ説明文", 1);
                    Assert.Equal("スマートフォン用カテゴリ説明文に禁止タグがあります！", g["error", 1].Value);
                }
            });
        }

        [Fact]
        public void Paste_into_a_combo_column_takes_only_listed_values()
        {
            UI.Run(() =>
            {
                using (var app = ThreeRows())
                {
                    var g = app.Grid;
                    g.CurrentCell = g["カテゴリ名", 1];
                    App.Do(app.Form, "コピーToolStripMenuItem_Click");
                    Assert.Equal("靴", Clipboard.GetText());

                    g.CurrentCell = g["ステータス", 0];
                    // 0 is one of the combo column's listed values, so paste takes it. 9 is not
                    // listed, so the value stays 0 and a message is shown.
                    Clipboard.SetText("0");
                    App.Do(app.Form, "ペーストToolStripMenuItem_Click");
                    Assert.Equal("0", g["ステータス", 0].Value);
                    Clipboard.SetText("9");
                    App.Do(app.Form, "ペーストToolStripMenuItem_Click");
                    Assert.Equal("0", g["ステータス", 0].Value);
                    Assert.Contains(Dialogs.Seen, s => s.Contains("コピーしたものが一覧にありません。"));

                    // A text column takes any pasted value.
                    g.CurrentCell = g["カテゴリ名", 2];
                    Clipboard.SetText("ハット");
                    App.Do(app.Form, "ペーストToolStripMenuItem_Click");
                    Assert.Equal("ハット", g["カテゴリ名", 2].Value);
                }
            });
        }

        [Fact]
        public void Checking_asks_which_column_and_checked_rows_can_be_filtered()
        {
            UI.Run(() =>
            {
                using (var app = ThreeRows())
                {
                    var g = app.Grid;
                    g.CurrentCell = g["カテゴリ名", 1];
                    // The question lists the 取得 and 更新 columns; answering 取得 checks that column
                    // only on the current row, row 1.
                    Dialogs.Reply(Dialogs.Click("取得"));
                    App.Do(app.Form, "選択行チェックToolStripMenuItem_Click");
                    Assert.Contains("取得", Dialogs.Seen[0]);
                    Assert.Contains("更新", Dialogs.Seen[0]);
                    Assert.Equal(true, g["取得", 1].Value);
                    Assert.Equal(false, g["取得", 0].Value);

                    g.CurrentCell = g["カテゴリ名", 0];
                    Dialogs.Reply(Dialogs.Click("更新"));
                    // Answering 更新 clears that column on every row, including 鞄 and 帽子, which
                    // started checked.
                    App.Do(app.Form, "すべてチェック外すToolStripMenuItem_Click");
                    Assert.All(Enumerable.Range(0, 3), i => Assert.Equal(false, g["更新", i].Value));

                    // The current cell is in 取得, and the filter keeps only rows checked in that
                    // column, which is 靴 alone.
                    g.CurrentCell = g["取得", 0];
                    App.Do(app.Form, "チェック行を絞込ToolStripMenuItem_Click");
                    Assert.Equal(1, g.RowCount);
                    Assert.Equal("靴", g["カテゴリ名", 0].Value);
                }
            });
        }

        [Fact]
        public void Favourites_are_stored_marked_and_filtered()
        {
            UI.Run(() =>
            {
                using (var app = ThreeRows())
                {
                    var g = app.Grid;
                    g.CurrentCell = g["カテゴリ名", 1];
                    // The cell is left in edit mode, and filtering must still work.
                    g.BeginEdit(true);
                    App.Do(app.Form, "お気に入り絞込ToolStripMenuItem_Click");
                    Assert.Equal(0, g.RowCount);
                    App.Do(app.Form, "フィールタ解除ToolStripMenuItem_Click");
                    g.CurrentCell = g["カテゴリ名", 2];
                    App.Do(app.Form, "お気に入り追加ToolStripMenuItem_Click");
                    // The favourite flag is written to the database at once, not only to the grid.
                    Assert.Equal(true, app.Query("SELECT favorite FROM category WHERE [No]='12'").Rows[0][0]);
                    App.Do(app.Form, "お気に入り絞込ToolStripMenuItem_Click");
                    Assert.Equal(1, g.RowCount);
                    Assert.Equal("帽子", g["カテゴリ名", 0].Value);
                    App.Do(app.Form, "フィールタ解除ToolStripMenuItem_Click");
                    Assert.Equal(3, g.RowCount);
                    g.CurrentCell = g["カテゴリ名", 0];
                    App.Do(app.Form, "お気に入り追加ToolStripMenuItem_Click");
                    App.Do(app.Form, "お気に入り絞込ToolStripMenuItem_Click");
                    // All rows in the filtered view are selected, so deleting removes both
                    // favourites, leaving the filter empty and no flag set in the table.
                    g.SelectAll();
                    App.Do(app.Form, "お気に入り削除ToolStripMenuItem_Click");
                    Assert.Equal(0, g.RowCount);
                    Assert.Equal(0L, app.Query("SELECT COUNT(*) FROM category WHERE favorite=true").Rows[0][0]);
                }
            });
        }

        [Fact]
        public void Undo_brings_back_the_table_before_a_bulk_edit()
        {
            UI.Run(() =>
            {
                using (var app = ThreeRows())
                {
                    var g = app.Grid;
                    var undo = App.Get<ToolStripMenuItem>(app.Form, "戻すToolStripMenuItem");
                    g.CurrentCell = g["取得", 0];
                    // Check-all stores one backup in backupD before it changes anything. Undo
                    // restores that backup, empties backupD and disables the undo item.
                    App.Do(app.Form, "すべてチェックToolStripMenuItem_Click");
                    Assert.Equal(true, g["取得", 2].Value);
                    Assert.Single(Form1.backupD);
                    App.Do(app.Form, "戻すToolStripMenuItem_Click");
                    Assert.Equal(false, g["取得", 2].Value);
                    Assert.Empty(Form1.backupD);
                    Assert.False(undo.Enabled);
                }
            });
        }

        [Fact]
        public void Error_filter_header_click_and_tooltips()
        {
            UI.Run(() =>
            {
                using (var app = ThreeRows())
                {
                    var g = app.Grid;
                    g.CurrentCell = g["カテゴリ名", 1];
                    g.BeginEdit(true);
                    App.Do(app.Form, "更新処理エラー絞込ToolStripMenuItem_Click");
                    Assert.Equal(0, g.RowCount);
                    App.Do(app.Form, "フィールタ解除ToolStripMenuItem_Click");
                    // An error text on 帽子 makes it the only row the error filter keeps.
                    g["error", 2].Value = "エラーがあり、更新されませんでした。";
                    App.Do(app.Form, "更新処理エラー絞込ToolStripMenuItem_Click");
                    Assert.Equal(1, g.RowCount);
                    App.Do(app.Form, "フィールタ解除ToolStripMenuItem_Click");
                    Assert.Equal(3, g.RowCount);

                    int col = g.Columns["メイン画像URL"].Index;
                    // A left click on the メイン画像URL header, row -1, must select that column's cell
                    // in all three rows.
                    typeof(Form1).GetMethod("dataGridView1_ColumnHeaderMouseClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                        .Invoke(app.Form, new object[] { g, new DataGridViewCellMouseEventArgs(col, -1, 0, 0, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0)) });
                    Assert.Equal(3, g.SelectedCells.Count);
                    Assert.All(g.SelectedCells.Cast<DataGridViewCell>(), c => Assert.Equal(col, c.ColumnIndex));

                    g.ClearSelection();
                    // Description cells hint at double-click editing. 鞄's smartphone text has
                    // tags, so its tooltip starts with the forbidden-tag warning. An image URL
                    // cell gets an empty tooltip.
                    Assert.StartsWith("ダブルクリックにて編集画面にする。", g.ToolTip(app.Form, "カテゴリ説明文上", 1));
                    Assert.StartsWith("禁止タグがあります！", g.ToolTip(app.Form, "スマートフォン用カテゴリ説明文", 0));
                    Assert.Equal("", g.ToolTip(app.Form, "メイン画像URL", 0));
                }
            });
        }

        [Fact]
        public void Restore_puts_a_backup_back_into_the_table()
        {
            UI.Run(() =>
            {
                using (var app = ThreeRows())
                {
                    // backupGO writes one .BAK file into the backup folder under the app folder,
                    // and Single checks that there is exactly one.
                    new backup().backupGO();
                    string bak = Directory.GetFiles(Path.Combine(app.Dir, "backup"), "*.BAK").Single();
                    // 靴 is deleted in the database; restoring must bring the count back to three
                    // in both the table and the grid.
                    app.Sql("DELETE FROM category WHERE [No]='11'");
                    Dialogs.Reply(Dialogs.File(bak));
                    App.Do(app.Form, "復元ToolStripMenuItem_Click");
                    Assert.Equal(3, app.Query("SELECT * FROM category").Rows.Count);
                    Assert.Equal(3, app.Grid.RowCount);

                    string bad = Path.Combine(app.Dir, "backup", "short.BAK");
                    // The data line has fewer fields than the header. Restoring it must throw, and
                    // a later restore of the good file must still work.
                    File.WriteAllText(bad, "\"カテゴリ名\",\"順位\"\r\n\"靴\"\r\n", Encoding.GetEncoding("shift_jis"));
                    Dialogs.Reply(Dialogs.File(bad));
                    // Do wraps handler exceptions, so ThrowsAny accepts any type.
                    Assert.ThrowsAny<Exception>(() => App.Do(app.Form, "復元ToolStripMenuItem_Click"));
                    Dialogs.Reply(Dialogs.File(bak));
                    App.Do(app.Form, "復元ToolStripMenuItem_Click");
                    Assert.Equal(3, app.Query("SELECT * FROM category").Rows.Count);
                }
            });
        }

        [Fact]
        public void Version_window_shows_the_version()
        {
            UI.Run(() =>
            {
                using (var app = new App())
                {
                    App.Do(app.Open(), "バージョンToolStripMenuItem_Click");
                    // Dialogs.Tick reads the version window's text from its caption and controls.
                    Assert.Contains(Dialogs.Seen, s => s.Contains("Version "));
                }
            });
        }
    }

    /// <summary>
    /// Extension methods that call Form1's private grid handlers with event arguments built here
    /// instead of real mouse input.
    /// </summary>
    static class GridActions
    {
        /// <summary>A double-click on the cell, as Form1 handles it.</summary>
        public static void Form1Double(this DataGridView g, Form1 form, string column, int row)
        {
            g.ClearSelection();
            // The current cell is moved as well, so the handler sees the same state as after a
            // real double-click on that cell.
            g.CurrentCell = g[column, row];
            typeof(Form1).GetMethod("dataGridView1_CellDoubleClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(form, new object[] { g, new DataGridViewCellEventArgs(g.Columns[column].Index, row) });
        }

        /// <summary>The tooltip text Form1 gives when the grid asks for one.</summary>
        public static string ToolTip(this DataGridView g, Form1 form, string column, int row)
        {
            // Mono's internal constructor takes the row before the column.
            var e = (DataGridViewCellToolTipTextNeededEventArgs)Activator.CreateInstance(typeof(DataGridViewCellToolTipTextNeededEventArgs),
                System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, new object[] { "", row, g.Columns[column].Index }, null);
            // The handler writes its text into e.ToolTipText, which is returned; an empty string
            // means no tooltip.
            typeof(Form1).GetMethod("dataGridView1_CellToolTipTextNeeded", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(form, new object[] { g, e });
            return e.ToolTipText;
        }
    }
}
