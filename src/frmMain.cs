/*
 * Main window whose AWS and OCI boards list instances and run start, stop and similar actions on
 * the selected one. On load, ApplyUserPrefs chooses the pages, starts the refresh timer and fills
 * the shown boards. Each board load builds a fresh helper from the saved settings and fills the
 * grid, keeping the current row. Run reads that row's Tag, turns the combo text into an action
 * word, asks for confirmation, picks the call by ServiceType and reloads the board on success. The
 * settings dialogs reapply preferences or reload a board when closed with OK.
 */
using CloudPilotStation.Settings;
using CloudPilotStation.Utils;

namespace CloudPilotStation
{
    public partial class frmMain : Form
    {
        public frmMain()
        {
            InitializeComponent();
            // Runs after InitializeComponent so the title it sets replaces the designer's
            // "frmMain".
            CpsUtils.SetDefaultForm(this);

            // The words each board's Try…Action methods take; a typed word is handed on as typed.
            cbAwsAction.Items.AddRange(new object[]
            {
                new ComboItem<string> { Text = "Start", Value = "start" },
                new ComboItem<string> { Text = "Stop", Value = "stop" },
                new ComboItem<string> { Text = "Reboot", Value = "reboot" },
                new ComboItem<string> { Text = "Terminate / Delete", Value = "terminate" },
            });
            cbOciAction.Items.AddRange(new object[]
            {
                new ComboItem<string> { Text = "Start", Value = "start" },
                new ComboItem<string> { Text = "Stop", Value = "stop" },
                new ComboItem<string> { Text = "Soft Stop", Value = "softstop" },
                new ComboItem<string> { Text = "Restart", Value = "restart" },
                new ComboItem<string> { Text = "Reset", Value = "reset" },
                new ComboItem<string> { Text = "Terminate", Value = "terminate" },
            });
        }

        private void frmMain_Load(object sender, EventArgs e)
        {
            lblWelcome.Text = AppGlobals.SystemName;
            ApplyUserPrefs();
        }

        private void frmMain_Shown(object sender, EventArgs e)
        {
            // The splash stays up while the boards load, and goes once this window is up.
            AppGlobals.splashScreen?.Close();
            AppGlobals.splashScreen = null;
        }

        /// <summary>
        /// Shows the pages the preferences ask for, sets the refresh interval and reloads the
        /// shown boards.
        /// </summary>
        private void ApplyUserPrefs()
        {
            // With no saved file the defaults apply: every page shown and a 10-second interval.
            var userPrefs = UserPrefs.Load() ?? new UserPrefs();

            // Under Mono, removing the page that holds the focus moves it to the TabControl while
            // its selected index is stale; the focus leaves the pages first.
            ActiveControl = tcMain;
            // Pages are rebuilt from scratch, always in the order Welcome, AWS, OCI.
            tcMain.TabPages.Clear();
            // The fallback is false, so a missing or unreadable value such as "yes" hides the
            // page.
            if (BaseSetting.StringToBool(userPrefs.ShowWelcome, false)) tcMain.TabPages.Add(tabWelcome);
            if (BaseSetting.StringToBool(userPrefs.ShowAws, false)) tcMain.TabPages.Add(tabAws);
            if (BaseSetting.StringToBool(userPrefs.ShowOci, false)) tcMain.TabPages.Add(tabOci);

            // RefreshInterval is in seconds and Interval in milliseconds: the default 10 gives
            // 10000.
            tmrRefresh.Interval = userPrefs.RefreshInterval * 1000;
            tmrRefresh.Start();
            RefreshShownBoards();
        }

        private void RefreshShownBoards()
        {
            // Membership in TabPages decides, not the selected page, so a shown but unselected
            // board is reloaded too.
            if (tcMain.TabPages.Contains(tabAws)) LoadAwsBoard();
            if (tcMain.TabPages.Contains(tabOci)) LoadOciBoard();
        }

