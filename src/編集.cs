/*
 * Modal multiline editor that ShowMiniForm fills, shows and disposes. Closing with the title-bar
 * button also gives Cancel, so only OK replaces the caller's text.
 */
using System;
using System.Windows.Forms;

namespace カテゴリページ更新君
{
    /// <summary>
    /// 説明文の編集画面
    /// </summary>
    public partial class 編集 : Form
    {
        public 編集()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 編集画面を開き、OKなら編集した文字列、キャンセルなら渡された文字列を返す
        /// </summary>
        public static string ShowMiniForm(string text)
        {
            using (編集 f = new 編集())
            {
                f.textBox1.Text = text;
                return f.ShowDialog() == DialogResult.OK ? f.textBox1.Text : text;
            }
        }
    }
}
