namespace CloudPilotStation
{
    partial class frmMain
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            menuStrip1 = new MenuStrip();
            mnuFile = new ToolStripMenuItem();
            mnuExit = new ToolStripMenuItem();
            mnuSettings = new ToolStripMenuItem();
            mnuGeneralSettings = new ToolStripMenuItem();
            mnuOciConfiguration = new ToolStripMenuItem();
            mnuAwsConfiguration = new ToolStripMenuItem();
            tcMain = new TabControl();
            tabWelcome = new TabPage();
            lblWelcome = new Label();
            tabAws = new TabPage();
            dgvAws = new DataGridView();
            colAwsName = new DataGridViewTextBoxColumn();
            colAwsType = new DataGridViewTextBoxColumn();
            colAwsState = new DataGridViewTextBoxColumn();
            colAwsPrivateIp = new DataGridViewTextBoxColumn();
            colAwsPublicIp = new DataGridViewTextBoxColumn();
            colAwsEndpoint = new DataGridViewTextBoxColumn();
            colAwsEngine = new DataGridViewTextBoxColumn();
            colAwsClass = new DataGridViewTextBoxColumn();
            colAwsId = new DataGridViewTextBoxColumn();
            pnlAwsTop = new Panel();
            btnAwsRefresh = new Button();
            lblAwsAction = new Label();
            cbAwsAction = new ComboBox();
            btnAwsRun = new Button();
            lblAwsMessage = new Label();
            tabOci = new TabPage();
            dgvOci = new DataGridView();
            colOciName = new DataGridViewTextBoxColumn();
            colOciType = new DataGridViewTextBoxColumn();
            colOciState = new DataGridViewTextBoxColumn();
            colOciPrivateIp = new DataGridViewTextBoxColumn();
            colOciPublicIp = new DataGridViewTextBoxColumn();
            colOciId = new DataGridViewTextBoxColumn();
            pnlOciTop = new Panel();
            btnOciRefresh = new Button();
            lblOciAction = new Label();
            cbOciAction = new ComboBox();
            btnOciRun = new Button();
            lblOciMessage = new Label();
            tmrRefresh = new System.Windows.Forms.Timer(components);
            menuStrip1.SuspendLayout();
            tcMain.SuspendLayout();
            tabWelcome.SuspendLayout();
            tabAws.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dgvAws).BeginInit();
            pnlAwsTop.SuspendLayout();
            tabOci.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dgvOci).BeginInit();
            pnlOciTop.SuspendLayout();
            SuspendLayout();
            // 
            // menuStrip1
            // 
            menuStrip1.ImageScalingSize = new Size(20, 20);
            menuStrip1.Items.AddRange(new ToolStripItem[] { mnuFile, mnuSettings });
            menuStrip1.Location = new Point(0, 0);
            menuStrip1.Name = "menuStrip1";
            menuStrip1.Size = new Size(1424, 28);
            menuStrip1.TabIndex = 0;
            menuStrip1.Text = "menuStrip1";
            // 
            // mnuFile
            // 
            mnuFile.DropDownItems.AddRange(new ToolStripItem[] { mnuExit });
            mnuFile.Name = "mnuFile";
            mnuFile.Size = new Size(224, 26);
            mnuFile.Text = "&File";
            // 
            // mnuExit
            // 
            mnuExit.Name = "mnuExit";
            mnuExit.Size = new Size(224, 26);
            mnuExit.Text = "E&xit";
            mnuExit.Click += mnuExit_Click;
            // 
            // mnuSettings
            // 
            mnuSettings.DropDownItems.AddRange(new ToolStripItem[] { mnuGeneralSettings, mnuOciConfiguration, mnuAwsConfiguration });
            mnuSettings.Name = "mnuSettings";
            mnuSettings.Size = new Size(224, 26);
            mnuSettings.Text = "&Settings";
            // 
            // mnuGeneralSettings
            // 
            mnuGeneralSettings.Name = "mnuGeneralSettings";
            mnuGeneralSettings.Size = new Size(224, 26);
            mnuGeneralSettings.Text = "&General Settings";
            mnuGeneralSettings.Click += mnuGeneralSettings_Click;
            // 
            // mnuOciConfiguration
            // 
            mnuOciConfiguration.Name = "mnuOciConfiguration";
            mnuOciConfiguration.Size = new Size(224, 26);
            mnuOciConfiguration.Text = "&OCI Configuration";
            mnuOciConfiguration.Click += mnuOciConfiguration_Click;
            // 
            // mnuAwsConfiguration
            // 
            mnuAwsConfiguration.Name = "mnuAwsConfiguration";
            mnuAwsConfiguration.Size = new Size(224, 26);
            mnuAwsConfiguration.Text = "&AWS Configuration";
            mnuAwsConfiguration.Click += mnuAwsConfiguration_Click;
            // 
            // tcMain
            // 
            tcMain.Controls.Add(tabWelcome);
            tcMain.Controls.Add(tabAws);
            tcMain.Controls.Add(tabOci);
            tcMain.Dock = DockStyle.Fill;
            tcMain.Location = new Point(0, 28);
            tcMain.Name = "tcMain";
            tcMain.SelectedIndex = 0;
            tcMain.Size = new Size(1424, 842);
            tcMain.TabIndex = 1;
            // 
            // tabWelcome
            // 
            tabWelcome.Controls.Add(lblWelcome);
            tabWelcome.Location = new Point(4, 32);
            tabWelcome.Name = "tabWelcome";
            tabWelcome.Size = new Size(1416, 806);
            tabWelcome.TabIndex = 0;
            tabWelcome.Text = "Welcome";
            tabWelcome.UseVisualStyleBackColor = true;
            // 
            // lblWelcome
            // 
            lblWelcome.Dock = DockStyle.Fill;
            lblWelcome.Font = new Font("Verdana", 28.2F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblWelcome.ForeColor = SystemColors.ControlDarkDark;
            lblWelcome.Location = new Point(0, 0);
            lblWelcome.Name = "lblWelcome";
            lblWelcome.Size = new Size(1416, 806);
            lblWelcome.TabIndex = 0;
            lblWelcome.Text = "Cloud Pilot Station";
            lblWelcome.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // tabAws
            // 
            tabAws.Controls.Add(dgvAws);
            tabAws.Controls.Add(pnlAwsTop);
            tabAws.Location = new Point(4, 32);
            tabAws.Name = "tabAws";
            tabAws.Size = new Size(1416, 806);
            tabAws.TabIndex = 1;
            tabAws.Text = "AWS Board";
            tabAws.UseVisualStyleBackColor = true;
            // 
            // dgvAws
            // 
            dgvAws.AllowUserToAddRows = false;
            dgvAws.AllowUserToDeleteRows = false;
            dgvAws.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvAws.Columns.AddRange(new DataGridViewColumn[] { colAwsName, colAwsType, colAwsState, colAwsPrivateIp, colAwsPublicIp, colAwsEndpoint, colAwsEngine, colAwsClass, colAwsId });
            dgvAws.Dock = DockStyle.Fill;
            dgvAws.Location = new Point(0, 64);
            dgvAws.MultiSelect = false;
            dgvAws.Name = "dgvAws";
            dgvAws.ReadOnly = true;
            dgvAws.RowHeadersWidth = 51;
            dgvAws.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvAws.Size = new Size(1416, 742);
            dgvAws.TabIndex = 1;
            // 
            // colAwsName
            // 
            colAwsName.HeaderText = "Name";
            colAwsName.Name = "colAwsName";
            colAwsName.Width = 200;
            // 
            // colAwsType
            // 
            colAwsType.HeaderText = "Type";
            colAwsType.Name = "colAwsType";
            colAwsType.Width = 110;
            // 
            // colAwsState
            // 
            colAwsState.HeaderText = "State";
            colAwsState.Name = "colAwsState";
            colAwsState.Width = 110;
            // 
            // colAwsPrivateIp
            // 
            colAwsPrivateIp.HeaderText = "Private IP";
            colAwsPrivateIp.Name = "colAwsPrivateIp";
            colAwsPrivateIp.Width = 140;
            // 
            // colAwsPublicIp
            // 
            colAwsPublicIp.HeaderText = "Public IP";
            colAwsPublicIp.Name = "colAwsPublicIp";
            colAwsPublicIp.Width = 140;
            // 
            // colAwsEndpoint
            // 
            colAwsEndpoint.HeaderText = "Endpoint";
            colAwsEndpoint.Name = "colAwsEndpoint";
            colAwsEndpoint.Width = 260;
            // 
            // colAwsEngine
            // 
            colAwsEngine.HeaderText = "Engine";
            colAwsEngine.Name = "colAwsEngine";
            colAwsEngine.Width = 160;
            // 
            // colAwsClass
            // 
            colAwsClass.HeaderText = "Class";
            colAwsClass.Name = "colAwsClass";
            colAwsClass.Width = 130;
            // 
            // colAwsId
            // 
            colAwsId.HeaderText = "ID";
            colAwsId.Name = "colAwsId";
            colAwsId.Width = 220;
            // 
            // pnlAwsTop
            // 
            pnlAwsTop.Controls.Add(lblAwsMessage);
            pnlAwsTop.Controls.Add(btnAwsRun);
            pnlAwsTop.Controls.Add(cbAwsAction);
            pnlAwsTop.Controls.Add(lblAwsAction);
            pnlAwsTop.Controls.Add(btnAwsRefresh);
            pnlAwsTop.Dock = DockStyle.Top;
            pnlAwsTop.Location = new Point(0, 0);
            pnlAwsTop.Name = "pnlAwsTop";
            pnlAwsTop.Size = new Size(1416, 64);
            pnlAwsTop.TabIndex = 0;
            // 
            // btnAwsRefresh
            // 
            btnAwsRefresh.Location = new Point(12, 12);
            btnAwsRefresh.Name = "btnAwsRefresh";
            btnAwsRefresh.Size = new Size(130, 40);
            btnAwsRefresh.TabIndex = 0;
            btnAwsRefresh.Text = "Refresh";
            btnAwsRefresh.UseVisualStyleBackColor = true;
            btnAwsRefresh.Click += btnAwsRefresh_Click;
            // 
            // lblAwsAction
            // 
            lblAwsAction.AutoSize = true;
            lblAwsAction.Location = new Point(170, 20);
            lblAwsAction.Name = "lblAwsAction";
            lblAwsAction.Size = new Size(58, 23);
            lblAwsAction.TabIndex = 1;
            lblAwsAction.Text = "Action";
            // 
            // cbAwsAction
            // 
            cbAwsAction.DisplayMember = "Text";
            cbAwsAction.FormattingEnabled = true;
            cbAwsAction.Location = new Point(240, 16);
            cbAwsAction.Name = "cbAwsAction";
            cbAwsAction.Size = new Size(200, 31);
            cbAwsAction.TabIndex = 2;
            // 
            // btnAwsRun
            // 
            btnAwsRun.Location = new Point(456, 12);
            btnAwsRun.Name = "btnAwsRun";
            btnAwsRun.Size = new Size(130, 40);
            btnAwsRun.TabIndex = 3;
            btnAwsRun.Text = "Run";
            btnAwsRun.UseVisualStyleBackColor = true;
            btnAwsRun.Click += btnAwsRun_Click;
            // 
            // lblAwsMessage
            // 
            lblAwsMessage.AutoSize = true;
            lblAwsMessage.ForeColor = Color.Firebrick;
            lblAwsMessage.Location = new Point(610, 20);
            lblAwsMessage.Name = "lblAwsMessage";
            lblAwsMessage.Size = new Size(0, 23);
            lblAwsMessage.TabIndex = 4;
            // 
            // tabOci
            // 
            tabOci.Controls.Add(dgvOci);
            tabOci.Controls.Add(pnlOciTop);
            tabOci.Location = new Point(4, 32);
            tabOci.Name = "tabOci";
            tabOci.Size = new Size(1416, 806);
            tabOci.TabIndex = 2;
            tabOci.Text = "OCI Board";
            tabOci.UseVisualStyleBackColor = true;
            // 
            // dgvOci
            // 
            dgvOci.AllowUserToAddRows = false;
            dgvOci.AllowUserToDeleteRows = false;
            dgvOci.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvOci.Columns.AddRange(new DataGridViewColumn[] { colOciName, colOciType, colOciState, colOciPrivateIp, colOciPublicIp, colOciId });
            dgvOci.Dock = DockStyle.Fill;
            dgvOci.Location = new Point(0, 64);
            dgvOci.MultiSelect = false;
            dgvOci.Name = "dgvOci";
            dgvOci.ReadOnly = true;
            dgvOci.RowHeadersWidth = 51;
            dgvOci.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvOci.Size = new Size(1416, 742);
            dgvOci.TabIndex = 1;
            // 
            // colOciName
            // 
            colOciName.HeaderText = "Name";
            colOciName.Name = "colOciName";
            colOciName.Width = 220;
            // 
            // colOciType
            // 
            colOciType.HeaderText = "Type";
            colOciType.Name = "colOciType";
            colOciType.Width = 130;
            // 
            // colOciState
            // 
            colOciState.HeaderText = "State";
            colOciState.Name = "colOciState";
            colOciState.Width = 120;
            // 
            // colOciPrivateIp
            // 
            colOciPrivateIp.HeaderText = "Private IP";
            colOciPrivateIp.Name = "colOciPrivateIp";
            colOciPrivateIp.Width = 140;
            // 
            // colOciPublicIp
            // 
            colOciPublicIp.HeaderText = "Public IP";
            colOciPublicIp.Name = "colOciPublicIp";
            colOciPublicIp.Width = 140;
            // 
            // colOciId
            // 
            colOciId.HeaderText = "OCID";
            colOciId.Name = "colOciId";
            colOciId.Width = 480;
            // 
            // pnlOciTop
            // 
            pnlOciTop.Controls.Add(lblOciMessage);
            pnlOciTop.Controls.Add(btnOciRun);
            pnlOciTop.Controls.Add(cbOciAction);
            pnlOciTop.Controls.Add(lblOciAction);
            pnlOciTop.Controls.Add(btnOciRefresh);
            pnlOciTop.Dock = DockStyle.Top;
            pnlOciTop.Location = new Point(0, 0);
            pnlOciTop.Name = "pnlOciTop";
            pnlOciTop.Size = new Size(1416, 64);
            pnlOciTop.TabIndex = 0;
            // 
            // btnOciRefresh
            // 
            btnOciRefresh.Location = new Point(12, 12);
            btnOciRefresh.Name = "btnOciRefresh";
            btnOciRefresh.Size = new Size(130, 40);
            btnOciRefresh.TabIndex = 0;
            btnOciRefresh.Text = "Refresh";
            btnOciRefresh.UseVisualStyleBackColor = true;
            btnOciRefresh.Click += btnOciRefresh_Click;
            // 
            // lblOciAction
            // 
            lblOciAction.AutoSize = true;
            lblOciAction.Location = new Point(170, 20);
            lblOciAction.Name = "lblOciAction";
            lblOciAction.Size = new Size(58, 23);
            lblOciAction.TabIndex = 1;
            lblOciAction.Text = "Action";
            // 
            // cbOciAction
            // 
            cbOciAction.DisplayMember = "Text";
            cbOciAction.FormattingEnabled = true;
            cbOciAction.Location = new Point(240, 16);
            cbOciAction.Name = "cbOciAction";
            cbOciAction.Size = new Size(200, 31);
            cbOciAction.TabIndex = 2;
            // 
            // btnOciRun
            // 
            btnOciRun.Location = new Point(456, 12);
            btnOciRun.Name = "btnOciRun";
            btnOciRun.Size = new Size(130, 40);
            btnOciRun.TabIndex = 3;
            btnOciRun.Text = "Run";
            btnOciRun.UseVisualStyleBackColor = true;
            btnOciRun.Click += btnOciRun_Click;
            // 
            // lblOciMessage
            // 
            lblOciMessage.AutoSize = true;
            lblOciMessage.ForeColor = Color.Firebrick;
            lblOciMessage.Location = new Point(610, 20);
            lblOciMessage.Name = "lblOciMessage";
            lblOciMessage.Size = new Size(0, 23);
            lblOciMessage.TabIndex = 4;
            // 
            // tmrRefresh
            // 
            tmrRefresh.Tick += tmrRefresh_Tick;
            // 
            // frmMain
            // 
            AutoScaleDimensions = new SizeF(9F, 23F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(1424, 870);
            Controls.Add(tcMain);
            Controls.Add(menuStrip1);
            Font = new Font("Yu Gothic UI", 10.2F, FontStyle.Regular, GraphicsUnit.Point, 128);
            MainMenuStrip = menuStrip1;
            Name = "frmMain";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "frmMain";
            Load += frmMain_Load;
            Shown += frmMain_Shown;
            menuStrip1.ResumeLayout(false);
            menuStrip1.PerformLayout();
            tcMain.ResumeLayout(false);
            tabWelcome.ResumeLayout(false);
            tabAws.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)dgvAws).EndInit();
            pnlAwsTop.ResumeLayout(false);
            pnlAwsTop.PerformLayout();
            tabOci.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)dgvOci).EndInit();
            pnlOciTop.ResumeLayout(false);
            pnlOciTop.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private MenuStrip menuStrip1;
        private ToolStripMenuItem mnuFile;
        private ToolStripMenuItem mnuExit;
        private ToolStripMenuItem mnuSettings;
        private ToolStripMenuItem mnuGeneralSettings;
        private ToolStripMenuItem mnuOciConfiguration;
        private ToolStripMenuItem mnuAwsConfiguration;
        private TabControl tcMain;
        private TabPage tabWelcome;
        private Label lblWelcome;
        private TabPage tabAws;
        private DataGridView dgvAws;
        private DataGridViewTextBoxColumn colAwsName;
        private DataGridViewTextBoxColumn colAwsType;
        private DataGridViewTextBoxColumn colAwsState;
        private DataGridViewTextBoxColumn colAwsPrivateIp;
        private DataGridViewTextBoxColumn colAwsPublicIp;
        private DataGridViewTextBoxColumn colAwsEndpoint;
        private DataGridViewTextBoxColumn colAwsEngine;
        private DataGridViewTextBoxColumn colAwsClass;
        private DataGridViewTextBoxColumn colAwsId;
        private Panel pnlAwsTop;
        private Button btnAwsRefresh;
        private Label lblAwsAction;
        private ComboBox cbAwsAction;
        private Button btnAwsRun;
        private Label lblAwsMessage;
        private TabPage tabOci;
        private DataGridView dgvOci;
        private DataGridViewTextBoxColumn colOciName;
        private DataGridViewTextBoxColumn colOciType;
        private DataGridViewTextBoxColumn colOciState;
        private DataGridViewTextBoxColumn colOciPrivateIp;
        private DataGridViewTextBoxColumn colOciPublicIp;
        private DataGridViewTextBoxColumn colOciId;
        private Panel pnlOciTop;
        private Button btnOciRefresh;
        private Label lblOciAction;
        private ComboBox cbOciAction;
        private Button btnOciRun;
        private Label lblOciMessage;
        private System.Windows.Forms.Timer tmrRefresh;
    }
}
