/*
 * Keeps user settings as JSON at Define.SettingsFilePath through Newtonsoft.Json. ReadSettings
 * loads them and SaveSettings overwrites the whole file. ApplySettings copies non-empty folder
 * values into Define's static fields, so it has to run before other code reads those Define paths.
 * GetBrowserExePath prefers a saved browser path that still exists.
 */
using System.IO;

using Newtonsoft.Json;

namespace TelvaLio
{
    public class Settings
    {
        /// <summary>
        /// Used only when non-empty and pointing to an existing file.
        /// </summary>
        public string BrowserPath { get; set; }

        /// <summary>
        /// メール雛形フォルダ（設定時は Define.MailBaseFolderPath を置き換える）
        /// </summary>
        public string MailBaseFolderPath { get; set; }

        /// <summary>
        /// ログ保存先フォルダ（設定時は Define.LogsPath を置き換える）
        /// </summary>
        public string LogsPath { get; set; }

    }

    public static class SettingsUtil
    {
        public static string GetBrowserExePath()
        {
            var settings = ReadSettings();

            var savedPath = settings.BrowserPath;

            // An empty or null path, or one whose file no longer exists, falls through to the
            // system default browser.
            if (!string.IsNullOrEmpty(savedPath))
            {
                if (File.Exists(savedPath))
                {
                    return savedPath;
                }
            }

            return BelmeniaReference.Browser.GetDefaultBrowserExePath();
        }

        /// <summary>
        /// Returns a new empty Settings when no file exists or its content deserializes to null.
        /// </summary>
        public static Settings ReadSettings()
        {
            var settings = new Settings();

            if (File.Exists(Define.SettingsFilePath))
            {
                // Malformed JSON is not caught here, so the deserialization exception reaches the
                // caller; properties absent from the JSON stay null.
                var json = File.ReadAllText(Define.SettingsFilePath);
                // A file containing the literal null deserializes to null, so the empty Settings
                // is kept instead.
                settings = JsonConvert.DeserializeObject<Settings>(json) ?? settings;
            }
            return settings;
        }

        /// <summary>
        /// A folder that is set replaces the Define field and the paths that Define built from it.
        /// </summary>
        public static void ApplySettings()
        {
            var settings = ReadSettings();

            if (!string.IsNullOrEmpty(settings.MailBaseFolderPath))
            {
                Define.MailBaseFolderPath = settings.MailBaseFolderPath;
                // Each derived path is rebuilt from the new folder, e.g. "C:\mail" and "err.txt"
                // give "C:\mail\err.txt"; a folder ending in a backslash yields a doubled
                // separator.
                Define.ErrorBaseFilePath = Define.MailBaseFolderPath + @"\" + Define.ErrorBaseFileName;
                Define.FollowMailBaseFilePath = Define.MailBaseFolderPath + @"\" + Define.FollowMailBaseFileName;
                Define.IdMailBaseFilePath = Define.MailBaseFolderPath + @"\" + Define.IdMailBaseFileName;
            }

            if (!string.IsNullOrEmpty(settings.LogsPath))
            {
                // Nothing else is derived from LogsPath here, so only this field changes.
                Define.LogsPath = settings.LogsPath;
            }
        }

        public static void SaveSettings(Settings prmSettings)
        {
            var json = JsonConvert.SerializeObject(prmSettings);

            // WriteAllText creates or truncates the file, so fields left null in prmSettings are
            // written as null and replace earlier values.
            File.WriteAllText(Define.SettingsFilePath, json);
        }
    }
}
