using NorvoFen.CommonInterfaces;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Moving;

public sealed partial class ProjectMover
{
    /// <summary>Told each step of <see cref="Move"/> (besides the log).</summary>
    public MoveProgressAction? Action { get; set; }

    private void report(string message)
    {
        LogAndTraceHelper.LogInfo(message);
        Action?.Invoke(message);
    }
}
