using Zeta.VoyagerLibrary.Core.Common.IO;

namespace NorvoFen.RuntimeBusinessLogic.DynamicModules
{
	/// <summary>
	/// Implemented by each program: makes sure a dynamic module (e.g. "upgrade") lies in the local
	/// folder, downloading it through the backend when missing or outdated, and returns the path of its
	/// program file.
	/// </summary>
	public interface IDynamicModuleDownloadProcessImplementer
	{
		string CheckAndDownloadModule(string moduleName, Cancelable cancelable);
	}
}
