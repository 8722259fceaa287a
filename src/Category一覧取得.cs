/*
 * Reads the page currently loaded in Form1.chromeBrowser, saves a shift_jis copy of its source
 * under Form1.AppDataPath, parses it with MSHTML and writes category data into OleDb tables
 * through the shared Form1.Cn connection. CategoryItemNameGet chooses the path by checking for an
 * element named "category_set_id". If it is there, the method follows the link whose text contains
 * "カテゴリセットの設定" and Set取得 stores each set into categorySET. Otherwise Category名取得 stores the whole
 * category tree under set number "9999". Category名取得 first flattens the table rows into a '|'
 * separated text list, then rebuilds each category's full path from depth markers before inserting
 * it. Each database method opens Form1.Cn and closes it in finally, so the connection must be
 * closed when they are called.
 */
using Microsoft.VisualBasic;
using System;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using CefSharp;
using CefSharp.WinForms;
using System.IO;
using System.Runtime.InteropServices;
using Newtonsoft.Json;
using MSHTML;

namespace カテゴリページ更新君
{
    class Category一覧取得
    {
        /// <summary>
        /// Progress label handed to Category名取得 in the all-categories branch, where it shows the
        /// running count; set it before calling CategoryItemNameGet.
        /// </summary>
        public Label Label { get; set; }


        /// <summary>
        /// Works on whatever page the browser shows at call time and returns early when Form1.Gstop
        /// is set.
        /// </summary>
        public void CategoryItemNameGet()
        {
            if (Form1.Gstop) return;

            string HTML = "";
            Form1.chromeBrowser.GetSourceAsync()
            .ContinueWith(taskHtml =>
            {
                HTML = taskHtml.Result;

            }).Wait();


            // HTML is filled in by the continuation, which is waited for above, so the parse
            // below always gets the page's source.
            Sleep.SleepDoevents(500);

            //ファイル書き出し
            //バックアップ用にファイルを出力しておく
            string file = Form1.AppDataPath + @"\html.txt";
            // The backup file is overwritten on each call, because append is false.
            using (StreamWriter sw = new StreamWriter(file, false, Encoding.GetEncoding("shift_jis")))
            {
                sw.Write(HTML);
            }
            // Writing the source string into a new HTMLDocument builds a DOM that can be queried
            // with getElementsByName and getElementsByTagName.
            var doc = new HTMLDocument();
            IHTMLDocument2 doc2 = (IHTMLDocument2)doc;
            doc2.write(HTML);

            // The "as" cast yields null when the page has no element of that name, which selects
            // the all-categories branch.
            IHTMLElement setNO = doc.getElementsByName("category_set_id").item(0) as IHTMLElement;

            if (setNO != null)
            {
                // First() throws InvalidOperationException when no anchor text contains the
                // phrase; the null check skips anchors without text.
                var setLink = doc.getElementsByTagName("a").Cast<IHTMLElement>().Where(x => x.innerText != null && x.innerText.Contains("カテゴリセットの設定")).First();
                Set取得(setLink.getAttribute("href"));
            }
            else
            {
                //全カテゴリの設定
                Category名取得("9999", Label);
            }


            // doc2 is a cast of the same COM object, so this single release covers both
            // references.
            if (Marshal.IsComObject(doc)) Marshal.ReleaseComObject(doc);
            if (Form1.Gstop) return;

        }



        /// <summary>
        /// Loads the set-settings url and polls the source until it contains "新規登録する", which marks
        /// the list as present; the loop has no other exit.
        /// </summary>
        private void Set取得(string url)
        {

            Form1.chromeBrowser.Load(url);
            string HTML = "";

            while (!HTML.Contains("新規登録する"))
            {
                Application.DoEvents();
                // This continuation is not waited on, so HTML changes only once the task
                // completes, and the loop condition sees it on a later pass.
                Form1.chromeBrowser.GetSourceAsync()
                .ContinueWith(taskHtml =>
                {
                    HTML = taskHtml.Result;

                });
                Sleep.SleepDoevents(500);
            }


            //----HTMLをパースする-----
            var doc = new HTMLDocument();
            IHTMLDocument2 doc2 = (IHTMLDocument2)doc;
            doc2.write(HTML);
            // DOM
            IHTMLElementCollection tagNameList_tr = doc.getElementsByTagName("tr");

            // Opened once for all rows; the finally block closes it even when a row throws.
            Form1.Cn.Open();
            try
            {




                foreach (IHTMLElement item in tagNameList_tr)
                {

                    // Only rows whose bgcolor contains "ffffff" are read as set rows; the null
                    // check keeps rows without that attribute out.
                    if (item.getAttribute("bgcolor") != null && item.getAttribute("bgcolor").Contains("ffffff"))
                    {
                        // Each row's innerHTML is parsed into its own document, so the font
                        // indexes below count only within that row.
                        var doc2e = new HTMLDocument();
                        doc2 = (IHTMLDocument2)doc2e;
                        doc2.write(item.innerHTML);

                        string[] data = new string[3];

                        // The first three font texts are the set number, the name and a third
                        // value. For fonts "3", "Summer" and "5", No is "3" and the stored name is
                        // "Summer(5)".
                        IHTMLElement val = doc2e.getElementsByTagName("font").item(0) as IHTMLElement;
                        data[0]= val.innerText.Trim();

                        val = doc2e.getElementsByTagName("font").item(1) as IHTMLElement;
                        data[1]= val.innerText.Trim();


                        val = doc2e.getElementsByTagName("font").item(2) as IHTMLElement;
                        data[2] = val.innerText.Trim();


                        // A row whose first font reads "etc" is not stored.
                        if (data[0] != "etc") //個別のカテゴリ
                        {
                            OleDbCommand cm = Form1.Cn.CreateCommand();
                            //CommandにINSERT文(SQL)を指定
                            cm.CommandText = "INSERT INTO [categorySET] VALUES (?,?)";
                            // OleDb binds "?" placeholders by position, so the name must be added
                            // before the number to match the VALUES order.
                            cm.Parameters.AddWithValue("@name", data[1] + "(" + data[2] + ")");
                            cm.Parameters.AddWithValue("@no", data[0]);

                            //クエリを実行する（行数が戻る）
                            cm.ExecuteNonQuery();
                        }
                        Application.DoEvents();
                    }

                }



            }
            finally
            {
                Form1.Cn.Close();
            }
            if (Marshal.IsComObject(doc)) Marshal.ReleaseComObject(doc);

        }


