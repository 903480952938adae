/*
 * Resets a PagesAndPreviewContext to its starting tree and preview values, matching the property
 * initializers for every property it touches.
 */
namespace NorvoFen.Main.MainMaui.Components.PagesAndPreview;

public static class PagesAndPreviewContextExtensions
{
    /// <summary>
    /// Leaves TreeRootMode, PreviewHelper, the preview error properties, IsDuringFillPage,
    /// TreeSelectPageIdInNextTurn, CurrentPreviewModeActiveViewTabIndex,
    /// InlineEditingSelectAfterLoad and ChangeAllowed unchanged.
    /// </summary>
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
        // Reading PageUrlLookup creates the controller if none exists yet, so this call always
        // clears an instance.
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
