using Amazon.EC2;
using Amazon.EC2.Model;
using Amazon.RDS;
using Amazon.RDS.Model;
using System.Linq;
using System.Xml.Serialization;

namespace CloudPilotStation.Settings
{
    /// <summary>
    /// One listing row for an EC2 instance or an RDS database. ServiceType tells which of the
    /// service-specific fields apply.
    /// </summary>
    internal class AWSInstance
    {
        public string AccountOrProfile { get; set; }
        public string Region { get; set; }
        public string InstanceId { get; set; }
        public string DisplayName { get; set; }
        public string LifecycleState { get; set; }
        public CommonEnums.AwsInstanceType ServiceType { get; set; }
        public string PrivateIp { get; set; }
        public string PublicIp { get; set; }
        public string DnsEndpoint { get; set; } // EC2 Public DNS or RDS Endpoint.Address
        public string Engine { get; set; }      // For RDS
        public string InstanceClass { get; set; } // For RDS
        public string VpcId { get; set; }       // For EC2
    }

    /// <summary>
    /// Settings for connecting to Amazon Web Services (AWS).
    /// Inherits from <see cref="CloudSetting"/> so that AWS account details (e.g., Credential File Path,
    /// Profile Name) are stored like the other cloud provider settings.
    /// </summary>
    [XmlRoot("AwsSetting")]
    public class AwsSetting : CloudSetting
    {
        /// <summary>
        /// Default file name for AWS settings.
        /// </summary>
        protected override string SettingFileName => "AwsSetting.xml";

        /// <summary>
        /// Initializes a new instance with safe AWS defaults:
        /// - Credentials path defaults to "~/.aws/credentials"
        /// - Profile defaults to "default"
        /// </summary>
        public AwsSetting()
        {
            // Sensible defaults without hard-coding credentials.
            ConfigFilePath = "~/.aws/credentials";
            // "default" is the standard AWS shared-credentials profile name. The "~" in the path
            // is stored as written and is not resolved in this class.
            Profile = "default";
        }

        /// <summary>
        /// Loads persisted AWS settings from disk.
        /// </summary>
        /// <returns>
        /// <see cref="AwsSetting"/> instance.
        /// </returns>
        public static AwsSetting Load()
        {
            // Pass the concrete type so BaseSetting loads the AWS settings file.
            return BaseSetting.Load<AwsSetting>();
        }

        /// <summary>
        /// Saves AWS settings to disk (public wrapper for <see cref="BaseSetting.Save"/>).
        /// </summary>
        public void SaveSetting()
        {
            Save();
        }

    }
}
