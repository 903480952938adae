/*
 * Holds the IsRunning flag that the start button uses to stop overlapping manual update checks.
 */
using NorvoFen.CommonInterfaces.Architecture.ContextInterfaces;

namespace NorvoFen.Main.Program.ManualUpdating;

public sealed class UpdatingContext
{
    public bool IsRunning { get; set; }
}

public static class UpdatingContextExtensions
{
    public static void Clear(this UpdatingContext context)
    {
    }
    public static void Recalculate(this UpdatingContext context)
    {
    }
}
