/*
 * Build parameters for the main application. They pass the web project, store information and
 * rebuild flag to the base with null as the last argument, and make the asynchronous visibility
 * hook run the synchronous check.
 */
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Design;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using NorvoFen.RuntimeBusinessLogic.BuildPublish.Build;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Dependencies;
using NorvoFen.RuntimeBusinessLogic.Webbing.Editors;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.Main.BuildPublish.GuiBinding
{
	public class MainBuildParameterInfo : BuildParameterInfo
	{
		public MainBuildParameterInfo(WebProject webProject, StoreInformation storeInformation, bool isRebuild)
			: base(webProject, storeInformation, isRebuild, null)
		{
		}

		protected override void DoAsyncCheckAndSetVisibilities(WebDependencyManager mgr, CheckAndSetVisibilityMode visibilityMode)
		{
			// Runs the synchronous visibility check on the calling thread, so visibilities are set
			// before this method returns.
			DoCheckAndSetVisibilities(mgr, visibilityMode);
		}
	}
}
