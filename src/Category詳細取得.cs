/*
 * Reads a shop's category edit page through the embedded Chromium browser and copies its form
 * settings into an OLE DB database. 詳細取得 loads the page and blocks until it reports loaded, then
 * returns the page source as a string. テンプレート取得 and 詳細取得NEW each take such page HTML, load it into
 * an MSHTML document, and look up form fields by their name attribute. テンプレート取得 registers dropdown
 * choices not yet in Form1.comTable into COMB項目, while 詳細取得NEW copies the current field values
 * into a DataRow and the matching category row. Shared state lives in static members of Form1 and
 * ChromeForm, and waiting is done by pumping messages.
 */
using System;
using System.Data;
using System.Data.OleDb;
using CefSharp;
using CefSharp.WinForms;
using System.Web;
using MSHTML;

namespace カテゴリページ更新君
{
    /// <summary>
    /// Static helpers only; they keep no state of their own and use Form1's shared browser,
    /// connection and lookup table.
    /// </summary>
    class Category詳細取得
    {


        /// <summary>
        /// 指定されたカテゴリの編集ページをブラウザで開き、HTMLを取得する
        /// </summary>
        /// <param name="Cno">カテゴリID</param>
        /// <param name="setNo">カテゴリセットID（無い場合は空文字）</param>
        /// <returns>取得したHTML</returns>
        public static string 詳細取得(string Cno, string setNo)
        {
            //******ブラウザで検索
            string post;
            // An empty setNo leaves category_set_id out of the query entirely. Form1.ShopID, setNo
            // and Cno are inserted unescaped, so they must already be URL-safe, and the B006 value
            // is sent already percent-encoded as it stands.
            if (setNo == "")
            {
                post = string.Format("shop_bid={0}&__event=ES00_001_001&B006=%A5%AB%A5%C6%A5%B4%A5%EA%A5%DA%A1%BC%A5%B8%CA%D4%BD%B8&category_id={1}",
                    Form1.ShopID, Cno);
            }
            else
            {
                post = string.Format("shop_bid={0}&__event=ES00_001_001&category_set_id={1}&B006=%A5%AB%A5%C6%A5%B4%A5%EA%A5%DA%A1%BC%A5%B8%CA%D4%BD%B8&category_id={2}",
                    Form1.ShopID, setNo, Cno);
            }


            string Url = "https://category.rms.rakuten.co.jp/rms/mall/rsf/category/vc?" + post;

            // Load returns before the page has finished, which is why the flag wait below is
            // needed before the source is read.
            Form1.chromeBrowser.Load(Url);

            string HTML = "";

            // Ykaku is cleared first so a true left over from an earlier page cannot end the wait
            // at once. The loop checks every 500 ms and has no timeout, so it ends only when other
            // code sets the flag to true.
            ChromeForm.Ykaku = false;
            while (ChromeForm.Ykaku == false)
            {
                Sleep.SleepDoevents(500);
            }

            // If GetSourceAsync fails, reading Result inside the continuation throws, and Wait
            // rethrows that failure wrapped in an AggregateException.
            Form1.chromeBrowser.GetSourceAsync().ContinueWith(taskHtml =>
            {
                HTML = taskHtml.Result;
            }).Wait();
            // The callback runs on another thread and HTML is captured by the closure; the wait
            // above lets it finish, so this returns the page's source however long it takes.
            Sleep.SleepDoevents(500);

            return HTML;
        }

