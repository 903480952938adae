using System;

namespace NorvoFen.RuntimeBusinessLogic.DynamicModules
{
	/// <summary>
	/// What the backend is told of the running program when it asks for a module.
	/// </summary>
	public sealed class SafeApplicationEnvironmentInformation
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
