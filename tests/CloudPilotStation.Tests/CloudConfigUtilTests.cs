/*
 * Checks CloudConfigUtil's reading of profile headers from config text and its expansion of a
 * leading tilde to the home folder.
 */
using CloudPilotStation.Utils;

namespace CloudPilotStation.Tests
{
    public class CloudConfigUtilTests
    {
        [Fact]
        public void ProfilesAreTrimmedAndUniqueIgnoringCase()
        {
            // Headers are trimmed, and a repeat in other case is dropped so the first spelling
            // stays; a bracket inside a value line and an empty header give no profile.
            string text = "[default]\naws_access_key_id = x\n  [ Dev ]  \n[DEV]\n[profile prod]\nkey = [not a header]\n[]\n";

            Assert.Equal(new[] { "default", "Dev", "profile prod" }, CloudConfigUtil.ParseProfilesFromText(text));
            Assert.Empty(CloudConfigUtil.ParseProfilesFromText(null));
        }

        [Fact]
        public void TildeExpandsToTheHomeFolder()
        {
            string home = Environment.GetEnvironmentVariable("HOME");

            Assert.Equal(Path.Combine(home, ".aws", "credentials"), CloudConfigUtil.ExpandToFullPath(" ~/.aws/credentials"));
            Assert.Equal(Path.GetFullPath(home), CloudConfigUtil.ExpandToFullPath("~"));
            // A path of only whitespace is rejected, not resolved.
            Assert.Throws<ArgumentException>(() => CloudConfigUtil.ExpandToFullPath(" "));
            Assert.Equal(Path.Combine(home, ".aws", "credentials"), CloudConfigUtil.ResolveConfigPath());
        }
    }
}