        /// <summary>
        /// Inserts into COMB項目 each option of six select boxes whose key is not found in
        /// Form1.comTable, and returns true if at least one row was inserted. The key is a fixed
        /// label followed by the option's value attribute, and the row stores a label, the option's
        /// inner HTML, its value, its zero-based position and that key. Only the database is
        /// written; comTable in memory is not changed here.
        /// </summary>
        public static bool テンプレート取得(string html, OleDbConnection Cn)
        {
            HTMLDocument doc = new HTMLDocument();
            IHTMLDocument2 doc2 = (IHTMLDocument2)doc;
            // Writing the HTML into a fresh MSHTML document is what makes its form elements
            // searchable with getElementsByName.
            doc2.write(new object[] { html });
            OleDbCommand Cm = Cn.CreateCommand();
            bool 追加あり = false;

            // item(0) takes the first element named slayout. If the page has no such element, the
            // chained getElementsByTagName call fails and the method throws instead of returning
            // false.
            IHTMLElementCollection ColSelect = doc.getElementsByName("slayout").item(0, System.Type.Missing).getElementsByTagName("option");
            int i = 0;
            foreach (IHTMLElement op in ColSelect)
            {
                string s = "ヘッダー・フッター・レフトナビ" + op.getAttribute("value", 0);
                // Rows.Find searches comTable's primary key, so comTable must have a primary key
                // defined or Find throws.
                if (Form1.comTable.Rows.Find(s) == null)
                {
                    // OLE DB binds ? placeholders by position and ignores the parameter names, and
                    // VALUES gives no column list, so the five AddWithValue calls must follow the
                    // column order of COMB項目.
                    Cm.CommandText = "INSERT INTO COMB項目 VALUES (?,?,?,?,?);";
                    // Clear is needed because one command object is reused for every insert in all
                    // six loops.
                    Cm.Parameters.Clear();
                    Cm.Parameters.AddWithValue("@p0", "ヘッダー・フッター・レフトナビ");
                    Cm.Parameters.AddWithValue("@p1", op.innerHTML);
                    Cm.Parameters.AddWithValue("@p2", (string)op.getAttribute("value", 0));
                    Cm.Parameters.AddWithValue("@p3", i);
                    Cm.Parameters.AddWithValue("@p4", s);
                    Cm.ExecuteNonQuery();
                    追加あり = true;
                }
                // i counts every option, inserted or not, so @p3 keeps the option's place in the
                // dropdown: with options A, B, C where only C is new, C is stored with 2.
                i++;
            }

            // The same scan repeats for the catmap, laysmall, leader, laylarge and list selects,
            // each with its own label and its own restarted counter.
            ColSelect = doc.getElementsByName("catmap").item(0, System.Type.Missing).getElementsByTagName("option");
            i = 0;
            foreach (IHTMLElement op in ColSelect)
            {
                string s = "示項目並び順" + op.getAttribute("value", 0);
                if (Form1.comTable.Rows.Find(s) == null)
                {
                    Cm.CommandText = "INSERT INTO COMB項目 VALUES (?,?,?,?,?);";
                    Cm.Parameters.Clear();
                    Cm.Parameters.AddWithValue("@p0", "表示項目の並び順");
                    Cm.Parameters.AddWithValue("@p1", op.innerHTML);
                    Cm.Parameters.AddWithValue("@p2", (string)op.getAttribute("value", 0));
                    Cm.Parameters.AddWithValue("@p3", i);
                    Cm.Parameters.AddWithValue("@p4", s);
                    Cm.ExecuteNonQuery();
                    追加あり = true;
                }
                i++;
            }

            ColSelect = doc.getElementsByName("laysmall").item(0, System.Type.Missing).getElementsByTagName("option");
            i = 0;
            foreach (IHTMLElement op in ColSelect)
            {
                string s = "共通説明文（小）" + op.getAttribute("value", 0);
                if (Form1.comTable.Rows.Find(s) == null)
                {
                    Cm.CommandText = "INSERT INTO COMB項目 VALUES (?,?,?,?,?);";
                    Cm.Parameters.Clear();
                    Cm.Parameters.AddWithValue("@p0", "共通説明文（小）");
                    Cm.Parameters.AddWithValue("@p1", op.innerHTML);
                    Cm.Parameters.AddWithValue("@p2", (string)op.getAttribute("value", 0));
                    Cm.Parameters.AddWithValue("@p3", i);
                    Cm.Parameters.AddWithValue("@p4", s);
                    Cm.ExecuteNonQuery();
                    追加あり = true;
                }
                i++;
            }

            ColSelect = doc.getElementsByName("leader").item(0, System.Type.Missing).getElementsByTagName("option");
            i = 0;
            foreach (IHTMLElement op in ColSelect)
            {
                string s = "目玉商品" + op.getAttribute("value", 0);
                if (Form1.comTable.Rows.Find(s) == null)
                {
                    Cm.CommandText = "INSERT INTO COMB項目 VALUES (?,?,?,?,?);";
                    Cm.Parameters.Clear();
                    Cm.Parameters.AddWithValue("@p0", "目玉商品");
                    Cm.Parameters.AddWithValue("@p1", op.innerHTML);
                    Cm.Parameters.AddWithValue("@p2", (string)op.getAttribute("value", 0));
                    Cm.Parameters.AddWithValue("@p3", i);
                    Cm.Parameters.AddWithValue("@p4", s);
                    Cm.ExecuteNonQuery();
                    追加あり = true;
                }
                i++;
            }

            ColSelect = doc.getElementsByName("laylarge").item(0, System.Type.Missing).getElementsByTagName("option");
            i = 0;
            foreach (IHTMLElement op in ColSelect)
            {
                string s = "共通説明文（大）" + op.getAttribute("value", 0);
                if (Form1.comTable.Rows.Find(s) == null)
                {
                    Cm.CommandText = "INSERT INTO COMB項目 VALUES (?,?,?,?,?);";
                    Cm.Parameters.Clear();
                    Cm.Parameters.AddWithValue("@p0", "共通説明文（大）");
                    Cm.Parameters.AddWithValue("@p1", op.innerHTML);
                    Cm.Parameters.AddWithValue("@p2", (string)op.getAttribute("value", 0));
                    Cm.Parameters.AddWithValue("@p3", i);
                    Cm.Parameters.AddWithValue("@p4", s);
                    Cm.ExecuteNonQuery();
                    追加あり = true;
                }
                i++;
            }



            ColSelect = doc.getElementsByName("list").item(0, System.Type.Missing).getElementsByTagName("option");
            i = 0;
            foreach (IHTMLElement op in ColSelect)
            {
                string s = "登録商品一覧" + op.getAttribute("value", 0);
                if (Form1.comTable.Rows.Find(s) == null)
                {
                    Cm.CommandText = "INSERT INTO COMB項目 VALUES (?,?,?,?,?);";
                    Cm.Parameters.Clear();
                    Cm.Parameters.AddWithValue("@p0", "登録商品一覧");
                    Cm.Parameters.AddWithValue("@p1", op.innerHTML);
                    Cm.Parameters.AddWithValue("@p2", (string)op.getAttribute("value", 0));
                    Cm.Parameters.AddWithValue("@p3", i);
                    Cm.Parameters.AddWithValue("@p4", s);
                    Cm.ExecuteNonQuery();
                    追加あり = true;
                }
                i++;
            }
            return 追加あり;
        }




