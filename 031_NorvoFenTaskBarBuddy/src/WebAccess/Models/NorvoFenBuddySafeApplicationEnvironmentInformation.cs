/*
 * Client environment details that may go with a function call; the REST mapping copies all
 * thirteen properties unchanged, and a null instance maps to null.
 */
using System;

namespace NorvoFen.TaskBarBuddy.WebAccess.Models
{

    internal sealed class NorvoFenBuddySafeApplicationEnvironmentInformation
    {

        /// <summary>
        /// Locale identifiers of the current culture and UI culture, as integer LCIDs.
        /// </summary>
        public int CurrentCultureLCID { get; set; }

        public int CurrentUICultureLCID { get; set; }

        public bool Is64BitOperatingSystem { get; set; }

        public bool Is64BitProcess { get; set; }

        public string LicenseKey { get; set; }

        public string LicenseName { get; set; }

        public string NetVersion { get; set; }

        public string OS { get; set; }

        public string PCID { get; set; }

        public string UniqueInstallationID { get; set; }

        public string UsedUILanguage2 { get; set; }

        public DateTime VersionDate { get; set; }

        public string VersionNo { get; set; }

    }
}
