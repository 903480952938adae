/*
 * Shows a filterable page tree from the main form context and, when the model's ShowMore is set, a
 * lower panel with an article picker, the more-settings child component and a query-string box.
 * Picking a tree node raises SelectedPageChanged, writes the page id into Model.InternPageId,
 * rebuilds the article list for that page, keeps the earlier article only if that page still has
 * it, and then asks the parent to refresh through NeedUpdateUi. OnParametersSetAsync records
 * Model.InternPageId as a pending selection. OnAfterRender then expands and selects that node,
 * re-rendering a bounded number of times until the tree reports it selected. CheckIsValid adds
 * field messages only while the component is active.
 */
using System.Linq.Expressions;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Pages.Models;
using NorvoFen.Main.Pages.UI.Select.Content;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.UrlSelect.Modal.Content;
using NorvoFen.Main.Properties;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;
using NorvoFen.RuntimeBase.Model;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.Webbing.Structure;

namespace NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.UrlSelect.Modal.Content;

public sealed class HyperLinkInternContentComponent : RalvenorComponentBase
{
    [Inject] private MainFormContext? Context { get; set; }

    [Parameter] public SelectInsertUrlHyperLinkComponentModel? Model { get; set; }
    [Parameter] public SelectInsertUrlHyperLinkComponentResult? Results { get; set; }
    [Parameter] public bool IsActive { get; set; }
    [Parameter] public EventCallback NeedUpdateUi { get; set; }

    /// <summary>
    /// Proxy over Model.InternArticleId that the article combo box binds to; it reads null and
    /// drops writes while Model is null.
    /// </summary>
    private int? internArticleId
    {
        get => Model?.InternArticleId;
        set
        {
            if (Model == null)
            {
                return;
            }

            Model.InternArticleId = value;
        }
    }

    [Parameter] public EventCallback<PageSelectPageTreeSelectedPageChangedEventArgs> SelectedPageChanged { get; set; }

    private ZetaDxTreeView? tree;
    /// <summary>
    /// Page id still waiting to be selected in the tree; it is re-armed on every parameter set and
    /// cleared by OnAfterRender on success or after the retry limit.
    /// </summary>
    private int? _pageIdToSelect;

    protected override async Task OnParametersSetAsync()
    {
        await base.OnParametersSetAsync();
        // Because this runs on each parameter set, every parent re-render makes OnAfterRender
        // expand and select the page again.
        _pageIdToSelect = Model?.InternPageId;
    }

    /// <summary>
    /// Starts empty and is only filled on a tree selection change, so before that the combo box
    /// offers no entries, not even the whole-page one.
    /// </summary>
    private List<ItemDataModel> articleItems = new();

    private async Task OnSelectionChanged(TreeViewNodeEventArgs obj)
    {
        if (obj.NodeInfo != null)
        {
            // Tree items are cast to WebPageCompactViewModel, the same type the node text template
            // and data mappings rely on.
            var pageViewModel = (WebPageCompactViewModel?)obj.NodeInfo?.DataItem;

            await SelectedPageChanged.InvokeAsync(new PageSelectPageTreeSelectedPageChangedEventArgs()
            {
                SelectedPageId = pageViewModel?.Id ?? 0
            });

            if (Model != null)
            {
                // A missing view model stores page id 0, which CheckIsValid treats as no page
                // chosen.
                Model.InternPageId = pageViewModel?.Id ?? 0;
            }


            // Must run after Model.InternPageId is updated above, because fillArticlesList looks
            // up the page by that id.
            fillArticlesList();

            // The article captured in OnAfterRender is restored only if it is positive and in the
            // new list. Example: article 42 on page 7 is kept when page 7 is selected again, but
            // picking a page without article 42 sets null, which means the whole page.
            if (_articleIdToSet is > 0 && articleItems.Any(ai => ai.Value == _articleIdToSet))
            {
                internArticleId = _articleIdToSet;
            }
            else
            {
                internArticleId = null;
            }

            await this.NeedUpdateUi.InvokeAsync();
        }
    }


    /// <summary>
    /// Article id saved before a programmatic page selection, so that OnSelectionChanged, which
    /// otherwise resets internArticleId, can put it back.
    /// </summary>
    private int? _articleIdToSet;