        /// <summary>
        /// Copies the edit form's current field values into DR, columns 4 to 16 plus ステータス, and
        /// writes them to the category row whose [No] equals DR[3]. The SET clause is built in s
        /// one "[column]=?," at a time, next to its AddWithValue call. This keeps text order and
        /// parameter order aligned for OLE DB's positional binding.
        /// </summary>
        public static void 詳細取得NEW(string html, DataRow DR)
        {
            HTMLDocument doc = new HTMLDocument();
            IHTMLDocument2 doc2 = (IHTMLDocument2)doc;
            doc2.write(new object[] { html });
            string s = "";
            // Cmd is created from Form1.Cn, so that connection has to be open by the time
            // ExecuteNonQuery runs at the end.
            OleDbCommand Cmd = Form1.Cn.CreateCommand();
            //テキスト　欄
            IHTMLElementCollection ColSelect = doc.getElementsByName("slayout");
            // For a select, value is the selected option's value; NZ turns a null value into an
            // empty string so neither DR nor the parameter receives null.
            string buf = ColSelect.item(0, System.Type.Missing).value;
            buf = NZ(buf, "");
            DR[4] = buf;
            s += string.Format("[{0}]=?,", "ヘッダー・フッター・レフトナビ");
            Cmd.Parameters.AddWithValue("@p1", buf);


            ColSelect = doc.getElementsByName("catmap");
            buf = ColSelect.item(0, System.Type.Missing).value;
            buf = NZ(buf, "");
            DR[5] = buf;
            s += string.Format("[{0}]=?,", "表示項目の並び順");
            Cmd.Parameters.AddWithValue("@p2", buf);

            ColSelect = doc.getElementsByName("laysmall");
            buf = ColSelect.item(0, System.Type.Missing).value;
            buf = NZ(buf, "");
            DR[6] = buf;
            s += string.Format("[{0}]=?,", "共通説明文（小）");
            Cmd.Parameters.AddWithValue("@p3", buf);


            ColSelect = doc.getElementsByName("mainurl");
            buf = ColSelect.item(0, System.Type.Missing).value;
            buf = NZ(buf, "");
            DR[7] = buf;
            s += string.Format("[{0}]=?,", "メイン画像URL");
            Cmd.Parameters.AddWithValue("@p4", buf);

            ColSelect = doc.getElementsByName("mainalt");
            buf = ColSelect.item(0, System.Type.Missing).value;
            buf = NZ(buf, "");
            DR[8] = buf;
            s += string.Format("[{0}]=?,", "名称（ALT）");
            Cmd.Parameters.AddWithValue("@p5", buf);

            ColSelect = doc.getElementsByName("cattoptxt");
            buf = ColSelect.item(0, System.Type.Missing).value;
            buf = NZ(buf, "");
            DR[9] = buf;
            s += string.Format("[{0}]=?,", "カテゴリ説明文上");
            Cmd.Parameters.AddWithValue("@p6", buf);
            
            ColSelect = doc.getElementsByName("leader");
            buf = ColSelect.item(0, System.Type.Missing).value;
            buf = NZ(buf, "");
            DR[10] = buf;
            s += string.Format("[{0}]=?,", "目玉商品");
            Cmd.Parameters.AddWithValue("@p7", buf);

            ColSelect = doc.getElementsByName("laylarge");
            buf = ColSelect.item(0, System.Type.Missing).value;
            buf = NZ(buf, "");
            DR[11] = buf;
            s += string.Format("[{0}]=?,", "共通説明文（大）");
            Cmd.Parameters.AddWithValue("@p8", buf);


            ColSelect = doc.getElementsByName("list");
            buf = ColSelect.item(0, System.Type.Missing).value;
            buf = NZ(buf, "");
            DR[12] = buf;
            s += string.Format("[{0}]=?,", "登録商品一覧");
            Cmd.Parameters.AddWithValue("@p9", buf);

            ColSelect = doc.getElementsByName("catbottxt");
            buf = ColSelect.item(0, System.Type.Missing).value;
            buf = NZ(buf, "");
            DR[13] = buf;
            s += string.Format("[{0}]=?,", "カテゴリ説明文下");
            Cmd.Parameters.AddWithValue("@p10", buf);


            ColSelect = doc.getElementsByName("catsptxt");
            buf = ColSelect.item(0, System.Type.Missing).value;
            buf = NZ(buf, "");
            DR[14] = buf;
            // The smartphone text is stored twice, in DR[14] and DR[15], and is also sent to two
            // database columns, the current one and the OLD one.
            DR[15] = buf;
            s += string.Format("[{0}]=?,", "スマートフォン用カテゴリ説明文");
            Cmd.Parameters.AddWithValue("@p11", buf);
            s += string.Format("[{0}]=?,", "OLDスマートフォン用カテゴリ説明文");
            Cmd.Parameters.AddWithValue("@p12", buf);
            // Line breaks are normalized before HTTP削除: CRLF and lone LF both become § and then
            // CRLF, so "a\nb\r\nc" becomes "a\r\nb\r\nc". Any § already in the text also turns
            // into CRLF.
            if (string.IsNullOrEmpty(buf) == false)
            {
                buf = buf.Replace("\r\n", "§");
                buf = buf.Replace("\n", "§");
                buf = buf.Replace("§", "\r\n");

                ZalmeFenタグ削除 タグ削除 = new ZalmeFenタグ削除();

                タグ削除.HTTP削除(buf);

                // When H_Kaku is false, DR[16] gets the raw text from DR[14], not the
                // line-normalized buf.
                if (タグ削除.H_Kaku)
                {
                    //結果
                    DR[16] = タグ削除.N_HTML;
                }
                else
                {
                    DR[16] = DR[14];
                }
            }
            else
            {
                // buf is already empty here because NZ replaced null, so DR[14] and DR[15] were
                // set to empty above and these lines mainly clear DR[16].
                DR[14] = "";
                DR[15] = "";
                DR[16] = "";
            }
            s += string.Format("[{0}]=?,", "NEWスマートフォン用カテゴリ説明文");
            // The NEW column reads DR[16] after the branch above, so it receives the HTTP削除
            // result, the raw text or an empty string.
            Cmd.Parameters.AddWithValue("@p13", DR[16].ToString());


            //ラジオボタン
            ColSelect = doc.getElementsByName("visible");
            // The loop takes the value of the first checked radio button named visible and stops
            // there.
            foreach (IHTMLElement op in ColSelect)
            {
                if (op.getAttribute("checked", 0))
                {
                    buf = op.getAttribute("value", 0);
                    break;
                }
            }
            // DR keeps the value as read, while the database receives it trimmed.
            DR["ステータス"] = buf;
            // This last SET item has no trailing comma and also resets [error] to an empty string
            // without using a parameter.
            s += string.Format("[{0}]=?,[error]=''", "ステータス");
            Cmd.Parameters.AddWithValue("@p14", buf.Trim());

            Cmd.CommandText = string.Format("UPDATE category SET {0} WHERE [No]=?", s);
            // @No is added last because its ? is the final placeholder, the one in the WHERE
            // clause.
            Cmd.Parameters.AddWithValue("@No", DR[3].ToString());
            Cmd.ExecuteNonQuery();
            // DoEvents lets the form handle pending messages after each row update.
            System.Windows.Forms.Application.DoEvents();
        }



        /// <summary>
        /// Returns buf2 only when buf is null; an empty string is returned unchanged.
        /// </summary>
        private static string NZ(string buf, string buf2)
        {
            if (buf == null) buf = buf2;
            return buf;
        }
    }
}