        private void LoadAwsBoard()
        {
            // The current row's ID is read before Rows.Clear removes it, so the same instance can
            // be made current again after the reload.
            string selectedId = (dgvAws.CurrentRow?.Tag as AWSInstance)?.InstanceId;
            dgvAws.Rows.Clear();
            // A new helper per load picks up settings saved since the last load; with no saved
            // file the default AwsSetting values are used.
            var awsUtils = new AwsUtils(AwsSetting.Load() ?? new AwsSetting());
            lblAwsMessage.Text = awsUtils.ErrorMessage;
            if (!awsUtils.IsReady) return;

            try
            {
                // EC2 rows come first, then RDS instances, then RDS clusters.
                foreach (var i in awsUtils.GetEc2InstanceList().Concat(awsUtils.GetRdsInstanceList()).Concat(awsUtils.GetRdsClusterList()))
                {
                    // The cells after the state flags follow the grid's column order: name, type,
                    // state, private IP, public IP, endpoint, engine, class, ID.
                    AddRow(dgvAws, i, i.InstanceId == selectedId, AwsUtils.IsRunning(i.LifecycleState), AwsUtils.IsStopped(i.LifecycleState),
                        i.DisplayName, i.ServiceType, i.LifecycleState, i.PrivateIp, i.PublicIp, i.DnsEndpoint, i.Engine, i.InstanceClass, i.InstanceId);
                }
            }
            catch (Exception ex)
            {
                // A failure partway keeps the rows already added and replaces the helper's message
                // with the exception's.
                lblAwsMessage.Text = ex.Message;
            }
        }

        private void LoadOciBoard()
        {
            string selectedId = (dgvOci.CurrentRow?.Tag as OCIInstance)?.InstanceOCID;
            dgvOci.Rows.Clear();
            var ociUtils = new OciUtils(OciSetting.Load() ?? new OciSetting());
            lblOciMessage.Text = ociUtils.ErrorMessage;
            if (!ociUtils.IsReady) return;

            try
            {
                // Compute instances, then Base Database nodes, then Autonomous Databases; the six
                // cells match the OCI columns, ending with the OCID.
                foreach (var i in ociUtils.GetOciComputeList().Concat(ociUtils.GetBaseDatabaseNodeList()).Concat(ociUtils.GetAutonomousList()))
                {
                    AddRow(dgvOci, i, i.InstanceOCID == selectedId, OciUtils.IsRunning(i.LifecycleState), OciUtils.IsStopped(i.LifecycleState),
                        i.DisplayName, i.ServiceType, i.LifecycleState, i.PrivateIp, i.PublicIp, i.InstanceOCID);
                }
            }
            catch (Exception ex)
            {
                lblOciMessage.Text = ex.Message;
            }
        }

        /// <summary>
        /// Adds one listing row, coloured as running, stopped or in between, and makes it current
        /// when it was current before the reload.
        /// </summary>
        private static void AddRow(DataGridView grid, object item, bool wasCurrent, bool isRunning, bool isStopped, params object[] cells)
        {
            // Rows.Add returns the new row's index; Tag keeps the listing object that the Run
            // buttons read back.
            DataGridViewRow row = grid.Rows[grid.Rows.Add(cells)];
            row.Tag = item;
            // Running is tested first; a state that is neither running nor stopped gets yellow.
            row.DefaultCellStyle.BackColor = isRunning ? Color.PaleGreen : isStopped ? Color.LightGray : Color.LightGoldenrodYellow;
            if (wasCurrent) grid.CurrentCell = row.Cells[0];
        }

        /// <summary>
        /// The chosen item's word, or the text as typed.
        /// </summary>
        private static string GetAction(ComboBox combo)
        {
            // Matching is on display text and case-sensitive: choosing or typing "Soft Stop" gives
            // "softstop", while typing "softstop" passes that text unchanged.
            return combo.Items.OfType<ComboItem<string>>().FirstOrDefault(item => item.Text == combo.Text)?.Value ?? combo.Text;
        }

