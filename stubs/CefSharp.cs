// Stand-in for CefSharp, the embedded Chromium browser: the members the program calls. Pages come
// over HTTP from the local stand-in server (App.config setting RmsServer) and are parsed with
// HtmlAgilityPack; scripts run with Jint against that document. Compiled into the program, so it
// runs here without Chromium.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using HtmlAgilityPack;
using Jint;
using HtmlDocument = HtmlAgilityPack.HtmlDocument;

namespace CefSharp
{
    public class CefSettings
    {
        public string Locale { get; set; }
        public string AcceptLanguageList { get; set; }
    }

    public static class Cef
    {
        public static bool IsInitialized { get; private set; }

        /// <summary>
        /// Settings are ignored and nothing starts; CefSharp's Initialize launches Chromium,
        /// applies Locale and AcceptLanguageList, and returns whether it succeeded.
        /// </summary>
        public static void Initialize(CefSettings settings)
        {
            IsInitialized = true;
        }
    }

    public class FrameLoadEndEventArgs : EventArgs
    {
        /// <summary>
        /// Only the URL is carried; CefSharp's arguments also give the browser, frame and HTTP
        /// status code.
        /// </summary>
        public FrameLoadEndEventArgs(string url)
        {
            Url = url;
        }

        public string Url { get; private set; }
    }
}

namespace CefSharp.WinForms
{
    public class ChromiumWebBrowser : Control
    {
        // https://HOST/PATH?QUERY is fetched from {RmsServer}HOST/PATH?QUERY.
        private static readonly string Server = ConfigurationManager.AppSettings["RmsServer"] ?? "http://127.0.0.1:18765/";
        // Shared by every browser, as Chromium's cookie store is.
        private static readonly CookieContainer Cookies = new CookieContainer();

        private readonly SynchronizationContext context;
        private readonly TextBox view = new TextBox();
        private HtmlDocument page = new HtmlDocument();
        private int navigation;

        static ChromiumWebBrowser()
        {
            // By default HtmlAgilityPack treats <option> and <form> as empty elements, which puts an
            // option's text and a form's fields outside them.
            HtmlNode.ElementsFlags.Remove("option");
            HtmlNode.ElementsFlags.Remove("form");
        }

        public ChromiumWebBrowser(string address)
        {
            context = SynchronizationContext.Current as WindowsFormsSynchronizationContext ?? new WindowsFormsSynchronizationContext();
            view.Multiline = true;
            view.ReadOnly = true;
            view.ScrollBars = ScrollBars.Both;
            view.Dock = DockStyle.Fill;
            Controls.Add(view);
            Address = "";
            Load(address);
        }

        public event EventHandler<FrameLoadEndEventArgs> FrameLoadEnd;

        public string Address { get; private set; }

        public void Load(string url)
        {
            Navigate(url, "GET", null);
        }

        public Task<string> GetSourceAsync()
        {
            return Task.FromResult(page.DocumentNode.OuterHtml);
        }

        /// <summary>
        /// The script runs at once, on the calling thread, in Jint, with a document object that
        /// offers only three lookup methods and no window. CefSharp hands the script to the page's
        /// JavaScript engine and returns without waiting.
        /// </summary>
        public void ExecuteScriptAsync(string script)
        {
            try
            {
                Engine engine = new Engine();
                engine.SetValue("document", new ScriptDocument(this));
                engine.Execute(script);
            }
            catch (Exception ex)
            {
                Console.WriteLine("script error: " + ex.Message);
            }
        }

        // The fetch runs on a worker thread; its page is applied on the UI thread through the message
        // queue, so FrameLoadEnd never comes inside the call that started the load.
        private void Navigate(string url, string method, byte[] body)
        {
            int id = ++navigation;
            Task.Run(() =>
            {
                string html;
                try
                {
                    html = Fetch(ref url, method, body);
                }
                catch (Exception ex)
                {
                    // A failed fetch becomes a page holding the error text and still raises
                    // FrameLoadEnd; this stub has no LoadError event, unlike CefSharp.
                    html = "<html><body>" + WebUtility.HtmlEncode(ex.Message) + "</body></html>";
                }
                // FrameLoadEnd is therefore raised on the UI thread, whereas CefSharp raises it on
                // a CEF thread, so handlers need no Invoke here but do need it in CefSharp.
                context.Post(state => Loaded(id, url, html), null);
            });
        }

        private void Loaded(int id, string url, string html)
        {
            // A newer navigation has started, or the browser is gone.
            if (id != navigation || IsDisposed) return;
            page = new HtmlDocument();
            // Scripts in the fetched page never run, and no images, styles or frames are loaded,
            // unlike in Chromium.
            page.LoadHtml(html);
            Address = url;
            // Only the page's text is shown, in a read-only text box; nothing is rendered as HTML.
            view.Text = MSHTML.HTMLElement.Text(page.DocumentNode).Replace("\r\n", "\n").Replace("\n", "\r\n");
            // Mono does not lay the docked text box out again when this control is docked into the form.
            PerformLayout();
            FrameLoadEnd?.Invoke(this, new FrameLoadEndEventArgs(url));
        }

