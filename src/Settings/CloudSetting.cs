namespace CloudPilotStation.Settings
{
    /// <summary>
    /// Connection settings shared by the cloud providers: which config file and profile to use,
    /// an optional region that overrides the profile's, and a free memo.
    /// </summary>
    public abstract class CloudSetting : BaseSetting
    {
        public string ConfigFilePath { get; set; }
        public string Profile { get; set; }
        public string Region { get; set; }
        public string Memo { get; set; }
    }
}
