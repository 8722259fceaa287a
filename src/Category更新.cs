/*
 * Fills in and submits a category edit form in the shared Form1.chromeBrowser, using values from
 * one DataGridView row. 更新 builds the query string, loads the page and waits for ChromeForm.Ykaku
 * to turn true. It then sets each named form field by running JavaScript, picks the matching
 * visible option and clicks submitButton. Finally it waits on the same flag again and returns the
 * resulting page source. JsEscape makes cell text fit inside single-quoted JavaScript literals.
 */
using CefSharp;
using CefSharp.WinForms;
using System;
using System.Windows.Forms;

namespace カテゴリページ更新君
{
    class Category更新
    {

        /// <summary>
        /// Needs Form1.chromeBrowser and Form1.ShopID set beforehand, and needs the row to have
        /// every named column used below with a non-null Value, or ToString throws. A setNo of "5"
        /// puts category_set_id=5 before B006, while a null setNo takes the else branch and sends
        /// an empty category_set_id=.
        /// </summary>
        public static string 更新(DataGridViewRow row,string setNo)
        {
            //カテゴリ更新ページへ移動
            string post = "";
            // With an empty setNo, category_set_id is left out of the query.
            if (setNo == "")
            {
                // category_id is read from cell index 3 rather than by column name, so reordering
                // the grid's columns changes which value is sent.
                post = string.Format("shop_bid={0}&__event=ES00_001_001&B006=%A5%AB%A5%C6%A5%B4%A5%EA%A5%DA%A1%BC%A5%B8%CA%D4%BD%B8&category_id={1}", Form1.ShopID, row.Cells[3].Value);
            }
            else
            {
                post = string.Format("shop_bid={0}&__event=ES00_001_001&category_set_id={1}&B006=%A5%AB%A5%C6%A5%B4%A5%EA%A5%DA%A1%BC%A5%B8%CA%D4%BD%B8&category_id={2}", Form1.ShopID, setNo, row.Cells[3].Value);
            }
            
            string strurl= string.Format("https://category.rms.rakuten.co.jp/rms/mall/rsf/category/vc?{0}", post);
            Form1.chromeBrowser.Load(strurl);
            string HTML = "";
            // The flag is cleared first so that a true left over from an earlier load cannot end
            // the wait at once. The loop has no timeout, so it spins until something sets Ykaku.
            ChromeForm.Ykaku = false;
            while (!ChromeForm.Ykaku)
            {
                Sleep.SleepDoevents(500);
            }
            // HTML is assigned inside the continuation, which is waited for.
            Form1.chromeBrowser.GetSourceAsync().ContinueWith(taskHtml =>
             {
                 HTML = taskHtml.Result;
             }).Wait();
            Sleep.SleepDoevents(500);
            // Each field is the first element with that name. ExecuteScriptAsync neither waits for
            // nor reports the script's result, so a missing element fails in the browser unnoticed
            // here.
            string script1 = string.Format("document.getElementsByName('cateditname')[0].value = '{0}';", JsEscape(row.Cells["カテゴリ名"].Value.ToString()));
            Form1.chromeBrowser.ExecuteScriptAsync(script1);
            script1 = string.Format("document.getElementsByName('slayout')[0].value = '{0}';", JsEscape(row.Cells["ヘッダー・フッター・レフトナビ"].Value.ToString()));
            Form1.chromeBrowser.ExecuteScriptAsync(script1);
            script1 = string.Format("document.getElementsByName('catmap')[0].value = '{0}';", JsEscape(row.Cells["表示項目の並び順"].Value.ToString()));
            Form1.chromeBrowser.ExecuteScriptAsync(script1);
            script1 = string.Format("document.getElementsByName('laysmall')[0].value = '{0}';", JsEscape(row.Cells["共通説明文（小）"].Value.ToString()));
            Form1.chromeBrowser.ExecuteScriptAsync(script1);
            script1 = string.Format("document.getElementsByName('mainurl')[0].value = '{0}';", JsEscape(row.Cells["メイン画像URL"].Value.ToString()));
            Form1.chromeBrowser.ExecuteScriptAsync(script1);
            script1 = string.Format("document.getElementsByName('mainalt')[0].value = '{0}';", JsEscape(row.Cells["名称（ALT）"].Value.ToString()));
            Form1.chromeBrowser.ExecuteScriptAsync(script1);
            // A raw line break inside the single-quoted JS literal would break the script, so
            // JsEscape writes line breaks as escapes. The page also turns § into \n, so any § in
            // the cell text becomes a newline.
            script1 = string.Format("var Sitem='{0}';document.getElementsByName('cattoptxt')[0].value = Sitem.replace(/§/g,'\\n');", JsEscape(row.Cells["カテゴリ説明文上"].Value.ToString()).Replace("\n", "§"));
            Form1.chromeBrowser.ExecuteScriptAsync(script1);
            script1 = string.Format("document.getElementsByName('leader')[0].value = '{0}';", JsEscape(row.Cells["目玉商品"].Value.ToString()));
            Form1.chromeBrowser.ExecuteScriptAsync(script1);
            script1 = string.Format("document.getElementsByName('laylarge')[0].value = '{0}';", JsEscape(row.Cells["共通説明文（大）"].Value.ToString()));
            Form1.chromeBrowser.ExecuteScriptAsync(script1);
            script1 = string.Format("document.getElementsByName('list')[0].value = '{0}';", JsEscape(row.Cells["登録商品一覧"].Value.ToString()));
            Form1.chromeBrowser.ExecuteScriptAsync(script1);
            script1 = string.Format("var Sitem='{0}';document.getElementsByName('catbottxt')[0].value = Sitem.replace(/§/g,'\\n');", JsEscape(row.Cells["カテゴリ説明文下"].Value.ToString()).Replace("\n", "§"));
            Form1.chromeBrowser.ExecuteScriptAsync(script1);
            script1 = string.Format("var Sitem='{0}';document.getElementsByName('catsptxt')[0].value = Sitem.replace(/§/g,'\\n');", JsEscape(row.Cells["スマートフォン用カテゴリ説明文"].Value.ToString()).Replace("\n", "§"));
            Form1.chromeBrowser.ExecuteScriptAsync(script1);
            //visible
            script1 = "var buttons = document.getElementsByName('visible');"+
                "for(var i=0;i<buttons.length;i++){"+
                "if(buttons[i].value == '"+JsEscape(row.Cells["ステータス"].Value.ToString())+"')"+
                "buttons[i].click();}";
            // Clicks every visible element whose value equals the ステータス cell text exactly; if none
            // matches, the page's current choice stays.
            Form1.chromeBrowser.ExecuteScriptAsync(script1);
            script1 = "document.getElementById('submitButton').click();";
            Form1.chromeBrowser.ExecuteScriptAsync(script1);
            // Cleared again so the wait below ends only on a load that follows the submit click,
            // not on the earlier one.
            ChromeForm.Ykaku = false;
            while (!ChromeForm.Ykaku)
            {
                Sleep.SleepDoevents(500);
            }
            // Wait blocks until the continuation has stored the source, so HTML holds the
            // post-submit page before it is returned.
            Form1.chromeBrowser.GetSourceAsync().ContinueWith(taskHtml =>
            {
                HTML = taskHtml.Result;
            }).Wait();
            Sleep.SleepDoevents(500);
            // Returns the source of the page that followed the submit.
            return HTML;
        }

        private static string JsEscape(string value)
        {
            // A null value is returned as null, and an empty string passes through the
            // replacements unchanged.
            if (value == null) return value;
            // Backslashes are doubled before quotes and line breaks are escaped, otherwise the
            // backslash added for each would be doubled too. Example: It's becomes It\'s.
            return value.Replace("\\", "\\\\").Replace("'", "\\'").Replace("\r", "\\r").Replace("\n", "\\n");
        }
    }
}
