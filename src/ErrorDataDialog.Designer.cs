namespace KanColleScreenShot
{
    partial class ErrorDataDialog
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
            this.label1 = new System.Windows.Forms.Label();
            this.tb_report = new System.Windows.Forms.TextBox();
            this.bt_close = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(329, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "エラーが発生しましたが、ログファイルに書き込めませんでした\n以下のエラー情報を報告してください";
            // 
            // tb_report
            // 
            this.tb_report.Location = new System.Drawing.Point(14, 40);
            this.tb_report.Multiline = true;
            this.tb_report.Name = "tb_report";
            this.tb_report.ReadOnly = true;
            this.tb_report.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.tb_report.Size = new System.Drawing.Size(458, 280);
            this.tb_report.TabIndex = 1;
            this.tb_report.WordWrap = false;
            // 
            // bt_close
            // 
            this.bt_close.Location = new System.Drawing.Point(397, 326);
            this.bt_close.Name = "bt_close";
            this.bt_close.Size = new System.Drawing.Size(75, 23);
            this.bt_close.TabIndex = 2;
            this.bt_close.Text = "閉じる";
            this.bt_close.UseVisualStyleBackColor = true;
            this.bt_close.Click += new System.EventHandler(this.bt_close_Click);
            // 
            // ErrorDataDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(484, 361);
            this.Controls.Add(this.bt_close);
            this.Controls.Add(this.tb_report);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "ErrorDataDialog";
            this.Text = "エラー情報";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tb_report;
        private System.Windows.Forms.Button bt_close;
    }
}
