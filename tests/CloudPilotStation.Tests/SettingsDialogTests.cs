/*
 * Drives the general settings dialog, and the configuration dialog that serves AWS or OCI
 * according to CloudService, through their named controls, and checks what they load from saved
 * settings and what they save. Each test starts with no saved settings. A shared check reopens a
 * dialog and presses Save without edits, expecting neither an OK result nor a write. The last
 * tests cover Load, comparing settings by ToString, and BaseSetting's string-to-bool fallback.
 */
using CloudPilotStation.Settings;
using static CloudPilotStation.Tests.TestEnvironment;

namespace CloudPilotStation.Tests
{
    [Collection(CloudCollection.Name)]
    public class SettingsDialogTests
    {
        private readonly TestEnvironment _env;

        public SettingsDialogTests(TestEnvironment env)
        {
            _env = env;
            // Deleting the settings folder makes Load return null until something is saved.
            _env.ResetSettings();
        }

        /// <summary>
        /// Opens the dialog again and presses Save without an edit: it closes without an OK result
        /// and leaves the saved file as it was.
        /// </summary>
        private static void AssertSaveWithoutEditsDoesNotSave(Form form, string fileName)
        {
            // Setting the file's write time back to a fixed past time makes any later write show
            // up as a changed timestamp.
            var before = new DateTime(2000, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            File.SetLastWriteTimeUtc(SettingFile(fileName), before);
            using (form)
            {
                form.Show();
                Control<Button>(form, "btnOK").PerformClick();
                Assert.NotEqual(DialogResult.OK, form.DialogResult);
                // The dialog disposes itself on this path, before the using block ends.
                Assert.True(form.IsDisposed);
            }
            Assert.Equal(before, File.GetLastWriteTimeUtc(SettingFile(fileName)));
        }

        [Fact]
        public void GeneralSettingsFillsFromSavedAndSavesEdits()
        {
            // Only ShowAws and the interval are saved, so the OCI box shows its default, checked.
            new UserPrefs { ShowAws = "False", RefreshInterval = 60 }.SaveSetting();

            using (var form = new frmGeneralSettings())
            {
                form.Show();
                Assert.Equal("Cloud Pilot Station", form.Text);
                Assert.False(Control<CheckBox>(form, "chkAWS").Checked);
                Assert.True(Control<CheckBox>(form, "chkOCI").Checked);
                Assert.Equal(60, Control<NumericUpDown>(form, "numRefreshInterval").Value);

                Control<CheckBox>(form, "chkOCI").Checked = false;
                Control<NumericUpDown>(form, "numRefreshInterval").Value = 120;
                Control<Button>(form, "btnOK").PerformClick();
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }

            var saved = UserPrefs.Load();
            // The booleans are saved as text, and ShowWelcome keeps its default "True" because the
            // dialog never changed it.
            Assert.Equal(("True", "False", "False", 120), (saved.ShowWelcome, saved.ShowAws, saved.ShowOci, saved.RefreshInterval));
            AssertSaveWithoutEditsDoesNotSave(new frmGeneralSettings(), "UserPrefs.xml");
        }

        [Fact]
        public void OciConfigurationFillsFromSavedListsProfilesAndSavesEdits()
        {
            // The profile is saved in lower case, while the config file spells it OTHER.
            new OciSetting { ConfigFilePath = _env.OciConfigPath, Profile = "other", CompartmentID = "ocid1.compartment..x" }.SaveSetting();

            using (var form = new frmOci { CloudService = CommonEnums.EnumCloudService.OCI })
            {
                form.Show();
                var profile = Control<ComboBox>(form, "cbProfile");
                Assert.Equal(new[] { "DEFAULT", "OTHER" }, profile.Items.Cast<object>().Select(i => i.ToString()));
                // The saved profile is matched ignoring case and shown in the file's spelling,
                // which is also what gets saved.
                Assert.Equal("OTHER", profile.Text);
                Assert.Equal("ocid1.compartment..x", Control<TextBox>(form, "txtCompartmentID").Text);

                // The spaces around the region are trimmed before saving, as the saved Region
                // shows.
                Control<TextBox>(form, "txtRegion").Text = " us-ashburn-1 ";
                Control<Button>(form, "btnOK").PerformClick();
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }

            var saved = OciSetting.Load();
            Assert.Equal(("OTHER", "us-ashburn-1", "ocid1.compartment..x"), (saved.Profile, saved.Region, saved.CompartmentID));
            AssertSaveWithoutEditsDoesNotSave(new frmOci { CloudService = CommonEnums.EnumCloudService.OCI }, "OciSetting.xml");
        }

        [Fact]
        public void AwsConfigurationFillsFromSavedListsProfilesAndSavesEdits()
        {
            // A file of its own with two profiles, so the fixture's credentials file stays
            // unchanged.
            string credentials = Path.Combine(_env.Root, "aws-two-profiles");
            File.WriteAllText(credentials, "[default]\naws_access_key_id = a\n[dev]\naws_access_key_id = b\n");
            new AwsSetting { ConfigFilePath = credentials, Profile = "dev", Region = "eu-west-1" }.SaveSetting();

            using (var form = new frmOci { CloudService = CommonEnums.EnumCloudService.AWS })
            {
                form.Show();
                var profile = Control<ComboBox>(form, "cbProfile");
                Assert.Equal(new[] { "default", "dev" }, profile.Items.Cast<object>().Select(i => i.ToString()));
                Assert.Equal("dev", profile.Text);
                Assert.Equal("eu-west-1", Control<TextBox>(form, "txtRegion").Text);
                // The compartment field belongs to OCI and is hidden in AWS mode.
                Assert.False(Control<TextBox>(form, "txtCompartmentID").Visible);

                Control<RichTextBox>(form, "txtMemo").Text = "staging account";
                Control<Button>(form, "btnOK").PerformClick();
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }

            var saved = AwsSetting.Load();
            // Profile and region come through an edit to the memo alone unchanged.
            Assert.Equal(("dev", "eu-west-1", "staging account"), (saved.Profile, saved.Region, saved.Memo));
            AssertSaveWithoutEditsDoesNotSave(new frmOci { CloudService = CommonEnums.EnumCloudService.AWS }, "AwsSetting.xml");
        }

        [Fact]
        public void FirstOpenShowsTheServicesOwnDefaults()
        {
            // With no saved settings, the path field shows the AWS default unexpanded.
            using (var form = new frmOci { CloudService = CommonEnums.EnumCloudService.AWS })
            {
                form.Show();
                Assert.Equal("~/.aws/credentials", Control<TextBox>(form, "txtConfigFilePath").Text);

                // A cleared path lists no profiles.
                Control<TextBox>(form, "txtConfigFilePath").Text = " ";
                // ValidateChildren runs the path field's validation, after which the profile list
                // must be empty.
                form.ValidateChildren();
                Assert.Empty(Control<ComboBox>(form, "cbProfile").Items);
            }
        }

        [Fact]
        public void LoadGivesNullUntilSavedThenTheSavedValues()
        {
            // Nothing has been saved since the reset, so both loads give null.
            Assert.Null(AwsSetting.Load());
            Assert.Null(UserPrefs.Load());

            var setting = new AwsSetting { Region = "ap-northeast-1", Memo = "line1\nline2" };
            setting.SaveSetting();
            // The round trip is judged by ToString, which must also carry the two-line memo
            // intact.
            Assert.Equal(setting.ToString(), AwsSetting.Load().ToString());
        }

        [Fact]
        public void ToStringTellsEditsApart()
        {
            var a = new OciSetting { CompartmentID = "c1", Region = "r" };
            var b = new OciSetting { CompartmentID = "c1", Region = "r" };
            Assert.Equal(a.ToString(), b.ToString());

            b.CompartmentID = "c2";
            Assert.NotEqual(a.ToString(), b.ToString());
            Assert.NotEqual(new UserPrefs().ToString(), new UserPrefs { RefreshInterval = 20 }.ToString());
        }

        [Fact]
        public void StringToBoolFallsBackOnlyForUnreadableText()
        {
            Assert.True(BaseSetting.StringToBool(BaseSetting.BoolToString(true), false));
            // 'false' wins over a true fallback, while the unreadable 'yes' and null give back the
            // fallback.
            Assert.False(BaseSetting.StringToBool("false", true));
            Assert.True(BaseSetting.StringToBool("yes", true));
            Assert.False(BaseSetting.StringToBool(null, false));
        }
    }
}
