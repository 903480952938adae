using System;

namespace NorvoFen.RuntimeBusinessLogic.DynamicModules
{
	/// <summary>
	/// The backend's answer: whether the local copy is up to date, else where to download the module.
	/// </summary>
	public sealed class DynamicCodeLoaderResult
	{
		public InfoValue[] AdditionalInfos { get; set; }
		public byte[] ContentBytes { get; set; }
		public string ContentFileName { get; set; }
		public long ContentFileSize { get; set; }
		public string DirectDownloadFromUrl { get; set; }
		public DateTime IsVersionDate { get; set; }
		public string IsVersionNumber { get; set; }
		public string ModuleName { get; set; }
		public bool YourVersionIsUpToDate { get; set; }
	}
}
