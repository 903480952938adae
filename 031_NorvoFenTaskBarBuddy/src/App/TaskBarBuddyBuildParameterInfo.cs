/*
 * Build parameters for task bar buddy builds, passing every constructor argument through to
 * BuildParameterInfo.
 */
using NorvoFen.RuntimeBusinessLogic.BuildPublish.Build;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Rendering.InputOutputContexts;
using NorvoFen.RuntimeBusinessLogic.Webbing.Dependencies;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.TaskBarBuddy.App
{
	internal sealed class TaskBarBuddyBuildParameterInfo : BuildParameterInfo
	{
		public TaskBarBuddyBuildParameterInfo(WebProject webProject, StoreInformation storeInformation, bool isRebuild, IRenderingInputOutputContexts? inputOutputContexts = null)
			: base(webProject, storeInformation, isRebuild, inputOutputContexts)
		{
		}

		/// <summary>
		/// The asynchronous visibility hook is answered by calling the static
		/// BuildParameterInfo.DoCheckAndSetVisibilities directly with the same manager and mode.
		/// </summary>
		protected override void DoAsyncCheckAndSetVisibilities(WebDependencyManager mgr, CheckAndSetVisibilityMode visibilityMode)
		{
			BuildParameterInfo.DoCheckAndSetVisibilities(mgr, visibilityMode);
		}
	}
}
