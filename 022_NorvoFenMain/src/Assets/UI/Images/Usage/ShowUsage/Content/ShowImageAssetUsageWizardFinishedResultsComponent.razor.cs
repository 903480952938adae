/*
 * Shows the image's found usages in a DevExpress grid with a single Name column and a toolbar
 * holding a "Gehe zu" button. When the user focuses a row, the row is stored in focusedRowDataItem
 * and Model.SelectedItem, canGoto is recomputed from it, the parent is notified through
 * NeedUpdateUi, and the component re-renders so the button's Enabled state follows the row.
 * Clicking the button only raises WantGoTo, and the parent can read the chosen row from the shared
 * model. Model must be set before the first render, because BuildRenderTree dereferences it.
 */
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Helper;

// ReSharper disable ArrangeNamespaceBody
#pragma warning disable CS1573


namespace NorvoFen.Main.Assets.UI.Images.Usage.ShowUsage.Content;

public sealed class ShowImageAssetUsageWizardFinishedResultsComponent : RalvenorComponentBase
{
    private bool _modelFilled;
    /// <summary>
    /// Stops updateUi from re-entering while the NeedUpdateUi callback is being started.
    /// </summary>
    private bool _insideUpdateUi;

    [Parameter] public ShowImageAssetUsageWizardComponentModel? Model { get; set; }
    [Parameter] public EventCallback NeedUpdateUi { get; set; }
    [Parameter] public EventCallback WantGoTo { get; set; }

    [Inject] private MainFormContext? Context { get; set; }

    private void updateUi()
    {
        if (_insideUpdateUi)
        {
            return;
        }

        _insideUpdateUi = true;

        try
        {
            // With no focused row, or a row whose CanGoto is false, the toolbar button is disabled
            // on the next render.
            canGoto = focusedRowDataItem?.CanGoto ?? false;

            // Not awaited; the finally block clears the flag as soon as this call returns.
            NeedUpdateUi.InvokeAsync();
        }
        finally
        {
            _insideUpdateUi = false;
        }
    }

    protected override async Task OnParametersSetAsync()
    {
        await base.OnParametersSetAsync();

        checkFillModel();
    }

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        await base.OnAfterRenderAsync(firstRender);

        if (firstRender)
        {
            // Runs once after the first render, when no row has been focused yet, so canGoto is
            // false at that point.
            updateUi();
        }
    }

    private void checkFillModel()
    {
        if (Model == null)
        {
            return;
        }

        if (_modelFilled)
        {
            return;
        }

        _modelFilled = true;
    }

    /// <summary>
    /// The row last reported by the grid. It is null before any focus change or when the focused
    /// data item is not a result row.
    /// </summary>
    private ShowImageAssetUsageResultItemViewModel? focusedRowDataItem;
    private DxGrid? grid;
    private bool canGoto;

    private void FocusedRowChanged(GridFocusedRowChangedEventArgs e)
    {
        // The as cast gives null for any other data item, which clears Model.SelectedItem and
        // disables the button.
        focusedRowDataItem = e.DataItem as ShowImageAssetUsageResultItemViewModel;
        if (Model is not null)
        {
            Model.SelectedItem = focusedRowDataItem;
        }

        // updateUi only changes the field; the queued StateHasChanged re-renders the toolbar with
        // the new Enabled value.
        updateUi();
        InvokeAsync(StateHasChanged);
    }

    private void Goto_Click()
    {
        // Navigation is left to the parent; the target row is already in Model.SelectedItem, set
        // in FocusedRowChanged.
        WantGoTo.InvokeAsync();
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Sequence numbers are fixed literals, so the render tree diff can match frames across
        // renders.
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "h-100");

        builder.OpenComponent<DxGrid>(2);
        builder.AddComponentParameter(3, "CssClass", "h-100");
        builder.AddComponentParameter(4, "VirtualScrollingEnabled", true);
        // The null-forgiving operator means a null Model throws here.
        builder.AddComponentParameter(5, "Data", Model!.FoundItems);
        builder.AddComponentParameter(6, "FocusedRowEnabled", true);
        builder.AddComponentParameter(7, "FocusedRowChanged",
            EventCallback.Factory.Create<GridFocusedRowChangedEventArgs>(this, FocusedRowChanged));
        builder.AddComponentParameter(8, "ShowSearchBox", false);
        builder.AddComponentParameter(9, "AllowGroup", true);
        builder.AddComponentParameter(10, "ShowGroupPanel", false);
        builder.AddComponentParameter(11, "PageSize", 20);
        builder.AddComponentParameter(12, "AutoExpandAllGroupRows", true);
        // Rows are keyed by the joined id string, so two results that differ only in attribute id
        // stay separate rows.
        builder.AddComponentParameter(13, "KeyFieldName", nameof(ShowImageAssetUsageResultItemViewModel.ArtificialKey));
        builder.AddComponentParameter(14, "SearchTextParseMode", GridSearchTextParseMode.ExactMatch);

        builder.AddAttribute(15, "ToolbarTemplate", (RenderFragment<GridToolbarTemplateContext>)(toolbarContext =>
            toolbarBuilder =>
            {
                toolbarBuilder.OpenComponent<DxToolbar>(16);
                toolbarBuilder.AddComponentParameter(17, "ItemRenderStyleMode", ToolbarRenderStyleMode.Plain);
                toolbarBuilder.AddAttribute(18, "ChildContent", (RenderFragment)(itemBuilder =>
                {
                    itemBuilder.OpenComponent<DxToolbarItem>(19);
                    itemBuilder.AddComponentParameter(20, "Text", "Gehe zu");
                    itemBuilder.AddComponentParameter(21, "Click",
                        EventCallback.Factory.Create<ToolbarItemClickEventArgs>(this, Goto_Click));
                    itemBuilder.AddComponentParameter(22, "IconCssClass", "bi bi-arrow-right");
                    // Read at render time, so it reflects canGoto as of the last updateUi call.
                    itemBuilder.AddComponentParameter(23, "Enabled", canGoto);
                    itemBuilder.CloseComponent();
                }));
                toolbarBuilder.CloseComponent();
            }));

        builder.AddAttribute(24, "Columns", (RenderFragment)(columnsBuilder =>
        {
            columnsBuilder.OpenComponent<DxGridDataColumn>(25);
            columnsBuilder.AddComponentParameter(26, "FieldName", nameof(ShowImageAssetUsageResultItemViewModel.UIName));
            columnsBuilder.AddComponentParameter(27, "Caption", "Name");
            columnsBuilder.AddComponentParameter(28, "Width", "100%");
            columnsBuilder.AddComponentParameter(29, "AllowGroup", (bool?)true);
            columnsBuilder.CloseComponent();
        }));

        // Used when FoundItems has no rows; the message comes from the shared grid helper.
        builder.AddAttribute(30, "EmptyDataAreaTemplate", (RenderFragment<GridEmptyDataAreaTemplateContext>)(emptyContext =>
            emptyBuilder =>
            {
                emptyBuilder.OpenElement(31, "span");
                emptyBuilder.AddContent(32,
                    DxGridHelper.GetEmptyDataAreaMessage<ShowImageAssetUsageResultItemViewModel>(emptyContext.Grid));
                emptyBuilder.CloseElement();
            }));

        // Captures the rendered grid instance into the grid field.
        builder.AddComponentReferenceCapture(33, value => grid = (DxGrid)value);
        builder.CloseComponent();

        builder.CloseElement();
    }
}
