namespace NorvoFen.RuntimeBusinessLogic.Gui;

/// <summary>
/// Shows an error to the user of the program that runs the core (a message box in the main
/// program, a log line in the taskbar buddy and the scheduler).
/// </summary>
public interface IExceptionHandler
{
    void ShowException(Exception exception);
}
