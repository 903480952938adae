/*
 * Offers existing pages as templates for a new page in a project folder, and reports the chosen
 * page's ID to the parent. After the first render, fill builds the candidates in this order: the
 * folder's template page, then the folder's MRU entries, then pages picked manually through a
 * modal. Duplicate IDs are dropped along the way, and fill then selects an entry. The selection
 * lives in ValueModel, whose setter raises ValueChanged. The render tree is built by hand and has
 * three states: a loading placeholder until the list exists, a lone add button for an empty list,
 * and otherwise a DxListBox plus a link that opens the page picker.
 */
using System.Linq.Expressions;

using Blazored.Modal.Services;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

using NorvoFen.Main.AppHost;
using NorvoFen.Main.Pages.UI.InsertNewPage.Mru;
using NorvoFen.Main.Pages.UI.Select;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.UI.Shared;
using NorvoFen.RuntimeBase.Collections;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

namespace NorvoFen.Main.Pages.UI.InsertNewPage;

/// <summary>
/// Auswahl einer bereits bestehenden Seite (WebPage) als Vorlage für eine neue Seite.
/// Baut eine DxListBox mit vorausgewählter Seite sowie einer "Andere Seite auswählen"-Schaltfläche.
/// </summary>
public sealed class MruExistingPageSelectComponent : RalvenorComponentBase
{
    [Inject]
    private MainFormContext Context { get; set; }

    [Parameter]
    public int ProjectFolderId { get; set; }

    /// <summary>
    /// Pages picked through the modal while this component lives. fill re-adds them after the MRU
    /// entries, and the last one is the selection target after a pick.
    /// </summary>
    private readonly List<WebPage> manuallySelectedPages = [];

    /// <summary>
    /// The setter compares IDs, not objects, before and after the assignment. Going from page 5 to
    /// null raises ValueChanged with 0 through GetValueOrDefault. Assigning a different object with
    /// the same ID raises nothing.
    /// </summary>
    private WebPageToSelectModel ValueModel
    {
        get => lei;
        set
        {
            int? vorher = lei?.Id;
            lei = value;
            int? nachher = lei?.Id;

            if (vorher != nachher)
            {
                ValueChanged.InvokeAsync(nachher.GetValueOrDefault());
            }
        }
    }

    [Parameter]
    public int Value
    {
        // Returns 0 while nothing is selected.
        get => ValueModel?.Id ?? 0;
        set
        {
            // Zero and negative values are ignored, so a parent cannot clear the selection through
            // this parameter. Before fill has run, list is null, so the lookup yields null.
            if (value > 0)
            {
                if (ValueModel?.Id != value)
                {
                    ValueModel = list?.FirstOrDefault(l => l.Id == value);
                    ValueChanged.InvokeAsync(value);
                }
            }
        }
    }

    [Parameter]
    public EventCallback<int> ValueChanged { get; set; }

    /// <summary>
    /// Raised at the end of every fill, after the re-render request.
    /// </summary>
    [Parameter]
    public EventCallback FillingFinished { get; set; }

    private List<WebPageToSelectModel> list;
    private WebPageToSelectModel lei;
    /// <summary>
    /// Set by OnNewPageClick so that the next fill selects the newly picked page instead of the
    /// first entry. fill resets it once it uses it.
    /// </summary>
    private bool wantSelectManualPage;

    /// <summary>
    /// Row model for the list box. CanRemove is false only for the folder's template page.
    /// </summary>
    private sealed class WebPageToSelectModel
    {
        public int Id { get; set; }

        public string Name { get; set; } = string.Empty;

        public string Path { get; set; } = string.Empty;

        public bool CanRemove { get; set; }
    }

    protected override async Task OnInitializedAsync()
    {
        await base.OnInitializedAsync();
    }

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        await base.OnAfterRenderAsync(firstRender);

