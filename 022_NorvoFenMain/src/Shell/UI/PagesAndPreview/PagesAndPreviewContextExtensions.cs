/*
 * Resets a PagesAndPreviewContext's tree, lookup and preview-location state to its initial
 * defaults. Clear leaves some members untouched: the tree root mode, pending selection, preview
 * helper, preview error fields, the fill-in-progress flag, the active tab index, inline-editing
 * selection and ChangeAllowed.
 */
using NorvoFen.RuntimeBase.ThreadPooling;

namespace NorvoFen.Main.Shell.UI.PagesAndPreview;

public static class PagesAndPreviewContextExtensions
{
    public static void Clear(this PagesAndPreviewContext context)
    {
        context.DidEverFillTree = false;
        context.ProjectName = null;

        context.WantFill = false;
        context.WantClear = false;
        context.DidEverFillTree = false;
        context.TreeDataSource = null;
        context.TreeContextMenuCurrentModel = null;
        context.TreeContextMenuCurrentNode = null;
        context.TreeSelectionInformation = null;

        // Reading PageUrlLookup creates the controller if none exists yet, then empties it in
        // place.
        context.PageUrlLookup.Clear();
        context.LastPreviewFilePath = string.Empty;
        context.LastPreviewHttpUrl = string.Empty;
        context.PreviewFilePathDate = DateTime.MinValue;
        context.EverLoadedInnerIFrame = false;
        context.LastLoadedInnerIFrameUrl = null;
        context.ContentUrlToOpenInInnerIFrame = null;
        context.UrlToReloadInInnerIFrame = null;
        context.NeedFollowLinksIntoTree = true;
    }

    public static void Recalculate(this PagesAndPreviewContext context)
    {
    }
}
