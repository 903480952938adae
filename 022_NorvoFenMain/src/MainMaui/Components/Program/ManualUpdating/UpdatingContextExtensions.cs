/*
 * Extension methods Clear and Recalculate on UpdatingContext. Calling either leaves the context,
 * including IsRunning, unchanged.
 */
using NorvoFen.Main.MainMaui.MainWindow.Context;

namespace NorvoFen.Main.MainMaui.Components.Program.ManualUpdating;

public static class UpdatingContextExtensions
{
    public static void Clear(this UpdatingContext context)
    {
    }

    public static void Recalculate(this UpdatingContext context)
    {
    }
}
