namespace NorvoFen.Main.MainMaui.ContentOperations.Page.Delete;

/// <summary>
/// Configuration for deletion.
/// </summary>
internal sealed class PageDeleteInformation
{
    /// <summary>
    /// Ask user for confirmation?
    /// </summary>
    public bool WantConfirm { get; set; } = true;
    /// <summary>
    /// Create a recycler file for undeletion.
    /// </summary>
    public bool WantRecycler { get; set; } = true;
}
