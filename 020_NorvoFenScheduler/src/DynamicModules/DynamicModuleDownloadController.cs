/*
 * Adapts the dynamic-module download interface by passing the module name and cancel token
 * straight to the scheduler helper, which returns the full path of the module's executable.
 */
using Zeta.VoyagerLibrary.Core.Common.IO;
using NorvoFen.RuntimeBusinessLogic.DynamicModules;

namespace NorvoFen.Scheduler.DynamicModules
{
	/// <summary>
	/// Implementation zum Download dynamischer Module über den Backend-Server mittels ProducerScheduler.
	/// </summary>
	internal sealed class DynamicModuleDownloadController : IDynamicModuleDownloadProcessImplementer
	{
		string IDynamicModuleDownloadProcessImplementer.CheckAndDownloadModule(string moduleName, Cancelable cancelable)
		{
			return DynamicModulesHelper.CheckAndDownloadModule(moduleName, cancelable);
		}
	}
}
