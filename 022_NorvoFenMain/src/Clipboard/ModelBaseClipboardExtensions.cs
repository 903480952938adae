/*
 * Null-safe helpers on a clipboard model: whether it holds any element IDs, and the first ID, with
 * 0 returned for a null model or a missing or empty ID list.
 */
using NorvoFen.Main.Clipboard.Models;

namespace NorvoFen.Main.Clipboard;

#nullable enable

internal static class ModelBaseClipboardExtensions
{
    public static bool HasElements(this ModelBaseClipboard? model)
    {
        var ids = model?.ElementIDs;

        return (ids != null) && (ids.Length > 0);
    }

    public static int FirstElementID(this ModelBaseClipboard? model)
    {
        var ids = model?.ElementIDs;

        if ((ids == null) || (ids.Length <= 0))
        {
            return 0;
        }

        return model!.ElementIDs[0];
    }
}