        if (firstRender)
        {
            // Filling runs only after the first render, so that first render always shows the
            // Loading placeholder because list is still null.
            await fill();
        }
    }

    private async Task fill()
    {
        WebProject webProject = MainHost.Instance.Project;
        var tempPages = new List<WebPageToSelectModel>();

        WebProjectFolder folder = webProject.PageManager.GetProjectFolderByID(ProjectFolderId);
        // The template entry is added only when the folder resolves and has a positive template
        // ID. It always comes first and cannot be removed.
        if (folder != null && folder.ProjectFolderTemplatePageID > 0)
        {
            WebPage tempPage = webProject.PageManager.GetPageByID(folder.ProjectFolderTemplatePageID);
            if (tempPage != null)
            {
                tempPages.Add(new WebPageToSelectModel
                {
                    Id = tempPage.ID,
                    Name = tempPage.Name ?? tempPage.ID.ToString(),
                    Path = getOptimizedTreePath(tempPage),
                    CanRemove = false,
                });
            }
        }

        // MRU entries whose page no longer resolves are skipped. An ID already present, such as
        // the template page, is not added twice.
        IEnumerable<InsertNewPageMruEntryModel> mruEntries = new InsertNewPageMruHelper().GetMruEntries(ProjectFolderId);
        foreach (InsertNewPageMruEntryModel mruEntry in mruEntries)
        {
            WebPage page = webProject.PageManager.GetPageByID(mruEntry.PageId);
            if (page != null && tempPages.None(l => l.Id == page.ID))
            {
                tempPages.Add(new WebPageToSelectModel
                {
                    Id = page.ID,
                    Name = page.Name ?? page.ID.ToString(),
                    Path = getOptimizedTreePath(page),
                    CanRemove = true,
                });
            }
        }

        // Manual picks come after the MRU entries, and the same ID check keeps each page once.
        foreach (WebPage manuallySelectedPage in manuallySelectedPages)
        {
            if (tempPages.None(l => l.Id == manuallySelectedPage.ID))
            {
                tempPages.Add(new WebPageToSelectModel
                {
                    Id = manuallySelectedPage.ID,
                    Name = manuallySelectedPage.Name ?? manuallySelectedPage.ID.ToString(),
                    Path = getOptimizedTreePath(manuallySelectedPage),
                    CanRemove = true,
                });
            }
        }

        list = tempPages;
        if (list != null && list.Any())
        {
            // After a manual pick, the last picked page is selected if it is in the list;
            // otherwise the first entry is. For example, with template 10, MRU 20 and pick 30, the
            // list is [10, 20, 30] and 30 is selected. Without a pick, the first entry wins, which
            // is the template page when there is one. An empty list leaves the selection
            // untouched.
            if (wantSelectManualPage && manuallySelectedPages.Any())
            {
                wantSelectManualPage = false;

                bool lasBereitsVorhandeneSeite = false;
                WebPage manuallySelectedPage = manuallySelectedPages.LastOrDefault();
                if (manuallySelectedPage != null)
                {
                    WebPageToSelectModel pageListItem = list.FirstOrDefault(p => p.Id == manuallySelectedPage.ID);
                    if (pageListItem != null)
                    {
                        lasBereitsVorhandeneSeite = true;
                        SelectCard(pageListItem);
                    }
                }

                if (!lasBereitsVorhandeneSeite)
                {
                    SelectCard(list.First());
                }
            }
            else
            {
                SelectCard(list.First());
            }
        }

        // fill runs outside the normal render cycle, from OnAfterRenderAsync or a click handler,
        // so an explicit re-render is requested to show the new list.
        await InvokeAsync(StateHasChanged);
        await FillingFinished.InvokeAsync();
    }

    /// <summary>
    /// Entfernt das erste und das letzte Element aus dem Baum-Pfad.
    /// </summary>
    private string getOptimizedTreePath(WebPage page)
    {
        // Drops the first and last " » " segments; for example, "Root » A » B » Page" becomes "A »
        // B". Segments are trimmed and empty ones discarded, and with two or fewer segments
        // nothing is left, so the result is empty.
        string treePath = page.TreePath;
        if (string.IsNullOrEmpty(treePath))
        {
            return string.Empty;
        }

        string[] parts = treePath.Split([" » "], StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
        if (parts.Length <= 2)
        {
            return string.Empty;
        }

        parts = parts.Skip(1).Take(parts.Length - 2).ToArray();
        return string.Join(" » ", parts);
    }

    private void SelectCard(WebPageToSelectModel selectedCard)
    {
        ValueModel = selectedCard;
    }

    private async Task OnNewPageClick()
    {
        // Cancelling the modal or returning an ID that does not resolve leaves everything
        // unchanged. A resolved page is remembered, flagged for selection and recorded as an MRU
        // entry for this folder before the list is rebuilt.
        ModalResult modalResult = await PageSelectComponentHelper.ShowPageSelectComponent(Modal, false);
        if (modalResult.Confirmed)
        {
            PageSelectComponentResult data = modalResult.GetData<PageSelectComponentResult>();
            WebPage selectedPage = MainHost.Instance.Project.PageManager.GetPageByID(data?.SelectedPageId);
            if (selectedPage != null)
            {
                manuallySelectedPages.Add(selectedPage);
                wantSelectManualPage = true;

                new InsertNewPageMruHelper().AddMruEntry(selectedPage.ID, ProjectFolderId);

                await fill();
            }
        }
    }

    /// <summary>
    /// Removes the entry from the shown list and from the folder's MRU store without rebuilding the
    /// list through fill.
    /// </summary>
    private void OnRemovePage(WebPageToSelectModel page)
    {
        list?.Remove(page);
        new InsertNewPageMruHelper().RemoveMruEntry(ProjectFolderId, page.Id);

        // The selection moves to the last remaining entry when nothing is selected, or when the
        // selected entry no longer appears. If the list becomes empty, the selection is cleared.
        if (ValueModel == null || list.None(m => m.Id == ValueModel.Id))
        {
            SelectCard(list?.LastOrDefault());
        }

        // The handler is synchronous, so the re-render request is started without awaiting it.
        InvokeAsync(StateHasChanged);
    }

    /// <summary>
    /// Each branch uses its own range of sequence numbers (0–2, 3–8, 9–23), which keeps Blazor's
    /// diffing of the three states from mixing their elements.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        if (list == null)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "p-4");
            builder.OpenComponent<Loading>(2);
            builder.CloseComponent();
            builder.CloseElement();
            return;
        }

        if (list.Count <= 0)
        {
            builder.OpenElement(3, "div");
            builder.AddAttribute(4, "class", "p-4 pb-0");
            builder.OpenElement(5, "button");
            builder.AddAttribute(6, "class", "btn btn-primary");
            builder.AddAttribute(7, "onclick", EventCallback.Factory.Create(this, OnNewPageClick));
            builder.AddContent(8, "Andere Seite hinzufügen");
            builder.CloseElement();
            builder.CloseElement();
            return;
        }

        builder.OpenElement(9, "div");
        builder.AddAttribute(10, "class", "p-4");
        builder.OpenComponent<DxListBox<WebPageToSelectModel, WebPageToSelectModel>>(11);
        builder.AddAttribute(12, "Data", list);
        // Value, ValueChanged and ValueExpression together form the list box's two-way binding. A
        // user choice flows through the ValueModel setter and so reaches the parent as an ID.
        builder.AddAttribute(13, "Value", ValueModel);
        builder.AddAttribute(14, "ValueChanged",
            EventCallback.Factory.Create<WebPageToSelectModel>(this, value => ValueModel = value));
        builder.AddAttribute(15, "ValueExpression",
            (Expression<Func<WebPageToSelectModel>>)(() => ValueModel));
        // Every row is drawn by buildItem from its model.
        builder.AddAttribute(16, "ItemDisplayTemplate",
            (RenderFragment<ListBoxItemDisplayTemplateContext<WebPageToSelectModel>>)(context =>
                itemBuilder => buildItem(itemBuilder, context.DataItem)));
        builder.AddAttribute(17, "EmptyDataAreaTemplate",
            (RenderFragment<ListBoxEmptyDataAreaTemplateContext>)(emptyContext =>
                emptyBuilder =>
                {
                    emptyBuilder.OpenElement(0, "span");
                    emptyBuilder.AddContent(1, DxListBoxHelper.GetEmptyDataAreaMessage(emptyContext));
                    emptyBuilder.CloseElement();
                }));
        builder.CloseComponent();
        builder.CloseElement();

        builder.OpenElement(18, "div");
        builder.AddAttribute(19, "class", "p-4 pt-0");
        builder.OpenElement(20, "a");
        builder.AddAttribute(21, "class", "");
        builder.AddAttribute(22, "onclick", EventCallback.Factory.Create(this, OnNewPageClick));
        builder.AddContent(23, "Andere Seite auswählen");
        builder.CloseElement();
        builder.CloseElement();
    }

    /// <summary>
    /// Draws one row: the shortened path in small italics when it is not empty, then the page name,
    /// then a remove icon for removable entries only.
    /// </summary>
    private void buildItem(RenderTreeBuilder builder, WebPageToSelectModel item)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "d-flex");

        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", "flex-grow-1");
        if (!string.IsNullOrEmpty(item.Path))
        {
            builder.OpenElement(4, "span");
            builder.AddAttribute(5, "class", "fst-italic pe-3");
            builder.OpenElement(6, "small");
            builder.AddContent(7, item.Path);
            builder.CloseElement();
            builder.CloseElement();
        }

        builder.OpenElement(8, "span");
        builder.AddAttribute(9, "class");
        builder.AddAttribute(10, "style", "font-weight: 500;");
        builder.AddContent(11, item.Name);
        builder.CloseElement();
        builder.CloseElement();

        if (item.CanRemove)
        {
            builder.OpenElement(12, "div");
            builder.AddAttribute(13, "class", "ps-2 pe-1 remove-icon");
            builder.OpenElement(14, "i");
            builder.AddAttribute(15, "class", "bi bi-x-circle");
            builder.AddAttribute(16, "title", "Diese Seite aus der Liste entfernen");
            // The lambda captures this row's model, so the click removes exactly this entry.
            builder.AddAttribute(17, "onclick", EventCallback.Factory.Create(this, () => OnRemovePage(item)));
            builder.CloseElement();
            builder.CloseElement();
        }

        builder.CloseElement();
    }
}
