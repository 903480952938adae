/*
 * Helpers on a hit-test result that tolerate null. A null result counts as no hit, and both return
 * true only when Layout is set.
 */
namespace NorvoFen.ExtendedControls.Core.Specialized.ImageEditor.ImageSelectionNew.BackendViewInfos;

internal static class HitTestResultExtensions
{
    public static Boolean IsOnLayout(this HitTestResult one) 
        => one?.Layout != null;

    public static Boolean IsOnAny(this HitTestResult one) 
        => one?.Layout != null; 
}
