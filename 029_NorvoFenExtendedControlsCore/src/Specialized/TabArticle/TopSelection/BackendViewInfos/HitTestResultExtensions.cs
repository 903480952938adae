/*
 * Both checks return true only when the result is non-null and has an item; OverPlus affects
 * neither.
 */
namespace NorvoFen.ExtendedControls.Core.Specialized.TabArticle.TopSelection.BackendViewInfos;

internal static class HitTestResultExtensions
{
    public static bool IsOnLayout(this HitTestResult one)
    {
        return one?.Layout != null;
    }
    
    public static bool IsOnAny(this HitTestResult one)
    {
        return one?.Layout != null;
    }
}