    /// <summary>
    /// Does nothing when inactive or when the store or Model is null. A missing page (null or ≤ 0)
    /// stops after one message. The forbidden-page check runs only when ForbiddenPageID is
    /// positive, so 0 disables it. Both messages are attached to the InternPageId field.
    /// </summary>
    public void CheckIsValid(ValidationMessageStore messageStore)
    {
        if (!IsActive || messageStore == null || Model == null) return;

        if (Model.InternPageId is null or <= 0)
        {
            messageStore.Add(new FieldIdentifier(Model, nameof(SelectInsertUrlHyperLinkComponentModel.InternPageId)),
                "Bitte eine Seite auswählen.");
            return;
        }

        if (Model.Infos.ForbiddenPageID > 0)
        {
            var forbiddenId = Model.Infos.ForbiddenPageID;

            if (Model.InternPageId == forbiddenId)
            {
                messageStore.Add(
                    new FieldIdentifier(Model, nameof(SelectInsertUrlHyperLinkComponentModel.InternPageId)),
                    "Diese Seite kann hier nicht verlinkt werden.");
            }
        }
    }


    /// <summary>
    /// Number of extra renders requested while the pending page is not yet shown as selected.
    /// </summary>
    private int _selectAttempts;

    public void SaveChanges()
    {
    }

    /// <summary>
    /// The tree reference is only set once the tree has rendered, so selection happens here and not
    /// in OnParametersSetAsync.
    /// </summary>
    protected override void OnAfterRender(bool firstRender)
    {
        base.OnAfterRender(firstRender);

        if (_pageIdToSelect.HasValue && tree is not null && IsActive)
        {
            // Capture the current article before selecting, because the selection handler clears
            // internArticleId unless _articleIdToSet matches an article of the page.
            _articleIdToSet = internArticleId;

            // Expand the ancestors of the matching page first, then select that same node.
            tree.ExpandToNode(o => ((WebPageCompactViewModel)o.DataItem).Id == _pageIdToSelect);
            tree.SelectNode(o => ((WebPageCompactViewModel)o.DataItem).Id == _pageIdToSelect);

            if (tree.GetSelectedNodeInfo()?.DataItem is WebPageCompactViewModel node &&
                node.Id == _pageIdToSelect)
            {
                _pageIdToSelect = null;
                _selectAttempts = 0;
            }
            else if (_selectAttempts++ < 5)
            {
                // Not awaited; it schedules a new render, which calls OnAfterRender again for the
                // next try.
                InvokeAsync(StateHasChanged);
            }
            else
            {
                _pageIdToSelect = null;
                _selectAttempts = 0;
            }
        }
    }

    /// <summary>
    /// Builds a new list rather than changing the old one. The first entry is "whole page" with a
    /// null value, followed by one entry per article of the current page, labelled with its
    /// zero-based position. Example: a page with two articles gives three items, whole page (null),
    /// then the titles for positions 0 and 1 with their IDs. If the page is not found or
    /// IsNullOrEmpty holds, only the whole-page entry remains.
    /// </summary>
    private void fillArticlesList()
    {
        List<ItemDataModel> al = new()
        {
            new ItemDataModel()
            {
                Name = Resources.WholePage,
                Value = null
            }
        };


        var project = MainHost.Instance.Project;

        var wp = project.PageManager.GetPageByID(Model?.InternPageId);


        if (wp is not null && !wp.IsNullOrEmpty())
        {
            var order = 0;
            var articles = project.ArticleManager.GetArticles(wp, true);
            foreach (var wa in articles)
            {
                al.Add(new ItemDataModel()
                {
                    Name = ArticleSelectDisplayTextHelper.GetArticleTitleOrSimilar(wa, order),
                    Value = wa.ID
                });
                order++;
            }
        }

        articleItems = al;
    }

    /// <summary>
    /// Sequence numbers are fixed constants, as the render tree diff requires. Context is
    /// dereferenced with !, so it must be injected before the first render.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "zp-css-grid p-4");
        builder.AddAttribute(2, "style", "--zp-grid-rows: 1fr auto;");

        builder.OpenElement(3, "div");
        builder.AddAttribute(4, "class", "h-100 p-1 zp-scrollbar zp-scrollbar--border");

