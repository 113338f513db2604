using System;
using System.Windows.Forms;

namespace KanColleScreenShot
{
    /// <summary>
    /// エラーログを書き込めなかった場合に、エラー情報を表示するダイアログ
    /// </summary>
    public partial class ErrorDataDialog : Form
    {
        public ErrorDataDialog(Exception exception, DateTime date)
        {
            InitializeComponent();

            tb_report.Lines = SaveLog.GetErrorInformation(exception, date).Split('\n');
        }

        private void bt_close_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
