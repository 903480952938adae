/*
 * Gathers the environment data sent with each backend Ping: license and hardware IDs, build
 * information, culture, operating system and an installation ID. The installation ID comes from an
 * "id.bin" file beside the assembly when that file holds text, and otherwise from the global
 * settings.
 */
using System;
using NorvoFen.CommonInterfaces;
using NorvoFen.LicensingV17;
using NorvoFen.RuntimeBase.App;
using NorvoFen.RuntimeTaskBarBuddy;
using NorvoFen.TaskBarBuddy.WebAccess.Models;

namespace NorvoFen.TaskBarBuddy.WebAccess
{
    static class SafeEnviornmentHelper
    {
        /// <summary>
        /// Builds a new object on every call, so each Ping sends current license and culture
        /// values.
        /// </summary>
        public static NorvoFenBuddySafeApplicationEnvironmentInformation GetSafeApplicationEnvironmentInformation()
        {
            return new NorvoFenBuddySafeApplicationEnvironmentInformation
            {
                LicenseKey = LicenseManager.Instance.CurrentKey,

                NetVersion = Environment.Version.ToString(),

                UsedUILanguage2 = "de",

                VersionDate = ProducerAssemblyInformation.ApplicationBuildDate,
                VersionNo = ProducerAssemblyInformation.ApplicationBuildVersion.ToString(),

                CurrentCultureLCID = System.Globalization.CultureInfo.CurrentCulture.LCID,
                CurrentUICultureLCID = System.Globalization.CultureInfo.CurrentUICulture.LCID,

                OS = Environment.OSVersion.VersionString,

                UniqueInstallationID = UniqueInstallationID,
                PCID = LicenseManager.Instance.CurrentHardwareID,

                Is64BitOperatingSystem = Environment.Is64BitOperatingSystem,
                Is64BitProcess = Environment.Is64BitProcess,
            };
        }

        /// <summary>
        /// The file wins over the stored setting whenever it contains non-whitespace text, and that
        /// text is returned trimmed. The setting is read only when the file is missing or blank,
        /// and its value goes through ConvertHelper.ToString.
        /// </summary>
        public static string UniqueInstallationID
        {
            get
            {
                if (System.IO.File.Exists(uniqueIDFilePath))
                {
                    var str = System.IO.File.ReadAllText(uniqueIDFilePath);

                    if (!String.IsNullOrWhiteSpace(str))
                    {
                        str = str.Trim();
                        return str;
                    }
                }

                var id = Zeta.VoyagerLibrary.Core.Tools.Storage.PersistanceHelper.RestoreValue(TbbGlobalSettings.GetGlobal(), "UniqueInstallationID", null);

                var res = Zeta.VoyagerLibrary.Core.Common.ConvertHelper.ToString(id);

                return res;
            }
        }

        /// <summary>
        /// The file sits next to the executing assembly. If the directory is null, the combined
        /// path is the relative "id.bin".
        /// </summary>
        private static string uniqueIDFilePath => System.IO.Path.Combine(System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) ?? String.Empty, "id.bin");
    }
}
