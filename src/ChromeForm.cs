/*
 * Hosts a Chromium browser that steps through a two-stage web login and then reads a shop ID from
 * the resulting page. The constructor initializes CEF once per process, creates the shared
 * Form1.chromeBrowser and hooks FrameLoadEnd, which sets the static flag Ykaku. Rlogin fills the
 * credentials held on Form1 through injected scripts and clicks buttons by their label. Between
 * steps it either polls the page source or spins until Ykaku is set, so it needs the browser
 * created and messages pumped. It stores the ID in Form1.ShopID, then loads two further pages, and
 * Form1.Gstop lets it return early between steps.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Web;
using System.Windows.Forms;
using CefSharp;
using CefSharp.WinForms;
using MSHTML;
using System.Runtime.InteropServices;

namespace カテゴリページ更新君
{
    public class ChromeForm : Form
    {
        /// <summary>
        /// Set by every FrameLoadEnd, including subframe loads. Rlogin clears it before waiting and
        /// spins until any load completes. Being static, it is shared by every ChromeForm.
        /// </summary>
        public static bool Ykaku;

        private System.ComponentModel.IContainer components = null;

        public ChromeForm()
        {
            InitializeComponent();
            InitializeChromium();
        }

        private void InitializeChromium()
        {
            // Cef.Initialize may run only once per process, hence the guard when the form is
            // created again.
            if (!Cef.IsInitialized)
            {
                CefSettings CEFset = new CefSettings();
                CEFset.Locale = "ja";
                CEFset.AcceptLanguageList = "ja-JP";
                Cef.Initialize(CEFset);
            }

            // The browser lives in a static field on Form1, so Rlogin and other code reach it
            // there, and a new ChromeForm replaces it.
            Form1.chromeBrowser = new ChromiumWebBrowser("https://glogin.rms.rakuten.co.jp/?module=BizAuth&action=BizAuthCustomerAttest&sp_id=1");
            Controls.Add(Form1.chromeBrowser);
            Form1.chromeBrowser.Dock = DockStyle.Fill;
            Form1.chromeBrowser.FrameLoadEnd += WebBrowserFrameLoadEnded;

            Ykaku = false;
        }

        private void ChromeForm_Shown(object sender, EventArgs e)
        {
        }

        public void Rlogin()
        {
            Sleep.SleepDoevents(1000);

            string HTML = "";
            // The continuation assigns HTML later, from another thread, so each check sees source
            // fetched on an earlier pass. The loop ends once the first form's password field id
            // appears in it.
            while (!HTML.Contains("rlogin-password-ja"))
            {
                Application.DoEvents();
                Form1.chromeBrowser.GetSourceAsync()
        .ContinueWith(taskHtml =>
        {
            HTML = taskHtml.Result;
        });
                Sleep.SleepDoevents(500);
            }

            string script;
            // JavaScriptStringEncode escapes quotes and backslashes so the credential stays inside
            // the single-quoted JavaScript literal.
            script = string.Format("document.getElementById('rlogin-username-ja').value = '{0}';", HttpUtility.JavaScriptStringEncode(Form1.R_ID));
            Form1.chromeBrowser.ExecuteScriptAsync(script);
            script = string.Format("document.getElementById('rlogin-password-ja').value = '{0}';", HttpUtility.JavaScriptStringEncode(Form1.R_PASS));
            Form1.chromeBrowser.ExecuteScriptAsync(script);
            // Clicks every button whose text is exactly 次へ, not only the first one.
            script = "var buttons = document.getElementsByTagName('button');" +
                 "for(var i=0;i<buttons.length;i++){" +
                 "if ( buttons[i].innerText == '次へ')buttons[i].click();} ";

            Form1.chromeBrowser.ExecuteScriptAsync(script);
            // Gstop is only checked between steps, so a stop request takes effect at the next
            // check.
            if (Form1.Gstop) return;




            HTML = "";
            while (!HTML.Contains("rlogin-password-2-ja"))
            {
                Application.DoEvents();
                Form1.chromeBrowser.GetSourceAsync()
        .ContinueWith(taskHtml =>
        {
            HTML = taskHtml.Result;
        });
                // The not-registered message is checked on each pass, so an unknown ID ends the
                // wait with a FormatException instead of looping forever.
                if (HTML.Contains("IDは登録されていません。"))
                {
                    throw new FormatException("ログインできませんでした。");
                }
                Sleep.SleepDoevents(500);

            }

            script = string.Format("document.getElementById('rlogin-username-2-ja').value = '{0}';", HttpUtility.JavaScriptStringEncode(Form1.R_ID2));
            Form1.chromeBrowser.ExecuteScriptAsync(script);
            script = string.Format("document.getElementById('rlogin-password-2-ja').value = '{0}';", HttpUtility.JavaScriptStringEncode(Form1.R_PASS2));
            Form1.chromeBrowser.ExecuteScriptAsync(script);
            script = "var buttons = document.getElementsByTagName('button');" +
                "for(var i=0;i<buttons.length;i++){" +
                "if ( buttons[i].innerText == 'ログイン')buttons[i].click();} ";

            Form1.chromeBrowser.ExecuteScriptAsync(script);
            if (Form1.Gstop) return;

            HTML = "";
            // Waits until the source shows a 次へ label again, meaning the next page after the
            // second login has loaded.
            while (!HTML.Contains("次へ"))
            {
                Application.DoEvents();
                Form1.chromeBrowser.GetSourceAsync()
        .ContinueWith(taskHtml =>
        {
            HTML = taskHtml.Result;
        });
                if (HTML.Contains("IDは登録されていません。"))
                {
                    throw new FormatException("ログインできませんでした。");
                }
                Sleep.SleepDoevents(500);

            }
            script = "var buttons = document.getElementsByTagName('button');" +
 "for(var i=0;i<buttons.length;i++){" +
 "if ( buttons[i].innerText == '次へ')buttons[i].click();} ";

            Form1.chromeBrowser.ExecuteScriptAsync(script);
            if (Form1.Gstop) return;

            Ykaku = false;
            while (!Ykaku)
            {
                Sleep.SleepDoevents(500);
            }
            
            // Any address other than the main menu is treated as an interstitial page. Its button
            // containing 利用します is clicked, then the method waits for the next frame load.
            if(Form1.chromeBrowser.Address!= "https://mainmenu.rms.rakuten.co.jp/")
            {

 
                script = "var buttons = document.getElementsByTagName('button');" +
     "for(var i=0;i<buttons.length;i++){" +
     "if ( buttons[i].innerText.includes('利用します'))buttons[i].click();} ";
            
            Form1.chromeBrowser.ExecuteScriptAsync(script);
            Ykaku = false;
            Sleep.SleepDoevents(500);

            while (!Ykaku)
            {
                Sleep.SleepDoevents(500);
            }
            if (Form1.Gstop) return;
            }
            else
            {
                HTML = "";
            }

            // Single poll with no loop; the continuation is waited for, so HTML holds the page's
            // source before the main-menu button is looked for.
            Form1.chromeBrowser.GetSourceAsync()
            .ContinueWith(taskHtml =>
            {
                HTML = taskHtml.Result;
            }).Wait();
            Sleep.SleepDoevents(500);
            if (HTML.Contains("RMSメインメニューへ進む"))
            {
                script = "var buttons = document.getElementsByTagName('button');" +
     "for(var i=0;i<buttons.length;i++){" +
     "if ( buttons[i].innerText.indexOf('RMSメインメニューへ進む') !== -1 )buttons[i].click();} ";

                Form1.chromeBrowser.ExecuteScriptAsync(script);
                Ykaku = false;
                Sleep.SleepDoevents(500);

                HTML = "";
                while (!Ykaku)
                {
                    Sleep.SleepDoevents(500);
                }
                if (Form1.Gstop) return;

            }

            HTML = "";
            // The shop ID is read only after the page source contains the ratShopId element.
            while (!HTML.Contains("ratShopId"))
            {
                Application.DoEvents();
                Form1.chromeBrowser.GetSourceAsync()
        .ContinueWith(taskHtml =>
        {
            HTML = taskHtml.Result;
        });
                Sleep.SleepDoevents(500);

            }

            // Writing the source into an MSHTML document gives DOM lookup by id, so the value
            // attribute can be read without string searching.
            HTMLDocument doc = new HTMLDocument();
            IHTMLDocument2 doc2 = (IHTMLDocument2)doc;
            doc2.write(HTML);
            IHTMLElement elm = doc.getElementById("ratShopId");

            Form1.ShopID = elm.getAttribute("value");
            if (Form1.Gstop) return;

            // The first load is awaited through Ykaku. The second one only gets a one-second pause
            // before the method returns, so its page may still be loading.
            Form1.chromeBrowser.Load("https://mainmenu.rms.rakuten.co.jp/?left_navi=11");
            Ykaku = false;
            while (!Ykaku)
            {
                Sleep.SleepDoevents(500);
            }
            Form1.chromeBrowser.Load("https://category.rms.rakuten.co.jp/rms/mall/rsf/category/vc?__event=RC00_001_101");
            Sleep.SleepDoevents(1000);
        }
        private void WebBrowserFrameLoadEnded(object sender, CefSharp.FrameLoadEndEventArgs e)
        {
            Ykaku = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: a fixed-size tool window with a 784x561 client area. Resizing is left
        /// to the browser's Dock.Fill.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChromeForm));
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 561);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ChromeForm";
            this.Text = "WebForm";
            this.Shown += new System.EventHandler(this.ChromeForm_Shown);
            this.ResumeLayout(false);
        }
    }
}
