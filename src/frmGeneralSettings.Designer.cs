namespace CloudPilotStation
{
    partial class frmGeneralSettings
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            gbPageVisibility = new GroupBox();
            chkOCI = new CheckBox();
            chkAWS = new CheckBox();
            chkWelcome = new CheckBox();
            btnCancel = new Button();
            btnOK = new Button();
            gbApplicationSettings = new GroupBox();
            label1 = new Label();
            numRefreshInterval = new NumericUpDown();
            gbPageVisibility.SuspendLayout();
            gbApplicationSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)numRefreshInterval).BeginInit();
            SuspendLayout();
            // 
            // gbPageVisibility
            // 
            gbPageVisibility.Controls.Add(chkOCI);
            gbPageVisibility.Controls.Add(chkAWS);
            gbPageVisibility.Controls.Add(chkWelcome);
            gbPageVisibility.Location = new Point(352, 129);
            gbPageVisibility.Name = "gbPageVisibility";
            gbPageVisibility.Size = new Size(690, 252);
            gbPageVisibility.TabIndex = 0;
            gbPageVisibility.TabStop = false;
            gbPageVisibility.Text = " Page Visibility";
            // 
            // chkOCI
            // 
            chkOCI.AutoSize = true;
            chkOCI.Checked = true;
            chkOCI.CheckState = CheckState.Checked;
            chkOCI.Location = new Point(146, 171);
            chkOCI.Name = "chkOCI";
            chkOCI.Size = new Size(157, 27);
            chkOCI.TabIndex = 2;
            chkOCI.Text = "Show OCI Board";
            chkOCI.UseVisualStyleBackColor = true;
            // 
            // chkAWS
            // 
            chkAWS.AutoSize = true;
            chkAWS.Checked = true;
            chkAWS.CheckState = CheckState.Checked;
            chkAWS.Location = new Point(146, 114);
            chkAWS.Name = "chkAWS";
            chkAWS.Size = new Size(163, 27);
            chkAWS.TabIndex = 1;
            chkAWS.Text = "Show AWS Board";
            chkAWS.UseVisualStyleBackColor = true;
            // 
            // chkWelcome
            // 
            chkWelcome.AutoSize = true;
            chkWelcome.Checked = true;
            chkWelcome.CheckState = CheckState.Checked;
            chkWelcome.Location = new Point(146, 60);
            chkWelcome.Name = "chkWelcome";
            chkWelcome.Size = new Size(196, 27);
            chkWelcome.TabIndex = 0;
            chkWelcome.Text = "Show Welcome Page ";
            chkWelcome.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            btnCancel.Location = new Point(946, 724);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(210, 60);
            btnCancel.TabIndex = 8;
            btnCancel.Text = "Cancel";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += btnCancel_Click;
            // 
            // btnOK
            // 
            btnOK.Location = new Point(237, 724);
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(210, 60);
            btnOK.TabIndex = 7;
            btnOK.Text = "Save";
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += btnOK_Click;
            // 
            // gbApplicationSettings
            // 
            gbApplicationSettings.Controls.Add(label1);
            gbApplicationSettings.Controls.Add(numRefreshInterval);
            gbApplicationSettings.Location = new Point(352, 427);
            gbApplicationSettings.Name = "gbApplicationSettings";
            gbApplicationSettings.Size = new Size(690, 168);
            gbApplicationSettings.TabIndex = 3;
            gbApplicationSettings.TabStop = false;
            gbApplicationSettings.Text = "Application Settings";
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(138, 97);
            label1.Name = "label1";
            label1.Size = new Size(218, 23);
            label1.TabIndex = 1;
            label1.Text = "Auto Refresh Interval (sec) :";
            // 
            // numRefreshInterval
            // 
            numRefreshInterval.Increment = new decimal(new int[] { 10, 0, 0, 0 });
            numRefreshInterval.Location = new Point(378, 97);
            numRefreshInterval.Maximum = new decimal(new int[] { 3000, 0, 0, 0 });
            numRefreshInterval.Minimum = new decimal(new int[] { 10, 0, 0, 0 });
            numRefreshInterval.Name = "numRefreshInterval";
            numRefreshInterval.Size = new Size(112, 30);
            numRefreshInterval.TabIndex = 0;
            numRefreshInterval.Value = new decimal(new int[] { 10, 0, 0, 0 });
            // 
            // frmGeneralSettings
            // 
            AutoScaleDimensions = new SizeF(9F, 23F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(1424, 870);
            Controls.Add(gbApplicationSettings);
            Controls.Add(btnCancel);
            Controls.Add(btnOK);
            Controls.Add(gbPageVisibility);
            Font = new Font("Yu Gothic UI", 10.2F, FontStyle.Regular, GraphicsUnit.Point, 128);
            FormBorderStyle = FormBorderStyle.Fixed3D;
            MaximizeBox = false;
            MinimumSize = new Size(1442, 917);
            Name = "frmGeneralSettings";
            StartPosition = FormStartPosition.CenterParent;
            Text = "frmGeneralSettings";
            FormClosing += frmGeneralSettings_FormClosing;
            Load += frmGeneralSettings_Load;
            gbPageVisibility.ResumeLayout(false);
            gbPageVisibility.PerformLayout();
            gbApplicationSettings.ResumeLayout(false);
            gbApplicationSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)numRefreshInterval).EndInit();
            ResumeLayout(false);
        }

        #endregion

        private GroupBox gbPageVisibility;
        private CheckBox chkWelcome;
        private CheckBox chkOCI;
        private CheckBox chkAWS;
        private Button btnCancel;
        private Button btnOK;
        private GroupBox gbApplicationSettings;
        private Label label1;
        private NumericUpDown numRefreshInterval;
    }
}
