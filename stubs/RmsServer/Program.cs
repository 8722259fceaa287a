// Stand-in for the RMS back office, the tag-conversion API and the licence server: serves the login
// steps, the main menu, the category pages, the tag check and the licence check on loopback, so the
// program can be tested here without the real services.
// Run: mono RmsServer.exe SHOPFILE [PREFIX]   (PREFIX defaults to http://127.0.0.1:18765/)
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using Newtonsoft.Json;

namespace RmsServer
{
    class Login
    {
        public string Id { get; set; }
        public string Pass { get; set; }
    }

    class Option
    {
        public string Value { get; set; }
        public string Label { get; set; }
    }

    class CategorySet
    {
        public int No { get; set; }
        public string Name { get; set; }
    }

    class Category
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public int Depth { get; set; }
        public int Count { get; set; }
        public int? Set { get; set; }
        public Dictionary<string, string> Settings { get; set; }
    }

    class Shop
    {
        public string ShopId { get; set; }
        public Login Login1 { get; set; }
        public Login Login2 { get; set; }
        public Dictionary<string, List<Option>> Templates { get; set; }
        public List<CategorySet> Sets { get; set; }
        public List<Category> Categories { get; set; }
    }

    class Program
    {
        const string LoginUrl = "https://glogin.rms.rakuten.co.jp/?module=BizAuth&action=BizAuthCustomerAttest&sp_id=1";
        const string MainMenuUrl = "https://mainmenu.rms.rakuten.co.jp/";
        const string Vc = "https://category.rms.rakuten.co.jp/rms/mall/rsf/category/vc";

        static readonly string[] Selects = { "slayout", "catmap", "laysmall", "leader", "laylarge", "list" };
        static readonly string[] SelectLabels = { "ヘッダー／フッター／レフトナビ", "表示項目の並び順", "共通説明文（小）", "目玉商品", "共通説明文（大）", "登録商品一覧" };
        static readonly string[] Texts = { "mainurl", "mainalt", "cattoptxt", "catbottxt", "catsptxt" };
        static readonly string[] AllowedTags = { "a", "b", "br", "center", "font", "hr", "i", "img", "p", "strong", "table", "tbody", "td", "th", "tr", "u" };

        static Shop shop;

        static void Main(string[] args)
        {
            shop = JsonConvert.DeserializeObject<Shop>(File.ReadAllText(args[0], Encoding.UTF8));
            if (shop.Sets == null) shop.Sets = new List<CategorySet>();
            foreach (Category c in shop.Categories)
            {
                if (c.Settings == null) c.Settings = new Dictionary<string, string>();
                SetDefault(c, "cateditname", c.Name);
                foreach (string s in Selects) SetDefault(c, s, shop.Templates[s][0].Value);
                foreach (string t in Texts) SetDefault(c, t, "");
                SetDefault(c, "visible", "0");
            }

            string prefix = args.Length > 1 ? args[1] : "http://127.0.0.1:18765/";
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(prefix);
            listener.Start();
            Console.WriteLine("listening on " + prefix);
            Console.Out.Flush();

            while (true)
            {
                HttpListenerContext ctx = listener.GetContext();
                try
                {
                    Handle(ctx);
                }
                catch (Exception ex)
                {
                    Console.Error.WriteLine(ex);
                    try { ctx.Response.StatusCode = 500; } catch { }
                }
                finally
                {
                    try { ctx.Response.Close(); } catch { }
                }
            }
        }

        static void SetDefault(Category c, string key, string value)
        {
            if (!c.Settings.ContainsKey(key) || c.Settings[key] == null) c.Settings[key] = value;
        }

        static void Handle(HttpListenerContext ctx)
        {
            string raw = ctx.Request.RawUrl;
            int q = raw.IndexOf('?');
            string path = q < 0 ? raw : raw.Substring(0, q);
            NameValueCollection query = HttpUtility.ParseQueryString(q < 0 ? "" : raw.Substring(q + 1), Encoding.UTF8);
            bool post = ctx.Request.HttpMethod == "POST";
            NameValueCollection form = new NameValueCollection();
            if (post)
            {
                using (StreamReader sr = new StreamReader(ctx.Request.InputStream, Encoding.UTF8))
                {
                    form = HttpUtility.ParseQueryString(sr.ReadToEnd(), Encoding.UTF8);
                }
            }

            if (path.EndsWith("/tagparse/convert"))
            {
                Send(ctx, 200, "application/json; charset=utf-8", TagConvert(form["q"] ?? ""));
                return;
            }
            if (path.EndsWith("/licence"))
            {
                Send(ctx, 200, "text/plain; charset=utf-8", "false");
                return;
            }

            string host = path.TrimStart('/').Split('/')[0];
            switch (host)
            {
                case "glogin.rms.rakuten.co.jp":
                    Send(ctx, 200, "text/html; charset=utf-8", LoginPage(post, form));
                    break;
                case "mainmenu.rms.rakuten.co.jp":
                    Send(ctx, 200, "text/html; charset=utf-8", MainMenuPage());
                    break;
                case "category.rms.rakuten.co.jp":
                    string ev = form["__event"] ?? query["__event"];
                    string html;
                    if (ev == "RC00_001_101") html = CategoryTopPage(query["category_set_id"]);
                    else if (ev == "RC00_002_001") html = SetListPage();
                    else if (ev == "ES00_001_001") html = EditPage(query["shop_bid"], query["category_id"], query["category_set_id"]);
                    else if (ev == "ES00_001_002" && post) html = Submit(form);
                    else html = ErrorPage();
                    Send(ctx, 200, "text/html; charset=utf-8", html);
                    break;
                default:
                    Send(ctx, 404, "text/plain; charset=utf-8", "not found");
                    break;
            }
        }

        static void Send(HttpListenerContext ctx, int status, string type, string text)
        {
            byte[] body = new UTF8Encoding(false).GetBytes(text);
            ctx.Response.StatusCode = status;
            ctx.Response.ContentType = type;
            ctx.Response.ContentLength64 = body.Length;
            ctx.Response.OutputStream.Write(body, 0, body.Length);
        }

        static string H(string s)
        {
            return HttpUtility.HtmlEncode(s ?? "");
        }

        static string Page(string title, string body)
        {
            return "<!DOCTYPE html>\n<html><head><meta charset=\"utf-8\"><title>" + H(title) + "</title></head>\n<body>\n"
                + body + "\n</body></html>\n";
        }

        // ---- login ----

        static string LoginPage(bool post, NameValueCollection form)
        {
            if (post && form["login_id"] != null)
            {
                if (form["login_id"] != shop.Login1.Id || form["passwd"] != shop.Login1.Pass) return NotRegisteredPage();
                return Page("ログイン", "<form method=\"POST\" action=\"" + H(LoginUrl) + "\">\n"
                    + "<p>ユーザーID <input type=\"text\" id=\"rlogin-username-2-ja\" name=\"user_id\"></p>\n"
                    + "<p>パスワード <input type=\"password\" id=\"rlogin-password-2-ja\" name=\"user_passwd\"></p>\n"
                    + "<button type=\"submit\">ログイン</button>\n</form>");
            }
            if (post && form["user_id"] != null)
            {
                if (form["user_id"] != shop.Login2.Id || form["user_passwd"] != shop.Login2.Pass) return NotRegisteredPage();
                return Page("ログイン", "<p>ログインしました。</p>\n<form method=\"GET\" action=\"" + MainMenuUrl + "\">\n"
                    + "<button type=\"submit\">次へ</button>\n</form>");
            }
            return Page("ログイン", "<form method=\"POST\" action=\"" + H(LoginUrl) + "\">\n"
                + "<p>ログインID <input type=\"text\" id=\"rlogin-username-ja\" name=\"login_id\"></p>\n"
                + "<p>パスワード <input type=\"password\" id=\"rlogin-password-ja\" name=\"passwd\"></p>\n"
                + "<button type=\"submit\">次へ</button>\n</form>");
        }

        static string NotRegisteredPage()
        {
            // No 次へ here: the program takes that text as the step after a successful login.
            return Page("ログイン", "<p>IDは登録されていません。</p>\n<p><a href=\"" + H(LoginUrl) + "\">ログイン画面へ戻る</a></p>");
        }

        static string MainMenuPage()
        {
            return Page("メインメニュー", "<input type=\"hidden\" id=\"ratShopId\" value=\"" + H(shop.ShopId) + "\">\n"
                + "<h1>メインメニュー</h1>\n<p><a href=\"" + Vc + "?__event=RC00_001_101\">カテゴリページ設定</a></p>");
        }

        // ---- category pages ----

        static string CategoryTopPage(string setId)
        {
            StringBuilder sb = new StringBuilder();
            IEnumerable<Category> cats = shop.Categories;
            if (shop.Sets.Count > 0)
            {
                int chosen = shop.Sets[0].No;
                int n;
                if (int.TryParse(setId, out n) && shop.Sets.Any(s => s.No == n)) chosen = n;
                sb.Append("<form method=\"GET\" action=\"" + Vc + "\">\n<input type=\"hidden\" name=\"__event\" value=\"RC00_001_101\">\n");
                sb.Append("<select name=\"category_set_id\">\n");
                foreach (CategorySet s in shop.Sets)
                {
                    sb.Append("<option value=\"" + s.No + "\"" + (s.No == chosen ? " selected=\"selected\"" : "") + ">" + H(s.Name) + "</option>\n");
                }
                sb.Append("</select>\n<input type=\"submit\" name=\"B008\" value=\"表示\">\n</form>\n");
                sb.Append("<p><a href=\"" + Vc + "?__event=RC00_002_001\">カテゴリセットの設定</a></p>\n");
                cats = cats.Where(c => c.Set == chosen);
            }

            // Depth is written as that many &nbsp; before the name font, and nowhere else in the row.
            sb.Append("<table border=\"1\">\n<tr><th>選択</th><th>ID</th><th>カテゴリ名</th><th>編集</th><th>状態</th></tr>\n");
            sb.Append("<tr><td><input type=\"radio\" name=\"category_id\" value=\"0\"></td><td colspan=\"4\"><font>カテゴリトップ</font></td></tr>\n");
            foreach (Category c in cats)
            {
                string edit = Vc + "?__event=ES00_001_001&shop_bid=" + HttpUtility.UrlEncode(shop.ShopId)
                    + (c.Set != null ? "&category_set_id=" + c.Set : "") + "&category_id=" + HttpUtility.UrlEncode(c.Id);
                sb.Append("<tr><td><input type=\"radio\" name=\"category_id\" value=\"" + H(c.Id) + "\"></td>");
                sb.Append("<td><font>" + H(c.Id) + "</font></td>");
                sb.Append("<td>" + string.Concat(Enumerable.Repeat("&nbsp;", c.Depth)) + "<font>" + H(c.Settings["cateditname"]) + "(" + c.Count + ")</font></td>");
                sb.Append("<td><font><a href=\"" + H(edit) + "\">編集</a></font></td>");
                sb.Append("<td><font>" + (c.Settings["visible"] == "1" ? "非表示" : "表示") + "</font></td></tr>\n");
            }
            sb.Append("</table>");
            return Page("カテゴリページ一覧", sb.ToString());
        }

        static string SetListPage()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<h1>カテゴリセットの設定</h1>\n<p><button type=\"button\">新規登録する</button></p>\n");
            sb.Append("<table border=\"1\">\n<tr bgcolor=\"#cccccc\"><th>番号</th><th>セット名</th><th>カテゴリ数</th></tr>\n");
            foreach (CategorySet s in shop.Sets)
            {
                sb.Append("<tr bgcolor=\"#ffffff\"><td><font>" + s.No + "</font></td><td><font>" + H(s.Name) + "</font></td><td><font>"
                    + shop.Categories.Count(c => c.Set == s.No) + "</font></td></tr>\n");
            }
            sb.Append("</table>");
            return Page("カテゴリセットの設定", sb.ToString());
        }

        static string EditPage(string shopBid, string id, string setId)
        {
            Category c = shop.Categories.FirstOrDefault(x => x.Id == id);
            if (c == null || shopBid != shop.ShopId) return ErrorPage();
            if (string.IsNullOrEmpty(setId)) setId = c.Set != null ? c.Set.ToString() : "";
            Dictionary<string, string> v = c.Settings;

            StringBuilder sb = new StringBuilder();
            sb.Append("<h1>カテゴリページ編集</h1>\n<form method=\"POST\" action=\"" + Vc + "\">\n");
            sb.Append("<input type=\"hidden\" name=\"__event\" value=\"ES00_001_002\">\n");
            sb.Append("<input type=\"hidden\" name=\"category_id\" value=\"" + H(c.Id) + "\">\n");
            sb.Append("<input type=\"hidden\" name=\"category_set_id\" value=\"" + H(setId) + "\">\n");
            sb.Append("<table border=\"1\">\n");
            sb.Append("<tr><th>カテゴリ名</th><td><input type=\"text\" name=\"cateditname\" value=\"" + H(v["cateditname"]) + "\"></td></tr>\n");
            for (int i = 0; i < Selects.Length; i++)
            {
                sb.Append("<tr><th>" + SelectLabels[i] + "</th><td><select name=\"" + Selects[i] + "\">\n");
                foreach (Option o in shop.Templates[Selects[i]])
                {
                    sb.Append("<option value=\"" + H(o.Value) + "\"" + (o.Value == v[Selects[i]] ? " selected=\"selected\"" : "") + ">" + H(o.Label) + "</option>\n");
                }
                sb.Append("</select></td></tr>\n");
            }
            sb.Append("<tr><th>メイン画像URL</th><td><input type=\"text\" name=\"mainurl\" value=\"" + H(v["mainurl"]) + "\"></td></tr>\n");
            sb.Append("<tr><th>名称（ALT）</th><td><input type=\"text\" name=\"mainalt\" value=\"" + H(v["mainalt"]) + "\"></td></tr>\n");
            sb.Append("<tr><th>カテゴリ説明文（上）</th><td><textarea name=\"cattoptxt\" rows=\"5\" cols=\"60\">" + H(v["cattoptxt"]) + "</textarea></td></tr>\n");
            sb.Append("<tr><th>カテゴリ説明文（下）</th><td><textarea name=\"catbottxt\" rows=\"5\" cols=\"60\">" + H(v["catbottxt"]) + "</textarea></td></tr>\n");
            sb.Append("<tr><th>スマートフォン用カテゴリ説明文</th><td><textarea name=\"catsptxt\" rows=\"5\" cols=\"60\">" + H(v["catsptxt"]) + "</textarea></td></tr>\n");
            sb.Append("<tr><th>表示設定</th><td>"
                + "<input type=\"radio\" name=\"visible\" value=\"0\"" + (v["visible"] != "1" ? " checked=\"checked\"" : "") + "> 表示 "
                + "<input type=\"radio\" name=\"visible\" value=\"1\"" + (v["visible"] == "1" ? " checked=\"checked\"" : "") + "> 非表示</td></tr>\n");
            sb.Append("</table>\n<input type=\"submit\" id=\"submitButton\" name=\"submitButton\" value=\"変更する\">\n</form>");
            return Page("カテゴリページ編集", sb.ToString());
        }

        static string Submit(NameValueCollection form)
        {
            Category c = shop.Categories.FirstOrDefault(x => x.Id == form["category_id"]);
            if (c == null) return ErrorPage();

            List<string> errors = new List<string>();
            string name = form["cateditname"] ?? "";
            if (name.Trim() == "") errors.Add("・カテゴリ名を入力してください");
            for (int i = 0; i < Selects.Length; i++)
            {
                if (!shop.Templates[Selects[i]].Any(o => o.Value == form[Selects[i]])) errors.Add("・" + SelectLabels[i] + "の値が正しくありません");
            }
            string url = form["mainurl"] ?? "";
            if (url != "" && !url.StartsWith("http://") && !url.StartsWith("https://")) errors.Add("・メイン画像URLはhttp://またはhttps://で始めてください");
            if (form["visible"] != "0" && form["visible"] != "1") errors.Add("・表示設定の値が正しくありません");
            if ((form["catsptxt"] ?? "").Length > 10000) errors.Add("・スマートフォン用カテゴリ説明文は10000文字以内で入力してください");

            if (errors.Count > 0)
            {
                // The program takes the first table holding the heading, then the fifth table inside it.
                StringBuilder sb = new StringBuilder();
                sb.Append("<table width=\"100%\"><tr><td>\n");
                sb.Append("<table><tr><td><font color=\"red\"><b>入力エラーがあります</b></font></td></tr></table>\n");
                sb.Append("<table><tr><td>以下の項目を確認してください。</td></tr></table>\n");
                sb.Append("<table><tr><td>カテゴリID：" + H(c.Id) + "</td></tr></table>\n");
                sb.Append("<table><tr><td>カテゴリ名：" + H(c.Settings["cateditname"]) + "</td></tr></table>\n");
                sb.Append("<table>\n");
                foreach (string e in errors) sb.Append("<tr><td>" + H(e) + "</td></tr>\n");
                sb.Append("</table>\n</td></tr></table>");
                return Page("入力エラー", sb.ToString());
            }

            // Saved settings live only in the shop object in memory: they are never written back
            // to SHOPFILE, so every edit is gone once this process exits, unlike the back office,
            // which keeps saved category pages.
            c.Settings["cateditname"] = name;
            foreach (string s in Selects) c.Settings[s] = form[s];
            foreach (string t in Texts) c.Settings[t] = form[t] ?? "";
            c.Settings["visible"] = form["visible"];
            return Page("更新完了", "<p>カテゴリページを更新しました。</p>\n<p><a href=\"" + Vc + "?__event=RC00_001_101\">カテゴリページ一覧へ戻る</a></p>");
        }

        static string ErrorPage()
        {
            return Page("エラー", "<p>エラーが発生しました。</p>");
        }

        // ---- tag API ----

        static string TagConvert(string q)
        {
            string cleaned = Regex.Replace(q, @"<(script|style)\b[^>]*>.*?</\1\s*>", "", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            cleaned = Regex.Replace(cleaned, @"</?([a-zA-Z][a-zA-Z0-9]*)\b[^>]*>",
                m => AllowedTags.Contains(m.Groups[1].Value.ToLowerInvariant()) ? m.Value : "");
            if (cleaned == q) return JsonConvert.SerializeObject(new { html = q, convstatus = "Success" });
            return JsonConvert.SerializeObject(new { html = cleaned, convstatus = "Fail" });
        }
    }
}
