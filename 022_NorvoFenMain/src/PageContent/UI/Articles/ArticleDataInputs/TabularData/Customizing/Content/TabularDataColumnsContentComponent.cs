/*
 * Edits the column list of a tabular data configuration: a DevExpress grid on the left lists
 * wrapped column models, and the right pane shows either a hint or a
 * TabularDataColumnSwitcherComponent that edits the focused column. The wrapper list in data is
 * built once from Model.Configuration.Columns. After that it changes only in memory, through the
 * toolbar's add and delete items, the empty-state link and row drag-and-drop. Focusing a row first
 * saves the editor for the previous row and then fills the editor for the new one. When the editor
 * has not been rendered yet, that fill waits for OnAfterRenderAsync. SaveChanges writes the list
 * back to the configuration as an array and then tells the editor to save.
 */
#nullable enable

using System;
using System.Linq;
using System.Threading.Tasks;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using System.Collections.Generic;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.TabularData.Customizing.Columns;
using NorvoFen.Main.Properties;
using System.Windows.Forms;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.UI.MessageBoxes;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.TabularData;
using Zeta.VoyagerLibrary.Core.Tools.Text;

namespace NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.TabularData.Customizing.Content;

public sealed class TabularDataColumnsContentComponent : RalvenorComponentBase
{
    /// <summary>
    /// Assigned by the component reference capture in BuildRenderTree, so it is unset until the
    /// first render; every use goes through grid?.
    /// </summary>
    private DevExpress.Blazor.DxGrid grid = default!;
    [Inject] MainFormContext Context { get; set; } = default!;
    [Parameter] public TabularConfigurationComponentModel? Model { get; set; }

    /// <summary>
    /// Captured only while the switcher is rendered, which happens only while a row is focused.
    /// OnDelete resets it to null because the switcher leaves the tree at that point.
    /// </summary>
    private TabularDataColumnSwitcherComponent? contentComponent;
    private List<DataColumnInListViewModel>? data;
    /// <summary>
    /// Guards initiallyFill so that the list is built from the model only on the first parameter
    /// set.
    /// </summary>
    private bool everFilled;

    private DataColumnInListViewModel? focusedRowDataItem;

    private bool showNew;
    private bool showDelete;
    private bool canNew;
    private bool canDelete;

    /// <summary>
    /// Holds a column whose editor did not exist yet when its row gained focus. OnAfterRenderAsync
    /// consumes it once, after the switcher reference has been captured.
    /// </summary>
    private TabularDataColumnModel? delayedFillFor;

    private async Task initiallyFill()
    {
        // Each configured column gets a new wrapper with its own ArtificialId. A null Model,
        // Configuration or Columns makes the whole chain null, and the next line turns that into
        // an empty list.
        data = Model?.Configuration?.Columns?.Select(x => new DataColumnInListViewModel
            {
                Column = x
            })
            .ToList();
        data ??= new List<DataColumnInListViewModel>();

        await Task.CompletedTask;
    }

    /// <summary>
    /// Only canDelete depends on state: it is true exactly when a row is focused. The other flags
    /// are always true. Callers run this after every change to focus or to the list, so the toolbar
    /// flags are current for the next render.
    /// </summary>
    private void updateUi()
    {
        canNew = true;
        canDelete = focusedRowDataItem != null;

        showNew = true;
        showDelete = true;
    }

    protected override async Task OnParametersSetAsync()
    {
        await base.OnParametersSetAsync();

        // Later parameter sets skip the fill, so rows that were added, deleted or reordered only
        // in data are not replaced by the model's columns again.
        if (!everFilled)
        {
            everFilled = true;
            await initiallyFill();
        }

        updateUi();
    }

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        await base.OnAfterRenderAsync(firstRender);

