/*
 * Extension that prepares task bar buddy build parameters for developer mode builds.
 */
using NorvoFen.RuntimeBusinessLogic.BuildPublish.Build;
using NorvoFen.RuntimeBusinessLogic.FolderStorages;
using NorvoFen.RuntimeBusinessLogic.Rendering.Engine;
using NorvoFen.RuntimeBusinessLogic.Webbing.PublishingSettings;
using NorvoFen.TaskBarBuddy.App;

namespace NorvoFen.TaskBarBuddy.Build
{
	internal static class MainBuildParameterInfoDeveloperModeExtensions
	{
		/// <summary>
		/// Switches on both copy and non-copy job processing through the RenderEngineParameterInfo
		/// view and touches no other setting.
		/// </summary>
		public static void AutoConfigureForDeveloperModeBuild(this TaskBarBuddyBuildParameterInfo bpi, IGlobalFolderEnvironment globalFolderEnvironment, ProgressGuiMode progressGuiMode, params FileOperationOriginalType[] originalTypes)
		{
			((RenderEngineParameterInfo)bpi).WantProcessCopyJobs = true;
			((RenderEngineParameterInfo)bpi).WantProcessNonCopyJobs = true;
		}
	}
}
