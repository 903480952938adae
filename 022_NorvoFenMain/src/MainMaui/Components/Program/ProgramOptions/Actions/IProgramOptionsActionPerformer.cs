/*
 * Lets program-options actions register a task to run when the dialog closes, or ask to close at
 * once.
 */
namespace NorvoFen.Main.Program.ProgramOptions.Actions;

public interface IProgramOptionsActionPerformer
{
    void NotifyDialogCloseAction(Func<Task> action);
    Task NotifyWantCloseImmediately();
}
