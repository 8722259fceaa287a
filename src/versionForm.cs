/*
 * About box that writes the assembly's product version into its second label on load; its OK
 * button closes it through DialogResult.
 */
using System;
using System.Windows.Forms;

namespace カテゴリページ更新君
{
    public partial class versionForm : Form
    {
        public versionForm()
        {
            InitializeComponent();
        }

        private void versionForm_Load(object sender, EventArgs e)
        {
            label2.Text = "Version " + Application.ProductVersion;
        }
    }
}
