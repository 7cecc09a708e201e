/*
 * Checks OciUtils against the tenancy JSON file that the OCI clients read, copied fresh before
 * each test so that actions in one test leave no trace in another. It covers readiness from the
 * config file and compartment, the compute, DB node and autonomous listings with their addresses,
 * the region override, and the actions with their refusals.
 */
using CloudPilotStation.Settings;
using CloudPilotStation.Utils;

namespace CloudPilotStation.Tests
{
    [Collection(CloudCollection.Name)]
    public class OciUtilsTests
    {
        private readonly TestEnvironment _env;

        public OciUtilsTests(TestEnvironment env)
        {
            _env = env;
            _env.ResetTenancy();
        }

        /// <summary>
        /// With no region set, the client uses the region of the config file's DEFAULT profile; a
        /// region given here takes its place.
        /// </summary>
        private OciUtils NewOciUtils(string region = null) => new OciUtils(new OciSetting
        {
            ConfigFilePath = _env.OciConfigPath,
            CompartmentID = TestEnvironment.Compartment,
            Region = region,
        });

        [Fact]
        public void NotReadyForMissingConfigFileOrBlankCompartment()
        {
            // A missing config file and a compartment of only whitespace each leave the object not
            // ready, each with its own message.
            var missingFile = new OciUtils(new OciSetting { ConfigFilePath = _env.OciConfigPath + ".missing", CompartmentID = TestEnvironment.Compartment });
            Assert.False(missingFile.IsReady);
            Assert.StartsWith("OCI config file was not found", missingFile.ErrorMessage);

            var blankCompartment = new OciUtils(new OciSetting { ConfigFilePath = _env.OciConfigPath, CompartmentID = " " });
            Assert.False(blankCompartment.IsReady);
            Assert.Equal("Compartment OCID is not set.", blankCompartment.ErrorMessage);

            Assert.True(NewOciUtils().IsReady);
        }

        [Fact]
        public void ComputeListShowsVnicAddressesOfTheCompartment()
        {
            // Rows are keyed by display name, so names must be unique among the compartment's
            // instances.
            var rows = NewOciUtils().GetOciComputeList().ToDictionary(r => r.DisplayName);

            // Only the compartment's three instances are listed; they are sorted here because the
            // listing's order is not what is checked.
            Assert.Equal(new[] { "batch", "old", "web" }, rows.Keys.OrderBy(k => k));
            Assert.Equal(("10.0.0.10", "192.0.2.10", "Running"), (rows["web"].PrivateIp, rows["web"].PublicIp, rows["web"].LifecycleState));
            // The VNIC has no public IP of its own, so it is found through its private IP object.
            Assert.Equal(("10.0.0.11", "192.0.2.11"), (rows["batch"].PrivateIp, rows["batch"].PublicIp));
            // Its attachment names a VNIC that no longer exists: a lookup would end the listing.
            Assert.Equal((null, null, "Terminated"), (rows["old"].PrivateIp, rows["old"].PublicIp, rows["old"].LifecycleState));
        }

        [Fact]
        public void RegionInTheSettingOverridesTheConfigFile()
        {
            // The other region of the tenancy holds a single instance.
            var row = Assert.Single(NewOciUtils("us-ashburn-1").GetOciComputeList());
            Assert.Equal("east", row.DisplayName);
        }

        [Fact]
        public void DbNodeWithStaleVnicIsListedWithoutAddresses()
        {
            var rows = NewOciUtils().GetBaseDatabaseNodeList().ToDictionary(r => r.DisplayName);

            Assert.Equal(("10.0.1.20", "192.0.2.20", "Available"), (rows["node1"].PrivateIp, rows["node1"].PublicIp, rows["node1"].LifecycleState));
            // As with compute, a DB node whose VNIC is gone is still listed, only without
            // addresses.
            Assert.Equal((null, null, "Stopped"), (rows["node2"].PrivateIp, rows["node2"].PublicIp, rows["node2"].LifecycleState));
        }

        [Fact]
        public void AutonomousListUsesTheDetail()
        {
            // Rows are keyed by OCID because one database has no display name of its own.
            var rows = NewOciUtils().GetAutonomousList().ToDictionary(r => r.InstanceOCID);

            var sales = rows["ocid1.autonomousdatabase..adb"];
            Assert.Equal(("sales", "10.0.2.30", "Available", CommonEnums.OciInstanceType.Autonomous), (sales.DisplayName, sales.PrivateIp, sales.LifecycleState, sales.ServiceType));
            // Without a display name the database name stands in.
            Assert.Equal("HR", rows["ocid1.autonomousdatabase..noname"].DisplayName);
        }

        [Fact]
        public void ActionsChangeTheNextList()
        {
            var oci = NewOciUtils();
            string error = null;

            // Each action must succeed, and the lists read afterwards must show the new states.
            Assert.True(oci.TryInstanceAction("ocid1.instance..web", "soft-stop", ref error), error);
            Assert.True(oci.TryBaseDatabaseAction("ocid1.dbnode..n2", "start", ref error), error);
            // A dropped autonomous database stays in the list, marked Terminated.
            Assert.True(oci.TryAutonomousAction("ocid1.autonomousdatabase..adb", "drop", ref error), error);

            Assert.Equal("Stopped", oci.GetOciComputeList().Single(r => r.DisplayName == "web").LifecycleState);
            Assert.Equal("Available", oci.GetBaseDatabaseNodeList().Single(r => r.DisplayName == "node2").LifecycleState);
            Assert.Equal("Terminated", oci.GetAutonomousList().Single(r => r.DisplayName == "sales").LifecycleState);
        }

        [Fact]
        public void UnknownActionsAndMissingResourcesAreRejected()
        {
            var oci = NewOciUtils();
            string error = null;

            // 'terminate' is not accepted for an instance, nor 'soft-reset' for a DB node; the
            // expected text, with its colon, differs from the tenancy's own refusal, so the
            // rejection comes from OciUtils.
            Assert.False(oci.TryInstanceAction("ocid1.instance..web", "terminate", ref error));
            Assert.StartsWith("Unknown action: 'terminate'", error);
            Assert.False(oci.TryBaseDatabaseAction("ocid1.dbnode..n1", "soft-reset", ref error));
            Assert.StartsWith("Unknown action: 'soft-reset'", error);
            // An OCID of only whitespace counts as missing.
            Assert.False(oci.TryAutonomousAction(" ", "start", ref error));
            Assert.Equal("Autonomous Database OCID is required.", error);

            // An unknown OCID gets the service's not-found answer, and the failed call leaves web
            // running.
            Assert.False(oci.TryInstanceAction("ocid1.instance..nowhere", "start", ref error));
            Assert.Contains("not found", error);
            Assert.Equal("Running", oci.GetOciComputeList().Single(r => r.DisplayName == "web").LifecycleState);
        }
    }
}
