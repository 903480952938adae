namespace NorvoFen.RuntimeBusinessLogic.DynamicModules
{
	/// <summary>
	/// Contents of a module's "exeinfo.json": which program file of the module folder to start.
	/// </summary>
	public sealed class DxnamicModuleExecutableInfo
	{
		public string ExeFilterIncludeName { get; set; }
	}
}
