/*
 * Shows the key held in Form1.shop[0]. OK stores the edited key there and asks the licence server
 * whether it is valid, setting Form1.認証 before the dialog closes.
 */
using System;
using System.Configuration;
using System.Net;
using System.Web;
using System.Windows.Forms;

namespace カテゴリページ更新君
{
    /// <summary>
    /// 認証キーの入力と、ライセンスサーバーでの確認
    /// </summary>
    public partial class Shop情報 : Form
    {
        public Shop情報()
        {
            InitializeComponent();
        }

        /// <summary>
        /// ライセンスサーバー（App.config の LicenceUrl）にキーを問い合わせ、答えを Form1.認証 にする。答えが無ければ認証しない。
        /// </summary>
        public void N確認(string key)
        {
            try
            {
                using (WebClient wc = new WebClient())
                {
                    string answer = wc.DownloadString(ConfigurationManager.AppSettings["LicenceUrl"] + "?key=" + HttpUtility.UrlEncode(key));
                    bool ok;
                    // Only a reply that parses as true, ignoring case and surrounding whitespace,
                    // grants 認証; false, other text or an empty reply denies it.
                    Form1.認証 = bool.TryParse(answer.Trim(), out ok) && ok;
                }
            }
            catch (Exception)
            {
                // Network failures and HTTP error statuses end here and deny 認証.
                Form1.認証 = false;
            }
        }

        private void Shop情報_Load(object sender, EventArgs e)
        {
            textBox1.Text = Form1.shop[0];
        }

        private void button1_Click(object sender, EventArgs e)
        {
            Form1.shop[0] = textBox1.Text;
            N確認(textBox1.Text);
            Close();
        }
    }
}
