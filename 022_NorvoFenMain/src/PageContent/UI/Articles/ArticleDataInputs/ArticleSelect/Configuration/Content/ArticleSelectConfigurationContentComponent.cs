/*
 * Shows a page tree and an article grid for picking an article. Selecting a page reloads the grid
 * with that page's articles and reports the page with article id 0. Focusing a grid row reports
 * that row's page and article ids. Selections leave the component only through
 * SelectedArticleChanged. OnParametersSetAsync runs initiallyFill once and updateUi on every
 * parameter update, and OnAfterRenderAsync also runs updateUi on the first render.
 */
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.PageContent.UI.Articles.Common.CombinedInformation;
using NorvoFen.Main.Pages.Models;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Helper;

namespace NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.ArticleSelect.Configuration.Content;

public sealed partial class ArticleSelectConfigurationContentComponent : RalvenorComponentBase
{
    [Inject]
    MainFormContext Context { get; set; }

    private ZetaDxTreeView? pageTree;

    private DxGrid? articleGrid;

    [Parameter]
    public ArticleSurfaceEditorModel Model { get; set; }

    [Parameter]
    public FieldCreationAndExchangeCombinedInformation Info { get; set; }

    [Parameter]
    public ArticleSelectConfigurationComponentModel InternalModel { get; set; } = null!;

    [Parameter]
    public ArticleSelectConfigurationComponentResult Results { get; set; } = null!;

    [Parameter]
    public EventCallback<ArticleSelectSelectedArticleChangedEventArgs> SelectedArticleChanged { get; set; }

    /// <summary>
    /// The list starts empty, so the grid shows no rows until a page is selected, and each page
    /// selection replaces it with a new list.
    /// </summary>
    private List<ArticleInListViewModel> articles { get; set; } = [];


    /// <summary>
    /// This flag keeps initiallyFill to the first parameter pass only, while updateUi runs on every
    /// pass.
    /// </summary>
    private bool everInitialized = false;

    private void initiallyFill()
    {

    }

    private void updateUi()
    {

    }

    protected override async Task OnParametersSetAsync()
    {
        // Call base method first. Doesn't do anything right now, but it might in the future.
        await base.OnParametersSetAsync();

        if (!everInitialized)
        {
            everInitialized = true;

            // Do any initial stuff
            initiallyFill();
        }

        updateUi();
    }

    protected override Task OnAfterRenderAsync(bool firstRender)
    {
        if (firstRender)
        {
            // This repeats updateUi once the markup exists, since OnParametersSetAsync runs before
            // the first render.
            updateUi();
        }

        return base.OnAfterRenderAsync(firstRender);
    }

    public void CheckIsValid(ValidationMessageStore a)
    {

    }

    public void SaveChanges()
    {
    }

    private async Task OnPageTreeSelectionChanged(DevExpress.Blazor.TreeViewNodeEventArgs obj)
    {
        // A selection event without node info is ignored, and the previously loaded article list
        // stays in place.
        if (obj.NodeInfo is null)
        {
            return;
        }

        // The cast assumes every tree node's data item is a WebPageCompactViewModel.
        var selectedWebPageModel = (WebPageCompactViewModel)obj.NodeInfo?.DataItem!;

        // A missing page model falls back to id 0 for the lookup.
        var selectedPage = MainHost.Instance.Project.PageManager.GetPageByID(selectedWebPageModel?.Id ?? 0);

        var articlesForThisPages = MainHost.Instance.Project.ArticleManager.GetArticles(selectedPage, true);

        // Each article becomes a flat grid row, for example an article with ID 7 on page 3 gives
        // PageId 3 and ArticleId 7.
        articles = articlesForThisPages.Select(item => new ArticleInListViewModel
        {
            PageId = item.PageID,
            ArticleId = item.ID,
            AreaName = item.AreaName,
            ArticleName = item.NameIntelligent,
            OrderPosition = item.OrderPosition
        }).ToList();

        // A page change resets the reported article to 0, and the page id becomes 0 when the
        // lookup returned null.
        await SelectedArticleChanged.InvokeAsync(new ArticleSelectSelectedArticleChangedEventArgs()
        {
            SelectedPageId = selectedPage?.ID ?? 0,
            SelectedArticleId = 0
        });

        updateUi();

        // InvokeAsync is crucial here. StateHasChanged does absolutely nothing when called in async context.
        await InvokeAsync(StateHasChanged);
    }

    /// <summary>
    /// Unlike a page change, a row focus only reports the selection and does not rebuild the list
    /// or request a re-render.
    /// </summary>
    private async Task OnArticleGridFocusedRowChanged(GridFocusedRowChangedEventArgs arg)
    {
        // A null data item, such as when no row is focused, sends no event.
        if (arg.DataItem == null)
        {
            return;
        }

        var dataItem = (ArticleInListViewModel)arg.DataItem;

        await SelectedArticleChanged.InvokeAsync(new ArticleSelectSelectedArticleChangedEventArgs()
        {
            SelectedPageId = dataItem?.PageId ?? 0,
            SelectedArticleId = dataItem?.ArticleId ?? 0
        });
    }

    private sealed class ArticleInListViewModel
    {
        public int PageId { get; set; }

        public int ArticleId { get; set; }

        public string AreaName { get; set; }

        public string ArticleName { get; set; }

        public int OrderPosition { get; set; }
    }
}

/// <summary>
/// Both ids are required init-only values, so every event carries a page id and an article id fixed
/// at creation.
/// </summary>
public sealed class ArticleSelectSelectedArticleChangedEventArgs : EventArgs
{
    public required int SelectedPageId { get; init; }
    public required int SelectedArticleId { get; init; }
}
