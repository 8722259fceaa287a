/*
 * Wait notice shown while stopping; it has no control box, so code must close it.
 */
using System;
using System.Windows.Forms;

namespace カテゴリページ更新君
{
    /// <summary>
    /// 中止ボタンを押したときの表示
    /// </summary>
    public partial class CancelForm : Form
    {
        public CancelForm()
        {
            InitializeComponent();
        }
    }
}
