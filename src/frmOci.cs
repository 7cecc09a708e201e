/*
 * Edits the connection settings for one cloud service, OCI or AWS, chosen by CloudService before
 * the form loads. On load it reads the saved setting into the fields, then records a snapshot read
 * back from those fields. IsDataEdited compares a fresh read of the fields with that snapshot
 * through ToString. The Save button and window closing both go through SaveSetting, which writes
 * the setting and replaces the snapshot, so a close right after a save sees no changes. For AWS
 * the compartment field is hidden and not stored.
 */
using CloudPilotStation.Settings;
using CloudPilotStation.Utils;

namespace CloudPilotStation
{
    public partial class frmOci : Form
    {
        /// <summary>
        /// Snapshots of the values last loaded or saved; only the one matching CloudService is ever
        /// read or replaced.
        /// </summary>
        private OciSetting ociSettingCurrent = new OciSetting();
        private AwsSetting awsSettingCurrent = new AwsSetting();

        public frmOci()
        {
            InitializeComponent();
            CpsUtils.SetDefaultForm(this);
        }

        /// <summary>
        /// Must be set before the form is shown; any value other than OCI or AWS leaves the
        /// designer defaults in place and makes every save and edit check return false.
        /// </summary>
        public CommonEnums.EnumCloudService CloudService { get; set; }

        private void frmOci_Load(object sender, EventArgs e)
        {
            if (CloudService == CommonEnums.EnumCloudService.OCI)
            {
                // When no saved setting is returned, an empty one is used, so the fields get its
                // empty values.
                OciSetting loadOci = OciSetting.Load() ?? new OciSetting();
                if (loadOci != null)
                {
                    txtConfigFilePath.Text = loadOci.ConfigFilePath;
                    // The combo is refilled from this config file before the saved profile is
                    // selected, so the profile can be looked up among the new items.
                    RefreshProfileCombo(loadOci.ConfigFilePath);
                    CloudConfigUtil.SetSelectedProfile(cbProfile, loadOci.Profile, true);
                    txtRegion.Text = loadOci.Region;
                    txtCompartmentID.Text = loadOci.CompartmentID;
                    txtMemo.Text = loadOci.Memo;
                }
                // 現在の設定を記録
                this.ociSettingCurrent = GetOciSetting();
                this.lblCloudService.Text = "OCI";
                this.Text = "OCI Configuration";
            }
            else if (this.CloudService == CommonEnums.EnumCloudService.AWS)
            {
                AwsSetting loadAws = AwsSetting.Load() ?? new AwsSetting();
                if (loadAws != null)
                {
                    txtConfigFilePath.Text = loadAws.ConfigFilePath;
                    RefreshProfileCombo(loadAws.ConfigFilePath);
                    CloudConfigUtil.SetSelectedProfile(cbProfile, loadAws.Profile, true);
                    txtRegion.Text = loadAws.Region;
                    txtMemo.Text = loadAws.Memo;
                }
                // 現在の設定を記録
                this.awsSettingCurrent = GetAwsSetting();
                // AWS has no compartment, so its field is hidden; GetAwsSetting never reads it.
                this.lblCompartmentID.Visible = false;
                this.txtCompartmentID.Visible = false;
                this.lblCloudService.Text = "AWS";
                this.Text = "AWS Configuration";
            }
        }

        /// <summary>
        /// Reloads the profile list only when the path differs from the one kept in the combo's
        /// Tag, so revalidating an unchanged path keeps the current list.
        /// </summary>
        private void RefreshProfileCombo(string configPath)
        {
            if (cbProfile.Tag == null || cbProfile.Tag.ToString() != configPath)
            {
                CloudConfigUtil.PopulateProfileCombo(cbProfile, configPath);
                cbProfile.Tag = configPath;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // With nothing changed the form just closes, and FormClosing then finds no edits and
            // does not prompt.
            if (!IsDataEdited())
            {
                this.Close();
                return;
            }

            // On failure the form stays open with the user's input.
            if (SaveSetting())
            {
                // Tells the caller that a setting was actually written.
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        private bool CheckInput() => false;

        private bool SaveSetting()
        {
            try
            {
                if (this.CloudService == CommonEnums.EnumCloudService.OCI)
                {
                    OciSetting setting = GetOciSetting();
                    setting.SaveSetting();
                    // Replacing the snapshot makes IsDataEdited false, so the Close that follows
                    // does not prompt again.
                    this.ociSettingCurrent = setting;
                    return true;
                }
                else if (this.CloudService == CommonEnums.EnumCloudService.AWS)
                {
                    AwsSetting setting = GetAwsSetting();
                    setting.SaveSetting();
                    this.awsSettingCurrent = setting;
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                // A save error is shown to the user and reported as a failed save instead of
                // propagating.
                MessageBox.Show(ex.Message, AppGlobals.SystemName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        private AwsSetting GetAwsSetting()
        {
            AwsSetting setting = new AwsSetting();
            // Values are trimmed, so surrounding spaces are neither stored nor counted as an edit.
            setting.ConfigFilePath = txtConfigFilePath.Text.Trim();
            setting.Profile = cbProfile.Text.Trim();
            setting.Region = txtRegion.Text.Trim();
            setting.Memo = txtMemo.Text.Trim();

            return setting;
        }

        private OciSetting GetOciSetting()
        {
            OciSetting setting = new OciSetting();
            setting.ConfigFilePath = txtConfigFilePath.Text.Trim();
            setting.Profile = cbProfile.Text.Trim();
            setting.Region = txtRegion.Text.Trim();
            setting.CompartmentID = txtCompartmentID.Text.Trim();
            setting.Memo = txtMemo.Text.Trim();

            return setting;
        }

        /// <summary>
        /// Runs once the path box has passed validation and lost focus, so the profile list follows
        /// a typed path.
        /// </summary>
        private void txtConfigFilePath_Validated(object sender, EventArgs e)
        {
            RefreshProfileCombo(txtConfigFilePath.Text);
        }

        /// <summary>
        /// Only fields that the settings' ToString includes can register as a change.
        /// </summary>
        private bool IsDataEdited()
        {
            if (this.CloudService == CommonEnums.EnumCloudService.OCI)
            {
                OciSetting current = GetOciSetting();
                return current.ToString() != this.ociSettingCurrent.ToString();
            }
            else if (this.CloudService == CommonEnums.EnumCloudService.AWS)
            {
                AwsSetting current = GetAwsSetting();
                return current.ToString() != this.awsSettingCurrent.ToString();
            }
            return false;
        }

        private void frmOci_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Also runs after a Save click; since a successful save updates the snapshot, this
            // prompt appears only for unsaved edits, such as after Cancel or the window's close
            // button.
            if (IsDataEdited())
            {
                var result = MessageBox.Show(CpsUtils.ReplaceNewLine(Properties.Resources.PromptSaveChanges), AppGlobals.SystemName,
                MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);

                if (result == DialogResult.Cancel)
                {
                    // Cancel keeps the form open.
                    e.Cancel = true;
                }
                else if (result == DialogResult.Yes)
                {
                    if (SaveSetting())
                    {
                        this.DialogResult = DialogResult.OK;
                    }
                    else
                    {
                        // A failed save keeps the form open so the edits are not lost.
                        e.Cancel = true;
                    }
                }
                else
                {
                    // 破棄して閉じる
                }
            }
        }
    }
}
