using System;
using System.Windows.Forms;

namespace KanColleScreenShot
{
    /// <summary>
    /// アプリケーションについての情報
    /// </summary>
    public partial class AboutForm : Form
    {
        public AboutForm()
        {
            InitializeComponent();

            lb_version.Text = "バージョン " + typeof(AboutForm).Assembly.GetName().Version.ToString();
        }

        private void bt_close_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
