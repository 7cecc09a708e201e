using System.Xml.Serialization;

namespace CloudPilotStation.Settings
{
    /// <summary>
    /// Program preferences: which pages the main window shows and how often its boards refresh.
    /// </summary>
    [XmlRoot("UserPrefs")]
    public class UserPrefs : BaseSetting
    {
        protected override string SettingFileName => "UserPrefs.xml";

        public string ShowWelcome { get; set; } = BoolToString(true);
        public string ShowAws { get; set; } = BoolToString(true);
        public string ShowOci { get; set; } = BoolToString(true);

        /// <summary>
        /// Seconds between automatic refreshes of the boards (10 to 3000).
        /// </summary>
        public int RefreshInterval { get; set; } = 10;

        public static UserPrefs Load()
        {
            return BaseSetting.Load<UserPrefs>();
        }

        public void SaveSetting()
        {
            Save();
        }
    }
}
