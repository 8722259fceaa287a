/*
 * Shows a modal yes/no question whose two button captions come from ButtonText, which the caller
 * may change before calling Show. Each Show builds a fresh fixed-size dialog, blocks until it
 * closes, disposes it and returns the chosen DialogResult.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace カテゴリページ更新君
{
    /// <summary>
    /// ボタンの文字を変えられるメッセージボックス（はい・いいえ）
    /// </summary>
    class ButtonTextCustomizableMessageBox
    {
        public class ButtonTexts
        {
            public string Yes = "はい";
            public string No = "いいえ";
        }

        /// <summary>
        /// The property is read-only, but its fields are writable, so captions are changed in place
        /// and kept for later Show calls.
        /// </summary>
        public ButtonTexts ButtonText { get; } = new ButtonTexts();

        public DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            using (Form f = new Form())
            {
                f.Text = caption;
                f.FormBorderStyle = FormBorderStyle.FixedDialog;
                f.StartPosition = FormStartPosition.CenterScreen;
                f.MaximizeBox = false;
                f.MinimizeBox = false;
                f.ClientSize = new Size(260, 90);
                f.Controls.Add(new Label { Text = text, Location = new Point(15, 15), AutoSize = true });
                Button yes = new Button { Text = ButtonText.Yes, DialogResult = DialogResult.Yes, Location = new Point(90, 55), Width = 75 };
                Button no = new Button { Text = ButtonText.No, DialogResult = DialogResult.No, Location = new Point(175, 55), Width = 75 };
                f.Controls.Add(yes);
                f.Controls.Add(no);
                // Enter returns Yes and Esc clicks No; closing with the title-bar button returns
                // Cancel rather than No.
                f.AcceptButton = yes;
                f.CancelButton = no;
                return f.ShowDialog();
            }
        }
    }
}
