/*
 * The outcome of a restore: a success flag, an optional message and an untyped target to go to.
 */
namespace NorvoFen.Main.Recycler.ViewModels.Restore;

public abstract class BaseRestoreResult
{
    public bool Success { get; set; }

    public string? Message { get; set; }

    public object? Goto { get; set; }
}
