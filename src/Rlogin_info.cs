/*
 * Edits two ID/password pairs kept in Form1's static fields. Load copies them into the boxes, and
 * OK writes them back and saves all four, joined and encrypted, to Rlogin.id in the app data
 * folder. Cancel closes without changing anything.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace カテゴリページ更新君
{
    /// <summary>
    /// 楽天ログイン情報（ID・パスワード二組）の入力。Rlogin.id に暗号化して保存する。
    /// </summary>
    public partial class Rlogin_info : Form
    {
        public Rlogin_info()
        {
            InitializeComponent();
        }

        private void Rlogin_info_Load(object sender, EventArgs e)
        {
            textBox1.Text = Form1.R_ID;
            textBox2.Text = Form1.R_PASS;
            textBox3.Text = Form1.R_ID2;
            textBox4.Text = Form1.R_PASS2;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            Form1.R_ID = textBox1.Text;
            Form1.R_PASS = textBox2.Text;
            Form1.R_ID2 = textBox3.Text;
            Form1.R_PASS2 = textBox4.Text;
            // The stored order is ID, password, second ID, second password, separated by "§§".
            string mozi = string.Join("§§", Form1.R_ID, Form1.R_PASS, Form1.R_ID2, Form1.R_PASS2);
            mozi = 暗号化.EncryptString(mozi, "ENCRYPTION_KEY_PLACEHOLDER");
            // Passing false overwrites any earlier file; the text is Base64, so the encoding only
            // ever writes ASCII.
            using (StreamWriter sw = new StreamWriter(Form1.AppDataPath + @"\Rlogin.id", false, Encoding.GetEncoding("shift_jis")))
            {
                sw.Write(mozi);
            }
            Close();
        }

        private void button2_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
