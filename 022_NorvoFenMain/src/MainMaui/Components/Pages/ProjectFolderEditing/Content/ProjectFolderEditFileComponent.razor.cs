/*
 * Edits a project folder's name and the link used as its page for bad addresses (404), and shows
 * the complete virtual folder path that results. When parameters are set, initiallyFill builds the
 * folder-name suggestions and the URL editor settings once, and updateTimer_Elapsed then
 * recomputes Model.CompleteFolderPath and re-renders. A timer with a 1000 ms interval, created in
 * OnInitializedAsync, calls the same update. Typing in the combo box goes through the folderName
 * setter, which writes the name straight into Model.ProjectFolder and recomputes the path. The URL
 * editor's output waits in the result field until the parent calls SaveChanges, which copies it
 * into the folder.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.MainMaui.Components.Base;
using NorvoFen.Main.MainMaui.Components.Helper;
using NorvoFen.Main.MainMaui.Components.PageContent;
using NorvoFen.Main.MainMaui.MainWindow.Context;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.Link;
using NorvoFen.RuntimeBase.Model;
using NorvoFen.RuntimeBase.Sys;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using ZetaShortPaths;

namespace NorvoFen.Main.MainMaui.Components.Pages.ProjectFolderEditing.Content;

public sealed class ProjectFolderEditFileComponent : RalvenorComponentBase, IDisposable, IAsyncDisposable
{
    #region fields

    /// <summary>
    /// Created in OnInitializedAsync and released by whichever dispose path runs; only DisposeAsync
    /// also clears the field.
    /// </summary>
    private BlazorComponentAssociatedTimer CompleteFolderPathUpdateTimer;
    /// <summary>
    /// Filled by the reference capture in BuildRenderTree.
    /// </summary>
    private UrlEnterComponent urlEnter;
    /// <summary>
    /// Built once in initiallyFill from the folder's stored bad-address values; pages and external
    /// URLs can be chosen, but articles, assets and link targets cannot.
    /// </summary>
    private UrlEnterInformation information;
    /// <summary>
    /// Stays null until the URL editor raises ResultChanged; SaveChanges writes nothing while it is
    /// null.
    /// </summary>
    private UrlEnterResult result;
    /// <summary>
    /// OnParametersSetAsync runs on every parameter change, so this flag keeps the list building
    /// and URL editor setup to the first call.
    /// </summary>
    private bool _didInitiallyFill;
    /// <summary>
    /// Set while an update runs so that a timer tick arriving during the awaited re-render returns
    /// at once instead of overlapping.
    /// </summary>
    private bool _insideUpdateTimer;

    #endregion

    #region Parameters

    [Parameter] public int ProjectFolderId { get; set; }

    [Parameter] public ProjectFolderEditComponentModel Model { get; set; }

    [Inject] private MainFormContext Context { get; set; }

    #endregion

    #region Properties

    /// <summary>
    /// Bound to the combo box text. The setter ignores unchanged values and a missing folder;
    /// otherwise it writes the name and recomputes the path at once, so the read-only path box
    /// follows typing without waiting for a timer tick.
    /// </summary>
    private string folderName
    {
        get
        {
            return Model?.ProjectFolder?.FolderName;
        }
        set
        {
            if (Model?.ProjectFolder != null && Model.ProjectFolder.FolderName != value)
            {
                Model.ProjectFolder.FolderName = value;
                updatePath();
            }
        }
    }

    #endregion

    #region Life Cycle

    private void updateUi()
    {
    }

    /// <summary>
    /// Fill runs before the path update so that the suggestion list and URL editor settings exist
    /// for the first render.
    /// </summary>
    protected override async Task OnParametersSetAsync()
    {
        await base.OnParametersSetAsync();
        initiallyFill();
        await updateTimer_Elapsed();
        updateUi();
    }

    /// <summary>
    /// Because the flag is set before RebuildLists, a Model that is still null on the first call
    /// leaves the suggestion list unbuilt for the component's lifetime.
    /// </summary>
    private void initiallyFill()
    {
        if (_didInitiallyFill)
        {
            return;
        }
        _didInitiallyFill = true;
        RebuildLists();
        if (information == null)
        {
            information = new UrlEnterInformation
            {
                HasNoLinkButton = false,
                CanSelectPages = true,
                CanSelectArticles = false,
                CanSelectFileAssets = false,
                CanSelectImageAssets = false,
                CanSelectLinkAssets = false,
                CanEnterExternalUrl = true,
                CanEnterLinkTarget = false,
                Url = Model?.ProjectFolder?.BadUrlAddress,
                Target = Model?.ProjectFolder?.BadUrlTarget,
                NoFollow = Model?.ProjectFolder?.BadUrlNoFollow ?? false,
            };
        }
    }

    protected override async Task OnInitializedAsync()
    {
        await base.OnInitializedAsync();

        if (CompleteFolderPathUpdateTimer == null)
        {
            CompleteFolderPathUpdateTimer = new BlazorComponentAssociatedTimer();
        }
        // The callback goes through InvokeAsync so the update runs on the renderer's dispatcher
        // rather than on the timer's thread.
        CompleteFolderPathUpdateTimer.CheckSetTimer(this, "ProjectFolderEditFileComponent: CompleteFolderPathUpdateTimer", TimeSpan.FromMilliseconds(1000), true, EventCallback.Factory.Create(this, async () =>
        {
            await InvokeAsync(updateTimer_Elapsed);
        }));
    }

    private async Task updateTimer_Elapsed()
    {
        if (_insideUpdateTimer)
        {
            return;
        }
        _insideUpdateTimer = true;
        // The finally clears the guard even if updatePath throws, so later ticks are not blocked.
        try
        {
            updatePath();
            await InvokeAsync(StateHasChanged);
        }
        finally
        {
            _insideUpdateTimer = false;
        }
    }

    public void CheckIsValid(ValidationMessageStore validationMessages)
    {
    }

    /// <summary>
    /// Only the bad-address fields are written here; the folder name was already written by the
    /// folderName setter. If the user never touched the URL editor, result is null, so the stored
    /// address, target and NoFollow are kept as they are.
    /// </summary>
    public void SaveChanges()
    {
        if (Model?.ProjectFolder != null && result != null)
        {
            // Address and target are stored trimmed; a missing NoFollow is stored as false.
            Model.ProjectFolder.BadUrlAddress = ProducerStringHelper.Trim(result?.Url);
            Model.ProjectFolder.BadUrlTarget = ProducerStringHelper.Trim(result?.Target);
            Model.ProjectFolder.BadUrlNoFollow = result?.NoFollow ?? false;
        }
    }

    /// <summary>
    /// Example: FolderName " /news " becomes "news"; if the page manager returns "/a/news", the
    /// trailing-slash step gives "/a/news/". If it returns null, null?.TrimEnd gives null and
    /// concatenation yields "/".
    /// </summary>
    private void updatePath()
    {
        if (Model != null)
        {
            // Trims whitespace first and then only leading slashes; trailing slashes in the name
            // are passed on.
            string folderName = Model.ProjectFolder?.FolderName?.Trim().TrimStart('/');
            string completeVirtualFolderPath = MainHost.Instance.Project.PageManager.GetVirtualPageFolderPath(Model.ProjectFolder, Model.ProjectFolder?.RootFolderName, folderName);
            completeVirtualFolderPath = completeVirtualFolderPath?.TrimEnd('/') + "/";
            Model.CompleteFolderPath = completeVirtualFolderPath;
        }
    }

    /// <summary>
    /// Builds the combo box suggestions: the distinct folder names already entered in the project
    /// plus this folder's own name as an object ID, sorted, followed by the parent-page path and
    /// that path joined with the own name, appended unsorted at the end.
    /// </summary>
    public void RebuildLists()
    {
        if (Model != null)
        {
            List<string> list = MainHost.Instance.Project.PageManager.GetDistinctEnteredFolderNames().ToList();
            string myName = (Model.ProjectFolder?.Name).MakeValidObjectID("-")?.ToLowerInvariant();
            if (!string.IsNullOrEmpty(myName))
            {
                list.Add(myName);
            }
            List<string> lstReturn = list.Distinct().OrderBy(x => x).ToList();

            List<string> lstVPath = new List<string>();
            WebPage page = Model?.ProjectFolder?.ParentPage;
            // Walks up the parent chain until it reaches null or an empty page; a page whose name
            // yields an empty object ID adds nothing to the path.
            while (page != null && !page.IsNullOrEmpty())
            {
                string oid = page.Name.MakeValidObjectID("-")?.ToLowerInvariant();
                if (!string.IsNullOrEmpty(oid))
                {
                    lstVPath.Add(oid);
                }
                page = page.ParentPage;
            }
            // Names were collected from the nearest parent outwards, so the list is reversed to
            // put the root first. Example: root "a", child "b" gives ["b","a"], then ["a","b"],
            // joined as "a/b", and the prefix makes it "/a/b".
            lstVPath.Reverse();
            string vPath = string.Join("/", lstVPath.ToArray());
            // A folder with no parent pages gives an empty join, which this turns into "/", so at
            // least "/" is offered.
            if (!vPath.StartsWith("/"))
            {
                vPath = "/" + vPath;
            }

            if (!string.IsNullOrEmpty(vPath))
            {
                lstReturn.Add(vPath);
                if (!string.IsNullOrEmpty(myName))
                {
                    // The combined path is added only when CombineVirtual returns a value.
                    string pp = vPath.CombineVirtual(myName);
                    if (pp != null)
                    {
                        lstReturn.Add(pp);
                    }
                }
            }

            if (Model != null)
            {
                Model.FolderNameList = lstReturn;
            }
        }
    }

    void IDisposable.Dispose()
    {
        CompleteFolderPathUpdateTimer?.Dispose();
    }

    /// <summary>
    /// Clearing the field makes a second DisposeAsync call do nothing.
    /// </summary>
    async ValueTask IAsyncDisposable.DisposeAsync()
    {
        if (CompleteFolderPathUpdateTimer != null)
        {
            await CompleteFolderPathUpdateTimer.DisposeAsync();
            CompleteFolderPathUpdateTimer = null;
        }
    }

    #endregion

    #region Rendering

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Nothing is rendered until the model carries a folder.
        if (Model?.ProjectFolder == null)
        {
            return;
        }

        // Folder name.
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "pb-3");
        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", "zp-form-control");
        builder.OpenComponent<DxComboBox<string, string>>(4);
        builder.AddComponentParameter(5, "Data", (IEnumerable<string>)Model.FolderNameList);
        builder.AddComponentParameter(6, "AllowUserInput", true);
        builder.AddComponentParameter(7, "NullText", "");
        builder.AddComponentParameter(8, "CssClass", "w-100");
        // Text reads and TextChanged writes through folderName, so every edit reaches the setter
        // and its path update.
        builder.AddComponentParameter(9, "Text", folderName);
        builder.AddComponentParameter(10, "TextChanged", EventCallback.Factory.Create<string>(this, new Action<string>(value => folderName = value)));
        builder.AddComponentParameter(11, "TextExpression", (Expression<Func<string>>)(() => folderName));
        builder.CloseComponent();
        builder.AddMarkupContent(12, "\n            ");
        builder.AddMarkupContent(13, "<label>Ordner</label>");
        builder.CloseElement();
        builder.CloseElement();

        // Page for bad addresses.
        builder.OpenElement(14, "div");
        builder.AddAttribute(15, "class", "pb-3");
        builder.AddMarkupContent(16, "<label>Angezeigte Seite für fehlerhafte Adressen (404-Seite)</label>\n\t\t");
        builder.OpenComponent<UrlEnterComponent>(17);
        builder.AddComponentParameter(18, "Information", information);
        // The last result is passed back in so that the editor keeps the user's choice across
        // re-renders.
        builder.AddComponentParameter(19, "Result", result);
        builder.AddComponentParameter(20, "ResultChanged", EventCallback.Factory.Create<UrlEnterResult>(this, new Action<UrlEnterResult>(value => result = value)));
        builder.AddComponentReferenceCapture(21, value => urlEnter = (UrlEnterComponent)value);
        builder.CloseComponent();
        builder.CloseElement();

        // Complete path.
        builder.OpenElement(22, "div");
        builder.AddAttribute(23, "class", "pb-3");
        builder.OpenElement(24, "div");
        builder.AddAttribute(25, "class", "zp-form-control");
        builder.OpenComponent<DxTextBox>(26);
        builder.AddComponentParameter(27, "NullText", "");
        // The TextChanged binding below writes into Model.CompleteFolderPath, but the next
        // updatePath overwrites it.
        builder.AddComponentParameter(28, "ReadOnly", true);
        builder.AddComponentParameter(29, "CssClass", "w-100");
        builder.AddComponentParameter(30, "Text", Model.CompleteFolderPath);
        builder.AddComponentParameter(31, "TextChanged", EventCallback.Factory.Create<string>(this, new Action<string>(value => Model.CompleteFolderPath = value)));
        builder.AddComponentParameter(32, "TextExpression", (Expression<Func<string>>)(() => Model.CompleteFolderPath));
        builder.CloseComponent();
        builder.AddMarkupContent(33, "\n            ");
        builder.AddMarkupContent(34, "<label>Pfad</label>");
        builder.CloseElement();
        builder.CloseElement();
    }

    #endregion

}
