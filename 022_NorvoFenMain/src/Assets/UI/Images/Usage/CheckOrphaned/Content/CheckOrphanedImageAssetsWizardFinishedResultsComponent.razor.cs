/*
 * Lists the found image assets from the shared wizard model in a DevExpress grid, with a toolbar
 * to open one asset, delete one, or delete all. Focusing a row stores the item both in a field and
 * in Model.SelectedItem. updateUi then recomputes the three enable flags that the toolbar reads on
 * the next render, and it raises NeedUpdateUi so the parent can refresh. Both delete paths ask for
 * confirmation in a SweetAlert box anchored to this component's div id. They delete the asset from
 * all stores and then change Model.FoundItems in place, so the grid and the parent see the shorter
 * list. BuildRenderTree reads Model.FoundItems without a null check, so Model must be set before
 * the first render.
 */
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using System.Windows.Forms;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Assets.UI.Images.Other;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.UI.MessageBoxes;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;

namespace NorvoFen.Main.Assets.UI.Images.Usage.CheckOrphaned.Content;

/// <summary>
/// Displays the final results of the CheckOrphanedImageAssetsWizardComponent dialog.
/// </summary>
public sealed class CheckOrphanedImageAssetsWizardFinishedResultsComponent : RalvenorComponentBase
{
    /*
     * Fields.
     */

    private bool _modelFilled;
    /// <summary>
    /// Set while updateUi runs. A nested call that arrives during the NeedUpdateUi callback returns
    /// at once instead of recursing into the flag update again.
    /// </summary>
    private bool _insideUpdateUi;

    /// <summary>
    /// The row the grid currently has focused. It is null when no row is focused and is reset to
    /// null after either delete handler runs.
    /// </summary>
    private CheckOrphanedImageAssetsResultItemViewModel focusedRowDataItem;
    /// <summary>
    /// Filled by the component reference capture at the end of BuildRenderTree each time the grid
    /// is rendered.
    /// </summary>
    private DxGrid grid;

    // Manage state depending on the item selection.
    private bool canOpen;
    /// <summary>
    /// Follows the same rule as canOpen, so both single-item buttons turn on and off together.
    /// </summary>
    private bool canDelete;
    /// <summary>
    /// True only while the model's found list has at least one entry.
    /// </summary>
    private bool canDeleteAll;

    /*
     * Properties.
     */

    /// <summary>
    /// Gets or sets the injected MainFormContext.
    /// </summary>
    [Inject]
    private MainFormContext Context { get; set; }

    /// <summary>
    /// Gets or sets the model of this component.
    /// </summary>
    [Parameter]
    public CheckOrphanedImageAssetsWizardComponentModel Model { get; set; }

    /// <summary>
    /// Gets or sets the callback to invoke when the component's UI state changes and needs to be refreshed.
    /// </summary>
    [Parameter]
    public EventCallback NeedUpdateUi { get; set; }

    /*
     * Private methods.
     */

    /// <summary>
    /// Updates the UI and invokes the NeedUpdateUi callback if needed.
    /// </summary>
    private void updateUi()
    {
        // A re-entrant call returns here, so the flags and the callback are handled once per outer
        // call.
        if (_insideUpdateUi)
        {
            return;
        }

        // The flag covers only the synchronous part of the body, because the callback task below
        // is started but not awaited.
        _insideUpdateUi = true;
        // The finally block clears the flag even if computing the flags or starting the callback
        // throws, so later updates are not blocked.
        try
        {
            // Open and Delete both depend only on whether a row is focused, not on whether the
            // asset still exists; the handlers check that themselves.
            canOpen = focusedRowDataItem != null;

            canDelete = focusedRowDataItem != null;

            // A null model counts as an empty list, which disables Delete All.
            canDeleteAll = Model != null && Model.FoundItems.Any();


            // Fire-and-forget notification to the parent; this method does not wait for the
            // parent's refresh to finish.
            NeedUpdateUi.InvokeAsync();
        }
        finally
        {
            _insideUpdateUi = false;
        }
    }


    /// <summary>
    /// Runs each time the parent passes parameters. checkFillModel only does work the first time a
    /// non-null model arrives.
    /// </summary>
    protected override async Task OnParametersSetAsync()
    {
        await base.OnParametersSetAsync();

        //If you need to collect data when parameters are set, do it here.
        checkFillModel();
    }