        // Fresh added to grid, needs rendering time
        if (delayedFillFor != null && contentComponent != null)
        {
            // The pending column is copied and cleared before FillFor. The fill then runs only
            // once, even though this method runs again after every later render.
            TabularDataColumnModel m = delayedFillFor;
            delayedFillFor = null;

            contentComponent.FillFor(m);
        }
    }

    protected override async Task OnInitializedAsync()
    {
        await base.OnInitializedAsync();
    }

    public void CheckIsValid(ValidationMessageStore messageStore)
    {
    }

    public void SaveChanges()
    {
        // The order of data becomes the column order, so drag-and-drop reordering takes effect
        // here. Wrappers whose Column is null are dropped. If data is null, the next branch stores
        // an empty array instead.
        if (Model?.Configuration != null && data != null)
        {
            Model.Configuration.Columns = data
                .Where(x => x.Column != null)
                .Select(x => x.Column!)
                .ToArray();
        }
        else if (Model?.Configuration != null)
        {
            Model.Configuration.Columns = [];
        }

        // The editor saves after the list has been written back.
        contentComponent?.SaveChanges();
    }

    private async Task OnFocusedRowChanged(GridFocusedRowChangedEventArgs arg)
    {
        // The editor is saved while focusedRowDataItem still refers to the previously focused
        // column, before that reference is replaced below.
        if (focusedRowDataItem != null)
        {
            contentComponent?.SaveChanges();
        }

        // A DataItem that is null or not a wrapper clears the focus, so the right pane shows the
        // hint again and delete is disabled.
        focusedRowDataItem = arg.DataItem as DataColumnInListViewModel;

        if (focusedRowDataItem != null)
        {
            if (contentComponent != null)
            {
                contentComponent.FillFor(focusedRowDataItem?.Column);
            }
            else
            {
                // On the first focus, or the first focus after a delete, the right pane has only
                // shown the hint, so no editor reference exists yet. The column is parked here
                // until after the render that creates the switcher.
                delayedFillFor = focusedRowDataItem?.Column;
            }
        }

        updateUi();

        await InvokeAsync(StateHasChanged);
    }

    private async Task OnNew(TabularDataColumnType t)
    {
        await doNew(t);
    }

    /// <summary>
    /// Appends a wrapper for a new unnamed column of the given type and focuses it. OnNew (toolbar)
    /// and OnNewViaLink (empty-state link) share this method.
    /// </summary>
    private async Task doNew(TabularDataColumnType t)
    {
        DataColumnInListViewModel newItem = new()
        {
            Column = new TabularDataColumnModel
            {
                Name = string.Empty,
                Type = t.ToString(),
                // A new column has no cells yet; -1 keeps it from taking the cells of the column
                // with index 0 when the caller moves the cells to the renumbered columns.
                Index = -1
            }
        };

        if (data == null)
        {
            data = new List<DataColumnInListViewModel>();
        }
        data.Add(newItem);

        // The grid reloads and a render is requested before the focus request, so the grid already
        // holds the appended row when it is asked to focus it.
        grid?.Reload();
        await InvokeAsync(StateHasChanged);

        // Set directly, so that updateUi enables delete and the next render shows the editor for
        // the new row.
        focusedRowDataItem = newItem;
        await (grid?.SetFocusedDataItemAsync(focusedRowDataItem) ?? Task.CompletedTask);

        updateUi();
    }

    private async Task OnDelete(ToolbarItemClickEventArgs e)
    {
        if (focusedRowDataItem == null)
        {
            return;
        }

        // Button2 makes Cancel the default button. SweetAlertTarget matches the id given to the
        // outer div in BuildRenderTree, so the dialog is placed over this component.
        MessageBoxComponentResult r = await MessageBoxComponentHelper.ShowMessageBox(Modal, Swal,
            new MessageBoxComponentInformation
            {
                Text = "Möchten Sie die ausgewählte Spalte wirklich löschen?",
                Buttons = MessageBoxButtons.OKCancel,
                Icon = MessageBoxIcon.Question,
                DefaultButton = MessageBoxDefaultButton.Button2,
                Presentation = MessageBoxPresentation.SweetAlert,
                SweetAlertTarget = "#TabularDataColumnsContentComponent"
            }
                .SetButtonText(DialogResult.OK, "Spalte löschen")
                .SetButtonText(DialogResult.Cancel, "Abbrechen"));

        if (r.Result != DialogResult.OK)
        {
            return;
        }

        // Matches by ArtificialId, which is unique per wrapper. Only the focused row is removed,
        // even when several columns share an empty or equal name.
        data?.RemoveAll(i => i.ArtificialId == focusedRowDataItem.ArtificialId);
        focusedRowDataItem = null;
        // With no row focused, the next render drops the switcher. Clearing the reference sends
        // the next focus through the delayedFillFor path.
        contentComponent = null;

        grid?.Reload();

        updateUi();

        await Task.CompletedTask;
    }

    private async Task OnNewViaLink()
    {
        // default(TabularDataColumnType) is the enum member with value 0.
        await doNew(default(TabularDataColumnType));
    }

    private async Task OnContentComponentNeedUpdateUi(TabularDataColumnComponentNeedUpdateUiEventArgs arg)
    {
        updateUi();
        await InvokeAsync(StateHasChanged);
        await Task.CompletedTask;
    }

    private async Task OnContentComponentElementChanged(TabularDataColumnModel arg)
    {
        updateUi();
        await InvokeAsync(StateHasChanged);
        await Task.CompletedTask;
    }

    private async Task OnColumnsGridItemsDropped(GridItemsDroppedEventArgs evt)
    {
        // Only the first dropped item is moved.
        DataColumnInListViewModel droppedItem = (DataColumnInListViewModel)evt.DroppedItems[0];

        data?.Remove(droppedItem);
        // The target index is requested after the item has been removed, and it is applied to the
        // list without that item.
        int targetIndex = await evt.GetTargetDataSourceIndexAsync();
        data?.Insert(targetIndex, droppedItem);

        grid?.SetFocusedDataItemAsync(droppedItem);
        // The moved row becomes the focused row, so delete stays enabled for it.
        focusedRowDataItem = droppedItem;

        updateUi();

        await InvokeAsync(StateHasChanged);
    }

    /// <summary>
    /// Builds two equal-width panes side by side: the column grid and the editor or hint. Sequence
    /// numbers stay fixed per call site so that Blazor can diff renders.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "zp-form-control d-flex gap-3 h-100");
        builder.AddAttribute(2, "id", "TabularDataColumnsContentComponent");

        builder.OpenElement(3, "div");
        builder.AddAttribute(4, "style", "flex: 1 0 0");
        // Hides the grid header row with inline CSS, which leaves a single-column list with no
        // caption.
        builder.AddMarkupContent(5,
            "<style>\r\n            .dxbl-grid-header-row {\r\n                display: none;\r\n            }\r\n        </style>\r\n\r\n        ");

        builder.OpenComponent<DxGrid>(6);
        builder.AddAttribute(7, "CssClass", "h-100 zp-headerless-grid");
        builder.AddAttribute(8, "VirtualScrollingEnabled", true);
        builder.AddAttribute(9, "Data", (object?)data);
        builder.AddAttribute(10, "AllowSort", false);
        builder.AddAttribute(11, "AllowDragRows", true);
        builder.AddAttribute(12, "FocusedRowEnabled", true);
        builder.AddAttribute(13, "FocusedRowChanged",
            EventCallback.Factory.Create<GridFocusedRowChangedEventArgs>(this, OnFocusedRowChanged));
        builder.AddAttribute(14, "ShowSearchBox", false);
        builder.AddAttribute(15, "AllowGroup", true);
        builder.AddAttribute(16, "ShowGroupPanel", false);
        builder.AddAttribute(17, "AutoExpandAllGroupRows", true);
        builder.AddAttribute(18, "SearchBoxNullText", "Filtertext eingeben");
        builder.AddAttribute(19, "SearchTextParseMode", GridSearchTextParseMode.ExactMatch);
        // Rows are keyed by the wrapper's GUID, because column names can be empty or repeated.
        builder.AddAttribute(20, "KeyFieldName", "ArtificialId");
        builder.AddAttribute(21, "ItemsDropped",
            EventCallback.Factory.Create<GridItemsDroppedEventArgs>(this, OnColumnsGridItemsDropped));

        builder.AddAttribute(22, "ToolbarTemplate", (RenderFragment<GridToolbarTemplateContext>)(toolbarContext => toolbarBuilder =>
        {
            toolbarBuilder.OpenComponent<DxToolbar>(23);
            toolbarBuilder.AddAttribute(24, "ItemRenderStyleMode", ToolbarRenderStyleMode.Plain);
            toolbarBuilder.AddAttribute(25, "ChildContent", (RenderFragment)(toolbarContentBuilder =>
            {
                toolbarContentBuilder.OpenComponent<DxToolbarItem>(26);
                toolbarContentBuilder.AddAttribute(27, "Text", "Spalten");
                toolbarContentBuilder.AddAttribute(28, "Items", (RenderFragment)(itemsBuilder =>
                {
                    // Adds one item per enum value. The foreach variable t is new on every pass,
                    // so each lambda captures its own type and each item creates a column of that
                    // type.
                    foreach (TabularDataColumnType t in Enum.GetValues<TabularDataColumnType>())
                    {
                        itemsBuilder.OpenComponent<DxToolbarItem>(29);
                        itemsBuilder.AddAttribute(30, "Visible", showNew);
                        itemsBuilder.AddAttribute(31, "Enabled", canNew);
                        itemsBuilder.AddAttribute(32, "Text", t.GetEnumDescription(true) + " hinzufügen");
                        itemsBuilder.AddAttribute(33, "Click",
                            EventCallback.Factory.Create<ToolbarItemClickEventArgs>(this, async () => await OnNew(t)));
                        itemsBuilder.CloseComponent();
                    }

                    itemsBuilder.OpenComponent<DxToolbarItem>(34);
                    itemsBuilder.AddAttribute(35, "Visible", showDelete);
                    itemsBuilder.AddAttribute(36, "Enabled", canDelete);
                    itemsBuilder.AddAttribute(37, "Text", "Löschen");
                    itemsBuilder.AddAttribute(38, "Click",
                        EventCallback.Factory.Create<ToolbarItemClickEventArgs>(this, OnDelete));
                    itemsBuilder.AddAttribute(39, "BeginGroup", true);
                    itemsBuilder.CloseComponent();
                }));
                toolbarContentBuilder.CloseComponent();
            }));
            toolbarBuilder.CloseComponent();
        }));

        builder.AddAttribute(40, "Columns", (RenderFragment)(columnsBuilder =>
        {
            columnsBuilder.OpenComponent<DxGridDataColumn>(41);
            columnsBuilder.AddAttribute(42, "FieldName", "DisplayName");
            columnsBuilder.AddAttribute(43, "Caption", "Spalte");
            columnsBuilder.AddAttribute(44, "AllowGroup", (bool?)false);
            columnsBuilder.CloseComponent();
        }));

        builder.AddAttribute(45, "EmptyDataAreaTemplate", (RenderFragment<GridEmptyDataAreaTemplateContext>)(context => emptyBuilder =>
        {
            emptyBuilder.OpenElement(46, "span");
            emptyBuilder.AddContent(47, DxGridHelper.GetEmptyDataAreaMessage<DataColumnInListViewModel>(context.Grid));
            emptyBuilder.CloseElement();
        }));

        builder.AddComponentReferenceCapture(48, value => grid = (DxGrid)value);
        builder.CloseComponent();
        builder.CloseElement();

        builder.AddMarkupContent(49, "\r\n\r\n    ");

        builder.OpenElement(50, "div");
        builder.AddAttribute(51, "style", "flex: 1 0 0");

        if (focusedRowDataItem == null)
        {
            builder.OpenElement(52, "div");
            builder.AddAttribute(53, "class", "text-center");

            // The add link appears only when there are no columns; otherwise a text asks the user
            // to pick or add a column.
            if (data == null || data.Count <= 0)
            {
                builder.OpenElement(54, "a");
                builder.AddAttribute(55, "href", "javascript:void(0)");
                builder.AddAttribute(56, "onclick",
                    EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, OnNewViaLink));
                builder.AddMarkupContent(57,
                    "<i class=\"bi bi-plus-circle\"></i>\r\n                        Neue Spalte hinzufügen\r\n                    ");
                builder.CloseElement();
            }
            else
            {
                builder.AddMarkupContent(58,
                    "<span>\r\n                        Spalte auswählen oder neue Spalte hinzufügen\r\n                    </span>");
            }

            builder.CloseElement();
        }
        else
        {
            // The editor exists only while a row is focused. Its reference capture below is what
            // makes contentComponent non-null after this render.
            builder.OpenComponent<TabularDataColumnSwitcherComponent>(59);
            builder.AddAttribute(60, "Column", focusedRowDataItem?.Column);
            builder.AddAttribute(61, "NeedUpdateUi",
                EventCallback.Factory.Create<TabularDataColumnComponentNeedUpdateUiEventArgs>(this, OnContentComponentNeedUpdateUi));
            builder.AddAttribute(62, "ColumnChanged",
                EventCallback.Factory.Create<TabularDataColumnModel>(this, OnContentComponentElementChanged));
            builder.AddComponentReferenceCapture(63, value => contentComponent = (TabularDataColumnSwitcherComponent)value);
            builder.CloseComponent();
        }

        builder.CloseElement();
        builder.CloseElement();
    }

    /// <summary>
    /// Wraps a column model for the grid with a display text and a stable key. Each wrapper is
    /// created only in initiallyFill or doNew.
    /// </summary>
    private sealed class DataColumnInListViewModel
    {
        public required TabularDataColumnModel Column { get; init; }

        /// <summary>
        /// Returns Resources.ElementWrapperEmpty when Column is null. For an empty name it returns
        /// ElementWrapperEmptyName filled with the description of the column's real type. Otherwise
        /// it returns the name itself.
        /// </summary>
        public string DisplayName
        {
            get
            {
                if (Column == null)
                {
                    return Resources.ElementWrapperEmpty;
                }

                if (string.IsNullOrEmpty(Column.Name))
                {
                    return
                        string.Format(Resources.ElementWrapperEmptyName,
                            Column.GetRealType().GetEnumDescription(true));
                }

                return Column.Name;
            }
        }

        /// <summary>
        /// A new GUID in "N" format (32 hex digits without hyphens) is created once per wrapper, so
        /// the key stays the same for the wrapper's lifetime.
        /// </summary>
        public string ArtificialId { get; } = System.Guid.NewGuid().ToString("N");
    }
}
