/*
 * Compares layout wrappers by Index only and treats null as empty. WasChanged and IsEqualTo give
 * opposite answers for every pair of inputs.
 */
namespace NorvoFen.ExtendedControls.Core.Specialized.LayoutDesigner.CombinedLargeLayoutSelection.BackendInfos;

internal static class BackendInfoWrapperExtensions
{
    /// <summary>
    /// Two nulls count as no change, exactly one null counts as a change, and otherwise only the
    /// indices are compared.
    /// </summary>
    public static bool WasChanged(this BackendLayoutWrapper? before, BackendLayoutWrapper? after)
    {
        if (before.IsEmpty() && after.IsEmpty())
        {
            return false;
        }

        if (before.IsEmpty() != after.IsEmpty())
        {
            return true;
        }

        // Two different instances with the same Index count as unchanged; State and UnderlyingInfo
        // are not looked at.
        return before?.Index != after?.Index;
    }

    private static bool IsEmpty(this BackendLayoutWrapper? one) => one == null;

    /// <summary>
    /// Two nulls are equal, a null never equals a non-null, and otherwise equal indices decide.
    /// </summary>
    public static bool IsEqualTo(this BackendLayoutWrapper? one, BackendLayoutWrapper? two)
    {
        if (one.IsEmpty() && two.IsEmpty())
        {
            return true;
        }

        if (one.IsEmpty() || two.IsEmpty())
        {
            return false;
        }

        return one?.Index == two?.Index;
    }
}
