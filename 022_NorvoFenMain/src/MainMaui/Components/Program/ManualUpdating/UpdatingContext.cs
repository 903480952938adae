/*
 * Busy flag shared through the form context to block concurrent update checks.
 */
namespace NorvoFen.Main.MainMaui.Components.Program.ManualUpdating;

public sealed class UpdatingContext
{
    public bool IsRunning { get; set; }
}
