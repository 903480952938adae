namespace NorvoFen.Main.MainMaui.ContentOperations.General;

/// <summary>
/// Result of long progress.
/// </summary>
internal sealed class LongProgressHelperResult
{
    /// <summary>
    /// Was process cancelled?
    /// </summary>
    public bool WasCancelled { get; set; }
}
