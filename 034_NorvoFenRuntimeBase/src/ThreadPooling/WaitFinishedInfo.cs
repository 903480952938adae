namespace NorvoFen.RuntimeBase.ThreadPooling;

/// <summary>
/// For which background work a caller waits before it goes on (e.g. before a project is closed):
/// none, the main group of the thread pool, or all of it.
/// </summary>
public enum WaitFinishedInfo
{
    None,
    MainGroup,
    All,
}
