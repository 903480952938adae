/*
 * Extension methods that create a web project through MainHost and load it from a base path, using
 * either a full Load or a QuickLoad depending on the ReadOnlyMode.
 */
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using ZetaShortPaths;

#nullable enable

namespace NorvoFen.Main.AppHost;

internal static class MainHostExtensions
{
	/// <summary>
	/// Rejects null, empty or whitespace paths before wrapping the string in a
	/// ZspFileOrDirectoryInfo.
	/// </summary>
	public static WebProject SimpleLoadWebProject(this MainHost host, string projectBasePath, ReadOnlyMode mode = ReadOnlyMode.Normal)
	{
		if (string.IsNullOrWhiteSpace(projectBasePath))
		{
			throw new ArgumentException("Der Projektpfad darf nicht leer sein.", nameof(projectBasePath));
		}
		return SimpleLoadWebProject(host, new ZspFileOrDirectoryInfo(projectBasePath), mode);
	}

	public static WebProject SimpleLoadWebProject(this MainHost host, ZspFileOrDirectoryInfo projectBasePath, ReadOnlyMode mode = ReadOnlyMode.Normal)
	{
		if (projectBasePath is null)
		{
			throw new ArgumentNullException(nameof(projectBasePath));
		}

		WebProject webProject = host.NewWebProject(mode: mode);
		// Only Normal and QuickLoad are handled. Any other mode throws, but only after
		// NewWebProject has already created the project.
		switch (mode)
		{
			case ReadOnlyMode.Normal:
				webProject.Load(projectBasePath);
				break;
			case ReadOnlyMode.QuickLoad:
				webProject.QuickLoad(projectBasePath);
				break;
			default:
				throw new ArgumentOutOfRangeException(nameof(mode));
		}
		return webProject;
	}
}