        builder.OpenComponent<ZetaDxTreeView>(5);
        builder.AddComponentParameter(6, "Data", Context!.PagesAndPreview.TreeDataSource);
        builder.AddComponentParameter(7, "CssClass", "");
        builder.AddComponentParameter(8, "ExpandButtonIconCssClass", "bi bi-chevron-right");
        builder.AddComponentParameter(9, "CollapseButtonIconCssClass", "bi bi-chevron-down");
        builder.AddComponentParameter(10, "NodeExpandCollapseAction", TreeViewNodeExpandCollapseAction.ButtonClick);
        builder.AddComponentParameter(11, "AllowSelectNodes", true);
        builder.AddComponentParameter(12, "ShowFilterPanel", true);
        builder.AddComponentParameter(13, "FilterMode", NavigationFilterMode.ParentBranch);
        builder.AddComponentParameter(14, "FilterMinLength", 1);
        builder.AddComponentParameter(15, "FilterNullText", "Filter");
        builder.AddComponentParameter(16, "SelectionChanged",
            EventCallback.Factory.Create<TreeViewNodeEventArgs>(this, OnSelectionChanged));
        // The mappings turn the flat data source into a hierarchy, linking Id and ParentId and
        // using VisualNameForTreeNode and IconCssClass for display.
        builder.AddAttribute(17, "DataMappings", (RenderFragment)(mappingBuilder =>
        {
            mappingBuilder.OpenComponent<DxTreeViewDataMapping>(18);
            mappingBuilder.AddComponentParameter(19, "Text", "VisualNameForTreeNode");
            mappingBuilder.AddComponentParameter(20, "Key", "Id");
            mappingBuilder.AddComponentParameter(21, "IconCssClass", "IconCssClass");
            mappingBuilder.AddComponentParameter(22, "ParentKey", "ParentId");
            mappingBuilder.CloseComponent();
        }));
        builder.AddAttribute(23, "NodeTextTemplate", (RenderFragment<ITreeViewNodeInfo>)(nodeInfo => textBuilder =>
        {
            var page = (WebPageCompactViewModel)nodeInfo.DataItem;
            textBuilder.OpenElement(24, "span");
            textBuilder.AddAttribute(25, "class", "zp-treeview-item-text");
            textBuilder.AddContent(26, page.VisualNameForTreeNode);
            textBuilder.CloseElement();
        }));
        // Provides the tree reference that OnAfterRender needs; it stays null until this capture
        // has run.
        builder.AddComponentReferenceCapture(27, value => tree = (ZetaDxTreeView)value);
        builder.CloseComponent();

        builder.CloseElement();

        // Article picker, more settings and query string appear only when Model is non-null and
        // ShowMore is true.
        if (Model is { ShowMore: true })
        {
            builder.OpenElement(28, "div");
            builder.AddAttribute(29, "class", "pt-4");

            if (Model.Infos.CanSelectArticles)
            {
                builder.OpenElement(30, "div");
                builder.AddAttribute(31, "class", "zp-form-control pb-3");

                builder.OpenComponent<DxComboBox<ItemDataModel, int?>>(32);
                builder.AddComponentParameter(33, "Data", articleItems);
                builder.AddComponentParameter(34, "TextFieldName", "Name");
                builder.AddComponentParameter(35, "ValueFieldName", "Value");
                builder.AddComponentParameter(36, "AllowUserInput", false);
                builder.AddComponentParameter(37, "CssClass", "w-100");
                // Value, ValueChanged and ValueExpression bind two-way through internArticleId, so
                // a choice lands in Model.InternArticleId and null means the whole page.
                builder.AddComponentParameter(38, "Value", internArticleId);
                builder.AddComponentParameter(39, "ValueChanged",
                    EventCallback.Factory.Create<int?>(this, value => internArticleId = value));
                builder.AddComponentParameter(40, "ValueExpression", (Expression<Func<int?>>)(() => internArticleId));
                builder.CloseComponent();

                builder.AddMarkupContent(41, "\r\n                    ");
                builder.AddMarkupContent(42, "<label>Position auf der Seite</label>");
                builder.CloseElement();
            }

            // The child receives the same Model and Results and decides which link options to
            // show.
            builder.OpenComponent<HyperLinkMoreSettingsComponent>(43);
            builder.AddComponentParameter(44, "Model", Model);
            builder.AddComponentParameter(45, "Results", Results);
            builder.CloseComponent();

            if (Model.Infos.CanEnterAdditionalQueryString)
            {
                builder.OpenElement(46, "div");
                builder.AddAttribute(47, "class", "zp-form-control mt-3");

                builder.OpenComponent<DxTextBox>(48);
                builder.AddComponentParameter(49, "NullText", "");
                builder.AddComponentParameter(50, "CssClass", "w-100");
                builder.AddComponentParameter(51, "Text", Model.InternQueryStringParameter);
                // Edits go straight into Model.InternQueryStringParameter, with no separate save
                // step.
                builder.AddComponentParameter(52, "TextChanged",
                    EventCallback.Factory.Create<string>(this, value => Model.InternQueryStringParameter = value));
                builder.AddComponentParameter(53, "TextExpression",
                    (Expression<Func<string>>)(() => Model.InternQueryStringParameter));
                builder.CloseComponent();

                builder.AddMarkupContent(54, "\r\n                    ");
                builder.AddMarkupContent(55, "<label>Zusätzliche Abfragezeichenfolge</label>");
                builder.CloseElement();
            }

            builder.CloseElement();
        }

        builder.CloseElement();
    }

    /// <summary>
    /// Combo box entry; a null Value is the whole-page choice.
    /// </summary>
    private sealed class ItemDataModel
    {
        public string? Name { get; init; }
        public int? Value { get; init; }
    }
}