        private static string Fetch(ref string url, string method, byte[] body)
        {
            while (true)
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(LocalUrl(url));
                request.Method = method;
                request.AllowAutoRedirect = false;
                string cookie = Cookies.GetCookieHeader(new Uri(url));
                if (cookie != "") request.Headers[HttpRequestHeader.Cookie] = cookie;
                if (body != null)
                {
                    request.ContentType = "application/x-www-form-urlencoded";
                    using (Stream stream = request.GetRequestStream())
                    {
                        stream.Write(body, 0, body.Length);
                    }
                }

                HttpWebResponse response;
                try
                {
                    response = (HttpWebResponse)request.GetResponse();
                }
                catch (WebException ex) when (ex.Response != null)
                {
                    response = (HttpWebResponse)ex.Response;
                }

                using (response)
                {
                    string setCookie = response.Headers[HttpResponseHeader.SetCookie];
                    if (setCookie != null) Cookies.SetCookies(new Uri(url), setCookie);
                    int status = (int)response.StatusCode;
                    string location = response.Headers[HttpResponseHeader.Location];
                    if (status >= 300 && status < 400 && location != null)
                    {
                        url = new Uri(new Uri(url), location).AbsoluteUri;
                        if (url.StartsWith(Server)) url = "https://" + url.Substring(Server.Length);
                        if (status != 307 && status != 308)
                        {
                            method = "GET";
                            body = null;
                        }
                        continue;
                    }
                    using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                    {
                        return reader.ReadToEnd();
                    }
                }
            }
        }

        private static string LocalUrl(string url)
        {
            int hash = url.IndexOf('#');
            if (hash >= 0) url = url.Substring(0, hash);
            return url.StartsWith("https://") ? Server + url.Substring("https://".Length) : url;
        }

        internal HtmlDocument Page
        {
            get { return page; }
        }