        private bool ConfirmAction(string action, string displayName, string id)
        {
            // Button2 is No, so pressing Enter declines.
            return MessageBox.Show($"Run '{action}' on {displayName} ({id})?", AppGlobals.SystemName,
                MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes;
        }

        private void ShowActionResult(bool done, string errorMessage, Action reload)
        {
            // On failure the board is left as it was and only the message box appears.
            if (done)
            {
                reload();
            }
            else
            {
                MessageBox.Show(errorMessage, AppGlobals.SystemName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnAwsRun_Click(object sender, EventArgs e)
        {
            // Does nothing when no row is current or the row's Tag is not an AWSInstance.
            if (!(dgvAws.CurrentRow?.Tag is AWSInstance instance)) return;
            string action = GetAction(cbAwsAction);
            if (!ConfirmAction(action, instance.DisplayName, instance.InstanceId)) return;

            // Settings are loaded again, so the action uses what is saved now, not what the board
            // was built with.
            var awsUtils = new AwsUtils(AwsSetting.Load() ?? new AwsSetting());
            string errorMessage = string.Empty;
            // Any type other than Ec2 or Rds, which leaves RdsCluster, takes the cluster call;
            // errorMessage is filled through ref by that call.
            bool done = instance.ServiceType switch
            {
                CommonEnums.AwsInstanceType.Ec2 => awsUtils.TryEc2InstanceAction(instance.InstanceId, action, ref errorMessage),
                CommonEnums.AwsInstanceType.Rds => awsUtils.TryRdsInstanceAction(instance.InstanceId, action, ref errorMessage),
                _ => awsUtils.TryRdsClusterAction(instance.InstanceId, action, ref errorMessage),
            };
            ShowActionResult(done, errorMessage, LoadAwsBoard);
        }

        private void btnOciRun_Click(object sender, EventArgs e)
        {
            if (!(dgvOci.CurrentRow?.Tag is OCIInstance instance)) return;
            string action = GetAction(cbOciAction);
            if (!ConfirmAction(action, instance.DisplayName, instance.InstanceOCID)) return;

            var ociUtils = new OciUtils(OciSetting.Load() ?? new OciSetting());
            string errorMessage = string.Empty;
            // Autonomous, the only type not named, takes the default arm.
            bool done = instance.ServiceType switch
            {
                CommonEnums.OciInstanceType.Compute => ociUtils.TryInstanceAction(instance.InstanceOCID, action, ref errorMessage),
                CommonEnums.OciInstanceType.BaseDatabase => ociUtils.TryBaseDatabaseAction(instance.InstanceOCID, action, ref errorMessage),
                _ => ociUtils.TryAutonomousAction(instance.InstanceOCID, action, ref errorMessage),
            };
            ShowActionResult(done, errorMessage, LoadOciBoard);
        }

        private void btnAwsRefresh_Click(object sender, EventArgs e)
        {
            LoadAwsBoard();
        }

        private void btnOciRefresh_Click(object sender, EventArgs e)
        {
            LoadOciBoard();
        }

        private void tmrRefresh_Tick(object sender, EventArgs e)
        {
            RefreshShownBoards();
        }

        private void mnuGeneralSettings_Click(object sender, EventArgs e)
        {
            using (var form = new frmGeneralSettings())
            {
                // Preferences are re-read and applied only when the dialog closes with OK.
                if (form.ShowDialog(this) == DialogResult.OK) ApplyUserPrefs();
            }
        }

        private void mnuOciConfiguration_Click(object sender, EventArgs e)
        {
            // The OCI board is reloaded on OK even when its page is hidden.
            if (ShowCloudDialog(CommonEnums.EnumCloudService.OCI)) LoadOciBoard();
        }

        private void mnuAwsConfiguration_Click(object sender, EventArgs e)
        {
            if (ShowCloudDialog(CommonEnums.EnumCloudService.AWS)) LoadAwsBoard();
        }

        private bool ShowCloudDialog(CommonEnums.EnumCloudService cloudService)
        {
            // Both clouds use the same dialog, told which one through CloudService before it is
            // shown.
            using (var form = new frmOci { CloudService = cloudService })
            {
                return form.ShowDialog(this) == DialogResult.OK;
            }
        }

        private void mnuExit_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
