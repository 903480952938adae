using System;
namespace NorvoFen.BackendRuntime.WebApiAccessor.Models.Widgets
{
    /// <summary>
    /// The client environment sent along with a request.
    /// </summary>
    public sealed class WidgetEnvironmentInfoApiModel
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

        public string UsedUILanguage3 { get; set; }

        public DateTime VersionDate { get; set; }

        public string VersionNo { get; set; }
    }
}
