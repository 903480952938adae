/*
 * Null-tolerant checks on a hit-test result; both methods return true exactly when a tile was hit.
 */
namespace NorvoFen.ExtendedControls.Core.Specialized.NewWebsiteWizard2.LayoutSelection.BackendViewInfos;

internal static class HitTestResultExtensions
{
    public static bool IsOnLayout(this HitTestResult? one)
    {
        return one?.Layout != null;
    }

    public static bool IsOnAny(this HitTestResult? one)
    {
        return one?.Layout != null;
    }
}
