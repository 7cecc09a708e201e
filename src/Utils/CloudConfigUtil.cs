using System;
using System.Text.RegularExpressions;
using System.IO;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;

namespace CloudPilotStation.Utils
{
    /// <summary>
    /// Reads profile names from a local AWS file and binds them to WinForms pickers. It also
    /// expands home-relative and environment-variable paths.
    /// </summary>
    static class CloudConfigUtil
    {
        /// <summary>
        /// Parse AWS Profile texts.
        /// </summary>
        /// <param name="configText"></param>
        /// <returns></returns>
        public static List<string> ParseProfilesFromText(string configText)
        {
            // Null text yields an empty list rather than an exception.
            if (configText == null) return new List<string>();

            // 줄 시작의 [이름] 패턴: 금지 문자(] \r \n)를 제외한 이름
            var regex = new Regex(@"^\s*\[(?<name>[^\]\r\n]+)\]\s*$", RegexOptions.Multiline);

            // Names are trimmed, blanks dropped and duplicates removed ignoring case, keeping the
            // first spelling. Example: "[default]", "[ Dev ]" and "[DEV]" give "default" and
            // "Dev". A header such as "[profile dev]" is returned as "profile dev".
            var names = regex.Matches(configText)
                             .Cast<Match>()
                             .Select(m => m.Groups["name"].Value.Trim())
                             .Where(n => !string.IsNullOrEmpty(n))
                             .Distinct(StringComparer.OrdinalIgnoreCase)
                             .ToList();

            return names;
        }

        /// <summary>
        /// Get AWS Profile List.
        /// </summary>
        /// <returns></returns>
        public static List<string> GetProfiles(string configPath = null)
        {
            // A missing file or a null path gives an empty list.
            if (!File.Exists(configPath)) return new List<string>();

            string content = File.ReadAllText(configPath);
            return ParseProfilesFromText(content);
        }

        /// <summary>
        /// Set AWS Profiles, and select DEFAULT if available.
        /// 프로파일 로드 후 DEFAULT를 기본 선택, 없으면 첫 번째
        /// </summary>
        /// <param name="combo">Target ComboBox</param>
        /// <param name="configPath">AWS Config PATH.</param>
        public static void PopulateProfileCombo(ComboBox combo, string configPath = null)
        {
            // A null configPath lists the default AWS file's profiles, a blank one lists none.
            if (combo is null) throw new ArgumentNullException(nameof(combo));

            // Collect profiles.
            string currPath = ResolveConfigPath(configPath);
            List<string> profiles = GetProfiles(currPath);

            combo.DataSource = profiles;

            if (profiles.Count == 0)
            {
                combo.SelectedIndex = -1; // 비우기
                return;
            }

            // Select default profile, 
            int idxDefault = profiles.FindIndex(p => string.Equals(p, "DEFAULT", StringComparison.OrdinalIgnoreCase));
            // Matches "default" in any case, otherwise selects the first profile.
            combo.SelectedIndex = idxDefault >= 0 ? idxDefault : 0;
        }

        /// <summary>
        /// 원하는 프로파일을 강제로 선택
        /// </summary>
        /// <param name="combo"></param>
        /// <param name="profileName"></param>
        /// <param name="ignoreCase"></param>
        /// <exception cref="ArgumentNullException"></exception>
        public static void SetSelectedProfile(ComboBox combo, string profileName, bool ignoreCase = true)
        {
            if (combo is null) throw new ArgumentNullException(nameof(combo));
            // A null name is compared as empty, so it matches only an item whose text is empty.
            if (profileName == null) profileName = string.Empty;

            var comp = ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;

            for (int i = 0; i < combo.Items.Count; i++)
            {
                var item = combo.Items[i]?.ToString() ?? "";
                if (string.Equals(item, profileName, comp))
                {
                    combo.SelectedIndex = i;
                    return;
                }
            }

            // No match clears the selection rather than keeping the previous one.
            combo.SelectedIndex = -1;
        }

        /// <summary>
        /// Expand string to full path.
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        /// <exception cref="ArgumentException"></exception>
        public static string ExpandToFullPath(string path)
        {
            if (string.IsNullOrWhiteSpace(path)) throw new ArgumentException("path is null or empty.", nameof(path));

            // Trimming comes first so a leading space cannot hide "~". Variables are expanded
            // before the "~" check. The final GetFullPath resolves relative paths against the
            // current working directory.
            path = path.Trim();

            // %VAR% 환경변수 확장
            path = Environment.ExpandEnvironmentVariables(path);

            // Unix ~ 처리
            if (path.StartsWith("~"))
            {
                // HOME 또는 USERPROFILE 사용
                var home = Environment.GetEnvironmentVariable("HOME")
                        ?? Environment.GetEnvironmentVariable("USERPROFILE")
                        ?? Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);

                // ~만 있으면 홈 디렉터리
                // ~/.aws/credentials 같은 형태도 처리
                string rest = path.Length > 1 ? path.Substring(1) : string.Empty;
                // Example: "~/.aws/credentials" becomes "<home>\.aws\credentials" on Windows.
                // "~bob" is not a user lookup and becomes "<home>\bob".
                rest = rest.Replace('/', Path.DirectorySeparatorChar).Replace('\\', Path.DirectorySeparatorChar)
                           .TrimStart(Path.DirectorySeparatorChar);
                path = string.IsNullOrEmpty(rest) ? home : Path.Combine(home, rest);
            }

            // 역슬래시를 OS에 맞춰 정규화 (특히 Linux/macOS에서 \ → /)
            path = path.Replace('/', Path.DirectorySeparatorChar)
                       .Replace('\\', Path.DirectorySeparatorChar);

            // 절대경로로 확정
            return Path.GetFullPath(path);
        }

        /// <summary>
        /// Get AWS Config file path as a full path.
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static string ResolveConfigPath(string path = null)
        {
            // No path means the default file of AwsSetting. A blank one, such as a cleared text
            // box, names no file: null comes back, for which GetProfiles gives an empty list.
            // Otherwise the rules of ExpandToFullPath apply.
            if (path == null) path = new Settings.AwsSetting().ConfigFilePath;
            return string.IsNullOrWhiteSpace(path) ? null : ExpandToFullPath(path);
        }
    }
}
