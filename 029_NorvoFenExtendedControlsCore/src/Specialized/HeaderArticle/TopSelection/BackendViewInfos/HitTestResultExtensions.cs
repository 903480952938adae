namespace NorvoFen.ExtendedControls.Core.Specialized.HeaderArticle.TopSelection.BackendViewInfos;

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
