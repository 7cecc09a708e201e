/*
 * Loads the stored user preferences into three page-visibility checkboxes and a refresh-interval
 * box, then keeps a snapshot built from those controls. Edits are detected by comparing the
 * ToString text of a fresh UserPrefs built from the controls with that snapshot. Saving writes the
 * control state and replaces the snapshot. Closing with unsaved edits asks Yes/No/Cancel, and
 * Cancel or a failed save keeps the dialog open.
 */
using CloudPilotStation.Settings;
using CloudPilotStation.Utils;

namespace CloudPilotStation
{
    public partial class frmGeneralSettings : Form
    {
        /// <summary>
        /// Last loaded or saved state; IsDataEdited compares against it.
        /// </summary>
        private UserPrefs userPrefsCurrent = new UserPrefs();
        public frmGeneralSettings()
        {
            InitializeComponent();
            CpsUtils.SetDefaultForm(this);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void frmGeneralSettings_Load(object sender, EventArgs e)
        {
            var userPref = UserPrefs.Load() ?? new UserPrefs();
            chkWelcome.Checked  = BaseSetting.StringToBool(userPref.ShowWelcome, false);
            chkAWS.Checked      = BaseSetting.StringToBool(userPref.ShowAws, false);
            chkOCI.Checked      = BaseSetting.StringToBool(userPref.ShowOci, false);
            // The stored interval must fall within the control's 10 to 3000 range, since
            // NumericUpDown throws for values outside Minimum and Maximum.
            numRefreshInterval.Value = userPref.RefreshInterval;
            // The snapshot is read back from the controls rather than taken from userPref, so both
            // sides of the comparison pass through the same bool-to-string conversion.
            userPrefsCurrent = GetUserPrefs();
        }

        private UserPrefs GetUserPrefs()
        {
            return new UserPrefs()
            {
                ShowWelcome     = BaseSetting.BoolToString(chkWelcome.Checked),
                ShowAws         = BaseSetting.BoolToString(chkAWS.Checked),
                ShowOci         = BaseSetting.BoolToString(chkOCI.Checked),
                RefreshInterval = (int)numRefreshInterval.Value,
            };
        }

        private bool IsDataEdited()
        {
            return GetUserPrefs().ToString() != userPrefsCurrent.ToString();
        }

        private bool SaveSetting()
        {
            try
            {
                UserPrefs userPref = GetUserPrefs();
                userPref.SaveSetting();
                // Replacing the snapshot before Close means FormClosing finds no edits and does
                // not prompt a second time.
                userPrefsCurrent = userPref;
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, AppGlobals.SystemName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }
        private void btnOK_Click(object sender, EventArgs e)
        {
            // An unchanged form closes without writing anything.
            if (IsDataEdited() == false)
            {
                Close();
                return;
            }
            if (SaveSetting())
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        private void frmGeneralSettings_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (IsDataEdited())
            {
                var result = MessageBox.Show(CpsUtils.ReplaceNewLine(Properties.Resources.PromptSaveChanges)
                        , AppGlobals.SystemName
                        , MessageBoxButtons.YesNoCancel
                        , MessageBoxIcon.Question
                        , MessageBoxDefaultButton.Button1);

                if (result == DialogResult.Cancel)
                {
                    e.Cancel = true;
                    return;
                }
                // A No answer falls through and closes the form, discarding the edits.
                if (result == DialogResult.Yes)
                {
                    if (SaveSetting())
                    {
                        DialogResult = DialogResult.OK;
                    }
                    else
                    {
                        // SaveSetting has already shown the error, so the form stays open for the
                        // user to retry.
                        e.Cancel = true;
                    }
                }
            }
        }
    }
}
