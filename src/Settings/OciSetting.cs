using System.Xml.Serialization;

namespace CloudPilotStation.Settings
{
    /// <summary>
    /// One listing row for an OCI compute instance, Base Database node or Autonomous Database.
    /// ServiceType tells which it is.
    /// </summary>
    internal class OCIInstance
    {
        public string CompartmentOCID { get; set; }
        public string InstanceOCID { get; set; }
        public string DisplayName { get; set; }
        public string LifecycleState { get; set; }
        public CommonEnums.OciInstanceType ServiceType { get; set; }
        public string PrivateIp { get; set; }
        public string PublicIp { get; set; }
    }

    /// <summary>
    /// Settings for connecting to Oracle Cloud Infrastructure (OCI): the CloudSetting values and
    /// the compartment whose resources are listed.
    /// </summary>
    [XmlRoot("OciSetting")]
    public class OciSetting : CloudSetting
    {
        protected override string SettingFileName => "OciSetting.xml";

        public string CompartmentID { get; set; }

        /// <summary>
        /// Defaults to the OCI CLI's config file and its "DEFAULT" profile.
        /// </summary>
        public OciSetting()
        {
            ConfigFilePath = "~/.oci/config";
            Profile = "DEFAULT";
        }

        public static OciSetting Load()
        {
            return BaseSetting.Load<OciSetting>();
        }

        public void SaveSetting()
        {
            Save();
        }
    }
}
