/*
 * Both checks return the same answer: whether the hit test found a layout. A null result counts as
 * no hit.
 */
namespace NorvoFen.ExtendedControls.Core.Specialized.LayoutDesigner.CombinedLargeLayoutSelection.BackendViewInfos;

internal static class HitTestResultExtensions
{
    public static bool IsOnLayout(this HitTestResult one) => one?.Layout != null;

    public static bool IsOnAny(this HitTestResult one) => one?.Layout != null;
}
