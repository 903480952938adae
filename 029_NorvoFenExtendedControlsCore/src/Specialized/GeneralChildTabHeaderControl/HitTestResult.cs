namespace NorvoFen.ExtendedControls.Core.Specialized.GeneralChildTabHeaderControl;

/// <summary>
/// The tab under a point, or none.
/// </summary>
internal sealed class HitTestResult
{
    public BackendHeaderItemWrapper? Layout { get; set; }
}