        /// <summary>
        /// Selects the option whose value equals setNO in the first "category_set_id" select, then
        /// clicks the first element named "B008". If no option matches, the selection is left as it
        /// was.
        /// </summary>
        public static void categorySET変更(string setNO)
        {
            string scriptCategory = "var selects = document.getElementsByName('category_set_id');"
                                   +"var options=selects[0].getElementsByTagName('option');"
                                   +"options.length;"
                                   + "for(i=0;i<options.length;i++){"
                                   + "if(options[i].value=='" + setNO + "')"
                                   + "{"
                                   + "options[i].selected =true;"
                                   + "break;"
                                   + "}"
                                   + "}";

            Form1.chromeBrowser.ExecuteScriptAsync(scriptCategory);

            string script = "var inputs = document.getElementsByName('B008');inputs[0].click(); ";
            Form1.chromeBrowser.ExecuteScriptAsync(script);
            Sleep.SleepDoevents(500);

        }



        /// <summary>
        /// Sno is written as セット番号 on every inserted row; label shows how many rows have been
        /// scraped so far.
        /// </summary>
        public static void Category名取得(string Sno,Label label)
        {
            string HTML = "";
            Form1.chromeBrowser.GetSourceAsync()
            .ContinueWith(taskHtml =>
            {
                HTML = taskHtml.Result;

            }).Wait();
            Sleep.SleepDoevents(500);


            //----HTMLをパースする-----
            var doc = new HTMLDocument();
            IHTMLDocument2 doc2 = (IHTMLDocument2)doc;
            doc2.write(HTML);

            //ファイル書き出し
            //バックアップ用にファイルを出力しておく
            string file = Form1.AppDataPath + @"\html2.txt";
            using (StreamWriter sw = new StreamWriter(file, false, Encoding.GetEncoding("shift_jis")))
            {
                sw.Write(HTML);
            }


            // DOM
            IHTMLElementCollection tagNameList_tr = doc.getElementsByTagName("tr");

            // Holds one line per category in the form "id|§…name|status\n", with one '§' per depth
            // level.
            string 一覧 = "";
            int i = 1;
            foreach (IHTMLElement item in tagNameList_tr)
            {
                // A row is used only when it mentions category_id and contains neither "[+]" nor
                // "カテゴリトップ".
                if(item.innerHTML.Contains("category_id"))
                { 
                    if (!item.innerHTML.Contains("[+]"))
                    {

                        if (!item.innerHTML.Contains("カテゴリトップ"))
                        {
                            label.Text = string.Format("{0}件 取得中", i);
                            Application.DoEvents();


                            //階層数
                            int kaiso = (item.innerHTML.Replace("&nbsp;", "§").Length - item.innerHTML.Replace("&nbsp;", "").Length);

                            var doc2e = new HTMLDocument();
                            doc2 = (IHTMLDocument2)doc2e;
                            doc2.write(item.innerHTML);

                   
                            // The first input's value attribute becomes the id, later stored as
                            // No.
                            IHTMLElement val = doc2e.getElementsByTagName("input").item(0) as IHTMLElement;

                            一覧 = 一覧 + (string)val.getAttribute("value") + "|";

                            // The second font holds the name, prefixed here with kaiso '§' marks.
                            val = doc2e.getElementsByTagName("font").item(1) as IHTMLElement;
                            string space = new string('§', kaiso);
                            一覧 = 一覧 + space + val.innerText + "|";



                            val = doc2e.getElementsByTagName("font").item(3) as IHTMLElement;

                            // The fourth font normally holds the status; when it contains "複数",
                            // the status is taken from the fifth font instead.
                            if (!val.innerText.Contains("複数")) {
                                一覧 = 一覧 + val.innerText + "\n";
                               
                            }
                            else
                            {
                                val = doc2e.getElementsByTagName("font").item(4) as IHTMLElement;
                                一覧 = 一覧 + val.innerText + "\n";
                            }


                            i++;
                        }
                    }

                }

            }


            // The trailing "\n" leaves an empty last element, which the blank check below skips.
            string[] rows = 一覧.Split('\n');
            // data keeps the latest name at each of five levels across loop passes; deeper levels
            // inherit what earlier rows left there.
            string[] data = new string[5];

            // The shared connection is opened here and closed after the loop, also when a row
            // throws, so the next Open finds it closed.
            Form1.Cn.Open();
            try
            {

                for (int r = 0; r < rows.Length; r++)
                {
                    if (rows[r].Trim() == "")
                    {
                        continue;
                    }

                    string[] cut = rows[r].Split('|');

                    string フルパス = "";
                    string カテゴリ名 = "";

                    // Rows with no "&nbsp;" have depth 0 and are not stored, and they never touch the
                    // held parent levels.
                    if(cut[1].Length - cut[1].Replace("§", "").Length == 0)
                    {
                        continue;
                    }




                    // Depth is the number of "&nbsp;" runs counted at scrape time, encoded as '§'.
                    // Depth 1 resets all deeper levels; depth N keeps levels 1..N-1 from earlier rows,
                    // so rows must stay in page order. Example: "A(3)" at depth 1 then "B(1)" at depth
                    // 2 gives path "A\B" and name "B". Depth 5 or more all lands in the default
                    // branch.
                    switch (cut[1].Length - cut[1].Replace("§", "").Length)
                    {
                        case 1:

                            // "&amp;" becomes a full-width "＆", and text before the first '('
                            // drops the trailing count, so "Bags(12)" gives "Bags". A name that
                            // itself contains '(' is cut at that point.
                            data[0]= cut[1].Replace("§", "").Replace("&amp;", "＆");
                            フルパス = data[0].Split('(')[0];
                            カテゴリ名 = data[0].Split('(')[0];
                            data[1] = "";
                            data[2] = "";
                            data[3] = "";
                            data[4] = "";
                            break;
                        case 2:
                            data[1] = cut[1].Replace("§", "").Replace("&amp;", "＆");
                            フルパス = data[0].Split('(')[0] + @"\" + data[1].Split('(')[0];
                            カテゴリ名 = data[1].Split('(')[0];
                            break;
                        case 3:
                            data[2] = cut[1].Replace("§", "").Replace("&amp;", "＆");
                            フルパス = data[0].Split('(')[0] + @"\" + data[1].Split('(')[0] + @"\" + data[2].Split('(')[0];
                            カテゴリ名 = data[2].Split('(')[0];
                            break;
                        case 4:
                            data[3] = cut[1].Replace("§", "").Replace("&amp;", "＆");
                            フルパス = data[0].Split('(')[0] + @"\" + data[1].Split('(')[0] + @"\" + data[2].Split('(')[0] + @"\" + data[3].Split('(')[0];
                            カテゴリ名 = data[3].Split('(')[0];
                            break;
                        default:
                            // Depth 5 and deeper all overwrite data[4], so such rows share the
                            // fifth path level.
                            data[4] = cut[1].Replace("§", "").Replace("&amp;", "＆");
                            フルパス = data[0].Split('(')[0] + @"\" + data[1].Split('(')[0] + @"\" + data[2].Split('(')[0] + @"\" + data[3].Split('(')[0] + @"\" + data[4].Split('(')[0];
                            カテゴリ名 = data[4].Split('(')[0];
                            break;


                    }

                    // Status is "1" only when the text equals "非表示" exactly; any other text gives
                    // "0".
                    string status = "0";
                    if (cut[2] == "非表示")
                    {
                        status = "1";
                    }
                    OleDbCommand cm = Form1.Cn.CreateCommand();
                    //CommandにINSERT文(SQL)を指定
                    cm.CommandText = "INSERT INTO [category]([カテゴリ名],[No],[ステータス],[セット番号],[順位],[フルパス]) VALUES (?,?,?,?,?,?)";
                    // Parameters are bound by position, so the add order must follow the column
                    // list in the INSERT.
                    cm.Parameters.AddWithValue("@name", カテゴリ名);
                    cm.Parameters.AddWithValue("@no", cut[0]);
                    cm.Parameters.AddWithValue("@status", status);
                    cm.Parameters.AddWithValue("@set", Sno);
                    cm.Parameters.AddWithValue("@order", r);
                    cm.Parameters.AddWithValue("@path", フルパス);


                    //クエリを実行する（行数が戻る）
                    cm.ExecuteNonQuery();

                    Application.DoEvents();
                }

            }
            finally
            {
                Form1.Cn.Close();
            }

            // Releases the page document only; the per-row documents are left as they are.
            if (Marshal.IsComObject(doc)) Marshal.ReleaseComObject(doc);

        }

  



    }
}
