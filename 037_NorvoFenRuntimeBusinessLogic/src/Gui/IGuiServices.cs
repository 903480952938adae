namespace NorvoFen.RuntimeBusinessLogic.Gui;

/// <summary>
/// What the core asks of the program's user interface while it works; each program's host (or a
/// run that stands for it) hands itself in through <see cref="GuiAbstractor"/>.
/// </summary>
public interface IGuiServices
{
    IExceptionHandler ExceptionHandler { get; }

    /// <summary>
    /// Throws when the user wants the running work stopped.
    /// </summary>
    void CheckAsyncStopProcessing();
}
