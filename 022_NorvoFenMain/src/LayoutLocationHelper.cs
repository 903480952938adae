using System;
using System.IO;
using NorvoFen.RuntimeBusinessLogic.Layouts.Scopes;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.Main;

/// <summary>Where a layout lies, as far as the user may change it.</summary>
internal static class LayoutLocationHelper
{
	/// <summary>
	/// True for a layout of the project itself (in the project's <c>layouts</c> folder, e.g. copied there to
	/// be changed for this project alone); the shipped, downloaded and global layouts are not local.
	/// </summary>
	public static bool IsLocalLayout(WebProject? project, RuntimeBusinessLogic.Layouts.Core.Layout? layout)
	{
		if (project is not { IsLoaded: true } || layout == null)
			return false;

		var projectLayouts = Path.Combine(project.BaseFolderPath!.FullName, FolderScopeSearchHelper.ProjectLayoutsFolderName)
			.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
		return (layout.BaseFolderPath.FullName.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar)
			.StartsWith(projectLayouts, StringComparison.OrdinalIgnoreCase);
	}
}
