namespace NorvoFen.RuntimeBusinessLogic.BuildPublish.Build;

/// <summary>How a build shows its progress: in the program's window, a dialog, or on the console only.</summary>
public enum ProgressGuiMode
{
    IfAvailable,
    ShowProgress,
    ShowProgressGui,
    AsyncProgressDialogWindow,
    ToStdoutOnly,
}
