/*
 * Provides a topmost search, filter and bulk-edit window for the grid G, working on the column
 * that was current when the window was last activated. Activation records that column and row and
 * picks the controls to show: free-text boxes for text-cell columns, or two lookup combo boxes
 * filled from Form1.comTable for other columns. Search moves one match per click from the
 * remembered row, and filter builds a BindingSource filter string. Append, replace and set-value
 * first save a backup through backup.backup追加, write into the grid with Form1.手動 held false, then
 * set it back. Two paired checkboxes switch scope between every visible row and the selected
 * cells, which are marked through the 選択行 column.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace カテゴリページ更新君
{
    public partial class serach : Form

    {
    /// <summary>
    /// Menu item received from the caller and passed along with each backup taken before an edit.
    /// </summary>
    System.Windows.Forms.ToolStripMenuItem 戻す;

        /// <summary>
        /// Name of the activated column; it selects the lookup rows for the combo boxes.
        /// </summary>
        private string Cname;
        /// <summary>
        /// Grid column index captured on activation; every single-column search, filter and edit
        /// uses it.
        /// </summary>
        private int Cno;
        /// <summary>
        /// Row where the next search starts; -1 means a new pass, which in selected-cell scope
        /// first rebuilds the 選択行 marks and the filter. It is set from the current cell on
        /// activation and to one past each hit.
        /// </summary>
        private int Rno;
        /// <summary>
        /// Position of one cell, captured from the grid selection before a scoped search filters
        /// the grid.
        /// </summary>
        private struct SelectCells
        {
            public int column;
            public int row;
        };
        /// <summary>
        /// Selection captured at the start of a scoped search pass so it can be restored after the
        /// filter is removed; null means capture again.
        /// </summary>
        private List<SelectCells> SelectCell;

        /// <summary>
        /// Keeps the menu item for backups; the Form1 argument is not stored.
        /// </summary>
        public serach(Form1 F,ToolStripMenuItem F戻す)
        {
            戻す = F戻す;

            InitializeComponent();
        }

        /// <summary>
        /// True when the activated column holds text-box cells; it picks text boxes and substring
        /// matching over combo boxes and exact ID matching.
        /// </summary>
        private bool テキスト列 = false;
    


        /// <summary>
        /// Finds the next row from Rno whose value in column Cno matches, selects it and moves the
        /// current cell there, so repeated clicks walk through the matches. Example: Rno 3 with
        /// hits at rows 5 and 8 gives row 5, then row 8 with Rno 9, then the not-found message and
        /// Rno -1.
        /// </summary>
        private void bserch_Click(object sender, EventArgs e)
        {
            

            int p = -1;
            // In selected-cell scope the search runs over a view filtered down to the rows marked
            // in 選択行.
            if (checkBox2.Checked)
            {
               
                BindingSource source = (BindingSource)G.DataSource;
                // No filter in place means no scoped pass is running, so a new one starts here.
                if (source.Filter == null) Rno = -1;
                if (Rno == -1)
                {
                    // Marks are cleared on every visible row before the captured cells' rows are
                    // marked again.
                    foreach (DataGridViewRow r in G.Rows)
                    {
                        r.Cells["選択行"].Value = false;
                    }
                    // The selection is captured once per pass; a kept list is reused so the same
                    // rows are marked on each restart.
                    if (SelectCell == null) { 
                    SelectCell = new List<SelectCells>();
                    foreach (DataGridViewCell c in G.SelectedCells)
                    {
                        SelectCell.Add(new SelectCells { column = c.ColumnIndex, row = c.RowIndex });

                    }

                    }
                    foreach(var c in SelectCell)
                    {
                        // Marks whole rows, so several selected cells in one row mark it just once
                        // in effect.
                        G["選択行",c.row].Value = true;
                    }
                }
                // Commits the edited marks to the bound data so the filter set below sees them.
                G.EndEdit();
                G.CurrentCell = null;
                source.Filter = "選択行=true";
                if (G.Rows.Count != 0)
                {
                    // Puts the current cell on the first filtered row of the searched column;
                    // DoEvents then processes pending window messages before the scan.
                    G.CurrentCell = G[Cno, 0];
                    Application.DoEvents();
                }
               
            }

            
           
            

            if (テキスト列)
            {
                // -1 starts the scan at the top.
                if (Rno == -1) Rno = 0;
                for (int i = Rno; i < G.Rows.Count; i++)
                {
                    // Substring match with IndexOf, which is case-sensitive; with NOT the first
                    // row that does not contain the text is taken. An empty text matches every
                    // row, or none with NOT.
                    if (!checkNot.Checked)
                    {
                        if (G[Cno, i].Value.ToString().IndexOf(textBox1.Text) > -1)
                        {
                            G.CurrentCell = G[Cno, i];
                            G.Rows[i].Selected = true;

                            p = i;
                            break;
                        }

                    }
                    else
                    {
                        if (G[Cno,i].Value.ToString().IndexOf(textBox1.Text)==-1)
                        {
                            G.CurrentCell = G[Cno, i];
                            G.Rows[i].Selected = true;

                            p = i;
                            break;
                        }
                    }
                }
                // No hit from Rno to the end, so the next click starts again from the top.
                if (p == -1)
                {
                    MessageBox.Show("最後まで検索しましたがありませんでした。", "検索確認", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    Rno = -1;
                    if (checkBox2.Checked)
                    {
                        BindingSource source = (BindingSource)G.DataSource;
                        // When the pass ends, the filter is removed and the originally captured
                        // cells are selected again, using the row indices of the unfiltered grid.
                        // A scope checkbox change during the pass has dropped them already.
                        source.Filter = null;
                        G.CurrentCell = null;
                        if (SelectCell != null)
                        {
                            foreach(var c in SelectCell)
                            {
                                G[c.column, c.row].Selected = true;
                            }
                        }
                        // Cleared so the next scoped pass captures the selection as it is then.
                        SelectCell = null;
                    }
                   

                }
                else
                {
                    // The next click continues after this hit.
                    Rno = p + 1;
                }
                
            }
            else
            {
                if (Rno == -1) Rno = 0;
                for (int i = Rno; i < G.Rows.Count; i++)
                {
                    if (!checkNot.Checked)
                    {
                        // Non-text columns compare the cell text with comboBox1's ID value, not
                        // with the name it shows.
                        if (G[Cno, i].Value.ToString() == comboBox1.SelectedValue.ToString())
                        {
                            G.CurrentCell = G[Cno, i];
                            G.Rows[i].Selected = true;
                            p = i;
                            break;
                        }

                    }
                    else
                    {
                        if (G[Cno, i].Value.ToString() != comboBox1.SelectedValue.ToString())
                        {
                            G.CurrentCell = G[Cno, i];
                            G.Rows[i].Selected = true;
                            p = i;
                            break;
                        }
                    }
                }
               
                if (p == -1)
                {
                    MessageBox.Show("最後まで検索しましたがありませんでした。", "検索確認", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    Rno = -1;
                }
                else
                {
                    Rno = p + 1;
                }
                
            }
        }

        /// <summary>
        /// Runs each time the window gains focus: it captures the grid's current cell, so a search
        /// restarts at that row and all actions target its column. It then adapts the controls to
        /// the column's cell type.
        /// </summary>
        private void serach_Activated(object sender, EventArgs e)
        {
            // Commits any cell edit in progress so later actions see the edited value.
            G.EndEdit();

            try
            {
                // CurrentCell is null when no cell is current. The handler then returns early, so
                // Cno, Cname, Rno and テキスト列 keep their previous values.
                Cno = G.CurrentCell.ColumnIndex;
            }
            catch
            {
                return;
            }
            Cname = G.Columns[Cno].Name;
            Rno = G.CurrentCell.RowIndex;
           
            // The cell type is compared by its full type name, so only plain text-box columns
            // count as text; any other type, such as combo or check box cells, takes the lookup
            // path.
            if (G.Columns[Cno].CellType.ToString()== "System.Windows.Forms.DataGridViewTextBoxCell")
            {

                テキスト列 = true;
            }
            else
            {
                テキスト列 = false;
            }
            
            if (テキスト列)
            {
                textBox1.Visible = true;
                textBox2.Visible = true;
                comboBox1.Visible = false;
                comboBox2.Visible = false;
                beforAppend.Enabled = true;
                afterAppend.Enabled = true;
                checkseiki.Enabled = true;
            }
            else
            {
                textBox1.Visible = false;
                textBox2.Visible = false;
                comboBox1.Visible = true;
                comboBox2.Visible = true;
                beforAppend.Enabled = false;
                afterAppend.Enabled = false;
                checkseiki.Enabled = false;

                // The lookup lists depend on Cname, so they are rebuilt on each activation on a
                // non-text column.
                combox表示設定();
            }
        }
        /// <summary>
        /// Grid the window works on. Handlers cast its DataSource to a BindingSource over a
        /// DataTable, and the code needs columns named No and 選択行.
        /// </summary>
        public DataGridView G
        {
            get;set;
        }

        /// <summary>
        /// Fills both combo boxes with the Form1.comTable rows whose 項目名 equals Cname, showing 項目表題
        /// and returning 項目値 as SelectedValue. Each box gets its own table because two boxes bound
        /// to one table share a currency position and would always show the same item.
        /// </summary>
        private void combox表示設定()
        {
            comboBox1.DataSource = null;
            comboBox2.DataSource = null;

            DataTable dt = new DataTable();
            DataTable dt2 = new DataTable();
            dt.Columns.Add("ID", typeof(string));
            dt.Columns.Add("NAME", typeof(string));

            // When no row matches, both boxes end up empty.
            DataRow[] rows = Form1.comTable.Select("項目名='" + Cname + "'");
            foreach (DataRow r in rows)
            {
                DataRow newRow = dt.NewRow();
                newRow["ID"] = r["項目値"];
                newRow["NAME"] = r["項目表題"];
                dt.Rows.Add(newRow);
            }
            dt2 = dt.Copy();
            dt.AcceptChanges();
            dt2.AcceptChanges();
            comboBox1.DataSource = dt;
            comboBox1.DisplayMember = "NAME";
            comboBox1.ValueMember = "ID";
            comboBox2.DataSource = dt2;
            comboBox2.DisplayMember = "NAME";
            comboBox2.ValueMember = "ID";
        }

        /// <summary>
        /// Filters the BindingSource on column Cno, keeping rows that match the keyword or, with
        /// NOT, those that don't; in selected-cell scope it also keeps only the selected rows.
        /// Example: header タイトル, text a'b, scope on gives タイトル LIKE '%a''b%' AND 選択行=true.
        /// </summary>
        private void bfilter_Click(object sender, EventArgs e)
        {
            if (Cno < 0)
            {
                MessageBox.Show("絞り込む対象の項目をクリックしてください。", "確認", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }
            // The header text is used as the filter's column name, so it must equal the DataTable
            // column name.
            string field = G.Columns[Cno].HeaderText;
            // Columns 0 and 1 are refused.
            if (Cno<2)
            {
                MessageBox.Show("取得・更新の項目では検索・選択等は出来ません。", "確認", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }
            BindingSource source = (BindingSource)G.DataSource;
            DataTable dt = (DataTable)source.DataSource;
            List<string> KeyList = new List<string>();
            // Each selected cell adds its row's No value; several cells in one row give
            // duplicates, which only mark the same row again.
            foreach (DataGridViewCell s in G.SelectedCells)
            {
                KeyList.Add(G["No", s.RowIndex].Value.ToString());
            }

            string k = "";
                // Marks are cleared on every table row, including rows hidden by a current filter.
                // This runs even when a keyword check below then returns.
                foreach (DataRow row in dt.Rows)
                {
                    row["選択行"] = false;
                }

                if (checkBox2.Checked)
            {
                foreach(var key in KeyList)
                {
                    // Looks the row up by its No key and marks the first match.
                    DataRow[] dr = dt.Select("[No]='" + key + "'");
                   dr[0]["選択行"] = true;
                }
                k = " AND 選択行=true";
            }



            G.EndEdit();
            G.CurrentCell = null;



            // The type is read from the DataTable column at the same index as the grid column, so
            // grid and table column order must agree.
            if (dt.Columns[Cno].DataType.ToString()=="System.String")
            {
                if (テキスト列)
                {
                    if (textBox1.Text.Length == 0)
                    {
                        MessageBox.Show("絞り込むキーワードを入力して下さい。", "確認", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        return;
                    }
                    string filter;
                    if (!checkNot.Checked)
                    {
                        // Quotes are doubled for the filter literal, and LIKE with % on both sides
                        // keeps rows containing the text.
                        filter = field + " LIKE '%" + textBox1.Text.Replace("'", "''") + "%'" + k;
                    }
                    else
                    {
                        filter = field + " NOT LIKE '%" + textBox1.Text.Replace("'", "''") + "%'" + k;
                    }
                    // Setting Filter applies the view at once, so RowCount below counts only
                    // matching rows.
                    source.Filter = filter;
                    if (G.RowCount == 0)
                    {
                        G.CurrentCell = null;
                    }
                    else
                    {
                        G.CurrentCell = G[Cno, 0];
                    }

                }
                else
                {
                    if (comboBox1.Text.Length == 0)
                    {
                        MessageBox.Show("絞り込むキーワードを選んでください。", "確認", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        return;
                    }
                    string filter;
                    if (!checkNot.Checked)
                    {
                        // An exact string match against the selected ID.
                        filter = field + "='" + comboBox1.SelectedValue.ToString().Replace("'", "''") + "'" + k;
                    }
                    else
                    {
                        filter = field + "<>'" + comboBox1.SelectedValue.ToString().Replace("'", "''") + "'" + k;
                    }
                    source.Filter = filter;
                    if (G.RowCount == 0)
                    {
                        G.CurrentCell = null;
                    }
                    else
                    {
                        G.CurrentCell = G[Cno, 0];
                    }
                }
            }
            else
            {

                // Non-string columns take the text unquoted, so it must be a literal valid for the
                // column type, such as 12 for a number.
                if (textBox1.Text.Length == 0)
                {
                    MessageBox.Show("絞り込むキーワードを入力して下さい。", "確認", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }
                
                string filter;
                if (!checkNot.Checked)
                {
                    filter = field + " = " + textBox1.Text + k;
                }
                else
                {
                    filter = field + " <> " + textBox1.Text + k;
                }
                source.Filter = filter;
                if (G.RowCount == 0)
                {
                    G.CurrentCell = null;
                }
                else
                {
                    G.CurrentCell = G[Cno, 0];
                }
            }
        }

        /// <summary>
        /// Puts textBox1's text before the value in column Cno of every visible row, or in each
        /// selected cell. The backup is taken even when the column then proves to be non-text.
        /// Form1.手動 stays false during the edit and is set back to true on each return path.
        /// </summary>
        private void beforAppend_Click(object sender, EventArgs e)
        {
            G.EndEdit();
            Form1.手動 = false;
            
            
            BindingSource source = (BindingSource)G.DataSource;
            DataTable dt = (DataTable)source.DataSource;
            backup.backup追加(dt,戻す );

            if (!テキスト列)
            {
                MessageBox.Show("追加・置換ができない場所です。\nコピー・ペーストにてお願いします。", "確認", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                Form1.手動 = true;
                return;
            }

          


            if (checkBox1.Checked)
            {
                for (int i = 0; i < G.RowCount; i++)
                {


                    // Object plus string concatenates, so a null cell becomes just the added text.
                    // Example: ab with prefix x gives xab.
                    G[Cno, i].Value = textBox1.Text + G[Cno, i].Value;


                }
            }
            else
            {
                // Selected-cell mode writes to each cell's own column, not only to Cno.
                foreach (DataGridViewCell s in G.SelectedCells)
                {
                    G[s.ColumnIndex, s.RowIndex].Value = textBox1.Text + G[s.ColumnIndex, s.RowIndex].Value;
                }
            }
            

            
            Form1.手動 = true;
        }

        /// <summary>
        /// Works like the prefix action but puts textBox1's text after the value. Example: ab
        /// becomes abx.
        /// </summary>
        private void afterAppend_Click(object sender, EventArgs e)
        {
            G.EndEdit();
            Form1.手動 = false;
          
            BindingSource source = (BindingSource)G.DataSource;
            DataTable dt = (DataTable)source.DataSource;
            backup.backup追加(dt, 戻す);
            if (!テキスト列)
            {
                MessageBox.Show("追加・置換ができない場所です。\nコピー・ペーストにてお願いします。", "確認", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                Form1.手動 = true;
                return;
            }

           

            

            if (checkBox1.Checked)
            {
                for (int i = 0; i < G.RowCount; i++)
                {


                    G[Cno, i].Value =  G[Cno, i].Value+textBox1.Text;


                }
            }
            else
            {
                foreach (DataGridViewCell s in G.SelectedCells)
                {
                    G[s.ColumnIndex, s.RowIndex].Value = G[s.ColumnIndex, s.RowIndex].Value + textBox1.Text;
                }
            }
            

            
            Form1.手動 = true;
        }




        /// <summary>
        /// Replaces in column Cno across the visible rows, or in the selected cells. Non-text
        /// columns swap an exact comboBox1 ID for comboBox2's ID. Text columns replace every
        /// occurrence of textBox1's text with textBox2's, as plain text or as a regular expression.
        /// </summary>
        private void replaceB_Click(object sender, EventArgs e)
        {
            G.EndEdit();
            Form1.手動 = false;
          
            BindingSource source = (BindingSource)G.DataSource;
            DataTable dt = (DataTable)source.DataSource;
            backup.backup追加(dt, 戻す);
            if (!テキスト列)
            {
                
                if (checkBox1.Checked)
                {
                    // Activation only disables 正規表現 and does not clear it, so when it is still
                    // checked this branch changes nothing.
                    if (!checkseiki.Checked)
                    {
                        for (int i = 0; i < G.RowCount; i++)
                        {

                            if (G[Cno, i].Value.ToString() == comboBox1.SelectedValue.ToString())
                            {
                                G[Cno, i].Value = comboBox2.SelectedValue.ToString();
                            }
                        }
                    }
                }
                else
                {
                    if (!checkseiki.Checked)
                    {
                        foreach (DataGridViewCell s in G.SelectedCells)
                        {
                            if (G[s.ColumnIndex, s.RowIndex].Value.ToString() == comboBox1.SelectedValue.ToString())
                            {
                                G[s.ColumnIndex, s.RowIndex].Value = comboBox2.SelectedValue.ToString();
                            }
                        }
                    }
                }
                    Form1.手動 = true;
                    return;
            }
            if (textBox1.Text.Length == 0)
            {
                MessageBox.Show("置換するキーワードを入力して下さい。", "確認", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                Form1.手動 = true;
                return;
            }

           
           
            if (checkBox1.Checked)
            {
                if (!checkseiki.Checked)
                {
                    for (int i = 0; i < G.RowCount; i++)
                    {


                        // Plain Replace is ordinal and case-sensitive. Example: abcabc with b to x
                        // gives axcaxc.
                        G[Cno, i].Value = G[Cno, i].Value.ToString().Replace(textBox1.Text, textBox2.Text);


                    }
                }
                else
                {
                    for (int i = 0; i < G.RowCount; i++)
                    {


                        // The replacement text is a regex replacement pattern, so $1 refers to a
                        // group. Example: pattern (\d+) with [$1] turns a12 into a[12]. An invalid
                        // pattern makes Regex.Replace throw.
                        G[Cno, i].Value = Regex.Replace(G[Cno, i].Value.ToString(), textBox1.Text, textBox2.Text);


                    }
                }
            }
            else
            {
                if (!checkseiki.Checked)
                {
                    foreach (DataGridViewCell s in G.SelectedCells)
                    {
                        G[s.ColumnIndex, s.RowIndex].Value = G[s.ColumnIndex, s.RowIndex].Value.ToString().Replace(textBox1.Text, textBox2.Text);
                    }
                }
                else
                {
                    foreach (DataGridViewCell s in G.SelectedCells)
                    {
                        G[s.ColumnIndex, s.RowIndex].Value = Regex.Replace( G[s.ColumnIndex, s.RowIndex].Value.ToString(), textBox1.Text, textBox2.Text);
                    }
                }
            }
            

            
            Form1.手動 = true;
        }


        

        /// <summary>
        /// The window starts above other windows with no search pass running.
        /// </summary>
        private void serach_Load(object sender, EventArgs e)
        {
            TopMost = true;
            Rno = -1;

            

        }

        /// <summary>
        /// Removes any filter and puts the current cell at the top of column Cno; Rno and the
        /// captured selection stay as they are.
        /// </summary>
        private void bcancell_Click(object sender, EventArgs e)
        {
            BindingSource source = (BindingSource)G.DataSource;
            
            
            source.RemoveFilter();
            if (G.RowCount == 0)
            {
                G.CurrentCell = null;
            }
            else
            {
                G.CurrentCell = G[Cno, 0];
            }
        }

        /// <summary>
        /// Overwrites values with one fixed value, in every visible row or in the selected cells.
        /// Non-text columns get comboBox1's ID and text columns get textBox1's text. The backup and
        /// Form1.手動 are handled as in the append actions.
        /// </summary>
        private void bupdate_Click(object sender, EventArgs e)
        {
            G.EndEdit();
            Form1.手動 = false;
           
            BindingSource source = (BindingSource)G.DataSource;
            DataTable dt = (DataTable)source.DataSource;
            backup.backup追加(dt, 戻す);
            if (!テキスト列)
            {
                if (checkBox1.Checked)
                {
                    for (int i = 0; i < G.RowCount; i++)
                    {
                        G[Cno, i].Value = comboBox1.SelectedValue.ToString();

                    }
                }
                else
                {
                    foreach (DataGridViewCell s in G.SelectedCells)
                    {
                        G[s.ColumnIndex, s.RowIndex].Value = comboBox1.SelectedValue.ToString();
                    }
                }
               Form1.手動 = true;
               return;
            }
            // Empty text is rejected, so a text column can't be blanked this way.
            if (textBox1.Text.Length == 0)
            {
                MessageBox.Show("置換するキーワードを入力して下さい。", "確認", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                Form1.手動 = true;
                return;
            }
           
            if (checkBox1.Checked)
            {
                for (int i = 0; i < G.RowCount; i++)
                {
                    G[Cno, i].Value = textBox1.Text;
                }
            }
            else
            {
                foreach (DataGridViewCell s in G.SelectedCells)
                {
                    
                        // Unlike the non-text branch and the other actions, this writes to column
                        // Cno of each selected cell's row, whatever column the cell is in.
                        G[Cno, s.RowIndex].Value = textBox1.Text;
                    
                }
            }


           

            Form1.手動 = true;
        }

        /// <summary>
        /// The two scope boxes form a pair: setting one sets the other to the opposite. That second
        /// change ends without looping because setting Checked to its current value raises no
        /// event. Both handlers clear SelectCell so the next scoped search captures the selection
        /// anew.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox1.Checked)
            {
                checkBox2.Checked = false;
            }
            else
            {
                checkBox2.Checked = true;
            }
            SelectCell = null;
        }

        private void checkBox2_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox2.Checked)
            {
                checkBox1.Checked = false;
               
            }
            else
            {
                checkBox1.Checked = true;
            }
            SelectCell = null;
        }

        /// <summary>
        /// Opens the larger editor on textBox1's text and writes the returned text back.
        /// </summary>
        private void zoom1_Click(object sender, EventArgs e)
        {
            textBox1.Text = 編集.ShowMiniForm(textBox1.Text);
        }
   




        private void zoom2_Click(object sender, EventArgs e)
        {
            textBox2.Text = 編集.ShowMiniForm(textBox2.Text);
        }

        /// <summary>
        /// A double-click opens the same editor as the button.
        /// </summary>
        private void textBox1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            this.zoom1_Click(sender, e);
        }

        private void textBox2_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            this.zoom2_Click(sender, e);
        }
        /// <summary>
        /// イベント処理が再入しないブロッキング
        /// </summary>
        /// <param name="mSec">待ち時間[mSec]</param>
        private void SleepDoevents(long mSec)
        {
            // Waits in 100 ms steps and processes messages after each one, so the total rounds up
            // to a multiple of 100. Example: 250 gives three steps, or 300 ms; 0 or less returns
            // at once.
            for (int i = 0; i < mSec; i += 100)
            {
                System.Threading.Thread.Sleep(100);
                System.Windows.Forms.Application.DoEvents();
            }
        }
    }
}
