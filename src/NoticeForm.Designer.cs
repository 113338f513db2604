namespace KanColleScreenShot
{
    partial class NoticeForm
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.lb_names = new System.Windows.Forms.Label();
            this.pb_thumbnail = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pb_thumbnail)).BeginInit();
            this.SuspendLayout();
            // 
            // lb_names
            // 
            this.lb_names.AutoSize = true;
            this.lb_names.Location = new System.Drawing.Point(8, 8);
            this.lb_names.Name = "lb_names";
            this.lb_names.Size = new System.Drawing.Size(173, 12);
            this.lb_names.TabIndex = 0;
            this.lb_names.Text = "スクリーンショットを保存しました";
            this.lb_names.Click += new System.EventHandler(this.NoticeForm_Click);
            // 
            // pb_thumbnail
            // 
            this.pb_thumbnail.Location = new System.Drawing.Point(8, 28);
            this.pb_thumbnail.Name = "pb_thumbnail";
            this.pb_thumbnail.Size = new System.Drawing.Size(80, 48);
            this.pb_thumbnail.TabIndex = 1;
            this.pb_thumbnail.TabStop = false;
            this.pb_thumbnail.Click += new System.EventHandler(this.pb_thumbnail_Click);
            // 
            // NoticeForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Info;
            this.ClientSize = new System.Drawing.Size(189, 84);
            this.Controls.Add(this.pb_thumbnail);
            this.Controls.Add(this.lb_names);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "NoticeForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "通知";
            this.TopMost = true;
            this.Click += new System.EventHandler(this.NoticeForm_Click);
            ((System.ComponentModel.ISupportInitialize)(this.pb_thumbnail)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label lb_names;
        private System.Windows.Forms.PictureBox pb_thumbnail;
    }
}
