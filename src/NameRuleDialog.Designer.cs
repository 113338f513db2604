namespace KanColleScreenShot
{
    partial class NameRuleDialog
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
            this.lb_mainNameRule = new System.Windows.Forms.Label();
            this.tb_mainNameRule = new System.Windows.Forms.TextBox();
            this.lb_subNameRule = new System.Windows.Forms.Label();
            this.tb_subNameRule = new System.Windows.Forms.TextBox();
            this.bt_ok = new System.Windows.Forms.Button();
            this.bt_cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lb_mainNameRule
            // 
            this.lb_mainNameRule.AutoSize = true;
            this.lb_mainNameRule.Location = new System.Drawing.Point(12, 9);
            this.lb_mainNameRule.Name = "lb_mainNameRule";
            this.lb_mainNameRule.Size = new System.Drawing.Size(125, 12);
            this.lb_mainNameRule.TabIndex = 0;
            this.lb_mainNameRule.Text = "保存する画像のファイル名：";
            // 
            // tb_mainNameRule
            // 
            this.tb_mainNameRule.Location = new System.Drawing.Point(14, 24);
            this.tb_mainNameRule.Name = "tb_mainNameRule";
            this.tb_mainNameRule.Size = new System.Drawing.Size(398, 19);
            this.tb_mainNameRule.TabIndex = 1;
            // 
            // lb_subNameRule
            // 
            this.lb_subNameRule.AutoSize = true;
            this.lb_subNameRule.Location = new System.Drawing.Point(12, 52);
            this.lb_subNameRule.Name = "lb_subNameRule";
            this.lb_subNameRule.Size = new System.Drawing.Size(149, 12);
            this.lb_subNameRule.TabIndex = 2;
            this.lb_subNameRule.Text = "切り抜く前の画像のファイル名：";
            // 
            // tb_subNameRule
            // 
            this.tb_subNameRule.Location = new System.Drawing.Point(14, 67);
            this.tb_subNameRule.Name = "tb_subNameRule";
            this.tb_subNameRule.Size = new System.Drawing.Size(398, 19);
            this.tb_subNameRule.TabIndex = 3;
            // 
            // bt_ok
            // 
            this.bt_ok.Location = new System.Drawing.Point(256, 96);
            this.bt_ok.Name = "bt_ok";
            this.bt_ok.Size = new System.Drawing.Size(75, 23);
            this.bt_ok.TabIndex = 4;
            this.bt_ok.Text = "OK";
            this.bt_ok.UseVisualStyleBackColor = true;
            this.bt_ok.Click += new System.EventHandler(this.bt_ok_Click);
            // 
            // bt_cancel
            // 
            this.bt_cancel.Location = new System.Drawing.Point(337, 96);
            this.bt_cancel.Name = "bt_cancel";
            this.bt_cancel.Size = new System.Drawing.Size(75, 23);
            this.bt_cancel.TabIndex = 5;
            this.bt_cancel.Text = "キャンセル";
            this.bt_cancel.UseVisualStyleBackColor = true;
            this.bt_cancel.Click += new System.EventHandler(this.bt_cancel_Click);
            // 
            // NameRuleDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(424, 131);
            this.Controls.Add(this.bt_cancel);
            this.Controls.Add(this.bt_ok);
            this.Controls.Add(this.tb_subNameRule);
            this.Controls.Add(this.lb_subNameRule);
            this.Controls.Add(this.tb_mainNameRule);
            this.Controls.Add(this.lb_mainNameRule);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "NameRuleDialog";
            this.Text = "ファイル名の書式の設定";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label lb_mainNameRule;
        private System.Windows.Forms.TextBox tb_mainNameRule;
        private System.Windows.Forms.Label lb_subNameRule;
        private System.Windows.Forms.TextBox tb_subNameRule;
        private System.Windows.Forms.Button bt_ok;
        private System.Windows.Forms.Button bt_cancel;
    }
}
