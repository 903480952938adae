/*
 * Shows the template categories as a tree, with a search box bound to the shared model's
 * SearchFilter. On the first parameter set that has a non-null model, it builds a one-node
 * placeholder tree for filtering and loads the real tree from
 * TreeItemViewModelHelper.ReadFileToModels. It then selects and expands the node marked IsFirst.
 * Selection and filter changes go to the parent through SelectionChanged, SearchFilterChanged and
 * NeedUpdateUi. The first render, and becoming visible again, focus the editor through the
 * JavaScript function "focusEditor".
 */
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;

using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.Websites.UI.Creation.TemplateSelection.BusinessLogic;

namespace NorvoFen.Main.Websites.UI.Creation.TemplateSelection;

public sealed partial class TemplateSelectionLeftTreeComponent : RalvenorComponentBase
{
    [Inject] private MainFormContext Context { get; set; } = null!;

    [Parameter] public TemplateSelectionLocalModel? Model { get; set; }

    [Parameter] public EventCallback NeedUpdateUi { get; set; }

    [Parameter] public EventCallback<TreeItemViewModel> SelectionChanged { get; set; }

    [Parameter] public EventCallback SearchFilterChanged { get; set; }

    [Parameter]
    public bool IsVisible
    {
        get { return isVisible; }
        set
        {
            // Focus is requested only on a change from hidden to visible, so setting true again
            // does nothing.
            if (isVisible != value)
            {
                isVisible = value;
                if (value)
                {
                    focusTextBox();
                }
            }
        }
    }

    private bool isVisible = true;

    private void updateUi()
    {
    }

    protected override async Task OnParametersSetAsync()
    {
        // The tree is built only once. If Model is still null, building waits for a later
        // parameter set.
        if (Model != null && _isSet == false)
        {
            _isSet = true;
            fillDummyTree();
            fillTree();
        }

        await base.OnParametersSetAsync();
    }

    private List<TreeItemViewModel>? dummyTreeForFilteringDataSource { get; set; }

    private void fillDummyTree()
    {
        // The placeholder tree is a single root node with Id 0, ParentId -1 and an empty tag path.
        dummyTreeForFilteringDataSource =
        [
            new()
            {
                Id = 0,
                Name = "Suchergebnisse",
                ParentId = -1,
                FullTagPath = string.Empty
            }
        ];

        // The dummyTreeForFiltering reference is null before the first render, so this call
        // selects nothing at that point.
        dummyTreeForFiltering?.SelectNode(n => true);
    }

    private void checkFillTree()
    {
        // The tree is loaded only when the model has none, so the check after the first render
        // does not reload a tree already built during parameter setting.
        if (Model != null && Model.TreeDataSource == null)
        {
            fillTree();
        }
    }

    private void fillTree()
    {
        if (Model != null)
        {
            Model.TreeDataSource = TreeItemViewModelHelper.ReadFileToModels();
        }

        selectFirstNode();
    }

    private void selectFirstNode()
    {
        // A call that arrives while this block is running returns at once. The finally block
        // clears the flag even if the tree throws.
        InvokeAsync(() =>
            {
                if (_insideSelectFirstNode)
                {
                    return;
                }

                _insideSelectFirstNode = true;
                try
                {
                    // The component renders before nodes are matched and renders again afterwards
                    // so the new selection and expansion appear.
                    StateHasChanged();

                    // A node counts as first only if its data item is a TreeItemViewModel with
                    // IsFirst set. Any other data item counts as false.
                    tree?.SelectNode(n => (n.DataItem as TreeItemViewModel)?.IsFirst ?? false);
                    tree?.ExpandToNode(n => (n.DataItem as TreeItemViewModel)?.IsFirst ?? false);

                    StateHasChanged();
                }
                finally
                {
                    _insideSelectFirstNode = false;
                }
            }
        );
    }

    private async Task OnSelectionChanged(DevExpress.Blazor.TreeViewNodeEventArgs args)
    {
        await SelectionChanged.InvokeAsync(args.NodeInfo.DataItem as TreeItemViewModel);
        await NeedUpdateUi.InvokeAsync();
    }

    private string? modelSearchFilter
    {
        // The getter trims the stored value and the setter compares against the stored trimmed
        // value. With "web" stored, typing "web " trims to an equal value, so nothing is raised.
        get { return Model?.SearchFilter?.Trim(); }
        set
        {
            if (value?.Trim() != Model?.SearchFilter)
            {
                if (Model != null)
                {
                    Model.SearchFilter = value?.Trim();
                }

                NotifySearchFilterChanged();
            }
        }
    }

    private void NotifySearchFilterChanged()
    {
        // When the filter becomes null or empty, the first node is selected again.
        if (string.IsNullOrEmpty(modelSearchFilter))
        {
            selectFirstNode();
        }

        updateUi();

        InvokeAsync(StateHasChanged);
        // The parent is notified without waiting for its handler to finish.
        _ = SearchFilterChanged.InvokeAsync();
    }

    public void ClearSearchFilter()
    {
        // Setting null through the property runs the change path only when a filter was set.
        modelSearchFilter = null;
        selectFirstNode();

        // The tree's selected node is reported to the parent. The cast gives null if the node's
        // data item is not a TreeItemViewModel.
        InvokeAsync(() => SelectionChanged.InvokeAsync(tree?.GetSelectedNodeInfo().DataItem as TreeItemViewModel));
        InvokeAsync(StateHasChanged);
    }

    private bool _isSet = false;
    private bool _insideSelectFirstNode = false;
    private bool _everFilled = false;

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        await base.OnAfterRenderAsync(firstRender);
        if (firstRender)
        {
            focusTextBox();

            // _everFilled limits the fill-and-select step to a single run for each component
            // instance.
            if (!_everFilled)
            {
                _everFilled = true;

                checkFillTree();
                selectFirstNode();
            }
        }
    }
    
    private void focusTextBox()
    {
        _ = InvokeAsync(
            async () =>
            {
                // The string returned from the script call is discarded.
                _ = await JSRuntime.InvokeAsync<string>("focusEditor");
            }
        );
    }
    
    private ZetaDxTreeView? tree;
    
    private ZetaDxTreeView? dummyTreeForFiltering;
}
