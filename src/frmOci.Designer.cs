namespace CloudPilotStation
{
    partial class frmOci
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TextBox txtConfigFilePath;
        private System.Windows.Forms.Label lblConfigFilePath;
        private System.Windows.Forms.Label lblProfile;
        private System.Windows.Forms.Label lblCompartmentID;
        private System.Windows.Forms.TextBox txtCompartmentID;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RichTextBox txtMemo;
        private System.Windows.Forms.ComboBox cbProfile;
        private System.Windows.Forms.Label lblCloudService;
        private TabControl tcSetting;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private Label lblRegion;
        private TextBox txtRegion;
        private Label lblRegionComment;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            txtConfigFilePath = new TextBox();
            lblConfigFilePath = new Label();
            lblProfile = new Label();
            lblCompartmentID = new Label();
            txtCompartmentID = new TextBox();
            btnOK = new Button();
            btnCancel = new Button();
            label1 = new Label();
            txtMemo = new RichTextBox();
            cbProfile = new ComboBox();
            lblCloudService = new Label();
            lblRegion = new Label();
            txtRegion = new TextBox();
            lblRegionComment = new Label();
            SuspendLayout();
            // 
            // txtConfigFilePath
            // 
            txtConfigFilePath.Location = new Point(267, 41);
            txtConfigFilePath.Name = "txtConfigFilePath";
            txtConfigFilePath.Size = new Size(401, 30);
            txtConfigFilePath.TabIndex = 0;
            txtConfigFilePath.Text = "~/.oci/config";
            txtConfigFilePath.Validated += txtConfigFilePath_Validated;
            // 
            // lblConfigFilePath
            // 
            lblConfigFilePath.AutoSize = true;
            lblConfigFilePath.Location = new Point(62, 45);
            lblConfigFilePath.Name = "lblConfigFilePath";
            lblConfigFilePath.Size = new Size(130, 23);
            lblConfigFilePath.TabIndex = 2;
            lblConfigFilePath.Text = "Config File Path";
            // 
            // lblProfile
            // 
            lblProfile.AutoSize = true;
            lblProfile.Location = new Point(62, 102);
            lblProfile.Name = "lblProfile";
            lblProfile.Size = new Size(58, 23);
            lblProfile.TabIndex = 3;
            lblProfile.Text = "Profile";
            // 
            // lblCompartmentID
            // 
            lblCompartmentID.AutoSize = true;
            lblCompartmentID.Location = new Point(62, 217);
            lblCompartmentID.Name = "lblCompartmentID";
            lblCompartmentID.Size = new Size(139, 23);
            lblCompartmentID.TabIndex = 5;
            lblCompartmentID.Text = "Compartment ID";
            // 
            // txtCompartmentID
            // 
            txtCompartmentID.Location = new Point(267, 214);
            txtCompartmentID.Name = "txtCompartmentID";
            txtCompartmentID.Size = new Size(883, 30);
            txtCompartmentID.TabIndex = 3;
            // 
            // btnOK
            // 
            btnOK.Location = new Point(251, 728);
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(210, 60);
            btnOK.TabIndex = 5;
            btnOK.Text = "Save";
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += btnOK_Click;
            // 
            // btnCancel
            // 
            btnCancel.Location = new Point(960, 728);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(210, 60);
            btnCancel.TabIndex = 6;
            btnCancel.Text = "Cancel";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += btnCancel_Click;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(62, 300);
            label1.Name = "label1";
            label1.Size = new Size(59, 23);
            label1.TabIndex = 8;
            label1.Text = "Memo";
            // 
            // txtMemo
            // 
            txtMemo.Location = new Point(267, 300);
            txtMemo.Name = "txtMemo";
            txtMemo.Size = new Size(883, 309);
            txtMemo.TabIndex = 4;
            txtMemo.Text = "";
            // 
            // cbProfile
            // 
            cbProfile.DropDownStyle = ComboBoxStyle.DropDownList;
            cbProfile.FormattingEnabled = true;
            cbProfile.Location = new Point(267, 98);
            cbProfile.Name = "cbProfile";
            cbProfile.Size = new Size(401, 31);
            cbProfile.TabIndex = 1;
            // 
            // lblCloudService
            // 
            lblCloudService.BorderStyle = BorderStyle.Fixed3D;
            lblCloudService.Font = new Font("Verdana", 22.2F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblCloudService.ForeColor = SystemColors.ControlDarkDark;
            lblCloudService.Location = new Point(1176, 13);
            lblCloudService.Name = "lblCloudService";
            lblCloudService.Size = new Size(141, 66);
            lblCloudService.TabIndex = 11;
            lblCloudService.Text = "OCI";
            lblCloudService.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblRegion
            // 
            lblRegion.AutoSize = true;
            lblRegion.Location = new Point(62, 160);
            lblRegion.Name = "lblRegion";
            lblRegion.Size = new Size(63, 23);
            lblRegion.TabIndex = 13;
            lblRegion.Text = "Region";
            // 
            // txtRegion
            // 
            txtRegion.Location = new Point(267, 156);
            txtRegion.Name = "txtRegion";
            txtRegion.Size = new Size(401, 30);
            txtRegion.TabIndex = 2;
            // 
            // lblRegionComment
            // 
            lblRegionComment.AutoSize = true;
            lblRegionComment.ForeColor = SystemColors.ControlDarkDark;
            lblRegionComment.Location = new Point(688, 160);
            lblRegionComment.Name = "lblRegionComment";
            lblRegionComment.Size = new Size(462, 23);
            lblRegionComment.TabIndex = 14;
            lblRegionComment.Text = "Optional. Overrides the Region in the config file if specified.";
            // 
            // frmOci
            // 
            AutoScaleDimensions = new SizeF(9F, 23F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(1420, 866);
            Controls.Add(lblRegionComment);
            Controls.Add(lblRegion);
            Controls.Add(txtRegion);
            Controls.Add(lblCloudService);
            Controls.Add(txtMemo);
            Controls.Add(btnCancel);
            Controls.Add(txtConfigFilePath);
            Controls.Add(btnOK);
            Controls.Add(cbProfile);
            Controls.Add(lblConfigFilePath);
            Controls.Add(lblCompartmentID);
            Controls.Add(lblProfile);
            Controls.Add(txtCompartmentID);
            Controls.Add(label1);
            Font = new Font("Yu Gothic UI", 10.2F, FontStyle.Regular, GraphicsUnit.Point, 128);
            FormBorderStyle = FormBorderStyle.Fixed3D;
            MaximizeBox = false;
            Name = "frmOci";
            StartPosition = FormStartPosition.CenterParent;
            Text = "OCI Setting";
            FormClosing += frmOci_FormClosing;
            Load += frmOci_Load;
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
