using CloudPilotStation.Utils;
using System.Xml.Serialization;

namespace CloudPilotStation.Settings
{
    /// <summary>
    /// Settings saved as XML, one file per class, in the program's per-user application-data
    /// folder. ToString gives the same XML, which the dialogs compare to tell an edit.
    /// </summary>
    public abstract class BaseSetting
    {
        /// <summary>
        /// File name of this class's settings inside the settings folder.
        /// </summary>
        protected abstract string SettingFileName { get; }

        /// <summary>
        /// The per-user folder that holds every settings file. Save creates it when missing.
        /// </summary>
        private static string SettingFolder =>
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), AppGlobals.SystemName);

        /// <summary>
        /// Loads the saved settings of type T, or null when none has been saved.
        /// </summary>
        public static T Load<T>() where T : BaseSetting, new()
        {
            string filePath = Path.Combine(SettingFolder, new T().SettingFileName);
            if (!File.Exists(filePath)) return null;

            using (var reader = new StreamReader(filePath))
            {
                return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
            }
        }

        /// <summary>
        /// Writes these settings to their file, replacing what was saved before.
        /// </summary>
        protected void Save()
        {
            Directory.CreateDirectory(SettingFolder);
            File.WriteAllText(Path.Combine(SettingFolder, SettingFileName), ToString());
        }

        /// <summary>
        /// The values as XML, the same text that Save writes.
        /// </summary>
        public override string ToString()
        {
            using (var writer = new StringWriter())
            {
                new XmlSerializer(GetType()).Serialize(writer, this);
                return writer.ToString();
            }
        }

        /// <summary>
        /// "True" or "False" in any case gives that value; anything else gives the fallback.
        /// </summary>
        public static bool StringToBool(string value, bool fallback)
        {
            return bool.TryParse(value?.Trim(), out bool result) ? result : fallback;
        }

        public static string BoolToString(bool value)
        {
            return value.ToString();
        }
    }
}
