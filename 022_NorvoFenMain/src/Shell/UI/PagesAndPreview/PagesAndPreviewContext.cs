/*
 * Holds the mutable state shared by the page tree and the preview pane. This covers fill and clear
 * requests, the tree data, selection and context-menu target, preview errors, the last previewed
 * file and URL, and inner iframe URLs. Apart from defaults it has no logic except two derived
 * properties and a lazily created URL lookup controller. The Clear extension resets most of these
 * values to the same defaults the initializers set.
 */
using System.Diagnostics.CodeAnalysis;
using NorvoFen.Main.Pages.Models;
using NorvoFen.Main.Pages.Selection;
using NorvoFen.Main.Pages.UI;
using NorvoFen.Main.Preview.UI;
using NorvoFen.RuntimeBase.ThreadPooling;

namespace NorvoFen.Main.Shell.UI.PagesAndPreview;

public sealed class PagesAndPreviewContext
{
    #region fields

    /// <summary>
    /// Backing field for PageUrlLookup and null until that property is first read.
    /// </summary>
    [AllowNull, MaybeNull]
    private PageUrlLookupController _pageUrlLookup = null;

    #endregion

    public bool WantFill { get; set; } = false;

    public bool WantClear { get; set; } = false;

    public bool DidEverFillTree { get; set; } = false;

    public string? ProjectName { get; set; } = null;

    public TreeRootMode TreeRootMode { get; set; } = TreeRootMode.Empty;

    public List<WebPageCompactViewModel>? TreeDataSource { get; set; } = null;

    public WebPageCompactViewModel? TreeContextMenuCurrentModel { get; set; } = null;

    public DevExpress.Blazor.ITreeViewNodeInfo? TreeContextMenuCurrentNode { get; set; } = null;

    public int? TreeSelectPageIdInNextTurn { get; set; } = null;

    /// <summary>
    /// An empty list counts as not filled, and so does null; only a list with at least one item
    /// gives true.
    /// </summary>
    public bool IsTreeFilled => TreeDataSource is { Count: > 0 };

    /// <summary>
    /// Prefers the selected page's ID and falls back to the selected project folder's ID. For
    /// example, with no page and a folder with ID 7 the result is 7, and with no selection it is
    /// null.
    /// </summary>
    public int? TreeCurrentPageId => TreeSelectionInformation?.Page?.ID ?? TreeSelectionInformation?.ProjectFolder?.ID;

    public PageTreeSelectionInformation? TreeSelectionInformation { get; set; } = null;

    public PreviewWebViewHelper? PreviewHelper { get; set; } = null;

    public bool PreviewHasError { get; set; } = false;

    public string? PreviewErrorMessage { get; set; } = null;

    public string? PreviewErrorDetails { get; set; } = null;

    public string LastPreviewFilePath { get; set; } = string.Empty;

    public string LastPreviewHttpUrl { get; set; } = string.Empty;

    /// <summary>
    /// DateTime.MinValue is the starting value and also the value Clear restores.
    /// </summary>
    public DateTime PreviewFilePathDate { get; set; } = DateTime.MinValue;

    public string? LastLoadedInnerIFrameUrl { get; set; } = null;

    public bool IsDuringFillPage { get; set; } = false;

    public bool EverLoadedInnerIFrame { get; set; } = false;

    public string? ContentUrlToOpenInInnerIFrame { get; set; } = null;

    public string? UrlToReloadInInnerIFrame { get; set; } = null;

    /// <summary>
    /// Created on first access with the thread pool manager singleton, and it keeps the same
    /// instance afterwards because Clear only empties it.
    /// </summary>
    public PageUrlLookupController PageUrlLookup => _pageUrlLookup ??= new PageUrlLookupController(ThreadPoolManager.Instance);

    public bool NeedFollowLinksIntoTree { get; set; } = true;

    public int CurrentPreviewModeActiveViewTabIndex { get; set; }

    public PageTreeNeedSelectContentInInlineEditingEventArgs? InlineEditingSelectAfterLoad { get; set; } = null;

    public bool ChangeAllowed { get; set; } = true;
}
