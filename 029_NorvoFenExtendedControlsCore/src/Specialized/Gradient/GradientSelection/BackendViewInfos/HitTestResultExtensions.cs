/*
 * Reads hit-test results and accepts null. An empty stop-mark area means below the gradient with
 * no mark hit, and a null result counts as neither.
 */
namespace NorvoFen.ExtendedControls.Core.Specialized.Gradient.GradientSelection.BackendViewInfos;

internal static class HitTestResultExtensions
{
    public static bool IsOnEmptyStopMarkArea(this HitTestResult r)
    {
        return r != null &&
               r.IsOnStopMarkArea &&
               r.StopMark == null;
    }

    public static bool IsOnStopMark(this HitTestResult one)
    {
        return one?.StopMark!=null;
    }
}
