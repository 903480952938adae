namespace NorvoFen.RuntimeBusinessLogic.Layouts.Core;

public sealed partial class Layout
{
    /// <summary>Forgets what was read of the layout's files (its configuration), so the next access reads them anew.</summary>
    public void Reload() => _configuration = null;
}
