/*
 * Opens the main form with saved settings and checks what its AWS and OCI boards show, what it
 * reports when a board cannot load, and that saving the general settings from the menu rebuilds
 * the tabs without closing the form. Each test starts from no saved settings and a fresh copy of
 * the tenancy file, and reaches the form through its named controls.
 */
using CloudPilotStation.Settings;
using static CloudPilotStation.Tests.TestEnvironment;

namespace CloudPilotStation.Tests
{
    [Collection(CloudCollection.Name)]
    public class MainWindowTests
    {
        private readonly TestEnvironment _env;

        public MainWindowTests(TestEnvironment env)
        {
            _env = env;
            // xUnit builds a new instance for each test, so both resets run before every test.
            _env.ResetSettings();
            _env.ResetTenancy();
        }

        [Fact]
        public void BoardsListBothClouds()
        {
            string instanceId = _env.Aws("ec2 run-instances --image-id ami-12c6146b --count 1 --query Instances[0].InstanceId");
            // Both settings are saved before the form is built, so the form can read them when it
            // loads.
            new AwsSetting { ConfigFilePath = _env.AwsCredentialsPath }.SaveSetting();
            new OciSetting { ConfigFilePath = _env.OciConfigPath, CompartmentID = Compartment }.SaveSetting();

            using (var form = new frmMain())
            {
                form.Show();
                var aws = Control<DataGridView>(form, "dgvAws").Rows.Cast<DataGridViewRow>();
                var oci = Control<DataGridView>(form, "dgvOci").Rows.Cast<DataGridViewRow>();

                // An empty message shows the AWS side loaded without an error.
                Assert.Equal("", Control<Label>(form, "lblAwsMessage").Text);
                Assert.Contains(aws, r => (string)r.Cells["colAwsId"].Value == instanceId);
                // The OCI grid lists compute instances, then DB nodes, then autonomous databases,
                // in exactly this order.
                Assert.Equal(new[] { "web", "batch", "old", "node1", "node2", "sales", "HR" }, oci.Select(r => (string)r.Cells["colOciName"].Value));
            }
        }

        [Fact]
        public void BoardShowsWhyItIsNotReady()
        {
            new AwsSetting { ConfigFilePath = _env.AwsCredentialsPath + ".missing" }.SaveSetting();
            // With ShowOci off the OCI tab is left out, so only Welcome and the AWS board remain.
            new UserPrefs { ShowOci = "False" }.SaveSetting();

            using (var form = new frmMain())
            {
                form.Show();
                Assert.StartsWith("AWS credentials file was not found", Control<Label>(form, "lblAwsMessage").Text);
                Assert.Empty(Control<DataGridView>(form, "dgvAws").Rows);
                Assert.Equal(new[] { "Welcome", "AWS Board" }, Control<TabControl>(form, "tcMain").TabPages.Cast<TabPage>().Select(p => p.Text));
            }
        }

        [Fact]
        public void GeneralSettingsSavedWhileABoardGridHasTheFocus()
        {
            new OciSetting { ConfigFilePath = _env.OciConfigPath, CompartmentID = Compartment }.SaveSetting();

            using (var form = new frmMain())
            {
                form.Show();
                var tabs = Control<TabControl>(form, "tcMain");
                // Index 2 is the OCI board, the third tab after Welcome and AWS.
                tabs.SelectedIndex = 2;
                Control<DataGridView>(form, "dgvOci").Focus();
                // Lets the focus change be processed before the menu is used.
                Application.DoEvents();

                // The menu shows the dialog modally; a timer inside its loop unticks Welcome and saves.
                using (var timer = new System.Windows.Forms.Timer { Interval = 100 })
                {
                    timer.Tick += (s, e) =>
                    {
                        var dialog = Application.OpenForms.OfType<frmGeneralSettings>().SingleOrDefault();
                        // A tick can come before the dialog is open; it then waits for the next
                        // tick, and the timer stops only once the dialog has been handled.
                        if (dialog == null) return;
                        timer.Stop();
                        Control<CheckBox>(dialog, "chkWelcome").Checked = false;
                        Control<Button>(dialog, "btnOK").PerformClick();
                    };
                    timer.Start();
                    ((ToolStripMenuItem)Control<MenuStrip>(form, "menuStrip1").Items["mnuSettings"]).DropDownItems["mnuGeneralSettings"].PerformClick();
                }

                // The main form must survive the save and lose only the Welcome tab.
                Assert.False(form.IsDisposed);
                Assert.Equal(new[] { "AWS Board", "OCI Board" }, tabs.TabPages.Cast<TabPage>().Select(p => p.Text));
            }
        }
    }
}
