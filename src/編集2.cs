/*
 * Three-pane dialog whose properties read and write the text boxes directly: Mtext is the editable
 * description, and NEWtext and OLDtext fill the read-only panes. Nothing is copied, so values
 * exist only while the form does.
 */
using System;
using System.Windows.Forms;

namespace カテゴリページ更新君
{
    /// <summary>
    /// スマートフォン用カテゴリ説明文の編集画面（禁止タグ削除後・削除前は表示のみ）
    /// </summary>
    public partial class 編集2 : Form
    {
        public 編集2()
        {
            InitializeComponent();
        }

        public string Mtext
        {
            get { return textBox1.Text; }
            set { textBox1.Text = value; }
        }

        public string NEWtext
        {
            get { return textBox2.Text; }
            set { textBox2.Text = value; }
        }

        public string OLDtext
        {
            get { return textBox3.Text; }
            set { textBox3.Text = value; }
        }
    }
}
