namespace KanColleScreenShot
{
    partial class KeySetForm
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
            this.components = new System.ComponentModel.Container();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cb_win = new System.Windows.Forms.CheckBox();
            this.cb_alt = new System.Windows.Forms.CheckBox();
            this.cb_ctrl = new System.Windows.Forms.CheckBox();
            this.cb_shift = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.com_keys = new System.Windows.Forms.ComboBox();
            this.bt_ok = new System.Windows.Forms.Button();
            this.bt_cancel = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cb_win);
            this.groupBox1.Controls.Add(this.cb_alt);
            this.groupBox1.Controls.Add(this.cb_ctrl);
            this.groupBox1.Controls.Add(this.cb_shift);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(229, 44);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "修飾キー";
            // 
            // cb_win
            // 
            this.cb_win.AutoSize = true;
            this.cb_win.Location = new System.Drawing.Point(154, 18);
            this.cb_win.Name = "cb_win";
            this.cb_win.Size = new System.Drawing.Size(68, 16);
            this.cb_win.TabIndex = 3;
            this.cb_win.Text = "Windows";
            this.toolTip1.SetToolTip(this.cb_win, "修飾キーとしてWindowsキーを使用するかどうかを設定します");
            this.cb_win.UseVisualStyleBackColor = true;
            // 
            // cb_alt
            // 
            this.cb_alt.AutoSize = true;
            this.cb_alt.Location = new System.Drawing.Point(109, 18);
            this.cb_alt.Name = "cb_alt";
            this.cb_alt.Size = new System.Drawing.Size(39, 16);
            this.cb_alt.TabIndex = 2;
            this.cb_alt.Text = "Alt";
            this.toolTip1.SetToolTip(this.cb_alt, "修飾キーとしてAltキーを使用するかどうかを設定します");
            this.cb_alt.UseVisualStyleBackColor = true;
            // 
            // cb_ctrl
            // 
            this.cb_ctrl.AutoSize = true;
            this.cb_ctrl.Location = new System.Drawing.Point(60, 18);
            this.cb_ctrl.Name = "cb_ctrl";
            this.cb_ctrl.Size = new System.Drawing.Size(43, 16);
            this.cb_ctrl.TabIndex = 1;
            this.cb_ctrl.Text = "Ctrl";
            this.toolTip1.SetToolTip(this.cb_ctrl, "修飾キーとしてCtrlキーを使用するかどうかを設定します");
            this.cb_ctrl.UseVisualStyleBackColor = true;
            // 
            // cb_shift
            // 
            this.cb_shift.AutoSize = true;
            this.cb_shift.Location = new System.Drawing.Point(6, 18);
            this.cb_shift.Name = "cb_shift";
            this.cb_shift.Size = new System.Drawing.Size(48, 16);
            this.cb_shift.TabIndex = 0;
            this.cb_shift.Text = "Shift";
            this.toolTip1.SetToolTip(this.cb_shift, "修飾キーとしてShiftキーを使用するかどうかを設定します");
            this.cb_shift.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(247, 31);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(11, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "+";
            // 
            // com_keys
            // 
            this.com_keys.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.com_keys.FormattingEnabled = true;
            this.com_keys.Location = new System.Drawing.Point(264, 26);
            this.com_keys.Name = "com_keys";
            this.com_keys.Size = new System.Drawing.Size(147, 20);
            this.com_keys.TabIndex = 2;
            this.toolTip1.SetToolTip(this.com_keys, "修飾キー以外のキーを設定します");
            // 
            // bt_ok
            // 
            this.bt_ok.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bt_ok.Location = new System.Drawing.Point(256, 59);
            this.bt_ok.Name = "bt_ok";
            this.bt_ok.Size = new System.Drawing.Size(75, 23);
            this.bt_ok.TabIndex = 3;
            this.bt_ok.Text = "OK";
            this.toolTip1.SetToolTip(this.bt_ok, "キーの設定を反映してダイアログを閉じます");
            this.bt_ok.UseVisualStyleBackColor = true;
            this.bt_ok.Click += new System.EventHandler(this.bt_ok_Click);
            // 
            // bt_cancel
            // 
            this.bt_cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bt_cancel.Location = new System.Drawing.Point(337, 59);
            this.bt_cancel.Name = "bt_cancel";
            this.bt_cancel.Size = new System.Drawing.Size(75, 23);
            this.bt_cancel.TabIndex = 4;
            this.bt_cancel.Text = "キャンセル";
            this.toolTip1.SetToolTip(this.bt_cancel, "キーの設定を反映せずにダイアログを閉じます");
            this.bt_cancel.UseVisualStyleBackColor = true;
            this.bt_cancel.Click += new System.EventHandler(this.bt_cancel_Click);
            // 
            // KeySetForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(424, 94);
            this.Controls.Add(this.bt_cancel);
            this.Controls.Add(this.bt_ok);
            this.Controls.Add(this.com_keys);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "KeySetForm";
            this.Text = "スクリーンショットキーの設定";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox cb_shift;
        private System.Windows.Forms.CheckBox cb_win;
        private System.Windows.Forms.CheckBox cb_alt;
        private System.Windows.Forms.CheckBox cb_ctrl;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox com_keys;
        private System.Windows.Forms.Button bt_ok;
        private System.Windows.Forms.Button bt_cancel;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
