/*
 * Exposes two change flags kept in the loaded project's dynamic settings, which the asset
 * generator reads to decide whether a build is needed.
 */
namespace NorvoFen.TaskBarBuddy.PreviewingWebServer.Helper;

using RuntimeBusinessLogic.Webbing.Projects;
using Zeta.VoyagerLibrary.Core.Common;
using NorvoFen.TaskBarBuddy.AppHost;

internal static class FileChangedProjectStorage {

	#region Private properties

	/// <summary>
	/// This is re-read from the host on every access and yields null unless a project is loaded and
	/// not empty; reads then find no stored value and writes are dropped.
	/// </summary>
	private static WebProject? webProject {
		get {
			var webProject = TaskBarBuddyHost.Current.Project;
			if (webProject is { IsLoaded: true, IsEmpty: false }) {
				return webProject;
			}

			return null;
		}
	}

	#endregion // Private properties

	#region Public properties

	public static bool WereAssetsChanged {
		get => ConvertHelper.ToBoolean(webProject?.SettingsDynamic["WereAssetsChanged"]);
		set {
			if (webProject != null) {
				webProject.SettingsDynamic["WereAssetsChanged"] = value;
			}
		}
	}

	public static bool MustBuildCssFiles {
		get => ConvertHelper.ToBoolean(webProject?.SettingsDynamic["MustBuildCssFiles"]);
		set {
			if (webProject != null) {
				webProject.SettingsDynamic["MustBuildCssFiles"] = value;
			}
		}
	}

	#endregion // Public properties

}
