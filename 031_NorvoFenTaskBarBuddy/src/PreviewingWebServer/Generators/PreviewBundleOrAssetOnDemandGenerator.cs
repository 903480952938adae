/*
 * For requests whose extension maps to a CSS or JavaScript type, this runs a developer-mode
 * website build before the file is served, but only when the project reports changed assets or
 * pending CSS builds.
 */
namespace NorvoFen.TaskBarBuddy.PreviewingWebServer.Generators;

using System;
using Build;
using Helper;
using NorvoFen.TaskBarBuddy.AppHost;
using ZetaShortPaths;

internal static class PreviewBundleOrAssetOnDemandGenerator {

	#region Public static methods

	public static void CheckGenerateBundleOrCopyAsset(string filePath, Uri url, bool isExternalCall) {
		var mimeType = PreviewWebServer.AdjustExtensions(filePath.GetExtension());
		// The comparison ignores case, and any other type, such as HTML or images, passes through
		// without a build.
		if (mimeType.EqualsNoCase("text/css") || mimeType.EqualsNoCase("text/javascript")) {
			doCheckGenerate();
		}
	}

	#endregion // Public static methods

	#region Private static methods

	private static void doCheckGenerate() {
		if (FileChangedProjectStorage.WereAssetsChanged
		 || FileChangedProjectStorage.MustBuildCssFiles
		) {
			new BuildController(TaskBarBuddyHost.Current.Project).BuildWebsiteDeveloperMode(null);
		}
	}

	#endregion // Private static methods
}
