/*
 * Enumerations naming the two cloud providers and the kinds of instance each board lists.
 */
namespace CloudPilotStation.Settings
{
    public static class CommonEnums
    {
        public enum EnumCloudService { OCI, AWS }

        public enum AwsInstanceType { Ec2, Rds, RdsCluster }

        public enum OciInstanceType { Compute, BaseDatabase, Autonomous }
    }
}
