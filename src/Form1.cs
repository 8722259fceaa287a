/*
 * Edits a list of store category rows held in a local Access database and syncs them with the RMS
 * back office through a Chromium-based browser window. Form1_Load decrypts the shop settings,
 * gates every control on the 認証 flag, fills Mtable, Wtable and Stable, binds Mtable to the grid
 * through Mbin, and then lets comb追加 rebuild the grid columns. The fetch and update handlers
 * follow one pattern: flush edits, clear the Mbin filter, disable the UI with 使用有無, log in through
 * RmsLogin, walk the filtered grid rows, and check the static Gstop flag between steps so button3
 * can cancel. The 手動 flag is cleared around programmatic edits so CellValueChanged does not push
 * an undo snapshot for every cell. Closing the form writes the rows, column widths and window size
 * back.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Web;
using MSHTML;
using System.IO;
using CefSharp.WinForms;

namespace カテゴリページ更新君
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Shared connection to category.mdb. Its connection string is only set in Form1_Load.
        /// Methods that run commands open it when it is Closed and close it afterwards.
        /// DataAdapter.Fill opens and closes a closed connection by itself.
        /// </summary>
        public static OleDbConnection Cn = new OleDbConnection();
        /// <summary>
        /// The executable's folder. s.shop, Rlogin.id, category.mdb, error.txt, the f1..f5 temp
        /// files and the backup folder all sit under it.
        /// </summary>
        public static string AppDataPath = Application.StartupPath;
        /// <summary>
        /// Rows of the category table ordered by 順位. The grid shows them through Mbin, so grid
        /// edits land in these DataRows and Mbin.Filter narrows which rows the grid shows.
        /// </summary>
        public static DataTable Mtable = new DataTable();
        /// <summary>
        /// Rows of categorySET. When it is empty, SET確認 hides the set combo box and button, and the
        /// detail fetch passes an empty set number.
        /// </summary>
        public static DataTable Stable = new DataTable();
        /// <summary>
        /// COMB項目 rows, keyed on 検索. comb追加 turns grid columns whose header matches a 項目名 into
        /// combo-box columns, and paste checks combo values against this table.
        /// </summary>
        public static DataTable comTable = new DataTable();
        /// <summary>
        /// Authorization gate. While it is false, 認証使用 disables every top-level control except the
        /// menu strip, and FormClosing skips all saving.
        /// </summary>
        public static bool 認証 = false;
        /// <summary>
        /// ColumnWidth table. It holds one row whose values are column widths matched to grid
        /// columns by position, not by name.
        /// </summary>
        private DataTable Wtable = new DataTable();
        /// <summary>
        /// Fields of the decrypted s.shop file, split on "§§". Index 0 goes to N確認, and indices 1
        /// and 2 hold the saved window width and height, so the array needs at least three entries.
        /// </summary>
        public static string[] shop;
        /// <summary>
        /// Login fields read from Rlogin.id. The fetch and update handlers refuse to start when
        /// R_ID or R_PASS is empty.
        /// </summary>
        public static string R_ID;
        public static string R_PASS;
        /// <summary>
        /// Third and fourth fields of Rlogin.id.
        /// </summary>
        public static string R_ID2;
        public static string R_PASS2;
        public static string ShopID;
        /// <summary>
        /// True while edits come from the user. CellValueChanged pushes an undo snapshot only while
        /// it is true, so every bulk operation sets it false first and back to true at the end.
        /// </summary>
        public static bool 手動 = true;
        /// <summary>
        /// Undo stack. The last entry is what 元に戻す restores, and an empty list keeps that menu item
        /// disabled.
        /// </summary>
        public static List<DataTable> backupD = new List<DataTable>();
        /// <summary>
        /// Cancel flag. button3 sets it, and the long loops read it after DoEvents calls, which are
        /// the only points where the click can be processed.
        /// </summary>
        public static bool Gstop = false;
        private string CopyMoji;
        /// <summary>
        /// Receives the Mtable reference at the start of most edit handlers. Because DataTable is a
        /// reference type, it names the same table and holds no snapshot of it.
        /// </summary>
        private DataTable backTable;
        /// <summary>
        /// Sits between Mtable and the grid. While a Filter is set, RowCount and row indices in the
        /// loops refer to the filtered view only.
        /// </summary>
        BindingSource Mbin = new BindingSource();
        /// <summary>
        /// Cleared during the detail fetch loop. CellPainting, CellToolTipTextNeeded and
        /// CellBeginEdit do their work only while it is true, so repaints during the loop skip the
        /// per-row colouring and tooltip work.
        /// </summary>
        private bool Pkaku = true;

        public static ChromiumWebBrowser chromeBrowser;//ブラウザーオブジェクト


        public Form1()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Startup runs in a fixed order: set up the tooltip and double buffering, read s.shop,
        /// check authorization (showing the key dialog if needed), and only then load the database
        /// and credentials. Any failure to authorize closes the form before the database is
        /// touched.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            // The owner-drawn tooltip is swapped into the grid's private tooltip holder by
            // reflection, so cell tooltips go through CellToolTip_Draw and CellToolTip_Popup. The
            // null-conditional calls leave the default tooltip in place if either private field is
            // not found.
            ToolTip CellToolTip = new ToolTip();
            CellToolTip.OwnerDraw = true;
            CellToolTip.ShowAlways = true;
            CellToolTip.Draw += new DrawToolTipEventHandler(CellToolTip_Draw);
            CellToolTip.Popup += new PopupEventHandler(CellToolTip_Popup);
            object toolTipControl = dataGridView1.GetType().GetField("toolTipControl", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)?.GetValue(dataGridView1);
            System.Reflection.FieldInfo toolTipSetting = toolTipControl?.GetType().GetField("toolTip", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            toolTipSetting?.SetValue(toolTipControl, CellToolTip);

            //表示のちらつき防止
            System.Type type = typeof(DataGridView);
            // DoubleBuffered is a protected property, so it is set on this grid instance by
            // reflection. If the property were not found, the SetValue call below would throw
            // NullReferenceException.
            System.Reflection.PropertyInfo propertyInfo = type.GetProperty(
                "DoubleBuffered",
                System.Reflection.BindingFlags.NonPublic |
                System.Reflection.BindingFlags.Instance);
            propertyInfo.SetValue(dataGridView1, true, null);

            // The shop fields are loaded before N確認 reads shop[0]. If s.shop does not exist, shop
            // becomes three empty strings.
            Shop情報();
            Shop情報 suu = new Shop情報();
            suu.N確認(shop[0]);
            // args[0] is the program path, so the first user argument is args[1].
            string[] args = Environment.GetCommandLineArgs();
            if (args.Length > 1)
            {
                if (args[1] == "yas") 認証 = true;
            }
            // Enables or disables the controls to match the flag before the key dialog is shown.
            // 認証 is read again after the dialog closes.
            認証使用(認証);
            if (!認証)
            {
                suu.ShowDialog();
            }
            if (!認証)
            {
                MessageBox.Show("認証できませんでした！", "確認", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Close raises FormClosing, which saves nothing because 認証 is false.
                Close();
            }
            else
            {
                // Creates the backup folder under the application folder if it does not exist.
                string backupPath = AppDataPath + @"\backup";
                if (!Directory.Exists(backupPath))
                {
                    Directory.CreateDirectory(backupPath);
                }

                //フォーム設定
                認証使用(認証);
                // Setting Width and Height raises SizeChanged, which lays out the grid and labels
                // for the restored size. int.Parse throws if the stored text is not a number.
                if (!String.IsNullOrEmpty(shop[1])) Width = int.Parse(shop[1]);
                if (!String.IsNullOrEmpty(shop[2])) Height = int.Parse(shop[2]);
                Cn.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" +
                                AppDataPath + @"\category.mdb";
                // Mtable is bound before comb追加 runs, because comb追加 works on the text columns
                // that binding generates from Mtable.
                OleDbDataAdapter dataAdapter = new OleDbDataAdapter("SELECT *  FROM category ORDER BY 順位", Cn);
                dataAdapter.Fill(Mtable);
                Mbin.DataSource = Mtable;
                dataGridView1.DataSource = Mbin;
                // Wtable must be filled before comb追加, which reads column widths from its first
                // row.
                dataAdapter = new OleDbDataAdapter("SELECT * FROM ColumnWidth", Cn);
                dataAdapter.Fill(Wtable);
                //マルチショップのセットカテゴリの取得
                dataAdapter = new OleDbDataAdapter("SELECT *  FROM categorySET ORDER BY set番号", Cn);
                dataAdapter.Fill(Stable);

                comb追加();
                dataGridView1.RowHeadersDefaultCellStyle.Font = new Font(dataGridView1.Font.Name, 12);
                // Undo starts disabled because backupD has no entries yet.
                戻すToolStripMenuItem.Enabled = false;


                http数();
                SET確認();
                // Rlogin.id holds shift_jis text. Once decrypted, it must split into at least four
                // fields, otherwise Keys[3] throws IndexOutOfRangeException.
                if (System.IO.File.Exists(AppDataPath + @"\Rlogin.id"))
                {
                    string keyName;
                    string decKeyStr;
                    string[] Keys;
                    keyName = AppDataPath + @"\Rlogin.id";
                    using (StreamReader sr = new StreamReader(keyName, Encoding.GetEncoding("shift_jis")))
                    {
                        // FileStreamの内容をすべて読み込む
                        decKeyStr = sr.ReadToEnd();
                    }
                    //decKeyStrを復号化してキーの文字列を得る
                    decKeyStr = 暗号化.DecryptString(decKeyStr, "ENCRYPTION_KEY_PLACEHOLDER");

                    // "§§" is turned into a newline before splitting. For example, "a§§b§§c§§d"
                    // becomes a, b, c and d. A newline already inside a field would also split it.
                    Keys = decKeyStr.Replace("§§", "\n").Split('\n');
                    R_ID = Keys[0];
                    R_PASS = Keys[1];
                    R_ID2 = Keys[2];
                    R_PASS2 = Keys[3];
                }
                else
                {
                    // Without the file, the credentials are empty strings, so the fetch and update
                    // handlers stop at the login-info message.
                    R_ID = "";
                    R_PASS = "";
                    R_ID2 = "";
                    R_PASS2 = "";
                }
            }

            // The cancel button starts disabled in the neutral colour. 使用有無(false) later arms it
            // in red.
            button3.BackColor = SystemColors.ButtonFace;
            button3.Enabled = false;
        }
        /// <summary>
        /// Reads s.shop in the same encrypted "§§"-separated format as Rlogin.id. When the file is
        /// missing, the three empty defaults make Form1_Load skip the size restore.
        /// </summary>
        private void Shop情報()
        {
            string keyName;
            string decKeyStr;
            keyName = AppDataPath + @"\s.shop";
            if (System.IO.File.Exists(keyName))
            {
                using (StreamReader sr = new StreamReader(keyName, Encoding.GetEncoding("shift_jis")))
                {
                    // FileStreamの内容をすべて読み込む
                    decKeyStr = sr.ReadToEnd();
                }
                //decKeyStrを復号化してキーの文字列を得る
                decKeyStr = 暗号化.DecryptString(decKeyStr, "ENCRYPTION_KEY_PLACEHOLDER");
                shop = decKeyStr.Replace("§§", "\n").Split('\n');
            }
            else
            {
                shop=new string[]{"", "","" };
            }
        }
        /// <summary>
        /// Only the form's direct child controls are toggled. menuStrip1 is left alone so the
        /// settings menu, including the key dialog, stays usable without authorization.
        /// </summary>
        private void 認証使用(Boolean kaku)
        {
            foreach (Control flist in Controls)
            {
                Console.WriteLine(flist.Name);
                if (flist.Name != "menuStrip1")
                {
                    flist.Enabled = kaku;
                }
            }
        }
        /// <summary>
        /// Rebuilds grid columns from the current binding. It reloads comTable and makes sure
        /// Wtable has a row. Each column whose header is a 項目名 becomes a combo-box column at the
        /// same position. Every column then gets its stored width and has sorting disabled. Last,
        /// helper columns are hidden, カテゴリ名 is frozen and the description columns are made
        /// read-only.
        /// </summary>
        private void comb追加()
        {
            comTable = new DataTable();
            OleDbDataAdapter dataAdapter = new OleDbDataAdapter("SELECT *  FROM COMB項目", Cn);
            dataAdapter.Fill(comTable);
            // Setting the key throws if 検索 holds duplicate or null values. Rows therefore need a
            // unique 検索.
            comTable.PrimaryKey = new DataColumn[] { comTable.Columns["検索"] };


            DataRow dr;
            // When ColumnWidth is empty, a default row is built. Columns 0, 1 and 3 get 40 and the
            // rest get 100, so five columns give 40, 40, 100, 40, 100. The row is added to Wtable
            // only, and FormClosing later writes it back.
            if (Wtable.Rows.Count == 0)
            {
                dr = Wtable.NewRow();
                for (int i = 0; i < Wtable.Columns.Count; i++)
                {
                    
                    if (i == 0 || i == 1 || i == 3) dr[i] = 40;
                    else dr[i] = 100;
                }
                Wtable.Rows.Add(dr);
            }else
            dr = Wtable.Rows[0];

            comTable.DefaultView.Sort = "順番";
            for (int i = 0; i < dataGridView1.ColumnCount; i++)
            {
                string カラム名 = dataGridView1.Columns[i].HeaderText;
                //一致する論理行、文字列の場合にはシングルクォーテーションで囲む
                if (comTable.Select("項目名='" + カラム名 + "'").Length != 0)
                {
                    //条件付きでレコードを抽出
                    DataRow[] drs = comTable.Select("項目名='" + カラム名 + "'");
                    //対象テーブルを作成
                    DataTable dt = new DataTable();
                    dt.Columns.Add("Display", typeof(string));
                    dt.Columns.Add("Value", typeof(string));
                    for (int k = 0; k < drs.Length; k++)
                    {
                        // The second field of each matching COMB項目 row becomes the displayed text,
                        // and the third becomes the stored value.
                        dt.Rows.Add(drs[k][1], drs[k][2]);
                    }
                    //該当するビューを一括で生成


                    DataGridViewComboBoxColumn cmbros = new DataGridViewComboBoxColumn();
                    cmbros.DataPropertyName = カラム名;
                    cmbros.DataSource = dt;
                    cmbros.ValueMember = "Value";
                    cmbros.DisplayMember = "Display";

                    // The new column is inserted before it is named. Remove(カラム名) therefore
                    // removes the old text column, not the new one. After the removal, the combo
                    // column sits at index i, so the width below applies to it.
                    dataGridView1.Columns.Insert(dataGridView1.Columns[カラム名].Index, cmbros);


                    dataGridView1.Columns.Remove(カラム名);

                    //DataGridView一覧の対象該当カラムと入れ替えていく。
                    cmbros.Name = カラム名;
                    // The drop-down button is drawn only in the current cell. Other cells show
                    // plain text.
                    cmbros.DisplayStyleForCurrentCellOnly = true;
                    if (カラム名 == "ステータス")
                    {
                        // ステータス takes its drop-down width from the stored width at the same
                        // position. Other combo columns use 250.
                        cmbros.DropDownWidth = int.Parse(dr[i].ToString());
                    }
                    else
                    {
                        cmbros.DropDownWidth = 250;
                    }
                }
                // Widths are read by position. The Wtable row needs at least as many columns as
                // the grid, and each value must parse as an int, so a DBNull value (which gives
                // "") throws.
                dataGridView1.Columns[i].Width = int.Parse(dr[i].ToString());
                dataGridView1.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
            }

            // Hidden columns stay bound. Other handlers read error, favorite, フルパス and the NEW/OLD
            // description columns by name.
            dataGridView1.Columns["No"].Visible = false;
            dataGridView1.Columns["favorite"].Visible = false;
            dataGridView1.Columns["error"].Visible = false;
            dataGridView1.Columns["セット番号"].Visible = false;
            dataGridView1.Columns["順位"].Visible = false;
            dataGridView1.Columns["選択行"].Visible = false;
            dataGridView1.Columns["フルパス"].Visible = false;
            dataGridView1.Columns["OLDスマートフォン用カテゴリ説明文"].Visible = false;
            dataGridView1.Columns["NEWスマートフォン用カテゴリ説明文"].Visible = false;

            dataGridView1.Columns["カテゴリ名"].Frozen = true;

            // These descriptions can't be typed into directly. They are edited through the dialogs
            // opened by double-click or the context menu.
            dataGridView1.Columns["カテゴリ説明文上"].ReadOnly = true;
            dataGridView1.Columns["カテゴリ説明文下"].ReadOnly = true;
            dataGridView1.Columns["スマートフォン用カテゴリ説明文"].ReadOnly = true;

        }
        private void SET確認()
        {
            if (Stable.Rows.Count != 0)
            {
                comboBox1.Visible = true;
                button2.Visible = true;
                // set名 is shown and set番号 is the value. button2_Click passes SelectedValue on as
                // the set number.
                comboBox1.DisplayMember = "set名";
                comboBox1.ValueMember = "set番号";
                comboBox1.DataSource = Stable;
            }
            else
            {
                comboBox1.Visible = false;
                button2.Visible = false;
                comboBox1.DataSource = null;
            }
        }

        /// <summary>
        /// Runs only after authorization. It commits pending grid edits, hands Mtable to Data更新.更新,
        /// rewrites the single ColumnWidth row, stores the window size in the encrypted s.shop, and
        /// then disposes the table, binding source and connection.
        /// </summary>
        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (認証)
            {
                // The current cell is cleared and moved across rows so that any row still in edit
                // is committed to its DataRow before saving. The else branch keeps the current
                // cell, which is null at that point.
                dataGridView1.EndEdit();
                dataGridView1.CurrentCell = null;
                if (dataGridView1.CurrentCell == null && dataGridView1.RowCount > 0)
                {
                    dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.RowCount - 1];
                    dataGridView1.CurrentCell = dataGridView1[0, 0];
                    dataGridView1.CurrentCell = null;
                }
                else
                {
                    DataGridViewCell back = dataGridView1.CurrentCell;
                    dataGridView1.CurrentCell = null;
                    dataGridView1.CurrentCell = back;
                }

                Data更新.更新(Mtable, Cn);

                OleDbCommand cmd = Cn.CreateCommand();
                if (Cn.State == ConnectionState.Closed) Cn.Open();
                // ColumnWidth is replaced, not updated. Its rows are deleted and one new row is
                // inserted.
                cmd.CommandText = "DELETE FROM ColumnWidth;";//Widthの削除
                cmd.ExecuteNonQuery();
                string ins列数 = "";
                // Rows[0] exists because comb追加 adds a default row when the table is empty.
                DataRow dr = Wtable.Rows[0];
                // One value is written per Mtable column. The grid width is used when that
                // position exists in the grid, and the stored width otherwise. For three columns
                // with widths 40, 40 and 100, the text "40,40,100," is trimmed to "40,40,100".
                // VALUES is positional, so ColumnWidth must have as many columns as Mtable.
                for (int i = 0; i < Mtable.Columns.Count; i++)
                {
                    if (i < dataGridView1.Columns.Count)
                    {
                        ins列数 = ins列数 + dataGridView1.Columns[i].Width.ToString() + ",";
                    }
                    else
                    {
                        ins列数 = ins列数 + dr[i].ToString() + ",";
                    }
                }
                cmd.CommandText = string.Format("INSERT INTO ColumnWidth VALUES({0});", ins列数.Trim(','));
                cmd.ExecuteNonQuery();

                if (Cn.State == ConnectionState.Open) Cn.Close();
                string keyName;
                keyName = AppDataPath + @"\s.shop";
                // Width and height go into shop[1] and shop[2], which Form1_Load reads on the next
                // start.
                shop[1] = Width.ToString();
                shop[2] = Height.ToString();
                // The same string variable is reused to hold the joined shop fields before
                // encryption.
                ins列数 = string.Join("§§", shop);
                ins列数 = 暗号化.EncryptString(ins列数, "ENCRYPTION_KEY_PLACEHOLDER");
                using (StreamWriter sw = new StreamWriter(keyName, false, Encoding.GetEncoding("shift_jis")))
                {
                    sw.Write(ins列数);
                }
                Mtable.Dispose();
                Mbin.Dispose();
                if (Cn.State == ConnectionState.Open) Cn.Close();
                Cn.Dispose();
            }
        }

        /// <summary>
        /// Replaces all local category data with the list read from RMS. The category, categorySET
        /// and COMB項目 tables (except ステータス entries) are emptied in the database before the login.
        /// Mtable and Stable are reloaded and the columns rebuilt only when no cancel return
        /// happens first.
        /// </summary>
        private void categoryNameGet_Click(object sender, EventArgs e)
        {
            // Closes every other open form, such as search, edit or leftover browser windows,
            // before a new run.
            Form_Close();

            手動 = false;
            dataGridView1.EndEdit();
            dataGridView1.CurrentCell = null;
            // The filter is cleared so the grid shows every row when it is rebound later.
            Mbin.Filter = null;
            backTable = Mtable;
            if (MessageBox.Show("RMSから取得したデータに上書きしますが、よろしいですか？", "上書き確認", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                if (String.IsNullOrEmpty(R_ID) || String.IsNullOrEmpty(R_PASS))
                {
                    MessageBox.Show("楽天 ログイン情報を確認してください。", "確認", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {

                    Gstop = false;
                    // Disables the main controls, shows the wait picture and arms the cancel
                    // button.
                    使用有無(false);

                    手動 = false;
                    backTable = Mtable;
                    使用有無(false);
                    Mtable.Clear();
                    Stable.Clear();
                    // Unbinding and clearing the columns lets the rebind at the end regenerate
                    // plain columns for comb追加.
                    dataGridView1.DataSource = null;
                    dataGridView1.Columns.Clear();
                    if (Cn.State == ConnectionState.Closed) Cn.Open();
                    OleDbCommand cmd = new OleDbCommand("DELETE FROM category", Cn);
                    cmd.ExecuteNonQuery();
                    // COMB項目 rows for ステータス survive every refresh. All other combo values are
                    // rebuilt from fetched data.
                    cmd = new OleDbCommand("DELETE FROM COMB項目 WHERE 項目名<>'ステータス'", Cn);
                    cmd.ExecuteNonQuery();
                    cmd = new OleDbCommand("DELETE FROM categorySET", Cn);
                    cmd.ExecuteNonQuery();
                    if (Cn.State == ConnectionState.Open) Cn.Close();
                    // Processes pending messages, so a cancel click on button3 can set Gstop
                    // before the login starts.
                    Application.DoEvents();

                    if (Gstop)
                    {
                        Gstop = false;
                        Cancel_Form(false);
                        使用有無(true);
                        return;
                    }
                    // On a cancel, Cancel_Form(false) closes ChromeForm and the UI is re-enabled.
                    // On the cancel paths the grid stays unbound, because the reload below is
                    // skipped.
                    bool ログイン=RmsLogin();
                    if (Gstop)
                    {
                        Gstop = false;
                        Cancel_Form(false);
                        使用有無(true);
                        if (Cn.State == ConnectionState.Open) Cn.Close();
                        return;
                    }
                    if (!ログイン)
                    {
                        Form_Close();
                        MessageBox.Show("楽天RMSにログインできませんでした。\r\nログイン情報の確認をお願いします。", "確認", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        // Runs the full list read, then closes the browser form and any other
                        // secondary form.
                        一覧取得Chrome();
                        Form_Close();
                        if (Gstop)
                        {
                            Gstop = false;
                            Cancel_Form(false);
                            使用有無(true);
                            if (Cn.State == ConnectionState.Open) Cn.Close();
                            return;
                        }
                        MessageBox.Show("取得しました。", "取得確認", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }


                    // Reloads from the database whether the login succeeded or not, then rebinds
                    // the grid to Mbin, which still wraps Mtable.
                    OleDbDataAdapter dataAdapter = new OleDbDataAdapter("SELECT * FROM category ORDER BY 順位", Cn);
                    dataAdapter.Fill(Mtable);
                    dataAdapter = new OleDbDataAdapter("SELECT *  FROM categorySET ORDER BY set番号", Cn);
                    dataAdapter.Fill(Stable);
                    dataGridView1.DataSource = Mbin;
                    comb追加();
                    使用有無(true);
                    label2.Text = "";
                    手動 = true;
                    SET確認();
                }
            }
        }
        /// <summary>
        /// Opens the browser form and runs its login. Any exception gives false, and a normal
        /// return gives true. The form stays open for the next step, and callers close it later
        /// with Form_Close or Cancel_Form.
        /// </summary>
        private bool RmsLogin()
        {
            try
            {
                ChromeForm CF = new ChromeForm();
                CF.Show();
                //楽天ログイン
                CF.Rlogin();
                return true;
            }
            catch
            {
                return false;
            }
        }
        private void 一覧取得Chrome()
        {
            // The progress label is passed in through the Label property.
            var pCategory = new Category一覧取得 { Label = label1 };
            pCategory.CategoryItemNameGet();
        }
        /// <summary>
        /// Fetches detail data from RMS for every row whose 取得 box is checked. It requires a loaded
        /// list and stored credentials, makes a backup after a finished run, and leaves the current
        /// cell on the first row.
        /// </summary>
        private void categoryGet_Click(object sender, EventArgs e)
        {
            Gstop = false;
            Form_Close();
            Mbin.Filter = null;
            dataGridView1.EndEdit();
            dataGridView1.CurrentCell = null;

            手動 = false;
            backTable = Mtable;
            if (Mtable.Rows.Count == 0)
            {
                MessageBox.Show("先に全カテゴリ一覧取得をお願いします。", "確認", MessageBoxButtons.OK, MessageBoxIcon.Error);
                手動 = true;
                return;
            }
            if (String.IsNullOrEmpty(R_ID) || String.IsNullOrEmpty(R_PASS))
            {
                MessageBox.Show("楽天 ログイン情報を確認してください。", "確認", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            Form_Close();
            使用有無(false);
            DataRow[] drs;
            // Counts the rows checked for 取得. When there are none, the run stops with a message.
            drs = Mtable.Select("取得=true");
            if (drs.Length == 0)
            {
                MessageBox.Show("取得にチェックが入ってません。\n取得する品番にチェックを入れて下さい。", "確認", MessageBoxButtons.OK, MessageBoxIcon.Error);
                使用有無(true);
            }
            else
            {
                
                if (Gstop)
                {
                    
                    Gstop = false;
                    Cancel_Form(false);
                    使用有無(true);
                    if (Cn.State == ConnectionState.Open) Cn.Close();
                    return;
                }
                waitPictureOn();
                //楽天ログイン
                bool ログイン =RmsLogin();
                if (Gstop)
                {
                    

                    Gstop = false;
                    Cancel_Form(false);
                    使用有無(true);
                    if (Cn.State == ConnectionState.Open) Cn.Close();
                    return;
                }
                if (!ログイン )
                {
                    Form_Close();
                    MessageBox.Show("楽天RMSにログインできませんでした。\r\nログイン情報の確認をお願いします。", "確認", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    
                }
                else
                {
                    //ブラウザー解析
                    category解析Chrome();

                    Form_Close();
                    if (Gstop)
                    {
                        Gstop = false;
                        Cancel_Form(false);
                        使用有無(true);
                        if (Cn.State == ConnectionState.Open) Cn.Close();
                        return;
                    }
                    // A backup is made only when the fetch ran to the end without a cancel.
                    backup back = new backup();
                    back.backupGO();
                    MessageBox.Show("取得しました。", "取得確認", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                http数();
                使用有無(true);
                // Puts the current cell at column 2 of the first row after the run.
                if (dataGridView1.Rows.Count != 0) dataGridView1.CurrentCell = dataGridView1[2, 0];
                waitPictureOff();
            }

        }
        /// <summary>
        /// Loops over the grid with the filter "取得=true", so index i walks the checked rows only.
        /// Each row switches the set when needed, downloads the detail page, parses templates and
        /// fields into the row's DataRow, and flags a smartphone text that differs from its NEW
        /// version. Gstop is checked at the start and end of each row.
        /// </summary>
        private void category解析Chrome()
        {
            if (Cn.State == ConnectionState.Closed) Cn.Open();
            OleDbCommand cmd = Cn.CreateCommand();
            //二重登録対応
            cmd.CommandText = "DELETE FROM COMB項目 WHERE 項目名<>'ステータス'";
            cmd.ExecuteNonQuery();
            int カウント = 1;
            // 9999 is a start value that no real set number matches, so the first non-empty セット番号
            // always switches the set. For sets 1, 1, 2, categorySET変更 runs twice: once for 1 and
            // once for 2.
            int セット番号 = 9999;
            // Suppresses paint, tooltip and begin-edit work while rows change under the loop.
            Pkaku = false;
            Mbin.Filter = "取得=true";
            dataGridView1.CurrentCell = null;
            for (int i = 0; i < dataGridView1.RowCount; i++)
            {
                // On a cancel, the paint flag, label and filter are restored before returning.
                if (Gstop)
                {
                    Pkaku = true;
                    label2.Text = "";
                    Mbin.Filter = null;
                    return;
                }                
                // Errors left over from earlier runs are cleared in both the row header and the
                // hidden error column.
                dataGridView1.Rows[i].ErrorText = "";
                dataGridView1["error", i].Value = "";
                // A blank セット番号 keeps whichever set was last selected.
                if (dataGridView1["セット番号", i].Value.ToString() != "")
                {
                    if (!(セット番号 == int.Parse(dataGridView1["セット番号", i].Value.ToString())))
                    {
                        セット番号 = int.Parse(dataGridView1["セット番号", i].Value.ToString());
                        Category一覧取得.categorySET変更(セット番号.ToString());
                    }
                }
                // カウント grows only for rows parsed without error, so after two good rows the fifth
                // row shows "3/10件".
                label1.Text = string.Format("{0}/{1}件", カウント, dataGridView1.RowCount);
                // Moving the current cell and selection scrolls the row into view so the user can
                // follow progress.
                dataGridView1.CurrentCell = dataGridView1[0, i];
                dataGridView1.Rows[i].Selected = true;
                string HTML = "";
                // When there are no sets, an empty set number is passed for every row.
                if (Stable.Rows.Count == 0)
                {
                    HTML = Category詳細取得.詳細取得(dataGridView1["No", i].Value.ToString(), "");
                }
                else HTML = Category詳細取得.詳細取得(dataGridView1["No", i].Value.ToString(), dataGridView1["セット番号", i].Value.ToString());

                // A page containing the error text skips parsing and the counter, and the row
                // keeps its old values.
                if (!HTML.Contains( "エラーが発生しました"))
                {
                    //通信しながらは現実的ではないので、通信終わってから解析開始
                    bool テンプレ配列 = Category詳細取得.テンプレート取得(HTML, Cn);
                    // The DataRow is found by No in Mtable, not through the grid. If no row
                    // matches, [0] throws IndexOutOfRangeException.
                    DataRow 詳細 = Mtable.Select("No='" + dataGridView1["No", i].Value?.ToString() + "'")[0];

                    if (テンプレ配列)
                    {
                        comb追加();
                    }
                    Category詳細取得.詳細取得NEW(HTML,詳細);

                    カウント++;
                    dataGridView1.Rows[i].Selected = false;
                }
                // Value.ToString() on a DBNull cell gives "", so two empty fields compare equal.
                // This check runs even when parsing was skipped.
                if (dataGridView1["スマートフォン用カテゴリ説明文", i].Value.ToString()== dataGridView1["NEWスマートフォン用カテゴリ説明文", i].Value.ToString())
                {
                    dataGridView1["error", i].Value = "";
                }
                else
                {
                    dataGridView1["error", i].Value = "スマートフォン用カテゴリ説明文に禁止タグがあります！";
                }
                if (Gstop)
                {
                    Pkaku = true;
                    label2.Text = "";
                    Mbin.Filter = null;
                    return;
                }
                // Keeps the window painting and lets a click on button3 set Gstop before the next
                // row.
                Application.DoEvents();
            }
            if (Cn.State == ConnectionState.Open) Cn.Close();
            Pkaku = true;
            label2.Text = "";
            Mbin.Filter = null;

        }

        /// <summary>
        /// Logs in, then sends the grid row at fixed index 323 straight to Category更新.更新. It throws
        /// when the grid has fewer rows.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            RmsLogin();

            Category更新.更新(dataGridView1.Rows[323], dataGridView1["セット番号", 323].Value.ToString());
        }

        /// <summary>
        /// Saves the selected cells, toggles the current cell so a pending edit is committed, then
        /// selects the saved cells again, because the toggle can change the selection. Only one
        /// search window is opened.
        /// </summary>
        private void 検索置換ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            
            List<DataGridViewCell> cells = new List<DataGridViewCell>();
            foreach (DataGridViewCell cc in dataGridView1.SelectedCells)
            {
                cells.Add(cc);
            }
            DataGridViewCell back = dataGridView1.CurrentCell;
            dataGridView1.CurrentCell = null;
            dataGridView1.CurrentCell = back;
            foreach (DataGridViewCell cc in cells)
            {
                cc.Selected = true;
            }
            
            // OpenForms is searched by form Name, so an already open search window is not opened a
            // second time.
            if (Application.OpenForms["serach"] == null)
            {
                // The search form gets this form, the undo menu item and the grid.
                serach search = new serach(this, 戻すToolStripMenuItem);
                search.G = dataGridView1;
                search.Show();
            }
            
        }

        /// <summary>
        /// Adjusts the context menu for the clicked cell. The zoom editor is enabled only for a
        /// single selected text-box cell outside column 2. Error checking is enabled only when the
        /// row has ErrorText. Undo is enabled only when backupD has entries.
        /// </summary>
        private void dataGridView1_CellContextMenuStripNeeded(object sender, DataGridViewCellContextMenuStripNeededEventArgs e)
        {
            Form_Close();
            zoom編集ToolStripMenuItem.Enabled = false;
            if (e.ColumnIndex >= 0)
            {
                if (e.RowIndex < 0) return;
                // With one cell or none selected, the right-clicked cell becomes the current cell.
                // A multi-cell selection is left as it is.
                if (!(dataGridView1.SelectedCells.Count > 1))
                {
                    dataGridView1.CurrentCell = dataGridView1[e.ColumnIndex, e.RowIndex];
                    if (dataGridView1.CurrentCell.ColumnIndex != 2)
                    {
                        // Compares the full type name, so combo-box and check-box columns keep the
                        // zoom editor disabled.
                        if (dataGridView1.Columns[dataGridView1.CurrentCell.ColumnIndex].CellType.ToString() == "System.Windows.Forms.DataGridViewTextBoxCell")
                            zoom編集ToolStripMenuItem.Enabled = true;
                        else zoom編集ToolStripMenuItem.Enabled = false;
                    }
                }
                if (dataGridView1.Rows[e.RowIndex].ErrorText != "") 更新処理エラー確認ToolStripMenuItem.Enabled = true;
                else 更新処理エラー確認ToolStripMenuItem.Enabled = false;
                
            }
            if (backupD.Count == 0) 戻すToolStripMenuItem.Enabled = false;
            else
            {
                Console.WriteLine(backupD[backupD.Count - 1].Rows.Count);
                戻すToolStripMenuItem.Enabled = true;
            }

        }
        /// <summary>
        /// Checks the 取得 or 更新 box on every row that has a selected cell. A row with several
        /// selected cells is simply set twice.
        /// </summary>
        private void 選択行チェックToolStripMenuItem_Click(object sender, EventArgs e)
        {
            dataGridView1.EndEdit();
            手動 = false;
            backTable = Mtable;
            // One snapshot is pushed before the change. 手動 is false so the per-cell
            // CellValueChanged events add no more snapshots.
            backup.backup追加(Mtable, 戻すToolStripMenuItem);
            List<int> data = new List<int>();
            foreach (DataGridViewCell cl in dataGridView1.SelectedCells)
            {
                data.Add(cl.RowIndex);
            }
            // Throws when there is no current cell.
            int column = dataGridView1.CurrentCell.ColumnIndex;
            int 対象列 = 0;
            // Columns 0 and 1 are the 取得 and 更新 check columns, as the Yes/No mapping shows. If the
            // current cell is in one of them, that column is used directly. Otherwise the user
            // chooses: with the current cell in column 5, answering "更新" targets column 1.
            if (column > 1)
            {
                ButtonTextCustomizableMessageBox MsgBox = new ButtonTextCustomizableMessageBox();
                MsgBox.ButtonText.Yes = "取得";
                MsgBox.ButtonText.No = "更新";
                if (MsgBox.Show("どちらに適応しますか", "確認", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) 対象列 = 0;
                else 対象列 = 1;
            }
            else 対象列 = column;
                
            foreach (int ix in data)
            {
                dataGridView1[対象列, ix].Value = true;
            }
            手動 = true;
        }

        /// <summary>
        /// Same flow as the check handler, but sets false.
        /// </summary>
        private void 選択行チェック外すToolStripMenuItem_Click(object sender, EventArgs e)
        {
            dataGridView1.EndEdit();
            手動 = false;
            backTable = Mtable;
            backup.backup追加(Mtable, 戻すToolStripMenuItem);
            List<int> data = new List<int>();
            foreach (DataGridViewCell cl in dataGridView1.SelectedCells)
            {
                data.Add(cl.RowIndex);
            }
            int column = dataGridView1.CurrentCell.ColumnIndex;
            int 対象列 = 0;
            if (column > 1)
            {
                ButtonTextCustomizableMessageBox MsgBox = new ButtonTextCustomizableMessageBox();
                MsgBox.ButtonText.Yes = "取得";
                MsgBox.ButtonText.No = "更新";
                if (MsgBox.Show("どちらに適応しますか", "確認", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) 対象列 = 0;
                else 対象列 = 1;
            }
            else 対象列 = column;
            foreach (int ix in data)
            {
                dataGridView1[対象列, ix].Value = false;
            }
            手動 = true;
        }

        /// <summary>
        /// Checks the chosen column on every row in the current view. With no current cell, column
        /// defaults to 2, which always brings up the choice dialog.
        /// </summary>
        private void すべてチェックToolStripMenuItem_Click(object sender, EventArgs e)
        {
            dataGridView1.EndEdit();
            int column = 2;
            if (dataGridView1.CurrentCell != null)
            {
                column = dataGridView1.CurrentCell.ColumnIndex;
            }
            // Clearing the current cell first stops a cell from staying in edit while values are
            // set in code.
            dataGridView1.CurrentCell = null;
            手動 = false;
            backTable = Mtable;
            backup.backup追加(Mtable, 戻すToolStripMenuItem);
            int 対象列 = 0;
            if (column > 1)
            {
                ButtonTextCustomizableMessageBox MsgBox = new ButtonTextCustomizableMessageBox();
                MsgBox.ButtonText.Yes = "取得";
                MsgBox.ButtonText.No = "更新";
                if (MsgBox.Show("どちらに適応しますか", "確認", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) 対象列 = 0;
                else 対象列 = 1;
            }
            else 対象列 = column;
            // RowCount counts only rows the Mbin filter lets through, so hidden rows are not
            // changed.
            for (int i = 0; i < dataGridView1.RowCount; i++)
            {
                dataGridView1[対象列, i].Value = true;
            }
            dataGridView1.CurrentCell = null;
            手動 = true;
        }

        /// <summary>
        /// Same flow as check-all, but clears the boxes.
        /// </summary>
        private void すべてチェック外すToolStripMenuItem_Click(object sender, EventArgs e)
        {
            dataGridView1.EndEdit();
            int column = 2;
            if (dataGridView1.CurrentCell !=null)
            {
                column = dataGridView1.CurrentCell.ColumnIndex;
            }
            dataGridView1.CurrentCell = null;
            手動 = false;
            backTable = Mtable;
            backup.backup追加(Mtable, 戻すToolStripMenuItem);
            int 対象列 = 0;
            if (column > 1)
            {
                ButtonTextCustomizableMessageBox MsgBox = new ButtonTextCustomizableMessageBox();
                MsgBox.ButtonText.Yes = "取得";
                MsgBox.ButtonText.No = "更新";
                if (MsgBox.Show("どちらに適応しますか", "確認", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) 対象列 = 0;
                else 対象列 = 1;
            }
            else 対象列 = column;
            for (int i = 0; i < dataGridView1.RowCount; i++)
            {
                dataGridView1[対象列, i].Value = false;
            }
            dataGridView1.CurrentCell = null;
            手動 = true;
        }
        

        /// <summary>
        /// Sends every row whose 更新 box is checked to RMS. Data更新.更新 runs before any check, so
        /// local edits reach Data更新 even when the run then stops for an empty list or missing
        /// credentials.
        /// </summary>
        private void bupdate_Click(object sender, EventArgs e)
        {
            Form_Close();
            Mbin.Filter = null;
            dataGridView1.EndEdit();
            dataGridView1.CurrentCell = null;

            手動 = false;
            backTable = Mtable;
            Data更新.更新(Mtable,Cn);
            if (Mtable.Rows.Count == 0)
            {
                MessageBox.Show("先に全カテゴリ一覧取得をお願いします。", "確認", MessageBoxButtons.OK, MessageBoxIcon.Error);
                手動 = true;
                return;
            }
            if (String.IsNullOrEmpty(R_ID) || String.IsNullOrEmpty(R_PASS))
            {
                MessageBox.Show("楽天 ログイン情報を確認してください。", "確認", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            DataRow[] drs;
            // When no row is checked for 更新, a message is shown and nothing is sent.
            drs = Mtable.Select("更新=true");
            if (drs.Length == 0)
            {
                MessageBox.Show("更新にチェックが入ってません。\n更新する品番にチェックを入れて下さい。", "確認", MessageBoxButtons.OK, MessageBoxIcon.Error);
                使用有無(true);
            }
            else
            {
                waitPictureOn();
                //楽天ログイン
                bool ログイン = RmsLogin();
                if (!ログイン)
                {
                    Form_Close();
                    MessageBox.Show("楽天RMSにログインできませんでした。\r\nログイン情報の確認をお願いします。", "確認", MessageBoxButtons.OK, MessageBoxIcon.Error);                    
                }
                else
                {
                    UpdateChrome();
                    MessageBox.Show("変更処理終了しました。", "変更確認", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    Form_Close();
                }
                waitPictureOff();
                使用有無(true);
                if (dataGridView1.Rows.Count != 0) dataGridView1.CurrentCell = dataGridView1[2, 0];

            }

        }
        /// <summary>
        /// Walks the rows with the filter "更新=true". Rows that have a cell error on any of the
        /// three description columns are skipped with a message. The other rows are sent through
        /// Category更新.更新, and the returned page is checked for an input-error block. The result is
        /// written to the error column and to the database. error.txt is deleted at the start and
        /// only collects database write failures from this run.
        /// </summary>
        private void UpdateChrome()
        {
            #region
            if (File.Exists(AppDataPath + @"\error.txt")) File.Delete(AppDataPath + @"\error.txt");
            int カウント = 1;
            if (Cn.State == ConnectionState.Closed) Cn.Open();

            OleDbCommand cmd = Cn.CreateCommand();
            int セット番号 = 9999;
            // With this filter, index i and RowCount refer to checked rows only.
            Mbin.Filter = "更新=true";
            for (int i = 0; i < dataGridView1.RowCount; i++)
            {
                // Same set-switch rule as the detail fetch: 9999 never matches, and blank set
                // numbers keep the current set.
                if (dataGridView1["セット番号", i].Value.ToString() != "")
                {
                    if (!(セット番号 == int.Parse(dataGridView1["セット番号", i].Value.ToString())))
                    {
                        セット番号 = int.Parse(dataGridView1["セット番号", i].Value.ToString());
                        Category一覧取得.categorySET変更(セット番号.ToString());
                    }
                }
                dataGridView1.CurrentCell = dataGridView1[0, i];
                dataGridView1.Rows[i].Selected = true;
                label2.Text = string.Format("{0}/{1}件", カウント, dataGridView1.RowCount);
                string まとめ;
                // Joins the cell-level ErrorText of the three description cells. Any non-empty
                // part marks the row as failed without sending it.
                まとめ = dataGridView1["カテゴリ説明文上", i].ErrorText + dataGridView1["カテゴリ説明文下", i].ErrorText + dataGridView1["スマートフォン用カテゴリ説明文", i].ErrorText;
                if (まとめ != "")
                {
                    dataGridView1.Rows[i].ErrorText = "エラーがあり、更新されませんでした。";
                    // The message box blocks the loop until it is closed, once for each skipped
                    // row.
                    MessageBox.Show("[" + dataGridView1["カテゴリ名", i].Value?.ToString() + "]\n\n文字数が超えている項目があります。\nスルーします。", "文字数確認", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    System.Windows.Forms.DataGridViewRow 表示 = dataGridView1.Rows[i];
                    string 更新 = Category更新.更新(表示, dataGridView1["セット番号", i].Value.ToString());
                    string cmdText = "UPDATE category SET error=? WHERE [No]=?";
                    string errValue = "";
                    // The returned page is parsed only when it contains the input-error text.
                    if (更新.Contains("入力エラーがあります"))
                    {
                        // Writing the string into an MSHTML document makes the page's elements
                        // searchable.
                        HTMLDocument HTMLDoc = new HTMLDocument();
                        IHTMLDocument2 doc = (IHTMLDocument2)HTMLDoc;
                        doc.write(更新);
                        //取得
                        IHTMLElement result = HTMLDoc.getElementsByTagName("table").Cast<IHTMLElement>().Where(x => x.innerText != null && x.innerText.Contains("入力エラーがあります")).First();
                        //配列の配列なので、IHTMLElement2[]
                        IHTMLElement2 tableNameList = result as IHTMLElement2;
                        // getElementsByTagName on the outer error table returns its nested tables
                        // in document order. Index 4 is the fifth one, and fewer than five throws
                        // IndexOutOfRangeException.
                        IHTMLElement[] tableNameTrs2 = tableNameList.getElementsByTagName("table").Cast<IHTMLElement>().ToArray();
                        // Bullet characters are swapped, so "・項目A" becomes "●項目A", and the message
                        // is put after a fixed first line.
                        string err = "エラーがあり、更新されませんでした。\r\n" + tableNameTrs2[4].innerText.Replace("・", "●");
                        errValue = err;
                        dataGridView1["error", i].Value = err;
                    }
                    else
                    {
                        表示.ErrorText = "";
                        dataGridView1["error", i].Value = "";
                    }
                    try
                    {
                        // OleDb binds '?' markers by position and ignores parameter names, so
                        // error must be added before No to match the SQL.
                        cmd.CommandText = cmdText;
                        cmd.Parameters.Clear();
                        cmd.Parameters.Add("@error", OleDbType.LongVarWChar).Value = errValue;
                        // NZ turns a null No into "".
                        cmd.Parameters.Add("@No", OleDbType.VarWChar).Value = NZ(Convert.ToString(表示.Cells["No"].Value));
                        cmd.ExecuteNonQuery();
                    }
                    catch
                    { using (StreamWriter sw = new StreamWriter(AppDataPath + @"\error.txt", true, Encoding.GetEncoding("shift_jis")))
                        {
                            sw.WriteLine(cmdText + " : " + 表示.Cells["No"].Value + " : " + errValue);

                        }
                    }
                }
                カウント++;
                dataGridView1.Rows[i].Selected = false;
                // Lets the grid repaint between rows. Gstop is not checked in this loop.
                System.Windows.Forms.Application.DoEvents();

            }
            label2.Text = "";
            Mbin.Filter = null;
            if (Cn.State == ConnectionState.Open) Cn.Close();
            #endregion
        }
        /// <summary>
        /// Enables or disables the working controls together. Disabling shows the wait picture and
        /// arms the red cancel button. Enabling reverses both. The cancel button is always the
        /// opposite of the rest.
        /// </summary>
        private void 使用有無(bool kaku)
        {
            categoryNameGet.Enabled = kaku;
            categoryGet.Enabled = kaku;
            bupdate.Enabled = kaku;
            menuStrip1.Enabled = kaku;
            comboBox1.Enabled = kaku;
            button2.Enabled = kaku;
            dataGridView1.Enabled = kaku;
            button4.Enabled = kaku;
            button5.Enabled = kaku;
            if (!kaku)
            {
                waitPictureOn();
                button3.BackColor = Color.FromArgb(255, 53, 59);
            }
            else
            {
                waitPictureOff();
                button3.BackColor = SystemColors.ButtonFace;
            }
            button3.Enabled = !kaku;
        }

        /// <summary>
        /// Copies the current cell's text. An empty cell makes Clipboard.SetText throw. When called
        /// from Ctrl+C, the KeyDown catch reports it.
        /// </summary>
        private void コピーToolStripMenuItem_Click(object sender, EventArgs e)
        {

            Clipboard.SetText(dataGridView1.CurrentCell.Value.ToString());
            
        }

        /// <summary>
        /// Pastes the clipboard text into every selected cell, after one undo snapshot. Text-box
        /// columns take any text. Other column types take it only when COMB項目 has a row with that
        /// header as 項目名 and the text as 項目値, and a message is shown for each cell that fails.
        /// </summary>
        private void ペーストToolStripMenuItem_Click(object sender, EventArgs e)
        {
            dataGridView1.EndEdit();
            手動 = false;
            backTable = Mtable;
            backup.backup追加(Mtable, 戻すToolStripMenuItem);
            CopyMoji = Clipboard.GetText();
            foreach (DataGridViewCell cell in dataGridView1.SelectedCells)
            {
                if (dataGridView1.Columns[cell.ColumnIndex].CellType.ToString() != "System.Windows.Forms.DataGridViewTextBoxCell")
                {
                    // Single quotes are doubled, so a header or text such as "a'b" matches
                    // literally in the Select filter.
                    DataRow[] drs = comTable.Select("項目名='" + dataGridView1.Columns[cell.ColumnIndex].HeaderText.Replace("'", "''") + "' AND 項目値='" + CopyMoji.Replace("'", "''") + "'");
                    if (drs.Length != 0)
                    {
                        dataGridView1[cell.ColumnIndex, cell.RowIndex].Value = CopyMoji;
                    }
                    else
                    {
                        MessageBox.Show("コピーしたものが一覧にありません。\n確認をおねがいします。", "確認", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                else
                {
                dataGridView1[cell.ColumnIndex, cell.RowIndex].Value = CopyMoji;
                }
            }
            手動 = true;
        }

        /// <summary>
        /// Clicking a header selects every row of that column and puts the current cell in its
        /// first row. Empty grids are left alone.
        /// </summary>
        private void dataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            
            Form_Close();
            if (dataGridView1.Rows.Count > 0)
            {
                int cindex = e.ColumnIndex;
                dataGridView1.CurrentCell = dataGridView1[cindex, 0];
                for (int l = 0; l < dataGridView1.RowCount; l++)
                {
                    dataGridView1[cindex, l].Selected = true;
                }
            }
        }

        /// <summary>
        /// Keeps the grid 30 narrower and 185 shorter than the form, puts the labels 60 above the
        /// bottom edge, and puts the logo 120 from the right edge once the width is over 330. An
        /// 800 by 620 form gives a 770 by 435 grid.
        /// </summary>
        private void Form1_SizeChanged(object sender, EventArgs e)
        {
            dataGridView1.Width = Width - 30;
            dataGridView1.Height = Height - 185;
            label1.Top = Height - 60;
            label5.Top = Height - 60;
            if (Width > 330)
            {
                pictureBox1.Left = Width - 120;
            }
        }

        /// <summary>
        /// Removes any filter. With rows left, the current cell moves to column 2 of the first row.
        /// </summary>
        private void フィールタ解除ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Mbin.Filter = null;
            if (dataGridView1.Rows.Count == 0) dataGridView1.CurrentCell = null;
            else dataGridView1.CurrentCell = dataGridView1[2, 0];
        }



        private void カテゴリページを開くToolStripMenuItem_Click(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Replaces every Mtable row with the rows of the last backupD table. ImportRow copies
        /// values into columns of the same name, then backup削除 runs. If backupD is empty,
        /// backupD[-1] throws, which is why the context menu and click handlers keep the item
        /// disabled in that case.
        /// </summary>
        private void 戻すToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Mtable.Clear();
            foreach (DataRow dr in backupD[backupD.Count-1].Rows)
            {
                Mtable.ImportRow(dr);
            }            
            backup.backup削除(戻すToolStripMenuItem);
            if (backupD.Count==0) 戻すToolStripMenuItem.Enabled = false;
        }
        
        
        /// <summary>
        /// Starting an edit enables undo, except during the detail fetch loop.
        /// </summary>
        private void dataGridView1_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            if (Pkaku)
            {
                backTable = Mtable;
                戻すToolStripMenuItem.Enabled = true;
            }
        }

        /// <summary>
        /// After a カテゴリ名 edit, フルパス keeps everything up to and including its last backslash and
        /// gets the new name at the end. "親\子\旧" renamed to "新" becomes "親\子\新". A path without a
        /// backslash becomes just the new name. Setting フルパス raises this handler again for that
        /// column, and that call pushes its own snapshot while 手動 is true.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            //次タグ振り受けのフルパス作製
            if (dataGridView1.Columns[e.ColumnIndex].Name == "カテゴリ名") {
                string 親パス = dataGridView1["フルパス", e.RowIndex].Value.ToString();
                親パス = 親パス.Substring(0,親パス.LastIndexOf("\\")+1);
                dataGridView1["フルパス", e.RowIndex].Value = 親パス + dataGridView1["カテゴリ名", e.RowIndex].Value;
            }
            http数();
            if (手動)
            {
                backTable = Mtable;
                backup.backup追加(backTable, 戻すToolStripMenuItem);

                Console.WriteLine(backupD[backupD.Count - 1].Rows.Count);
            }
        }

        /// <summary>
        /// Filters to rows whose 取得 or 更新 box is checked, choosing the column the same way as the
        /// check handlers. Throws when there is no current cell.
        /// </summary>
        private void チェック行を絞込ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            dataGridView1.EndEdit();
            int column = dataGridView1.CurrentCell.ColumnIndex;
            //どっち調べる？
            int 対象列=0;
            // The current cell is cleared before the filter changes, so the grid doesn't keep a
            // cell on a row that may disappear.
            dataGridView1.CurrentCell = null;
            if (column > 1)
            {
                ButtonTextCustomizableMessageBox MsgBox = new ButtonTextCustomizableMessageBox();
                MsgBox.ButtonText.Yes = "取得";
                MsgBox.ButtonText.No = "更新";
                if (MsgBox.Show("どちらに適応しますか", "確認", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) 対象列 = 0;
                else 対象列 = 1;
            }
            else 対象列 = column;

            string filter;
            if (対象列==0) filter = "取得=true";
            else filter = "更新=true";
            Mbin.Filter = filter;

            dataGridView1.CurrentCell = null;
        }

        /// <summary>
        /// Marks every row with a selected cell as a favorite in the grid and writes it to the
        /// database at once, using one parameterized UPDATE per row. Row indices are collected
        /// before the current cell is cleared.
        /// </summary>
        private void お気に入り追加ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            手動 = false;
            backTable = Mtable;
            backup.backup追加(backTable, 戻すToolStripMenuItem);
            List<int> data = new List<int>();
            foreach (DataGridViewCell cl in dataGridView1.SelectedCells)
            {
                data.Add(cl.RowIndex);
            }
            dataGridView1.CurrentCell = null;
            if (Cn.State == ConnectionState.Closed) Cn.Open();
            foreach (int id in data)
            {
                dataGridView1["favorite", id].Value = true;
                string cmdText;
                cmdText = "UPDATE category SET favorite=true WHERE [No]=?";
                OleDbCommand cm = Cn.CreateCommand();
                cm.CommandText = cmdText;
                cm.Parameters.Add("@No", OleDbType.VarWChar).Value = NZ(Convert.ToString(dataGridView1["No", id].Value));
                cm.ExecuteNonQuery();
            }
            if (Cn.State == ConnectionState.Open) Cn.Close();

            手動 = true;
        }

        /// <summary>
        /// DataRows are collected instead of row indices. Under the favorite filter, setting
        /// favorite false removes the row from the live view and shifts the indices, but the
        /// DataRow references still point to the right rows.
        /// </summary>
        private void お気に入り削除ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            手動 = false;
            backTable = Mtable;
            backup.backup追加(backTable, 戻すToolStripMenuItem);
            List<DataRow> data = new List<DataRow>();
            foreach (DataGridViewCell cl in dataGridView1.SelectedCells)
            {
                data.Add(((DataRowView)dataGridView1.Rows[cl.RowIndex].DataBoundItem).Row);
            }
            dataGridView1.CurrentCell = null;
            if (Cn.State == ConnectionState.Closed) Cn.Open();
            foreach (DataRow row in data)
            {
                row["favorite"] = false;
                
                string cmdText = "UPDATE category SET favorite=false WHERE [No]=?";
                OleDbCommand cm = Cn.CreateCommand();
                cm.CommandText = cmdText;
                cm.Parameters.Add("@No", OleDbType.VarWChar).Value = NZ(Convert.ToString(row["No"]));
                cm.ExecuteNonQuery();
            }
            if (Cn.State == ConnectionState.Open) Cn.Close();
            手動 = true;
        }

        /// <summary>
        /// Each click syncs the undo item with whether backupD has entries.
        /// </summary>
        private void dataGridView1_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (backupD.Count == 0) 戻すToolStripMenuItem.Enabled = false;
            else
            {
                Console.WriteLine(backupD[backupD.Count - 1].Rows.Count);
                戻すToolStripMenuItem.Enabled = true;
            }
        }

        private void お気に入り絞込ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            dataGridView1.CurrentCell = null;
            Mbin.Filter = "favorite=true";
        }

        /// <summary>
        /// Every paint call refreshes the row count in label1. For row header cells only, it
        /// colours the smartphone description pink when it differs from its NEW version, draws the
        /// row number itself, mirrors the error column into the row ErrorText, and tints カテゴリ名 by
        /// ステータス. All of this is skipped while the detail loop runs.
        /// </summary>
        private void dataGridView1_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {

            label1.Text = Mbin.Count.ToString() + "件";
            if (Pkaku)
            {
                if (e.ColumnIndex<0)
                {
                    if (e.RowIndex < 0) return;
                    //説明文カラー
                    if (dataGridView1["スマートフォン用カテゴリ説明文", e.RowIndex].Value.ToString() == dataGridView1["NEWスマートフォン用カテゴリ説明文", e.RowIndex].Value.ToString()) {
                        dataGridView1["スマートフォン用カテゴリ説明文", e.RowIndex].Style.BackColor = System.Drawing.Color.White;
                    }
                    else
                    {
                        dataGridView1["スマートフォン用カテゴリ説明文", e.RowIndex].Style.BackColor = System.Drawing.Color.Pink;
                    }
                    // The default header is painted first, and the number is drawn over it.
                    // Handled is set so the grid doesn't paint the header again.
                    e.Paint(e.ClipBounds, DataGridViewPaintParts.All);
                    Rectangle cellBounds = e.CellBounds;
                    // Shrinks the text area by 2 pixels on each side so the number does not touch
                    // the border.
                    cellBounds.Inflate(-2, -2);
                    //お気に入り行番号表示
                    if ((bool)dataGridView1["favorite", e.RowIndex].Value)
                    {
                        using (Font font1 = new Font("メイリオ", 9))
                        {
                            // Favorite rows show a blue star before the 1-based number, so row
                            // index 4 shows "★5". The cast throws if favorite is DBNull.
                            TextRenderer.DrawText(e.Graphics, "★" + (e.RowIndex + 1).ToString(),
                                font1, cellBounds, Color.Blue,
                                TextFormatFlags.Right | TextFormatFlags.VerticalCenter);
                        }

                    }
                    else
                    {
                        using (Font font1 = new Font("メイリオ", 9))
                        {
                            TextRenderer.DrawText(e.Graphics, (e.RowIndex + 1).ToString(),
                                font1, cellBounds, e.CellStyle.ForeColor,
                                TextFormatFlags.Right | TextFormatFlags.VerticalCenter);
                        }
                    }

                    // Hovering over the category name shows its full path.
                    dataGridView1["カテゴリ名", e.RowIndex].ToolTipText = dataGridView1["フルパス", e.RowIndex].Value.ToString();
                    e.Handled = true;
                    //エラー表示
                    if (dataGridView1["error", e.RowIndex].Value.ToString() == "")
                    {
                        dataGridView1.Rows[e.RowIndex].ErrorText = "";
                    }
                    else
                    {
                        dataGridView1.Rows[e.RowIndex].ErrorText = dataGridView1["error", e.RowIndex].Value.ToString();
                    }
                    // ステータス "1" gets a light cyan name cell. Any other value gets white.
                    if (dataGridView1["ステータス", e.RowIndex].Value.ToString() =="1")
                    {
                        dataGridView1["カテゴリ名", e.RowIndex].Style.BackColor = Color.LightCyan;
                    }
                    else
                    {
                        dataGridView1["カテゴリ名", e.RowIndex].Style.BackColor = Color.White;
                    }
                }
            }

        }

        /// <summary>
        /// Pushes a snapshot and opens an editor for the current cell. Most text columns use
        /// 編集.ShowMiniForm and write its result back. The smartphone column opens 編集2 with the
        /// current, NEW and OLD texts, writes back the current and NEW texts only, and recomputes
        /// the forbidden-tag error by comparing them.
        /// </summary>
        private void zoom編集ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            手動 = false;
            backTable = Mtable;
            backup.backup追加(backTable, 戻すToolStripMenuItem);
            if (dataGridView1.Columns[dataGridView1.CurrentCell.ColumnIndex].Name != "スマートフォン用カテゴリ説明文")
            {
                string 編 = 編集.ShowMiniForm(dataGridView1.CurrentCell.Value.ToString());
                dataGridView1.CurrentCell.Value = 編;
                dataGridView1.EndEdit();
            }
            else
            {
                編集2 edit = new 編集2();
                edit.Mtext = dataGridView1.CurrentCell.Value.ToString();
                edit.NEWtext = dataGridView1["NEWスマートフォン用カテゴリ説明文", dataGridView1.CurrentCell.RowIndex].Value.ToString();
                edit.OLDtext = dataGridView1["OLDスマートフォン用カテゴリ説明文", dataGridView1.CurrentCell.RowIndex].Value.ToString();
                edit.ShowDialog();
                int 行 = dataGridView1.CurrentCell.RowIndex;
                dataGridView1["スマートフォン用カテゴリ説明文", 行].Value = edit.Mtext;
                dataGridView1["NEWスマートフォン用カテゴリ説明文", 行].Value = edit.NEWtext;
                if (dataGridView1["スマートフォン用カテゴリ説明文", 行].Value.ToString() == dataGridView1["NEWスマートフォン用カテゴリ説明文", 行].Value.ToString())
                {
                    dataGridView1["error", 行].Value = "";
                }
                else
                {
                    dataGridView1["error", 行].Value = "スマートフォン用カテゴリ説明文に禁止タグがあります！";
                }
            }
            手動 = true;
        }

        /// <summary>
        /// Double-clicking opens the zoom editor only for a single selected cell in columns 4 to 14
        /// whose name contains 説明文 but not 共通. A カテゴリ説明文上 column at index 5 opens the editor. Any
        /// column at index 15 does not, whatever its name.
        /// </summary>
        private void dataGridView1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            Form_Close();
            if (e.ColumnIndex >= 0 && e.RowIndex >= 0)
            {
                if (e.ColumnIndex == 2) return;
                if (!(dataGridView1.SelectedCells.Count > 1))
                {
                    dataGridView1.CurrentCell = dataGridView1[e.ColumnIndex, e.RowIndex];

                    if (dataGridView1.CurrentCell.ColumnIndex > 3 && dataGridView1.CurrentCell.ColumnIndex < 15)
                    {
                        if (dataGridView1.Columns[dataGridView1.CurrentCell.ColumnIndex].Name.Contains("説明文"))
                        {
                            if (!dataGridView1.Columns[dataGridView1.CurrentCell.ColumnIndex].Name.Contains("共通"))
                            {
                                zoom編集ToolStripMenuItem_Click(sender, e);
                            }
                        }
                    }
                }

            }
        }

        /// <summary>
        /// Builds tooltips for the three description columns while the detail loop is not running
        /// and at most one cell is selected. The text loses its line breaks and is wrapped every 30
        /// characters. Text over 256 characters is cut at 256 before the line breaks are removed,
        /// and "....." is added. The smartphone column gets a forbidden-tag warning first when it
        /// differs from its NEW version, and CellToolTip_Draw draws that text in red.
        /// </summary>
        private void dataGridView1_CellToolTipTextNeeded(object sender, DataGridViewCellToolTipTextNeededEventArgs e)
        {
            if (Pkaku)
            {
                if (e.ColumnIndex >= 0 && e.RowIndex >= 0)
                {
                    if (!(dataGridView1.SelectedCells.Count > 1))
                    {
                        if (e.ColumnIndex == 2) return;
                        if (dataGridView1.Columns[e.ColumnIndex].HeaderText == "カテゴリ説明文上" || dataGridView1.Columns[e.ColumnIndex].HeaderText == "カテゴリ説明文下" || dataGridView1.Columns[e.ColumnIndex].HeaderText=="スマートフォン用カテゴリ説明文")
                        {
                            string 表示 = "";
                            if (dataGridView1[e.ColumnIndex, e.RowIndex].Value.ToString().Length > 256)
                            {
                                string 本文 = dataGridView1[e.ColumnIndex, e.RowIndex].Value.ToString().Substring(0, 256).Replace("\r\n", "").Replace("\n", "");
                                List<string> 行 = new List<string>();
                                // Wrapping example: a 70-character text gives lines of 30, 30 and
                                // 10 characters.
                                for (int i = 0; i < 本文.Length; i += 30)
                                {
                                    if (本文.Length < i + 30) 行.Add(本文.Substring(i));
                                    else 行.Add(本文.Substring(i, 30));
                                }
                                表示 = string.Join("\n", 行);
                                表示 = "ダブルクリックにて編集画面にする。\n\n"  + 表示 + ".....";
                                e.ToolTipText = 表示;
                            }
                            else
                            {
                                string 本文 = dataGridView1[e.ColumnIndex, e.RowIndex].Value.ToString().Replace("\r\n", "").Replace("\n", "");
                                List<string> 行 = new List<string>();
                                for (int i = 0; i < 本文.Length; i += 30)
                                {
                                    if (本文.Length < i + 30) 行.Add(本文.Substring(i));
                                    else 行.Add(本文.Substring(i, 30));
                                }
                                表示 = string.Join("\n", 行);
                                表示 = "ダブルクリックにて編集画面にする。\n\n"  + 表示;
                                e.ToolTipText = 表示;
                            }
                            if (dataGridView1.Columns[e.ColumnIndex].HeaderText == "スマートフォン用カテゴリ説明文")
                            {
                                if (dataGridView1["スマートフォン用カテゴリ説明文", e.RowIndex].Value.ToString() != dataGridView1["NEWスマートフォン用カテゴリ説明文", e.RowIndex].Value.ToString())
                                {
                                    表示 = "禁止タグがあります！\n"+表示;
                                    e.ToolTipText = 表示;
                                }
                            }

                        }
                    }
                }
            }
        }

        /// <summary>
        /// Logs in and sends the current row through Category更新.更新 again, leaving the result in the
        /// browser window for the user to read. 列番号 holds the current row index.
        /// </summary>
        private void 更新処理エラー確認ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            手動 = false;
            if (String.IsNullOrEmpty(R_ID) || String.IsNullOrEmpty(R_PASS))
            {
                MessageBox.Show("楽天 ログイン情報を確認してください。", "確認", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            int 列番号 = dataGridView1.CurrentCell.RowIndex;
            waitPictureOn();
            //楽天ログイン
            bool ログイン = RmsLogin();
            if (!ログイン)
            {
                Form_Close();
                MessageBox.Show("楽天RMSにログインできませんでした。\r\nログイン情報の確認をお願いします。", "確認", MessageBoxButtons.OK, MessageBoxIcon.Error);                
            }
            else
            {
                int セット番号 = 9999;
                if (dataGridView1["セット番号", 列番号].Value.ToString() != "")
                {
                    if (!(セット番号 == int.Parse(dataGridView1["セット番号", 列番号].Value.ToString())))
                    {
                        セット番号 = int.Parse(dataGridView1["セット番号", 列番号].Value.ToString());
                        Category一覧取得.categorySET変更(セット番号.ToString());
                    }
                }
                System.Windows.Forms.DataGridViewRow 表示 = dataGridView1.Rows[列番号];
                Category更新.更新(表示,dataGridView1["セット番号", 列番号].Value.ToString());
                MessageBox.Show("表示しました。\r\n確認をお願いします。", "確認", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            waitPictureOff();
            使用有無(true);
        }

        /// <summary>
        /// "error&lt;&gt;''" keeps rows with non-empty error text. Rows where error is DBNull fail
        /// the comparison and are hidden as well.
        /// </summary>
        private void 更新処理エラー絞込ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            dataGridView1.CurrentCell = null;
            Mbin.Filter = "error<>''";
        }

        /// <summary>
        /// Ctrl+C and Ctrl+V go to the menu handlers. An exception is shown as a message, and 手動 is
        /// set back to true because paste clears it before doing anything.
        /// </summary>
        private void dataGridView1_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.Control && e.KeyCode == Keys.C)
                {
                    コピーToolStripMenuItem_Click(sender, e);
                }

                if (e.Control && e.KeyCode == Keys.V)
                { 
                //クリップボードにデータがあるか
                if (Clipboard.ContainsText())
                {
                    ペーストToolStripMenuItem_Click(sender, e);
                }
                }
            }
            catch (Exception ex)
            {
                手動 = true;
                MessageBox.Show(ex.Message, "確認", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Replaces every "http:" with "https:" in the image URL and the three description columns,
        /// for each row in the current view, after one undo snapshot.
        /// </summary>
        private void httphttps一括置換ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Form_Close();
            dataGridView1.EndEdit();
            手動 = false;
            backTable = Mtable;
            backup.backup追加(Mtable, 戻すToolStripMenuItem);
            for (int i = 0; i < dataGridView1.RowCount; i++)
            {
                if (dataGridView1["メイン画像URL", i].Value.ToString().Contains("http:"))
                    dataGridView1["メイン画像URL", i].Value = dataGridView1["メイン画像URL", i].Value.ToString().Replace("http:", "https:");
                if (dataGridView1["カテゴリ説明文上", i].Value.ToString().Contains("http:"))
                    dataGridView1["カテゴリ説明文上", i].Value = dataGridView1["カテゴリ説明文上", i].Value.ToString().Replace("http:", "https:");
                if (dataGridView1["カテゴリ説明文下", i].Value.ToString().Contains("http:"))
                    dataGridView1["カテゴリ説明文下", i].Value = dataGridView1["カテゴリ説明文下", i].Value.ToString().Replace("http:", "https:");
                if (dataGridView1["スマートフォン用カテゴリ説明文", i].Value.ToString().Contains("http:"))
                    dataGridView1["スマートフォン用カテゴリ説明文", i].Value = dataGridView1["スマートフォン用カテゴリ説明文", i].Value.ToString().Replace("http:", "https:");

            }
            手動 = true;
        }

        private void http数()
        {
        }
        /// <summary>
        /// Centres the wait picture on the grid area, moved up and left by 100. Grid top 120 and
        /// height 435 give (555 / 2) - 100 = 177. Grid left 6 and width 746 give 376 - 100 = 276.
        /// </summary>
        private void waitPictureOn()
        {
            int NOWTOP = (dataGridView1.Top + dataGridView1.Height) / 2;
            NOWTOP = NOWTOP - 100;
            int LEFT = (dataGridView1.Left + dataGridView1.Width) / 2;
            LEFT = LEFT - 100;
            pictureBox2.Location = new Point(LEFT, NOWTOP);
            pictureBox2.Visible = true;
        }
        private void waitPictureOff()
        {
            pictureBox2.Visible = false;
        }

        /// <summary>
        /// Exports five tables to one file. Local edits are handed to Data更新 first. Each table is
        /// written to a temp CSV, read back as shift_jis, encrypted, and joined with "§§", with a
        /// separator after the last part as well. The temp files are deleted afterwards.
        /// </summary>
        private void 書出しToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.FileName = "新しいファイル.catgory";
            sfd.Filter = "カテゴリファイル(*.catgory)|*.catgory";
            sfd.FilterIndex = 2;
            sfd.Title = "保存先のファイルを選択してください";
            sfd.RestoreDirectory = true;
            sfd.OverwritePrompt = true;
            sfd.CheckPathExists = true;

            //ダイアログを表示する
            if (sfd.ShowDialog() == DialogResult.OK)
            {
                Data更新.更新(Mtable, Cn);
                CSV csv = new CSV();
                csv.CSV_out("category", AppDataPath + @"\f1.temp");
                csv.CSV_out("categorySET", AppDataPath + @"\f2.temp");
                csv.CSV_out("ColumnWidth", AppDataPath + @"\f3.temp");
                csv.CSV_out("COMB項目", AppDataPath + @"\f4.temp");
                csv.CSV_out("favorite", AppDataPath + @"\f5.temp");
                string mozi = "";
                for (int i = 1; i <= 5; i++)
                {
                    using (StreamReader sr = new StreamReader(AppDataPath + @"\f" + i.ToString() + ".temp", Encoding.GetEncoding("shift_jis")))
                    {
                        // FileStreamの内容をすべて読み込む
                        string decKeyStr = sr.ReadToEnd();
                        mozi += 暗号化.EncryptString(decKeyStr, "ENCRYPTION_KEY_PLACEHOLDER") + "§§";
                    }
                }
                string moji = sfd.FileName;
                // The extension is added only when the chosen name contains no period at all.
                if (!moji.Contains(".")) moji += ".catgory";
                using (StreamWriter sw = new StreamWriter(moji, false, Encoding.GetEncoding("shift_jis")))
                {
                    sw.Write(mozi);
                }
                for (int i = 1; i <= 5; i++)
                {
                    File.Delete(AppDataPath + @"\f" + i.ToString() + ".temp");
                }
                MessageBox.Show("書出しました。", "確認", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

            }
        }

        /// <summary>
        /// Reverses the export. The file is split into encrypted parts, each part is decrypted into
        /// f1..f5.temp, and each temp file is loaded into its table with CSV_inp. The grid is then
        /// unbound, every table reloaded and the columns rebuilt.
        /// </summary>
        private void 読み込みToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //OpenFileDialogクラスのインスタンスを作成
            OpenFileDialog ofd = new OpenFileDialog();

            //はじめのファイル名を指定する
            //はじめに「ファイル名」で表示される文字列を指定する
            ofd.FileName = "default.catgory";
            //[ファイルの種類]ボックスの文字列を指定する
            ofd.Filter = "カテゴリファイル(*.catgory)|*.catgory";
            //タイトルを設定する
            ofd.Title = "開くファイルを選択してください";
            //ダイアログボックスを閉じる前に現在のディレクトリを復元するようにする
            ofd.RestoreDirectory = true;
            //存在しないファイルの名前が指定されたとき警告する
            //デフォルトでTrueなので指定する必要はない
            ofd.CheckFileExists = true;
            //存在しないパスが指定されたとき警告を表示する
            //デフォルトでTrueなので指定する必要はない
            ofd.CheckPathExists = true;

            //ダイアログを表示する
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                string[] Keys;
                using (StreamReader sr = new StreamReader(ofd.FileName, Encoding.GetEncoding("shift_jis")))
                {
                    // FileStreamの内容をすべて読み込む
                    string decKeyStr = sr.ReadToEnd();
                    // "§§" is collapsed to "§" before splitting. "A§§B§§C§§D§§E§§" becomes A, B,
                    // C, D, E and a final empty entry, which the loop skips by stopping at
                    // Length-1.
                    Keys = decKeyStr.Replace("§§", "§").Split('§');
                }
                for (int i = 0; i < Keys.Length-1; i++)
                {
                    using (StreamWriter sw = new StreamWriter(AppDataPath + @"\f" + (i + 1).ToString() + ".temp", false, Encoding.GetEncoding("shift_jis")))
                    {
                        sw.Write(暗号化.DecryptString(Keys[i], "ENCRYPTION_KEY_PLACEHOLDER"));
                    }
                }
                CSV csv = new CSV();
                csv.CSV_inp("category", AppDataPath + @"\f1.temp");
                csv.CSV_inp("categorySET", AppDataPath + @"\f2.temp");
                csv.CSV_inp("ColumnWidth", AppDataPath + @"\f3.temp");
                csv.CSV_inp("COMB項目", AppDataPath + @"\f4.temp");
                csv.CSV_inp("favorite", AppDataPath + @"\f5.temp");
                for (int i = 1; i <= 5; i++)
                {
                    File.Delete(AppDataPath + @"\f" + i.ToString() + ".temp");
                }
                // The grid and binding are cut loose before the tables are cleared. Wtable is
                // refilled before comb追加 because comb追加 reads the widths from it.
                dataGridView1.DataSource = null;
                dataGridView1.Columns.Clear();
                Mbin.DataSource = null;
                Mtable.Clear();
                Wtable.Clear();
                Stable.Clear();
                Application.DoEvents();
                OleDbDataAdapter dataAdapter = new OleDbDataAdapter("SELECT *  FROM category ORDER BY 順位", Cn);
                dataAdapter.Fill(Mtable);
                Mbin.DataSource = Mtable;
                dataGridView1.DataSource = Mbin;
                dataAdapter = new OleDbDataAdapter("SELECT * FROM ColumnWidth", Cn);
                dataAdapter.Fill(Wtable);
                dataAdapter = new OleDbDataAdapter("SELECT *  FROM categorySET ORDER BY set番号", Cn);
                dataAdapter.Fill(Stable);
                comb追加();
                MessageBox.Show("読み込みました。", "確認", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Shows the key dialog, saves shop to s.shop encrypted, and checks authorization again
        /// with shop[0]. A failure gives one more chance through the dialog, and the form closes if
        /// authorization still fails.
        /// </summary>
        private void zalmeFen認証キーToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Shop情報 suu = new Shop情報();
            suu.ShowDialog();
            string keyName;
            keyName = AppDataPath + @"\s.shop";
            string mozi = string.Join("§§",shop);
            mozi = 暗号化.EncryptString(mozi, "ENCRYPTION_KEY_PLACEHOLDER");
            using (StreamWriter sw = new StreamWriter(keyName, false, Encoding.GetEncoding("shift_jis")))
            {
                sw.Write(mozi);
            }
            suu.N確認(shop[0]);
            認証使用(認証);
            if (!認証)
            {
                MessageBox.Show("認証できませんでした！", "確認", MessageBoxButtons.OK, MessageBoxIcon.Error);
                suu.ShowDialog();
            }
            if (!認証)
            {
                MessageBox.Show("認証できませんでした！", "確認", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Close();
            }
            認証使用(認証);
        }

        /// <summary>
        /// Opens the login-info dialog as a modal window kept above other windows.
        /// </summary>
        private void 楽天RMSログイン情報_Click(object sender, EventArgs e)
        {
            Rlogin_info rr = new Rlogin_info();
            rr.TopMost = true;
            rr.ShowDialog();
        }
        /// <summary>
        /// Returns "" for null or empty input and the input unchanged otherwise, so parameter
        /// values are never null.
        /// </summary>
        public static string NZ(string Buf)
        {
            if (String.IsNullOrEmpty(Buf))
            {
                Buf = "";
            }
            return Buf;
        }

        /// <summary>
        /// Entering a cell copies the row's error text into the row header icon and into the
        /// ErrorText box, or clears both.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (dataGridView1["error", e.RowIndex].Value.ToString() != "")
            {
                dataGridView1.Rows[e.RowIndex].ErrorText = dataGridView1["error", e.RowIndex].Value.ToString();
                ErrorText.Text = dataGridView1["error", e.RowIndex].Value.ToString();
            }
            else
            {
                dataGridView1.Rows[e.RowIndex].ErrorText = "";
                ErrorText.Text = "";
            }
        }

        /// <summary>
        /// Reloads the categories of the set chosen in comboBox1. It needs categorySET rows and
        /// user confirmation, then empties the category table and non-ステータス COMB項目 rows, logs in,
        /// selects the set, reads its category names, and rebinds the grid. categorySET itself is
        /// kept, so the combo box keeps its list.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            
            Form_Close();
            Gstop = false;
            手動 = false;
            backTable = Mtable;
            if (Stable.Rows.Count == 0)
            {
                MessageBox.Show("先に全カテゴリ一覧取得をお願いします。", "確認", MessageBoxButtons.OK, MessageBoxIcon.Error);
                手動 = true;
                return;
            }
            if (MessageBox.Show("データーを削除してよろしいですか", "削除確認", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }
            使用有無(false);
            Mtable.Clear();
            dataGridView1.DataSource = null;
            dataGridView1.Columns.Clear();
            if (Cn.State == ConnectionState.Closed) Cn.Open();
            OleDbCommand cmd = new OleDbCommand("DELETE FROM category", Cn);
            cmd.ExecuteNonQuery();
            cmd = new OleDbCommand("DELETE FROM COMB項目 WHERE 項目名<>'ステータス'", Cn);
            cmd.ExecuteNonQuery();
            if (Cn.State == ConnectionState.Open) Cn.Close();
            Application.DoEvents();
            TopMost = false;
            if (Gstop)
            {
                Gstop = false;
                Cancel_Form(false);
                使用有無(true);
                if (Cn.State == ConnectionState.Open) Cn.Close();
                return;
            }

            bool ログイン = RmsLogin();
            if (Gstop)
            {
                Gstop = false;
                Cancel_Form(false);
                使用有無(true);
                if (Cn.State == ConnectionState.Open) Cn.Close();
                return;
            }
            if (!ログイン)
            {
                MessageBox.Show("楽天RMSにログインできませんでした。\r\nログイン情報の確認をお願いします。", "確認", MessageBoxButtons.OK, MessageBoxIcon.Error);                
            }
            else
            {
                // SelectedValue is the set番号 of the chosen row, because ValueMember is set番号.
                Category一覧取得.categorySET変更(comboBox1.SelectedValue.ToString());
                if (Gstop)
                {
                    Gstop = false;
                    Cancel_Form(false);
                    使用有無(true);
                    if (Cn.State == ConnectionState.Open) Cn.Close();
                    return;
                }
                Category一覧取得.Category名取得(comboBox1.SelectedValue.ToString(), label1);
                if (Gstop)
                {
                    Gstop = false;
                    Cancel_Form(false);
                    使用有無(true);
                    if (Cn.State == ConnectionState.Open) Cn.Close();
                    return;
                }
                MessageBox.Show("取得しました。", "取得確認", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }


            // Reloads and rebinds on every path that reaches here, whether the login succeeded or
            // not.
            Form_Close();
            OleDbDataAdapter dataAdapter = new OleDbDataAdapter("SELECT * FROM category ORDER BY 順位", Cn);
            dataAdapter.Fill(Mtable);

            dataGridView1.DataSource = Mbin;
            comb追加();
            http数();
            使用有無(true);
            label1.Text = "";
            if (dataGridView1.Rows.Count != 0) dataGridView1.CurrentCell = dataGridView1[2, 0];
        }

        /// <summary>
        /// For every row checked for 更新, copies the NEW smartphone description over the current
        /// one. There is a 100 ms pause per row for visible progress and cancel checks, so 50 rows
        /// take at least 5 seconds.
        /// </summary>
        private void button4_Click(object sender, EventArgs e)
        {
            Form_Close();
            Gstop = false;
            dataGridView1.EndEdit();
            dataGridView1.CurrentCell = null;
            DataRow[] drs;
            drs = Mtable.Select("更新=true");
            if (drs.Length == 0)
            {
                MessageBox.Show(this, "更新チェックした商品がありません。", "確認", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                使用有無(false);
                Mbin.Filter = "更新=true";
                for (int i = 0; i < dataGridView1.RowCount; i++)
                {
                    if(Gstop)
                    {
                        Gstop = false;
                        Cancel_Form(false);
                        使用有無(true);
                        if (Cn.State == ConnectionState.Open) Cn.Close();
                        Mbin.Filter = null;
                        return;
                    }
                    dataGridView1.CurrentCell = dataGridView1[0, i];
                    dataGridView1.Rows[i].Selected = true;
                    Sleep.SleepDoevents(100);
                    dataGridView1["スマートフォン用カテゴリ説明文", i].Value = dataGridView1["NEWスマートフォン用カテゴリ説明文", i].Value;
                    dataGridView1.Rows[i].Selected = false;
                    if (Gstop)
                    {
                        Gstop = false;
                        Cancel_Form(false);
                        使用有無(true);
                        if (Cn.State == ConnectionState.Open) Cn.Close();
                        Mbin.Filter = null;
                        return;
                    }
                }
                MessageBox.Show("変更しました。", "確認", MessageBoxButtons.OK);
                使用有無(true);
                Mbin.Filter = null;

            }
        }

        /// <summary>
        /// Same loop as button4, but copies the OLD smartphone description back over the current
        /// one.
        /// </summary>
        private void button5_Click(object sender, EventArgs e)
        {
            Form_Close();
            Gstop = false;
            dataGridView1.EndEdit();
            dataGridView1.CurrentCell = null;
            DataRow[] drs;
            drs = Mtable.Select("更新=true");
            if (drs.Length == 0)
            {
                MessageBox.Show(this, "更新チェックした商品がありません。", "確認", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                使用有無(false);
                Mbin.Filter = "更新=true";
                for (int i = 0; i < dataGridView1.RowCount; i++)
                {
                    if (Gstop)
                    {
                        Gstop = false;
                        Cancel_Form(false);
                        使用有無(true);
                        if (Cn.State == ConnectionState.Open) Cn.Close();
                        Mbin.Filter = null;
                        return;
                    }
                    dataGridView1.CurrentCell = dataGridView1[0, i];
                    dataGridView1.Rows[i].Selected = true;
                    Sleep.SleepDoevents(100);
                    dataGridView1["スマートフォン用カテゴリ説明文", i].Value = dataGridView1["OLDスマートフォン用カテゴリ説明文", i].Value;
                    dataGridView1.Rows[i].Selected = false;
                    if (Gstop)
                    {
                        Gstop = false;
                        Cancel_Form(false);
                        使用有無(true);
                        if (Cn.State == ConnectionState.Open) Cn.Close();
                        Mbin.Filter = null;
                        return;
                    }
                }
                MessageBox.Show("変更しました。", "確認", MessageBoxButtons.OK);
                使用有無(true);
                Mbin.Filter = null;

            }
        }

        /// <summary>
        /// Lets the user pick a .BAK file in the backup folder, has backup.restore apply it, then
        /// refills Mtable from the category table.
        /// </summary>
        private void 復元ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Form_Close();
            OpenFileDialog ofd = new OpenFileDialog();

            //はじめのファイル名を指定する
            //はじめに「ファイル名」で表示される文字列を指定する
            ofd.FileName = "default.BAK";

            //はじめに表示されるフォルダを指定する
            ofd.InitialDirectory = AppDataPath + @"\backup\";
            //[ファイルの種類]ボックスの文字列を指定する
            ofd.Filter = "backupファイル(*.BAK)|*.BAK";
            //はじめに選択されるファイルの種類
            ofd.FilterIndex = 1;
            //タイトルを設定する
            ofd.Title = "開くバックアップファイルを選択してください";
            //ダイアログボックスを閉じる前に現在のディレクトリを復元するようにする
            ofd.RestoreDirectory = true;
            //存在しないファイルの名前が指定されたとき警告する
            //デフォルトでTrueなので指定する必要はない
            ofd.CheckFileExists = true;
            //存在しないパスが指定されたとき警告を表示する
            //デフォルトでTrueなので指定する必要はない
            ofd.CheckPathExists = true;
            
            //ダイアログを表示する
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                Mtable.Clear();
                Application.DoEvents();
                backup back = new backup();
                back.restore(ofd.FileName);
                OleDbDataAdapter dataAdapter = new OleDbDataAdapter("SELECT *  FROM category ORDER BY 順位", Cn);
                dataAdapter.Fill(Mtable);
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Opens a help page with the system's default handler.
        /// </summary>
        private void マニュアルToolStripMenuItem_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start(@"https://help.example/hc/ja/articles/360051629194");
        }

        private void よくある質問ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start(@"https://help.example/hc/ja/articles/360051629234");
        }

        /// <summary>
        /// Shows the version window as a modal dialog.
        /// </summary>
        private void バージョンToolStripMenuItem_Click(object sender, EventArgs e)
        {
            versionForm versionForm = new versionForm();
            versionForm.ShowDialog();
        }
        /// <summary>
        /// With true, shows a CancelForm owned by this form and kept on top. With false, closes
        /// every open form named ChromeForm. The loop counts down because closing a form removes it
        /// from OpenForms.
        /// </summary>
        private void Cancel_Form(Boolean Ckaku)
        {
            if (Ckaku)
            {
                CancelForm cancel = new CancelForm();
                AddOwnedForm(cancel);
                cancel.TopMost = true;
                cancel.Show();
            }
            else
            {
                    for (int i = Application.OpenForms.Count - 1; i >= 0; i--)
                    {
                        Form form = Application.OpenForms[i];
                        if (form.Name == "ChromeForm")
                        {
                            form.Close();
                        }
                    }
                
                }
        }
        /// <summary>
        /// Only sets the flag. Running loops see it at their next DoEvents or check point.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            Gstop = true;
            Cancel_Form(true);
        }
        /// <summary>
        /// Closes every open form not named Form1, counting down because closing shrinks OpenForms.
        /// </summary>
        private void Form_Close()
        {
            for (int i = Application.OpenForms.Count - 1; i >= 0; i--)
            {
                Form form = Application.OpenForms[i];
                if (form.Name != "Form1")
                {
                    form.Close();
                }
            }
        }

        /// <summary>
        /// Enlarges the tooltip by 50 by 10 pixels so the centred text has margin. A 200 by 60
        /// tooltip becomes 250 by 70.
        /// </summary>
        private void CellToolTip_Popup(object sender, PopupEventArgs e)
        {
            //大きさの設定
            e.ToolTipSize = new Size(e.ToolTipSize.Width + 50, e.ToolTipSize.Height + 10);
        }

        /// <summary>
        /// Paints the tooltip with a white background and a one-pixel dark border inside its
        /// bounds. Width and height are reduced by 1 so the right and bottom edges stay visible.
        /// Text containing 禁止タグ is drawn in red, and other text in dark grey.
        /// </summary>
        private void CellToolTip_Draw(object sender, DrawToolTipEventArgs e)
        {
            //背景色の設定
            Color backColor1 = System.Drawing.Color.White;
            //枠線の色の設定
            Color frameColor = SystemColors.ControlDarkDark;
            //四角を塗りつぶす
            using (SolidBrush drawBrush = new SolidBrush(backColor1))
            {
                e.Graphics.FillRectangle(drawBrush, e.Bounds);
            }
            //外枠線を書く
            using (Pen drawPen = new Pen(frameColor))
            {
                e.Graphics.DrawRectangle(drawPen, new Rectangle(e.Bounds.X, e.Bounds.Y,
                                         e.Bounds.Width - 1, e.Bounds.Height - 1));
            }
            //文章の色、フォントを定義
            //描画
            if (e.ToolTipText.Contains("禁止タグ") )
            {
                Color foreColor1 = Color.Red;
                using (Font font1 = new Font("メイリオ", 9))
                {
                    TextRenderer.DrawText(e.Graphics, e.ToolTipText, font1, e.Bounds, foreColor1,
                        TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);                    
                }
            }
            else
            {
                Color foreColor1 = SystemColors.ControlDarkDark;
                using (Font font1 = new Font("メイリオ", 9))
                {
                    TextRenderer.DrawText(e.Graphics, e.ToolTipText, font1, e.Bounds, foreColor1,
                        TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
                }
            }

        }

        /// <summary>
        /// Opening the settings menu closes any secondary forms first.
        /// </summary>
        private void shop情報ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Form_Close();
        }

        /// <summary>
        /// Opening the help menu closes any secondary forms first.
        /// </summary>
        private void ヘルプToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Form_Close();
        }

        private void dataGridView1_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
        }
    }
}
