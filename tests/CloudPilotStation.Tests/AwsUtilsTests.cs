/*
 * Checks AwsUtils against a moto server that the whole test collection shares: readiness from the
 * credentials file and profile, the EC2, RDS instance and RDS cluster listings, and the actions
 * that change them. Each test first creates its resources through the aws CLI. The server is never
 * reset between tests, so each test finds its own rows by id and never counts them.
 */
using CloudPilotStation.Settings;
using CloudPilotStation.Utils;

namespace CloudPilotStation.Tests
{
    /// <summary>
    /// Joins the collection whose fixture is built once, so every test class in it shares the same
    /// moto process, files and environment variables.
    /// </summary>
    [Collection(CloudCollection.Name)]
    public class AwsUtilsTests
    {
        private readonly TestEnvironment _env;

        public AwsUtilsTests(TestEnvironment env)
        {
            _env = env;
        }

        /// <summary>
        /// Points at the fixture's credentials file, whose only profile is default with region
        /// us-east-1; no profile is set here.
        /// </summary>
        private AwsUtils NewAwsUtils() => new AwsUtils(new AwsSetting { ConfigFilePath = _env.AwsCredentialsPath });

        [Fact]
        public void NotReadyForMissingFileOrUnknownProfile()
        {
            // A path with a suffix that was never written gives a missing file; the object that is
            // not ready still answers the EC2 listing with an empty list.
            var missingFile = new AwsUtils(new AwsSetting { ConfigFilePath = _env.AwsCredentialsPath + ".missing" });
            Assert.False(missingFile.IsReady);
            Assert.StartsWith("AWS credentials file was not found", missingFile.ErrorMessage);
            Assert.Empty(missingFile.GetEc2InstanceList());

            var unknownProfile = new AwsUtils(new AwsSetting { ConfigFilePath = _env.AwsCredentialsPath, Profile = "nobody" });
            Assert.False(unknownProfile.IsReady);
            Assert.StartsWith("AWS profile 'nobody' was not found", unknownProfile.ErrorMessage);

            Assert.True(NewAwsUtils().IsReady);
        }

        [Fact]
        public void Ec2ListShowsSeededInstancesAndActionsChangeIt()
        {
            // The CLI prints only the queried instance id in text output, and Aws trims it, so the
            // value can serve as a dictionary key below.
            string named = _env.Aws("ec2 run-instances --image-id ami-12c6146b --count 1 --query Instances[0].InstanceId " +
                "--tag-specifications ResourceType=instance,Tags=[{Key=Name,Value=web}]");
            string unnamed = _env.Aws("ec2 run-instances --image-id ami-12c6146b --count 1 --query Instances[0].InstanceId");
            var aws = NewAwsUtils();

            var rows = aws.GetEc2InstanceList().ToDictionary(r => r.InstanceId);
            Assert.Equal(("web", "running", CommonEnums.AwsInstanceType.Ec2), (rows[named].DisplayName, rows[named].LifecycleState, rows[named].ServiceType));
            // With no Name tag, the row shows the instance id as its display name.
            Assert.Equal(unnamed, rows[unnamed].DisplayName);
            Assert.False(string.IsNullOrEmpty(rows[named].PrivateIp));
            Assert.False(string.IsNullOrEmpty(rows[named].PublicIp));

            string error = null;
            // The action text is mixed-case and carries trailing words, yet the test expects it to
            // be accepted and to end in the stopped state.
            Assert.True(aws.TryEc2InstanceAction(named, "Soft-Stop now", ref error), error);
            // After 'delete' the instance stays in the listing with the terminated state.
            Assert.True(aws.TryEc2InstanceAction(unnamed, "delete", ref error), error);
            rows = aws.GetEc2InstanceList().ToDictionary(r => r.InstanceId);
            Assert.Equal("stopped", rows[named].LifecycleState);
            Assert.Equal("terminated", rows[unnamed].LifecycleState);
        }

        [Fact]
        public void RdsInstanceListShowsSeededDatabaseAndActionsChangeIt()
        {
            // A random eight-character suffix keeps the identifier unique on the shared server.
            string id = "db" + Guid.NewGuid().ToString("N").Substring(0, 8);
            _env.Aws($"rds create-db-instance --db-instance-identifier {id} --engine mysql --db-instance-class db.t3.micro " +
                "--allocated-storage 20 --master-username admin --master-user-password secret123");
            var aws = NewAwsUtils();

            var row = aws.GetRdsInstanceList().Single(r => r.InstanceId == id);
            Assert.Equal(("available", "db.t3.micro", CommonEnums.AwsInstanceType.Rds), (row.LifecycleState, row.InstanceClass, row.ServiceType));
            // Engine has more text after the engine name and a space, so only its start is
            // compared.
            Assert.StartsWith("mysql ", row.Engine);
            Assert.False(string.IsNullOrEmpty(row.DnsEndpoint));

            // The service refuses to start a database that runs: its own message comes back.
            string error = null;
            // A freshly created database is available, so start is refused, and the failure text
            // must name the database.
            Assert.False(aws.TryRdsInstanceAction(id, "start", ref error));
            Assert.Contains(id, error);

            Assert.True(aws.TryRdsInstanceAction(id, "stop", ref error), error);
            Assert.Equal("stopped", aws.GetRdsInstanceList().Single(r => r.InstanceId == id).LifecycleState);
            // Unlike the EC2 delete, a dropped RDS instance disappears from the listing.
            Assert.True(aws.TryRdsInstanceAction(id, "drop", ref error), error);
            Assert.DoesNotContain(aws.GetRdsInstanceList(), r => r.InstanceId == id);
        }

        [Fact]
        public void RdsClusterListShowsSeededClusterAndActionsChangeIt()
        {
            string id = "cl" + Guid.NewGuid().ToString("N").Substring(0, 8);
            _env.Aws($"rds create-db-cluster --db-cluster-identifier {id} --engine aurora-mysql --master-username admin --master-user-password secret123");
            var aws = NewAwsUtils();

            var row = aws.GetRdsClusterList().Single(r => r.InstanceId == id);
            // The region comes from the CLI's --region and matches the region in the credentials
            // file.
            Assert.Equal(("available", "us-east-1", CommonEnums.AwsInstanceType.RdsCluster), (row.LifecycleState, row.Region, row.ServiceType));
            Assert.StartsWith("aurora-mysql ", row.Engine);

            string error = null;
            Assert.True(aws.TryRdsClusterAction(id, "stop", ref error), error);
            Assert.Equal("stopped", aws.GetRdsClusterList().Single(r => r.InstanceId == id).LifecycleState);

            // moto has no RebootDBCluster and answers with an HTML error page.
            Assert.False(aws.TryRdsClusterAction(id, "reboot", ref error));
            Assert.Contains("HTTP 500", error);
        }

        [Fact]
        public void UnknownActionAndBlankIdAreRejectedBeforeAnyRequest()
        {
            // Not ready, so any request would fail with another message.
            var aws = new AwsUtils(new AwsSetting { ConfigFilePath = _env.AwsCredentialsPath + ".missing" });
            string error = null;

            // Each message names its service, and an id of only whitespace counts as blank.
            Assert.False(aws.TryEc2InstanceAction("i-1", "launch", ref error));
            Assert.StartsWith("Unknown EC2 action: 'launch'", error);
            Assert.False(aws.TryRdsInstanceAction("db1", "", ref error));
            Assert.StartsWith("Unknown RDS action: ''", error);
            Assert.False(aws.TryRdsClusterAction(" ", "stop", ref error));
            Assert.Equal("RDS DBClusterIdentifier is required.", error);
        }
    }
}
