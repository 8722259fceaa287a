/*
 * Drives the program's main window from xunit tests on one STA thread that runs a WinForms message
 * loop, and answers every modal window from a timer on that thread. TestMain passes the command
 * line to the xunit console runner in this process and prints the pass and fail totals from its
 * XML report. UI.Run starts the loop thread on first use and marshals each test body onto it.
 * While a body waits in ShowDialog, Dialogs.Tick answers each newly shown modal form with the next
 * queued reply and records its text. App builds a fresh database folder from the shipped SQL,
 * resets Form1's static state, and reaches the window's private fields and handlers by reflection.
 */
extern alias app;

using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using Mono.Data.Sqlite;
using OleDbConnection = app::System.Data.OleDb.OleDbConnection;

namespace カテゴリページ更新君.Tests
{
    static class TestMain
    {
        // mono Tests.exe yas : the xunit console runner runs this assembly in this process.
        static int Main(string[] args)
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            string xml = Path.Combine(dir, "results.xml");
            // Skip(1) drops the first program argument and passes the rest after the fixed
            // options. -noappdomain keeps the tests in this AppDomain, so the static UI thread and
            // Form1 state stay shared. -parallel none keeps two tests from competing for that one
            // thread.
            int code = AppDomain.CurrentDomain.ExecuteAssembly(Path.Combine(dir, "xunit.console.exe"),
                new[] { Assembly.GetExecutingAssembly().Location, "-noappdomain", "-parallel", "none", "-xml", xml }.Concat(args.Skip(1)).ToArray());
            // Totals come from the first assembly element of the report; errors are counted with
            // failures, so a test whose setup threw still shows as failed.
            var totals = XDocument.Load(xml).Descendants("assembly").First();
            Console.WriteLine("{0} passed, {1} failed", totals.Attribute("passed").Value, (int)totals.Attribute("failed") + (int)totals.Attribute("errors"));
            // The exit code is the runner's own and is not derived from the printed totals.
            return code;
        }
    }

    /// <summary>Runs test bodies on one UI thread with a message loop, as the program runs.</summary>
    static class UI
    {
        /// <summary>
        /// Hidden control whose handle belongs to the UI thread; Invoke on it runs code there. It
        /// is null until the first Run.
        /// </summary>
        static Control marshal;

        public static void Run(Action body)
        {
            // The thread is started on the first call only; later tests reuse the same thread,
            // message loop and timer.
            if (marshal == null)
            {
                var ready = new ManualResetEvent(false);
                var thread = new Thread(() =>
                {
                    marshal = new Control();
                    // CreateControl makes the handle on this thread, so Invoke from the test
                    // thread marshals here.
                    marshal.CreateControl();
                    // This timer ticks on this thread's loop, including the nested loop a modal
                    // dialog runs, so Dialogs.Tick can answer a dialog while the test body is
                    // blocked inside ShowDialog.
                    var timer = new System.Windows.Forms.Timer { Interval = 100 };
                    timer.Tick += (s, e) => Dialogs.Tick();
                    timer.Start();
                    // ready is set before Application.Run, but Invoke calls wait in the queue
                    // until the loop starts pumping.
                    ready.Set();
                    Application.Run();
                });
                // Clipboard calls in the tests need an STA thread; IsBackground lets the process
                // exit while the loop still runs.
                thread.SetApartmentState(ApartmentState.STA);
                thread.IsBackground = true;
                thread.Start();
                // Blocks until marshal exists, so the Invoke below never sees null.
                ready.WaitOne();
            }
            Exception error = null;
            // Invoke waits for the body, so the test thread resumes only after the body and its
            // dialogs are done.
            marshal.Invoke((Action)(() =>
            {
                // Exceptions are caught here so they never escape into the message loop. Reset
                // runs whether the body passed or failed, so leftover replies never answer the
                // next test's dialogs.
                try { body(); }
                catch (Exception e) { error = e; }
                finally { Dialogs.Reset(); }
            }));
            // Rethrows on the test thread with the original stack trace, so xunit reports the
            // body's own failure.
            if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
        }
    }

    /// <summary>Answers the modal windows the program opens, in order, and keeps what they said.</summary>
    static class Dialogs
    {
        /// <summary>
        /// Replies queued by the test, used first in, first out, one per modal form as it appears.
        /// </summary>
        static readonly Queue<Action<Form>> answers = new Queue<Action<Form>>();
        /// <summary>
        /// Forms already answered, so a form still visible at the next tick is not answered twice.
        /// </summary>
        static readonly HashSet<Form> handled = new HashSet<Form>();
        /// <summary>
        /// Text of each modal form in the order it was first seen; the tests assert on it.
        /// </summary>
        public static readonly List<string> Seen = new List<string>();

        public static void Reply(params Action<Form>[] replies)
        {
            foreach (var r in replies) answers.Enqueue(r);
        }

        public static void Reset()
        {
            answers.Clear();
            handled.Clear();
            Seen.Clear();
        }

        public static void Tick()
        {
            // Drops forms that are no longer visible, so a form shown again later counts as new.
            handled.RemoveWhere(f => !f.Visible);
            // The open forms are copied first because an answer can close a form and change the
            // collection during the loop.
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
            {
                // Only visible modal forms that have not been answered yet; the main window is not
                // modal and is never touched.
                if (!f.Modal || !f.Visible || handled.Contains(f)) continue;
                handled.Add(f);
                Seen.Add(TextOf(f));
                // With no reply queued the form gets OK, so an unexpected message never hangs the
                // test. Example: Reply(A, B) followed by three dialogs answers A, then B, then OK.
                if (answers.Count > 0) answers.Dequeue()(f);
                else Result(DialogResult.OK)(f);
            }
        }

        static string TextOf(Form f)
        {
            // A form with a private msgbox_text field reports that field. Any other form reports
            // its caption plus the text of every child control, so labels and button captions can
            // be matched.
            var field = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            if (field != null) return (string)field.GetValue(f);
            return f.Text + " " + string.Join(" ", All(f).Select(c => c.Text));
        }

        /// <summary>
        /// Walks depth first, each parent before its children, over every descendant but not c
        /// itself.
        /// </summary>
        public static IEnumerable<Control> All(Control c)
        {
            foreach (Control child in c.Controls)
            {
                yield return child;
                foreach (Control d in All(child)) yield return d;
            }
        }

        public static Action<Form> Result(DialogResult result)
        {
            // Setting DialogResult on a modal form closes it, and ShowDialog returns that value.
            return f => f.DialogResult = result;
        }

        public static Action<Form> Click(string text)
        {
            // Throws when no button has exactly this text, and that fails the test body.
            return f => All(f).OfType<Button>().First(b => b.Text == text).PerformClick();
        }

        /// <summary>Types into the form's text boxes (textBox1, textBox2, ...), then clicks the button.</summary>
        public static Action<Form> Fill(string button, params string[] texts)
        {
            return f =>
            {
                // Boxes are sorted by Name, so texts[0] goes to textBox1 and so on. Passing more
                // texts than there are boxes throws.
                var boxes = All(f).OfType<TextBox>().OrderBy(b => b.Name).ToList();
                for (int i = 0; i < texts.Length; i++) boxes[i].Text = texts[i];
                Click(button)(f);
            };
        }

        /// <summary>Answers a file dialog with the given path.</summary>
        public static Action<Form> File(string path)
        {
            return f =>
            {
                // The editable combo is taken to be the file name box; the button is found by its
                // English or Japanese caption.
                All(f).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
                All(f).OfType<Button>().First(b => b.Text == "Save" || b.Text == "Open" || b.Text == "保存" || b.Text == "開く").PerformClick();
            };
        }
    }

    /// <summary>A fresh folder with category.mdb made from the shipped schema, and the main window on it.</summary>
    class App : IDisposable
    {
        public readonly string Dir;
        public Form1 Form;

        public App()
        {
            // Each instance gets its own GUID-named folder under the temp path, so tests never
            // share a database.
            Dir = Path.Combine(Path.GetTempPath(), "cat-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Dir);
            // category.sql beside the test assembly creates the schema in category.mdb, which is
            // opened here as a SQLite file.
            Sql(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "category.sql")));
            // Form1 keeps this state in static fields, so each one is reset before a window opens;
            // otherwise values from the previous test would carry over.
            Form1.AppDataPath = Dir;
            Form1.Cn = new OleDbConnection();
            Form1.Mtable = new DataTable();
            Form1.Stable = new DataTable();
            Form1.comTable = new DataTable();
            Form1.backupD.Clear();
            Form1.認証 = false;
            Form1.Gstop = false;
            Form1.手動 = true;
        }

        public void Sql(string sql, params object[] values)
        {
            // Every call opens and closes its own connection.
            using (var cn = new SqliteConnection("Data Source=" + Path.Combine(Dir, "category.mdb")))
            {
                cn.Open();
                var cmd = new SqliteCommand(sql, cn);
                // Parameters are positional, so values must follow the order of the ? marks.
                foreach (var v in values) cmd.Parameters.Add(new SqliteParameter { Value = v });
                cmd.ExecuteNonQuery();
            }
        }

        public DataTable Query(string sql)
        {
            var dt = new DataTable();
            using (var cn = new SqliteConnection("Data Source=" + Path.Combine(Dir, "category.mdb")))
                new SqliteDataAdapter(sql, cn).Fill(dt);
            return dt;
        }

        /// <summary>A category row: name, No, order, the three description texts and status.</summary>
        public void Category(string name, string no, int order, string top = "", string sp = "", string newSp = null, string status = "0", int set = 9999)
        {
            // sp goes into both the current and OLD smartphone columns, NEW takes newSp or sp when
            // newSp is null, and フルパス is built under 親. Example: Category("靴", "11", 2, sp:
            // "<b>靴</b>") stores <b>靴</b> in all three.
            Sql("INSERT INTO category ([カテゴリ名],[No],[順位],[カテゴリ説明文上],[スマートフォン用カテゴリ説明文],[OLDスマートフォン用カテゴリ説明文],[NEWスマートフォン用カテゴリ説明文],[ステータス],[セット番号],[フルパス]) VALUES (?,?,?,?,?,?,?,?,?,?)",
                name, no, order, top, sp, sp, newSp ?? sp, status, set, "親\\" + name);
        }

        public Form1 Open()
        {
            Form = new Form1();
            Form.Show();
            // DoEvents runs the messages queued by showing the window before the test reads the
            // grid.
            Application.DoEvents();
            return Form;
        }

        public DataGridView Grid { get { return Get<DataGridView>(Form, "dataGridView1"); } }

        public static T Get<T>(object o, string name)
        {
            // Throws NullReferenceException when no private instance field has that name.
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        /// <summary>Calls one of the window's event handlers, as a click does.</summary>
        public static void Do(object o, string handler)
        {
            // The handler receives the window as sender and empty args; DoEvents then runs work
            // the handler posted. Exceptions come back wrapped in TargetInvocationException.
            o.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, new object[] { o, EventArgs.Empty });
            Application.DoEvents();
        }

        public void Dispose()
        {
            // Other forms are closed first; the list is copied because closing changes OpenForms.
            foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f != Form).ToList()) f.Close();
            // A test may already have closed and disposed the window.
            if (Form != null && !Form.IsDisposed)
            {
                Form.Close();
                Form.Dispose();
            }
        }
    }
}
