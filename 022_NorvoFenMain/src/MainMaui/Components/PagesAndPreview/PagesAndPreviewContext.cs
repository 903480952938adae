/*
 * Holds the mutable state shared by the page tree and the preview: tree data and selection, the
 * preview file and its errors, inner iframe navigation and inline-editing hand-over. Apart from
 * two computed properties and a lazily created URL lookup controller it has no logic, and
 * resetting is done by the Clear extension.
 */
using System.Diagnostics.CodeAnalysis;
using DevExpress.Blazor;
using NorvoFen.Main.Main.LeftPageSection;
using NorvoFen.Main.MainMaui.Components.Pages;
using NorvoFen.Main.MainMaui.Components.Preview;
using NorvoFen.Main.MainMaui.ViewModels;

namespace NorvoFen.Main.MainMaui.Components.PagesAndPreview;

public sealed class PagesAndPreviewContext
{
    /// <summary>
    /// Clear resets both flags together with the tree data.
    /// </summary>
    public bool WantFill { get; set; }
    
    public bool WantClear { get; set; }

    // --------
    
    public bool DidEverFillTree { get; set; }
    
    public string? ProjectName { get; set; }

    public TreeRootMode TreeRootMode { get; set; }

    // --------

    public List<WebPageCompactViewModel>? TreeDataSource { get; set; }
    
    public WebPageCompactViewModel? TreeContextMenuCurrentModel { get; set; }
    
    public ITreeViewNodeInfo? TreeContextMenuCurrentNode { get; set; }
    
    // --------
    
    public int? TreeSelectPageIdInNextTurn { get; set; }
    
    // --------
    
    public bool IsTreeFilled => TreeDataSource is { Count: > 0 };
    
    /// <summary>
    /// Prefers the selected page's ID and falls back to the project folder's ID; null when no
    /// selection or neither is set.
    /// </summary>
    public int? TreeCurrentPageId => TreeSelectionInformation?.Page?.ID ?? TreeSelectionInformation?.ProjectFolder?.ID;
    
    public MauiPageTreeSelectionInformation? TreeSelectionInformation { get; set; }
    
    // --------
    
    public MauiBlazorWebViewPreviewHelper? PreviewHelper { get; set; }

    /// <summary>
    /// These preview values start as empty strings and DateTime.MinValue, the same values Clear
    /// restores.
    /// </summary>
    public string LastPreviewFilePath { get; set; } = string.Empty;

    public string LastPreviewHttpUrl { get; set; } = string.Empty;

    public DateTime PreviewFilePathDate { get; set; } = DateTime.MinValue;
    
    public bool PreviewHasError { get; set; }

    public string? PreviewErrorMessage { get; set; }

    public string? PreviewErrorDetails { get; set; }

    // ------ innere preview

    public bool EverLoadedInnerIFrame { get; set; }

    public string? LastLoadedInnerIFrameUrl { get; set; }

    public bool IsDuringFillPage { get; set; }

    public string? ContentUrlToOpenInInnerIFrame { get; set; }

    public string? UrlToReloadInInnerIFrame { get; set; }

    /// <summary>
    /// Starts true and is set back to true by Clear.
    /// </summary>
    public bool NeedFollowLinksIntoTree { get; set; } = true;


    // --------

    [AllowNull]
    [MaybeNull]
    private PageUrlLookupController _pageUrlLookup;

    public PageUrlLookupController PageUrlLookup
    {
        get
        {
            // Created on first access with the shared thread pool manager and reused afterwards.
            // The field's nullability attributes allow it to be null while the property never
            // returns null.
            return _pageUrlLookup ??= new PageUrlLookupController(RuntimeBase.ThreadPooling.ThreadPoolManager.Instance);
        }
    }
    
    // --------

    public int CurrentPreviewModeActiveViewTabIndex { get; set; }

    // --------
    
    public PageTreeNeedSelectContentInInlineEditingEventArgs? InlineEditingSelectAfterLoad { get; set; }

    // --------

    public bool ChangeAllowed { get; set; } = true;
}
