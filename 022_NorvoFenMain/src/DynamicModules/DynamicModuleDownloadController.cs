/*
 * Implements IDynamicModuleDownloadProcessImplementer by passing each module request to
 * DynamicModulesHelper.CheckAndDownloadModule and returning the executable path it finds.
 */
using Zeta.VoyagerLibrary.Core.Common.IO;
using NorvoFen.RuntimeBusinessLogic.DynamicModules;

namespace NorvoFen.Main.DynamicModules
{
	internal sealed class DynamicModuleDownloadController : IDynamicModuleDownloadProcessImplementer
	{
		string IDynamicModuleDownloadProcessImplementer.CheckAndDownloadModule(string moduleName, Cancelable cancelable)
		{
			return DynamicModulesHelper.CheckAndDownloadModule(moduleName, cancelable);
		}
	}
}
