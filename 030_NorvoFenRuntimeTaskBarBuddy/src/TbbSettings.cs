/*
 * Passes every call to a new TbbDetailedSettings built with the application title, which is read
 * once. Each call therefore rereads the settings file.
 */
using System.IO;
using NorvoFen.RuntimeBase.Configuration;

namespace NorvoFen.RuntimeTaskBarBuddy
{
    public static class TbbSettings
    {
        private static readonly string _appTitle = RuntimeBaseConfiguration.ApplicationTitle;

        public static DirectoryInfo MiscSettingsFolderPath => new TbbDetailedSettings(_appTitle).MiscSettingsFolderPath;
        
        public static string? GetValue(string key, string? fallBack = null) => new TbbDetailedSettings(_appTitle).GetValue(key, fallBack);

        public static void SetValue(string key, string value) => new TbbDetailedSettings(_appTitle).SetValue(key, value);
    }
}
