using System;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using ZetaShortPaths;

namespace NorvoFen.Scheduler.AppHost;

internal static class SchedulerHostExtensions
{
	/// <summary>
	/// Simply loads a web project from the specified base path.
	/// Actually this is the only way to load a NorvoFen project, currently.
	/// </summary>
	/// <param name="mode">Load mode.</param>
	public static WebProject SimpleLoadWebProject(this SchedulerHost host, string projectBasePath, ReadOnlyMode mode = ReadOnlyMode.LoadAndForgetDirectory)
	{
		// The path string is wrapped as-is; a null string reaches the private overload as a
		// wrapper, so its null check does not catch it.
		return SimpleLoadWebProject(host, new ZspFileOrDirectoryInfo(projectBasePath), mode);
	}

	/// <summary>
	/// Simply loads a web project from the specified base path.
	/// Actually this is the only way to load a NorvoFen project, currently.
	/// </summary>
	/// <param name="mode">Load mode.</param>
	private static WebProject SimpleLoadWebProject(this SchedulerHost host, ZspFileOrDirectoryInfo projectBasePath, ReadOnlyMode mode = ReadOnlyMode.LoadAndForgetDirectory)
	{
		if (projectBasePath == null) {
			throw new ArgumentNullException(nameof(projectBasePath));
		}
		// The mode is passed to project creation too, so it must match the load style chosen
		// below.
		WebProject webProject = host.NewWebProject(mode);

		// Only the two forget-directory modes have a loader here; any other mode throws after the
		// project object was already created.
		switch (mode) {
		case ReadOnlyMode.LoadAndForgetDirectory:
			webProject.Load(projectBasePath);
			break;
		case ReadOnlyMode.QuickLoadAndForgetDirectory:
			webProject.QuickLoad(projectBasePath);
			break;
		default:
			throw new ArgumentOutOfRangeException(nameof(mode));
		}
		return webProject;
	}
}
