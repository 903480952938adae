using NorvoFen.RuntimeBase.ThreadPooling;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

/// <summary>
/// Closing a project for good, as the programs do before they open it again or hand its folder to
/// another step (upgrading, importing, the program's end).
/// </summary>
public static partial class WebProjectCloseAndOpenController
{
    /// <summary>
    /// Closes the project without asking (no CheckClose veto; Closing/Closed are raised for a
    /// project opened through Load) and releases it. A project that is null or not loaded is only
    /// released.
    /// </summary>
    public static void FullyCloseWebProject(WebProject? project, WaitFinishedInfo? waitFinishedInfo = null)
    {
        if (project == null) return;

        project.Close(waitFinishedInfo ?? WaitFinishedInfo.None, true);
        project.Dispose();
    }
}
