using System;
using System.Windows.Forms;

namespace KanColleScreenShot
{
    /// <summary>
    /// ファイル名の書式を設定するダイアログ
    /// </summary>
    public partial class NameRuleDialog : Form
    {
        private string mainNameRule;
        private string subNameRule;

        public NameRuleDialog(string mainNameRule, string subNameRule)
        {
            InitializeComponent();

            this.mainNameRule = mainNameRule;
            this.subNameRule = subNameRule;
            tb_mainNameRule.Text = mainNameRule;
            tb_subNameRule.Text = subNameRule;
        }

        /// <summary>
        /// OKボタンが押されたときのイベント 両方の書式が正しい場合のみ閉じます
        /// </summary>
        private void bt_ok_Click(object sender, EventArgs e)
        {
            bool withDT = false;
            bool withNum = false;
            if (FormatStringConvert.CheckFormatString(tb_mainNameRule.Text, ref withDT, ref withNum)
                && FormatStringConvert.CheckFormatString(tb_subNameRule.Text, ref withDT, ref withNum))
            {
                mainNameRule = tb_mainNameRule.Text;
                subNameRule = tb_subNameRule.Text;

                this.DialogResult = DialogResult.OK;
                Close();
            }
            else
            {
                MessageBox.Show("ファイル名の書式が正しくありません\nファイル名に使用できない文字が含まれていないか確認してください", "警告", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// キャンセルボタンが押されたときのイベント
        /// </summary>
        private void bt_cancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// 保存する画像のファイル名の書式
        /// </summary>
        public string MainNameRule
        {
            get
            {
                return mainNameRule;
            }
        }

        /// <summary>
        /// 切り抜く前の画像のファイル名の書式
        /// </summary>
        public string SubNameRule
        {
            get
            {
                return subNameRule;
            }
        }
    }
}
