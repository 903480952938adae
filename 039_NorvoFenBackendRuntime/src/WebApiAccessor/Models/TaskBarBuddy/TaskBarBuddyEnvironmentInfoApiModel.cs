using System;
namespace NorvoFen.BackendRuntime.WebApiAccessor.Models.TaskBarBuddy
{
    /// <summary>
    /// The taskbar buddy's environment sent along with a function call.
    /// </summary>
    public sealed class TaskBarBuddyEnvironmentInfoApiModel
    {
        public int CurrentCultureLCID { get; set; }

        public int CurrentUICultureLCID { get; set; }

        public bool Is64BitOperatingSystem { get; set; }

        public bool Is64BitProcess { get; set; }

        public string LicenseKey { get; set; }

        public string LicenseName { get; set; }

        public string NetVersion { get; set; }

        public string OS { get; set; }

        public string PCID { get; set; }

        public DateTime VersionDate { get; set; }

        public string VersionNo { get; set; }

        public string UniqueInstallationID { get; set; }

        public string UsedUILanguage2 { get; set; }
    }
}
