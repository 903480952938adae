/*
 * Extension helpers that place a layout wrapper in the grid and compare two hit-test results. Row
 * and column come from the wrapper's flat Index and the column count that HitTestHelper derives
 * for the given client width. The comparison helpers treat a null result and a result with no
 * Layout alike as empty, so callers may pass either.
 */
using NorvoFen.ExtendedControls.Core.Specialized.NewWebsiteWizard2.LayoutSelection.BackendBase;
using NorvoFen.ExtendedControls.Core.Specialized.NewWebsiteWizard2.LayoutSelection.BackendViewInfos;

namespace NorvoFen.ExtendedControls.Core.Specialized.NewWebsiteWizard2.LayoutSelection.BackendInfos;

internal static class BackendInfoWrapperExtensions
{
    /// <summary>
    /// Row is the integer quotient of Index by the column count, e.g. Index 7 with 3 columns gives
    /// row 2; a null wrapper or a holder without an owning control gives -1.
    /// </summary>
    public static int GetRowIndex(this BackendLayoutWrapper layout, int clientWidth)
    {
        if (layout?.Holder.OwningControl != null)
        {
            int columnCount = new HitTestHelper(layout.Holder.OwningControl).GetColumnCount(clientWidth);

            return layout.Index / columnCount;
        }
        else
        {
            return -1;
        }
    }

    /// <summary>
    /// Column is the remainder of the same division, so Index 7 with 3 columns gives column 1; it
    /// returns -1 under the same conditions as GetRowIndex.
    /// </summary>
    public static int GetColumnIndex(this BackendLayoutWrapper layout, int clientWidth)
    {
        if (layout?.Holder.OwningControl != null)
        {
            int columnCount = new HitTestHelper(layout.Holder.OwningControl).GetColumnCount(clientWidth);

            return layout.Index % columnCount;
        }
        else
        {
            return -1;
        }
    }

    /// <summary>
    /// Two empty results count as unchanged, and one empty with one non-empty counts as changed;
    /// otherwise a differing index, mouse-down flag or preview-button flag is a change. The result
    /// is always the opposite of IsEqualTo for the same pair.
    /// </summary>
    public static bool WasChanged(this HitTestResult? before, HitTestResult? after)
    {
        if (((before == null) && (after == null)) || (before.IsEmpty() && after.IsEmpty()))
        {
            return false;
        }
        else if (before == null || after == null || before.IsEmpty() || after.IsEmpty())
        {
            return true;
        }
        else
        {
            if (before.Layout?.Index != after.Layout?.Index ||
                (before.MouseButtonDown != after.MouseButtonDown ||
                 before.OverPreviewButton != after.OverPreviewButton))
            {
                return true;
            }

            return false;
        }
    }

    private static bool IsEmpty(this HitTestResult? one)
    {
        return one?.Layout == null;
    }

    public static bool IsEqualTo(this HitTestResult? one, HitTestResult? two)
    {
        if (one.IsEmpty() && two.IsEmpty())
        {
            return true;
        }

        if (one.IsEmpty() || two.IsEmpty())
        {
            return false;
        }

        if (one?.Layout?.Index == two?.Layout?.Index && one?.MouseButtonDown == two?.MouseButtonDown &&
            one?.OverPreviewButton == two?.OverPreviewButton)
        {
            return true;
        }
        else
        {
            return false;
        }
    }
}
