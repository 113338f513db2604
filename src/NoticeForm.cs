using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace KanColleScreenShot
{
    /// <summary>
    /// 撮影したスクリーンショットの通知 画面右下に前面表示され、フォーカスを奪いません
    /// </summary>
    public partial class NoticeForm : Form
    {
        /// <summary>通知内の余白</summary>
        private const int MARGIN = 8;

        private bool isClicked = false;
        private string imageFilePath;

        public NoticeForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 通知を表示します
        /// </summary>
        /// <param name="mainFileName">保存した画像のファイル名 nullなら表示しない</param>
        /// <param name="subFileName">切り抜く前の画像のファイル名 nullなら表示しない</param>
        /// <param name="thumbnail">サムネイル</param>
        /// <param name="imageFilePath">サムネイルのクリックで開くファイル nullならリンクにしない</param>
        /// <param name="withThumbnail">サムネイルを表示するか</param>
        public void ShowNotice(string mainFileName, string subFileName, Bitmap thumbnail, string imageFilePath, bool withThumbnail)
        {
            this.imageFilePath = imageFilePath;
            foreach (string name in new string[] { mainFileName, subFileName })
                if (name != null)
                    lb_names.Text += Environment.NewLine + name;

            int width = lb_names.Width;
            int bottom = lb_names.Bottom;
            bool showThumbnail = withThumbnail && thumbnail != null;
            pb_thumbnail.Visible = showThumbnail;
            if (showThumbnail)
            {
                pb_thumbnail.Image = thumbnail;
                pb_thumbnail.Location = new Point(MARGIN, bottom + MARGIN);
                pb_thumbnail.Size = thumbnail.Size;
                if (imageFilePath != null)
                    pb_thumbnail.Cursor = Cursors.Hand;
                width = Math.Max(width, thumbnail.Width);
                bottom = pb_thumbnail.Bottom;
            }
            ClientSize = new Size(width + MARGIN * 2, bottom + MARGIN);

            Rectangle area = Screen.PrimaryScreen.WorkingArea;
            Location = new Point(area.Right - Width, area.Bottom - Height);
            Show();
        }

        /// <summary>
        /// 表示してもアクティブにしない
        /// </summary>
        protected override bool ShowWithoutActivation
        {
            get { return true; }
        }

        /// <summary>
        /// 通知がクリックされた場合はtrue
        /// </summary>
        public bool IsClicked
        {
            get { return isClicked; }
        }

        /// <summary>
        /// 通知を閉じます
        /// </summary>
        public void CloseForm()
        {
            Close();
        }

        private void NoticeForm_Click(object sender, EventArgs e)
        {
            isClicked = true;
        }

        private void pb_thumbnail_Click(object sender, EventArgs e)
        {
            isClicked = true;
            if (imageFilePath != null)
                Process.Start(imageFilePath);
        }
    }
}
