using System.Diagnostics;
using System.Net;
using System.Net.Sockets;

namespace CloudPilotStation.Tests
{
    [CollectionDefinition(Name)]
    public class CloudCollection : ICollectionFixture<TestEnvironment>
    {
        public const string Name = "Cloud";
    }

    /// <summary>
    /// What every test shares: a settings folder of its own, moto's server on loopback for AWS,
    /// and an OCI config file with a real key for the OCI stand-in.
    /// </summary>
    public sealed class TestEnvironment : IDisposable
    {
        public string Root { get; } = Path.Combine(Path.GetTempPath(), "cps-tests-" + Guid.NewGuid().ToString("N"));
        public string MotoUrl { get; }
        public string AwsCredentialsPath => Path.Combine(Root, "aws-credentials");
        public string OciConfigPath => Path.Combine(Root, "oci-config");
        public const string Compartment = "ocid1.compartment.oc1..c1";

        private readonly Process _moto;

        public TestEnvironment()
        {
            Directory.CreateDirectory(Root);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Root, "config"));

            File.WriteAllText(AwsCredentialsPath, "[default]\naws_access_key_id = testing\naws_secret_access_key = testing\nregion = us-east-1\n");
            Run("openssl", $"genrsa -out \"{Root}/oci-key.pem\" 2048");
            File.WriteAllText(OciConfigPath, "[DEFAULT]\nuser=ocid1.user.oc1..u\nfingerprint=00:11:22:33:44:55:66:77:88:99:aa:bb:cc:dd:ee:ff\n" +
                $"tenancy=ocid1.tenancy.oc1..t\nregion=ap-tokyo-1\nkey_file={Root}/oci-key.pem\n\n[OTHER]\nregion=us-ashburn-1\n");

            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            MotoUrl = $"http://127.0.0.1:{port}";
            Environment.SetEnvironmentVariable("AWS_ENDPOINT_URL", MotoUrl);
            _moto = Process.Start(new ProcessStartInfo("moto_server", $"-H 127.0.0.1 -p {port}") { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
            _moto.OutputDataReceived += (s, e) => { };
            _moto.ErrorDataReceived += (s, e) => { };
            _moto.BeginOutputReadLine();
            _moto.BeginErrorReadLine();
            for (int i = 0; ; i++)
            {
                try { using (new TcpClient("127.0.0.1", port)) break; }
                catch (SocketException) when (i < 150) { Thread.Sleep(200); }
            }
        }

        /// <summary>
        /// Removes every saved setting, so a test starts as a first run does.
        /// </summary>
        public void ResetSettings()
        {
            string folder = Path.Combine(Root, "config");
            if (Directory.Exists(folder)) Directory.Delete(folder, true);
        }

        /// <summary>
        /// A fresh copy of the test tenancy for the OCI stand-in.
        /// </summary>
        public void ResetTenancy()
        {
            string path = Path.Combine(Root, "tenancy.json");
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "tenancy.json"), path, true);
            Environment.SetEnvironmentVariable("OCI_TENANCY_FILE", path);
        }

        /// <summary>
        /// The settings file of that name, as the program saves it.
        /// </summary>
        public static string SettingFile(string fileName) =>
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Cloud Pilot Station", fileName);

        /// <summary>
        /// The form's control of that name.
        /// </summary>
        public static T Control<T>(Form form, string name) where T : Control => (T)form.Controls.Find(name, true).Single();

        /// <summary>
        /// Runs the aws CLI against moto and gives what it printed.
        /// </summary>
        public string Aws(string arguments)
        {
            return Run("aws", $"--endpoint-url {MotoUrl} --region us-east-1 --output text {arguments}",
                ("AWS_ACCESS_KEY_ID", "testing"), ("AWS_SECRET_ACCESS_KEY", "testing")).Trim();
        }

        private static string Run(string file, string arguments, params (string Name, string Value)[] environment)
        {
            var start = new ProcessStartInfo(file, arguments) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            foreach (var (name, value) in environment) start.EnvironmentVariables[name] = value;
            using (var process = Process.Start(start))
            {
                var error = process.StandardError.ReadToEndAsync();
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                if (process.ExitCode != 0) throw new InvalidOperationException($"{file} {arguments}: {error.Result}");
                return output;
            }
        }

        public void Dispose()
        {
            try { _moto.Kill(); } catch (InvalidOperationException) { }
            Directory.Delete(Root, true);
        }
    }
}
