using System;

namespace NorvoFen.RuntimeBusinessLogic.DynamicModules
{
	/// <summary>
	/// The question to the backend: which module, which version is there already.
	/// </summary>
	public sealed class DynamicCodeLoaderInformation
	{
		public InfoValue[] AdditionalInfos { get; set; }
		public string ApiKey { get; set; }
		public SafeApplicationEnvironmentInformation EnvironmentInfo { get; set; }
		public DateTime HaveVersionDate { get; set; }
		public string HaveVersionNumber { get; set; }
		public string ModuleName { get; set; }
	}
}
