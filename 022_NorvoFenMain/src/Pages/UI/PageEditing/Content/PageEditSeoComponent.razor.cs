/*
 * Backs the SEO section of a page editor, editing title, keywords, file name, file type, folder
 * and the sitemap option of the page held in `Model`. The first parameter set normalizes those
 * fields and records their starting values. It also fills the file-type, file-name and folder
 * choice lists and works out the sitemap checkbox state. A timer and each parameter set refresh a
 * search-result preview from the current page values. `SaveChanges` writes the checkbox back to
 * `SitemapFlag` and compares the page with the recorded values to set `_didChangeSomething`.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Newtonsoft.Json;
using NorvoFen.LicensingV17;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Helper;
using NorvoFen.RuntimeBusinessLogic.Rendering.Sitemaps;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBase.Sys;
using Zeta.VoyagerLibrary.Core.Common;

namespace NorvoFen.Main.Pages.UI.PageEditing.Content;

public sealed partial class PageEditSeoComponent : RalvenorComponentBase, IDisposable, IAsyncDisposable
{
    [Parameter] public int PageId { get; set; }
    [Parameter] public PageEditComponentModel Model { get; set; }

    /// <summary>
    /// Created once in `OnInitializedAsync` and disposed by either dispose path; its callback
    /// drives the preview refresh.
    /// </summary>
    private NorvoFen.Main.UI.Helper.BlazorComponentAssociatedTimer SearchEnginePreviewUpdateTimer;
    /// <summary>
    /// Snapshot taken in `initiallyFill` after `NormalizePageFields`, so trimming or truncating
    /// alone never counts as a change in `SaveChanges`.
    /// </summary>
    private string _initialFileName;
    private string _initialDescription;
    private string _initialSeoKeywords;
    private string _initialTitle;
    private string _initialFileType;
    private string _initialFolderName;
    private bool _initialSitemapFlag;

    /// <summary>
    /// Stays false when `SaveChanges` runs without a page.
    /// </summary>
    private bool _didChangeSomething;

    private SearchEngineResultItemPreviewComponent searchEnginePreview { get; set; }

    /// <summary>
    /// Each wrapper property ignores writes while there is no page, trims and truncates the value,
    /// and assigns it only when it differs from the stored one.
    /// </summary>
    private string SeoKeywords
    {
        get => Model?.Page?.SeoKeywords;
        set
        {
            if (Model?.Page == null) return;
            var v = LimitLength(value, SeoKeywordsMaxLength);
            if (Model.Page.SeoKeywords != v) Model.Page.SeoKeywords = v;
        }
    }
    private string Title
    {
        get => Model?.Page?.Title;
        set
        {
            if (Model?.Page == null) return;
            var v = LimitLength(value, TitleMaxLength);
            if (Model.Page.Title != v) Model.Page.Title = v;
        }
    }
    private string FolderName
    {
        get => Model?.Page?.FolderName;
        set
        {
            if (Model?.Page == null) return;
            var v = LimitLength(value, FolderNameMaxLength);
            if (Model.Page.FolderName != v) Model.Page.FolderName = v;
        }
    }
    private string FileName
    {
        get => Model?.Page?.FileName;
        set
        {
            if (Model?.Page == null) return;
            var v = LimitLength(value, FileNameMaxLength);
            if (Model.Page.FileName != v) Model.Page.FileName = v;
        }
    }
    private string FileType
    {
        get => Model?.Page?.FileType;
        set
        {
            if (Model?.Page == null) return;
            var v = LimitLength(value, FileTypeMaxLength);
            if (Model.Page.FileType != v) Model.Page.FileType = v;
        }
    }

    [Inject] private MainFormContext Context { get; set; }

    /// <summary>
    /// Length caps applied by `LimitLength`; `FileTypeMaxLength` is far smaller because it holds
    /// only an extension such as ".html".
    /// </summary>
    private const int SeoKeywordsMaxLength = 255;
    private const int TitleMaxLength = 255;
    private const int FileNameMaxLength = 255;
    private const int FileTypeMaxLength = 10;
    private const int FolderNameMaxLength = 255;



    /// <summary>
    /// Runs on every parameter set, so a license change shows up at the next render cycle.
    /// </summary>
    private void updateUi()
    {
        canSitemap = LicenseManager.Instance.HasFeature(FeatureTypes.Sitemap);
    }

    /// <summary>
    /// Drive the sitemap checkbox; set in `initiallyFill` and read back in `SaveChanges`.
    /// </summary>
    private bool canSitemap;
    private bool sitemapEnabled;
    private bool sitemapChecked;
    private string sitemapText;

    private void initiallyFill()
    {
        // Guard so the snapshot and lists are built only once, even though `OnParametersSetAsync`
        // calls this on every parameter update.
        if (_didInitiallyFill) return;
        _didInitiallyFill = true;

        NormalizePageFields();

        _initialDescription = Model?.Page?.Description;
        _initialSeoKeywords = Model?.Page?.SeoKeywords;
        _initialTitle = Model?.Page?.Title;

        _initialFileName = Model?.Page?.FileName;
        _initialFileType = Model?.Page?.FileType;
        _initialFolderName = Model?.Page?.FolderName;
        _initialSitemapFlag = Model?.Page?.SitemapFlag ?? false;

        if (Model != null)
        {
            // Fills `FileNameList` from the calculated name before the other lists are set.
            RebuildLists();

            Model.FileTypeList = [".html", ".php", ".aspx", ".asp", ".jsp", ".phtml", ".shtml", ".pl"];

            var tmpEnumFolders = MainHost.Instance.Project.PageManager.GetDistinctEnteredFolderNames();

            var tmpWpvcc = new WebPageValueCalculationController(MainHost.Instance.Project);
            var tmpWpvci = new WebPageValueCalculationInformation
            {
                CalculationContext = WebPageValueCalculationContext.Editing,
                ElementToEdit = Model?.Page
            };

            var parentFolderHierarchy = tmpWpvcc.CalculateParentFolderHierarchy(tmpWpvci);
            // Copies the project's distinct folder names into a new list, then appends the
            // calculated parent folder hierarchy as one more choice.
            Model.FolderNameList = [.. tmpEnumFolders.Select(x => x)];
            Model.FolderNameList.Add(parentFolderHierarchy);

            var tmpText1 = Model?.Page?.GetInheritedAttributeValue("sitemap_allow");
            // A missing or empty inherited "sitemap_allow" attribute counts as allowed, so only an
            // explicit false value disables the option for this page.
            if (string.IsNullOrEmpty(tmpText1) || ConvertHelper.ToBoolean(tmpText1))
            {
                switch (MainHost.Instance.Project.SettingsGeneral.SitemapGenerationOption)
                {
                    case ProjectSitemapGenerationOption.None:
                        sitemapEnabled = false;
                        sitemapChecked = true;
                        sitemapText = NorvoFen.Main.Properties.Resources.PageEditForm_InitiallyFillLists__Sitemap_generation_is_disabled_;
                        break;
                    case ProjectSitemapGenerationOption.AllPages:
                        sitemapEnabled = true;
                        sitemapText = NorvoFen.Main.Properties.Resources.PageEditForm_InitiallyFillLists_Do_include_in_sitemap;
                        break;
                    default:
                        // Any sitemap option other than None or AllPages throws here and in the
                        // two later switches.
                        throw new ArgumentOutOfRangeException();
                }
            }
            else
            {
                sitemapEnabled = false;
                sitemapChecked = true;
                sitemapText = NorvoFen.Main.Properties.Resources.PageEditForm_InitiallyFillLists__Sitemap_generation_is_disabled_for_the_page_;
            }

            // `sitemapChecked` ends with this value whichever branch ran above. None gives false.
            // AllPages shows the inverse of `SitemapFlag`, so a page whose flag is false starts
            // checked.
            sitemapChecked = MainHost.Instance.Project.SettingsGeneral.SitemapGenerationOption switch
            {
                ProjectSitemapGenerationOption.None => false,
                ProjectSitemapGenerationOption.AllPages => !(Model?.Page?.SitemapFlag ?? false),
                _ => throw new ArgumentOutOfRangeException()
            };
        }
    }

    protected override async Task OnParametersSetAsync()
    {
        await base.OnParametersSetAsync();
        initiallyFill();
        // Fills the preview at once instead of waiting up to one timer interval.
        await updateTimer_Elapsed();
        updateUi();
    }

    protected override async Task OnInitializedAsync()
    {
        await base.OnInitializedAsync();

        if (SearchEnginePreviewUpdateTimer == null)
        {
            SearchEnginePreviewUpdateTimer = new NorvoFen.Main.UI.Helper.BlazorComponentAssociatedTimer();
        }

        // The callback goes through `InvokeAsync`, so the refresh runs on the component's renderer
        // context and not on the timer's thread.
        SearchEnginePreviewUpdateTimer.CheckSetTimer(this,
            "PageEditSeoComponent: SearchEnginePreviewUpdateTimer",
            TimeSpan.FromMilliseconds(1000),
            true,
            EventCallback.Factory.Create(this, async () =>
            {
                await InvokeAsync(updateTimer_Elapsed);
            }));
    }

    private bool _insideUpdateTimer;

    private async Task updateTimer_Elapsed()
    {
        // A tick that arrives while a refresh is still awaiting `StateHasChanged` returns without
        // doing anything. The flag is cleared in `finally`, so a throwing refresh does not block
        // later ticks.
        if (_insideUpdateTimer) return;
        _insideUpdateTimer = true;
        try
        {
            fillSearchEngineResultItemPreview();
            await InvokeAsync(StateHasChanged);
        }
        finally
        {
            _insideUpdateTimer = false;
        }
    }

    public void CheckIsValid(ValidationMessageStore messageStore)
    {
    }

    private bool _didInitiallyFill;

    public void SaveChanges()
    {
        _didChangeSomething = false;

        if (Model?.Page != null)
        {
            // Reverses the mapping used when filling. With AllPages, the stored flag is the
            // inverse of the checkbox, so an untouched box leaves the flag unchanged. With None
            // the flag is forced to false, so a page that started with true is reported as
            // changed.
            Model.Page.SitemapFlag = MainHost.Instance.Project.SettingsGeneral.SitemapGenerationOption switch
            {
                ProjectSitemapGenerationOption.None => false,
                ProjectSitemapGenerationOption.AllPages => !sitemapChecked,
                _ => throw new ArgumentOutOfRangeException()
            };

            // Alles, was wir hier machen, ist dieses Flag zu setzen. Die anderen Seiten können dann
            // später bei ihrem Speichern nachschauen, ob sich was geändert hat. Update: Die Abfrage
            // muss auf Closing-Zeitpunkt gestartet werden, denn spätere Seiten müssen sich auch den
            // Zustand zum Zeitpunkt des Aufrufes merken, nicht den momentanten, da dieser
            // dann evtl. durch andere Tabs oder das Page-Update selbst auf true gesetzt wird.

            _didChangeSomething =
                _initialDescription != Model.Page.Description ||
                _initialSeoKeywords != Model.Page.SeoKeywords ||
                _initialTitle != Model.Page.Title ||
                _initialFileName != Model.Page.FileName ||
                _initialFileType != Model.Page.FileType ||
                _initialFolderName != Model.Page.FolderName ||
                _initialSitemapFlag != Model.Page.SitemapFlag;
        }
    }

    private string googleTitle;
    private string googleUrl;
    private string googleDescription;

    /// <summary>
    /// Recomputes the title and relative URL from the page's current, possibly unsaved, values; the
    /// description is only trimmed and stays null when the page has none.
    /// </summary>
    private void fillSearchEngineResultItemPreview()
    {
        var controller = new WebPageValueCalculationController(MainHost.Instance.Project);
        var tmpWpvci = collectInfo(true);
        googleTitle = controller.CalculateNameOrTitle(tmpWpvci);
        googleUrl = controller.CalculateRelativeUrl(tmpWpvci);
             
        googleDescription = Model?.Page?.Description?.Trim();
    }
    
    /// <summary>
    /// Builds an Editing-context request for the current page, the same shape `initiallyFill` and
    /// `RebuildLists` construct inline.
    /// </summary>
    private WebPageValueCalculationInformation collectInfo(bool fill)
    {
        return new WebPageValueCalculationInformation
        {
            CalculationContext = WebPageValueCalculationContext.Editing,
            ElementToEdit = Model?.Page
        };
    }

    void IDisposable.Dispose()
    {
        SearchEnginePreviewUpdateTimer?.Dispose();
    }

    async ValueTask IAsyncDisposable.DisposeAsync()
    {
        // Clears the field after awaiting so the reference to the disposed timer is dropped; the
        // synchronous path disposes without clearing it.
        if (SearchEnginePreviewUpdateTimer != null)
        {
            await SearchEnginePreviewUpdateTimer.DisposeAsync();
            SearchEnginePreviewUpdateTimer = null;
        }
    }

    public void RebuildLists()
    {
        if (Model != null)
        {
            var controller = new WebPageValueCalculationController(MainHost.Instance.Project);
            var tmpWpvci = new WebPageValueCalculationInformation
            {
                CalculationContext = WebPageValueCalculationContext.Editing,
                ElementToEdit = Model.Page
            };

            var tmpCalculatedFileStuff = controller.CalculateFileName(tmpWpvci);
            // The calculated name, when there is one, comes first and "index" is always the last
            // choice. For example, "about" gives ["about", "index"], and null gives ["index"].
            var fileNameList = tmpCalculatedFileStuff != null ? [tmpCalculatedFileStuff, "index"] : new List<string>(["index"]);

            // Compares the lists by their serialized JSON so the list is replaced only when its
            // contents differ. A null current list serializes as "null" and so is always replaced.
            if (JsonConvert.SerializeObject(Model.FileNameList) != JsonConvert.SerializeObject(fileNameList))
            {
                Model.FileNameList = fileNameList;
            }
        }
    }

    /// <summary>
    /// Applies the same caps as the property setters directly to the page, so values loaded from
    /// storage fit the limits before the snapshot.
    /// </summary>
    private void NormalizePageFields()
    {
        if (Model?.Page == null) return;
        Model.Page.SeoKeywords = LimitLength(Model.Page.SeoKeywords, SeoKeywordsMaxLength);
        Model.Page.Title = LimitLength(Model.Page.Title, TitleMaxLength);
        Model.Page.FolderName = LimitLength(Model.Page.FolderName, FolderNameMaxLength);
        Model.Page.FileName = LimitLength(Model.Page.FileName, FileNameMaxLength);
        Model.Page.FileType = LimitLength(Model.Page.FileType, FileTypeMaxLength);
    }

    private static string LimitLength(string text, int maxLength)
    {
        var normalized = ProducerStringHelper.Trim(text);
        // Null or empty input is returned as-is. Otherwise text longer than the cap keeps only its
        // first `maxLength` characters, so a 12-character file type becomes its first 10.
        if (string.IsNullOrEmpty(normalized)) return normalized;
        return normalized.Length > maxLength ? normalized.Substring(0, maxLength) : normalized;
    }
}