    /// <summary>
    /// Toolbar state is pushed only after the first render; after that, focus changes and deletions
    /// call updateUi themselves.
    /// </summary>
    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        await base.OnAfterRenderAsync(firstRender);

        //If you need to initialize JavaScript components or do something after rendering, do it here.

        if (firstRender)
        {
            // Sets the initial enable flags and notifies the parent once the grid exists.
            updateUi();
        }
    }

    /// <summary>
    /// Fills the model with all necessary data.
    /// </summary>
    private void checkFillModel()
    {
        // Without a model there is nothing to mark, so the flag stays false and a later parameter
        // set can still fill it.
        if (Model == null)
        {
            return;
        }

        // Later parameter updates skip this step once it has run.
        if (_modelFilled)
        {
            return;
        }

        // Only the flag is set; no data is loaded here, so FoundItems must already be filled by
        // whoever owns the model.
        _modelFilled = true;
    }

    /// <summary>
    /// Handles the FocusedRowChanged event of the grid.
    /// </summary>
    /// <param name="e">Event data containing the focused row information.</param>
    private void FocusedRowChanged(GridFocusedRowChangedEventArgs e)
    {
        // The as cast gives null when focus is cleared or the data item is not a result view
        // model, and that disables Open and Delete.
        focusedRowDataItem = e.DataItem as CheckOrphanedImageAssetsResultItemViewModel;

        if (Model != null)
        {
            // Shares the selection with the wizard model so the parent can read it.
            Model.SelectedItem = focusedRowDataItem;
        }

        // Recomputes the enable flags before re-rendering so the toolbar reflects the new focus.
        updateUi();

        // Re-renders through the component's dispatcher so the toolbar picks up the new Enabled
        // values.
        InvokeAsync(StateHasChanged);
    }


    /// <summary>
    /// Handles the Open toolbar item click.
    /// Opens the selected image asset in an external application.
    /// </summary>
    private async Task OpenClick()
    {
        // The button can be clicked only when enabled, but the focus may have been cleared in the
        // meantime.
        if (focusedRowDataItem == null)
        {
            return;
        }

        // Looks the asset up again by id from the project's asset manager instead of using the
        // view model. It returns null if the asset no longer exists.
        WebImageAsset? asset
            = MainHost.Instance.Project.AssetManager.GetImageAssetByID(focusedRowDataItem.ImageAssetId);

        if (asset is null)
        {
            return;
        }

        // Opening is queued on the host's idle queue under a label and runs later, outside this
        // click handler. The lambda captures the asset looked up above.
        MainHost.Instance.IdleQueueProcessor.Add("Open image asset", () =>
                                                                     {
                                                                         AssetManagementImagesComponentUiHelper.OpenImageAssetExternally(asset);
                                                                     });

        // Keeps the async signature for the EventCallback; the method finishes as soon as the work
        // is queued, not when the asset opens.
        await Task.CompletedTask;
    }

    /// <summary>
    /// Handles the Delete toolbar item click.
    /// Deletes the selected image asset.
    /// </summary>
    private async Task DeleteClick()
    {
        if (focusedRowDataItem == null)
        {
            return;
        }

        WebImageAsset? asset
            = MainHost.Instance.Project.AssetManager.GetImageAssetByID(focusedRowDataItem.ImageAssetId);

        if (asset is null)
        {
            return;
        }

        // Asks for confirmation with Cancel as the default button (Button2). The SweetAlert target
        // matches the id given to the outer div in BuildRenderTree, so the prompt appears inside
        // this component.
        var resBox = await MessageBoxComponentHelper.ShowMessageBox(Modal, Swal, new MessageBoxComponentInformation
                                                                                 {
                                                                                     Text = "Möchten Sie das ausgewählte Bild wirklich endgültig löschen?",
                                                                                     Buttons = MessageBoxButtons.OKCancel,
                                                                                     Icon = MessageBoxIcon.Question,
                                                                                     DefaultButton = MessageBoxDefaultButton.Button2,
                                                                                     Presentation = MessageBoxPresentation.SweetAlert,
                                                                                     SweetAlertTarget = "#CheckOrphanedImageAssetsWizardFinishedResultsComponent"
                                                                                 }.SetButtonText(DialogResult.OK, "Bild löschen").SetButtonText(DialogResult.Cancel, "Abbrechen"));

        // Any result other than OK, including Cancel, aborts without deleting anything.
        if (resBox.Result != DialogResult.OK)
        {
            return;
        }


        // Deletes the asset from all stores before the local list is touched, so a throw here
        // leaves the row in the grid.
        asset.Delete(StoreInformation.All);

        // Remove it from the local list.
        Model?.FoundItems.Remove(focusedRowDataItem);
        // Clears the focus so the single-item buttons disable until another row is focused.
        focusedRowDataItem = null;

        // Recomputes the flags: Delete All turns off if this was the last item.
        updateUi();
        await InvokeAsync(StateHasChanged);
    }

    /// <summary>
    /// Handles the Delete All toolbar item click.
    /// Deletes all found image assets.
    /// </summary>
    private async Task DeleteAllClick()
    {
        // Returns quietly when there is no model or the list is empty, matching the canDeleteAll
        // rule.
        if (Model == null || Model.FoundItems.Count == 0)
        {
            return;
        }

        var resBox = await MessageBoxComponentHelper.ShowMessageBox(Modal, Swal, new MessageBoxComponentInformation
                                                                                 {
                                                                                     Text = "Möchten Sie alle gefundenen Bilder wirklich endgültig löschen?",
                                                                                     Buttons = MessageBoxButtons.OKCancel,
                                                                                     Icon = MessageBoxIcon.Question,
                                                                                     DefaultButton = MessageBoxDefaultButton.Button2,
                                                                                     Presentation = MessageBoxPresentation.SweetAlert,
                                                                                     SweetAlertTarget = "#CheckOrphanedImageAssetsWizardFinishedResultsComponent"
                                                                                 }.SetButtonText(DialogResult.OK, "Alle Bilder löschen").SetButtonText(DialogResult.Cancel, "Abbrechen"));
        // Anything other than OK leaves every asset and the list unchanged.
        if (resBox.Result != DialogResult.OK)
        {
            return;
        }

        // The list is only read inside the loop and cleared afterwards, so enumeration never sees
        // a changed collection. Ids whose asset no longer exists are skipped.
        foreach (var item in Model.FoundItems)
        {
            var asset = MainHost.Instance.Project.AssetManager.GetImageAssetByID(item.ImageAssetId);

            if (asset is not null)
            {
                asset.Delete(StoreInformation.All);
            }
        }

        // Empties the shared list in place, so the grid shows its empty-area message on the next
        // render.
        Model.FoundItems.Clear();
        focusedRowDataItem = null;

        updateUi();
        await InvokeAsync(StateHasChanged);
    }

    /// <summary>
    /// Renders the grid with the found image assets and its toolbar.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // The sequence numbers in this builder are fixed, unique constants. Blazor uses them to
        // match elements between renders, so they must not be computed or reused when the markup
        // is edited.
        RenderFragment<GridToolbarTemplateContext> toolbarTemplate = _ => toolbarBuilder =>
        {
            RenderFragment toolbarItems = itemsBuilder =>
            {
                itemsBuilder.OpenComponent<DxToolbarItem>(19);
                itemsBuilder.AddComponentParameter(20, "Text", "Öffnen");
                // Creating the callback with this as receiver makes the component re-render after
                // the handler completes.
                itemsBuilder.AddComponentParameter(21, "Click", EventCallback.Factory.Create<ToolbarItemClickEventArgs>(this, OpenClick));
                // Enabled is read when the template renders, so flag changes from updateUi appear
                // only after StateHasChanged.
                itemsBuilder.AddComponentParameter(22, "Enabled", canOpen);
                itemsBuilder.CloseComponent();

                itemsBuilder.OpenComponent<DxToolbarItem>(24);
                itemsBuilder.AddComponentParameter(25, "Text", "Löschen");
                itemsBuilder.AddComponentParameter(26, "Click", EventCallback.Factory.Create<ToolbarItemClickEventArgs>(this, DeleteClick));
                itemsBuilder.AddComponentParameter(27, "Enabled", canDelete);
                itemsBuilder.CloseComponent();

                itemsBuilder.OpenComponent<DxToolbarItem>(29);
                itemsBuilder.AddComponentParameter(30, "Text", "Alle löschen");
                itemsBuilder.AddComponentParameter(31, "Click", EventCallback.Factory.Create<ToolbarItemClickEventArgs>(this, DeleteAllClick));
                itemsBuilder.AddComponentParameter(32, "Enabled", canDeleteAll);
                itemsBuilder.CloseComponent();
            };

            toolbarBuilder.OpenComponent<DxToolbar>(16);
            toolbarBuilder.AddComponentParameter(17, "ItemRenderStyleMode", ToolbarRenderStyleMode.Plain);
            toolbarBuilder.AddAttribute(18, "ChildContent", toolbarItems);
            toolbarBuilder.CloseComponent();
        };

        // Each cell template casts DataItem directly; this relies on FoundItems holding only
        // result view models.
        RenderFragment<GridDataColumnCellDisplayTemplateContext> categoryCell = context => cellBuilder =>
        {
            var item = (CheckOrphanedImageAssetsResultItemViewModel)context.DataItem;

            cellBuilder.OpenElement(39, "span");
            cellBuilder.AddContent(40, item.CategoryName);
            cellBuilder.CloseElement();
        };

        RenderFragment<GridDataColumnCellDisplayTemplateContext> nameCell = context => cellBuilder =>
        {
            var item = (CheckOrphanedImageAssetsResultItemViewModel)context.DataItem;

            // The outer div stacks a thumbnail above the file name.
            cellBuilder.OpenElement(47, "div");
            cellBuilder.OpenElement(48, "div");
            cellBuilder.AddAttribute(49, "class", "pt-2 pb-2");
            cellBuilder.OpenElement(50, "img");
            cellBuilder.AddAttribute(51, "src", item.ImageUrl);
            cellBuilder.AddAttribute(52, "alt", item.Name);
            cellBuilder.AddAttribute(53, "class", "zp-check-image-thumb");
            // Lazy loading and async decoding keep a long list from loading every thumbnail at
            // once.
            cellBuilder.AddAttribute(54, "loading", "lazy");
            cellBuilder.AddAttribute(55, "decoding", "async");
            cellBuilder.CloseElement();
            cellBuilder.CloseElement();
            cellBuilder.OpenElement(57, "span");
            cellBuilder.AddContent(58, item.Name);
            cellBuilder.CloseElement();
            cellBuilder.CloseElement();
        };

        RenderFragment<GridDataColumnCellDisplayTemplateContext> fileSizeCell = context => cellBuilder =>
        {
            var item = (CheckOrphanedImageAssetsResultItemViewModel)context.DataItem;

            cellBuilder.OpenElement(67, "span");
            cellBuilder.AddContent(68, item.PrintableFileSize);
            cellBuilder.CloseElement();
        };

        RenderFragment<GridDataColumnCellDisplayTemplateContext> pixelDimensionsCell = context => cellBuilder =>
        {
            var item = (CheckOrphanedImageAssetsResultItemViewModel)context.DataItem;

            cellBuilder.OpenElement(76, "span");
            cellBuilder.AddContent(77, item.PixelDimensionsFormatted);
            cellBuilder.CloseElement();
        };

        RenderFragment<GridDataColumnCellDisplayTemplateContext> fileChangeDateCell = context => cellBuilder =>
        {
            var item = (CheckOrphanedImageAssetsResultItemViewModel)context.DataItem;

            cellBuilder.OpenElement(85, "span");
            cellBuilder.AddContent(86, item.FormattedFileChangeDate);
            cellBuilder.CloseElement();
        };

        RenderFragment columns = columnsBuilder =>
        {
            columnsBuilder.OpenComponent<DxGridDataColumn>(34);
            columnsBuilder.AddComponentParameter(35, "FieldName", "CategoryName");
            columnsBuilder.AddComponentParameter(36, "Caption", "Album");
            columnsBuilder.AddComponentParameter(37, "Width", "100%");
            columnsBuilder.AddAttribute(38, "CellDisplayTemplate", categoryCell);
            columnsBuilder.CloseComponent();

            columnsBuilder.OpenComponent<DxGridDataColumn>(42);
            columnsBuilder.AddComponentParameter(43, "FieldName", "Name");
            columnsBuilder.AddComponentParameter(44, "Caption", "Datei");
            columnsBuilder.AddComponentParameter(45, "Width", "100%");
            columnsBuilder.AddAttribute(46, "CellDisplayTemplate", nameCell);
            columnsBuilder.CloseComponent();

            columnsBuilder.OpenComponent<DxGridDataColumn>(60);
            // The column is bound to the raw byte count while the cell shows PrintableFileSize, so
            // grid operations on this column use the number rather than the display text.
            columnsBuilder.AddComponentParameter(61, "FieldName", "FileSize");
            columnsBuilder.AddComponentParameter(62, "Caption", "Größe");
            columnsBuilder.AddComponentParameter(63, "CaptionAlignment", (GridTextAlignment?)GridTextAlignment.Right);
            columnsBuilder.AddComponentParameter(64, "Width", "100");
            columnsBuilder.AddComponentParameter(65, "MinWidth", 100);
            columnsBuilder.AddAttribute(66, "CellDisplayTemplate", fileSizeCell);
            columnsBuilder.CloseComponent();

            columnsBuilder.OpenComponent<DxGridDataColumn>(70);
            // Bound to the nullable Size value; the cell shows PixelDimensionsFormatted instead.
            columnsBuilder.AddComponentParameter(71, "FieldName", "PixelDimensions");
            columnsBuilder.AddComponentParameter(72, "Caption", "Abmessungen");
            columnsBuilder.AddComponentParameter(73, "Width", "100");
            columnsBuilder.AddComponentParameter(74, "MinWidth", 140);
            columnsBuilder.AddAttribute(75, "CellDisplayTemplate", pixelDimensionsCell);
            columnsBuilder.CloseComponent();

            columnsBuilder.OpenComponent<DxGridDataColumn>(79);
            // Bound to the raw DateTime, so operations on this column use the date value rather
            // than the formatted string.
            columnsBuilder.AddComponentParameter(80, "FieldName", "FileChangeDate");
            columnsBuilder.AddComponentParameter(81, "Caption", "Geändert");
            columnsBuilder.AddComponentParameter(82, "Width", "140");
            columnsBuilder.AddComponentParameter(83, "MinWidth", 140);
            columnsBuilder.AddAttribute(84, "CellDisplayTemplate", fileChangeDateCell);
            columnsBuilder.CloseComponent();
        };

        // Shown when FoundItems is empty; the helper builds the text from the grid's current
        // state.
        RenderFragment<GridEmptyDataAreaTemplateContext> emptyDataAreaTemplate = emptyContext => emptyBuilder =>
        {
            emptyBuilder.OpenElement(88, "span");
            emptyBuilder.AddContent(89, DxGridHelper.GetEmptyDataAreaMessage<CheckOrphanedImageAssetsResultItemViewModel>(emptyContext.Grid));
            emptyBuilder.CloseElement();
        };

        builder.OpenElement(0, "div");
        // This id is the SweetAlert target used by both delete confirmations.
        builder.AddAttribute(1, "id", "CheckOrphanedImageAssetsWizardFinishedResultsComponent");
        builder.AddAttribute(2, "class", "h-100");

        builder.OpenComponent<DxGrid>(3);
        builder.AddComponentParameter(4, "CssClass", "h-100");
        // Virtual scrolling is combined with a page size of 20.
        builder.AddComponentParameter(5, "VirtualScrollingEnabled", true);
        // Passes the same list instance that the delete handlers mutate, so removals show up on
        // the next render without re-assigning Data.
        builder.AddComponentParameter(6, "Data", (object)Model.FoundItems);
        // Row focusing must be enabled for FocusedRowChanged to fire and drive the toolbar state.
        builder.AddComponentParameter(7, "FocusedRowEnabled", true);
        builder.AddComponentParameter(8, "FocusedRowChanged", EventCallback.Factory.Create<GridFocusedRowChangedEventArgs>(this, FocusedRowChanged));
        builder.AddComponentParameter(9, "ShowSearchBox", false);
        builder.AddComponentParameter(10, "ShowGroupPanel", false);
        builder.AddComponentParameter(11, "PageSize", 20);
        builder.AddComponentParameter(12, "AutoExpandAllGroupRows", true);
        // Rows are identified by ImageAssetId, so each found asset is expected to appear only
        // once.
        builder.AddComponentParameter(13, "KeyFieldName", "ImageAssetId");
        builder.AddComponentParameter(14, "SearchTextParseMode", GridSearchTextParseMode.ExactMatch);
        builder.AddAttribute(15, "ToolbarTemplate", toolbarTemplate);
        builder.AddAttribute(33, "Columns", columns);
        builder.AddAttribute(87, "EmptyDataAreaTemplate", emptyDataAreaTemplate);
        // Stores the rendered grid instance in the grid field on every render.
        builder.AddComponentReferenceCapture(90, value => grid = (DxGrid)value);
        builder.CloseComponent();

        builder.CloseElement();
    }
}