        // Submits the form with its fields in document order, plus the clicked button when it has a
        // name.
        internal void Submit(HtmlNode form, HtmlNode submitter)
        {
            List<string> fields = new List<string>();
            foreach (HtmlNode n in form.Descendants().Where(n => n.NodeType == HtmlNodeType.Element))
            {
                string name = MSHTML.HTMLElement.Attribute(n, "name");
                // Disabled controls are submitted as well, unlike in Chromium, which leaves them
                // out.
                if (name == null) continue;
                string value = null;
                if (n.Name == "input")
                {
                    string type = (MSHTML.HTMLElement.Attribute(n, "type") ?? "text").ToLowerInvariant();
                    if (type == "radio" || type == "checkbox")
                    {
                        if (n.Attributes["checked"] != null) value = MSHTML.HTMLElement.Attribute(n, "value") ?? "on";
                    }
                    else if (type == "submit" || type == "button" || type == "image" || type == "reset" || type == "file")
                    {
                        // An image button sends name=value here, while browsers send the click
                        // point as name.x and name.y.
                        if (n == submitter) value = MSHTML.HTMLElement.Attribute(n, "value") ?? "";
                    }
                    else
                    {
                        value = MSHTML.HTMLElement.Attribute(n, "value") ?? "";
                    }
                }
                else if (n.Name == "button")
                {
                    if (n == submitter) value = MSHTML.HTMLElement.Attribute(n, "value") ?? "";
                }
                else if (n.Name == "select" || n.Name == "textarea")
                {
                    value = new ScriptElement(this, n).value;
                    if (n.Name == "textarea") value = value.Replace("\r\n", "\n").Replace("\n", "\r\n");
                }
                if (value != null) fields.Add(WebUtility.UrlEncode(name) + "=" + WebUtility.UrlEncode(value));
            }

            string action = MSHTML.HTMLElement.Attribute(form, "action");
            string url = string.IsNullOrEmpty(action) ? Address : new Uri(new Uri(Address), action).AbsoluteUri;
            string data = string.Join("&", fields);
            // The enctype attribute is ignored: a POST body is always URL-encoded, where Chromium
            // sends multipart/form-data when the form asks for it.
            if ((MSHTML.HTMLElement.Attribute(form, "method") ?? "get").ToLowerInvariant() == "post")
            {
                Navigate(url, "POST", Encoding.UTF8.GetBytes(data));
            }
            else
            {
                int query = url.IndexOf('?');
                if (query >= 0) url = url.Substring(0, query);
                Navigate(data == "" ? url : url + "?" + data, "GET", null);
            }
        }
    }

    // The document object the page's scripts see.
    internal class ScriptDocument
    {
        private readonly ChromiumWebBrowser browser;

        public ScriptDocument(ChromiumWebBrowser browser)
        {
            this.browser = browser;
        }

        public ScriptElement getElementById(string id)
        {
            HtmlNode node = browser.Page.DocumentNode.Descendants().FirstOrDefault(n => MSHTML.HTMLElement.Attribute(n, "id") == id);
            return node == null ? null : new ScriptElement(browser, node);
        }

        public ScriptElement[] getElementsByName(string name)
        {
            return browser.Page.DocumentNode.Descendants().Where(n => MSHTML.HTMLElement.Attribute(n, "name") == name)
                .Select(n => new ScriptElement(browser, n)).ToArray();
        }

        public ScriptElement[] getElementsByTagName(string tag)
        {
            return ScriptElement.ByTagName(browser, browser.Page.DocumentNode, tag);
        }
    }

    // An element as the page's scripts see it; reads and writes go to the live document.
    internal class ScriptElement
    {
        private readonly ChromiumWebBrowser browser;
        private readonly HtmlNode node;

        public ScriptElement(ChromiumWebBrowser browser, HtmlNode node)
        {
            this.browser = browser;
            this.node = node;
        }

        public string value
        {
            get
            {
                if (node.Name == "select")
                {
                    HtmlNode option = SelectedOption(node) ?? node.Descendants("option").FirstOrDefault();
                    return option == null ? "" : new ScriptElement(browser, option).value;
                }
                if (node.Name == "option") return MSHTML.HTMLElement.Attribute(node, "value") ?? innerText;
                if (node.Name == "textarea") return MSHTML.HTMLElement.Text(node);
                return MSHTML.HTMLElement.Attribute(node, "value") ?? "";
            }
            set
            {
                if (node.Name == "select")
                {
                    foreach (HtmlNode option in node.Descendants("option"))
                    {
                        SetFlag(option, "selected", new ScriptElement(browser, option).value == value);
                    }
                }
                else if (node.Name == "textarea")
                {
                    node.RemoveAllChildren();
                    node.AppendChild(node.OwnerDocument.CreateTextNode(WebUtility.HtmlEncode(value)));
                }
                else
                {
                    node.SetAttributeValue("value", WebUtility.HtmlEncode(value));
                }
            }
        }

        public string innerText
        {
            get { return MSHTML.HTMLElement.Text(node).Trim(); }
        }

        public bool @checked
        {
            get { return node.Attributes["checked"] != null; }
            set
            {
                if (value && InputType() == "radio")
                {
                    HtmlNode scope = node.Ancestors("form").FirstOrDefault() ?? node.OwnerDocument.DocumentNode;
                    string name = MSHTML.HTMLElement.Attribute(node, "name");
                    foreach (HtmlNode other in scope.Descendants("input"))
                    {
                        if (other.Attributes["checked"] != null && MSHTML.HTMLElement.Attribute(other, "name") == name) SetFlag(other, "checked", false);
                    }
                }
                SetFlag(node, "checked", value);
            }
        }

        public bool selected
        {
            get { return node.Attributes["selected"] != null; }
            set
            {
                HtmlNode select = node.Ancestors("select").FirstOrDefault();
                if (value && select != null)
                {
                    foreach (HtmlNode option in select.Descendants("option")) SetFlag(option, "selected", false);
                }
                SetFlag(node, "selected", value);
            }
        }

        public ScriptElement[] getElementsByTagName(string tag)
        {
            return ByTagName(browser, node, tag);
        }

        /// <summary>
        /// No click or change event fires and no onclick handler runs; only the default action of
        /// radio, checkbox and submit controls is imitated.
        /// </summary>
        public void click()
        {
            string type = InputType();
            if (node.Name == "input" && type == "radio")
            {
                @checked = true;
            }
            else if (node.Name == "input" && type == "checkbox")
            {
                @checked = !@checked;
            }
            else if ((node.Name == "button" && type == "submit") || (node.Name == "input" && (type == "submit" || type == "image")))
            {
                HtmlNode form = node.Ancestors("form").FirstOrDefault();
                if (form != null) browser.Submit(form, node);
            }
        }

        internal static ScriptElement[] ByTagName(ChromiumWebBrowser browser, HtmlNode root, string tag)
        {
            tag = tag.ToLowerInvariant();
            return root.Descendants().Where(n => n.NodeType == HtmlNodeType.Element && n.Name == tag)
                .Select(n => new ScriptElement(browser, n)).ToArray();
        }

        private string InputType()
        {
            string type = MSHTML.HTMLElement.Attribute(node, "type");
            if (type == null) return node.Name == "button" ? "submit" : "text";
            return type.ToLowerInvariant();
        }

        private static HtmlNode SelectedOption(HtmlNode select)
        {
            return select.Descendants("option").FirstOrDefault(o => o.Attributes["selected"] != null);
        }

        private static void SetFlag(HtmlNode element, string name, bool on)
        {
            if (on) element.SetAttributeValue(name, name);
            else element.Attributes.Remove(name);
        }
    }
}
