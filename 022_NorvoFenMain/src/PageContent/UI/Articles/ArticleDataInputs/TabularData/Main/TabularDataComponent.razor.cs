/*
 * Shows a list of table rows in a DevExpress grid and lets the user add, edit, delete,
 * drag-reorder and paste rows from the clipboard, and edit the column configuration in a modal. On
 * the first parameter set, the incoming Data rows are copied into a local TabularDataBindingList
 * of RowWrapper items. Each row change then alters that list and rebuilds the Data parameter from
 * it through putLocalDataToParameterData. The Configuration and Data setters store a value and
 * raise their change callback only when it differs from the current one when compared as JSON.
 * updateUi recomputes the toolbar flags after parameter sets, focus changes, row edits and app
 * activation. The render tree shows a loading placeholder first, then an empty-state component
 * while no columns exist, and otherwise the grid with its toolbar.
 */
using System.Data;
using System.Runtime.InteropServices;
using System.Text.Json;

using DevExpress.Blazor;

using Blazored.Modal.Services;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

using NorvoFen.Main.App;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.TabularData.Main;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.TabularData.Customizing;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.TabularData.DataEditing;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.UI.Shared;
using NorvoFen.RuntimeBase.Sys;
using NorvoFen.RuntimeBase.Html;
using NorvoFen.Data;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.TabularData;

namespace NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.TabularData.Main;

/// <summary>
/// Keeps its own row list between renders, so the parent's Data value is an output of this
/// component after the first fill, not a live source.
/// </summary>
public sealed class TabularDataComponent : RalvenorComponentBase
{
	[Inject]
	private MainFormContext Context { get; set; } = default!;

	private TabularDataModel? configuration;

	[Parameter]
	public TabularDataModel? Configuration
	{
		get => configuration;
		set
		{
			// A value that serializes the same as the current one is ignored, so a parent that
			// hands back the same configuration through two-way binding raises no further
			// ConfigurationChanged.
			if (!NorvoFen.RuntimeBase.Sys.NorvoFenJsonHelper.EqualsAsJson(value, configuration))
			{
				configuration = value;
				ConfigurationChanged.InvokeAsync(value);
			}
		}
	}

	[Parameter]
	public EventCallback<TabularDataModel?> ConfigurationChanged { get; set; }

	private TabularDataCompositeData? compositeData;

	[Parameter]
	public TabularDataCompositeData? Data
	{
		get => compositeData;
		set
		{
			// Same JSON comparison as Configuration, so rebuilding Data from unchanged rows raises
			// no DataChanged.
			if (!NorvoFen.RuntimeBase.Sys.NorvoFenJsonHelper.EqualsAsJson(value, compositeData))
			{
				compositeData = value;
				DataChanged.InvokeAsync(value);
			}
		}
	}

	[Parameter]
	public EventCallback<TabularDataCompositeData?> DataChanged { get; set; }

	[Parameter]
	public TabularDataModel? Defaults { get; set; }

	[Parameter]
	public bool ShowConfiguration { get; set; } = true;

	private DxGrid? grid;

	/// <summary>
	/// Stays true until the first initiallyFill has run; until then BuildRenderTree renders only
	/// the Loading component.
	/// </summary>
	private bool isLoading = true;

	/// <summary>
	/// Rows the grid binds to; every row operation changes this list first and then copies it back
	/// into Data.
	/// </summary>
	private TabularDataBindingList? data;
	/// <summary>
	/// Ensures OnParametersSetAsync fills the list only once, so later Data values from the parent
	/// do not replace the local rows.
	/// </summary>
	private bool everFilled = false;

	/// <summary>
	/// Drives canEdit and canDelete; it is null when no row is focused.
	/// </summary>
	private RowWrapper? focusedRowDataItem;

	private bool hasColumns =>
		Configuration?.Columns is { Length: > 0 };

	/// <summary>
	/// Replaces the local list with a new one built from the current Configuration columns and Data
	/// rows, padding each row to the columns' width. It runs on the first parameter set, after a
	/// confirmed configuration change, and from OnPaste when no list exists yet.
	/// </summary>
	private async Task initiallyFill()
	{
		var columns = Configuration?.Columns ?? Array.Empty<TabularDataColumnModel>();

		var list = new TabularDataBindingList(columns)
		{
			AllowEdit = true,
			AllowNew = true,
			AllowRemove = true,
			RaiseListChangedEvents = true
		};

		// With Data null the loop is skipped and the grid gets an empty list; the loop position
		// becomes the row's index.
		for (int i = 0; i < (Data?.Rows.Count ?? 0); i++)
		{
			var rowCells = NormalizeRowCells(columns, Data.Rows[i]);
			var rowItem = new RowWrapper(columns, rowCells, i);
			list.Add(rowItem);
		}

		data = list;

		await Task.CompletedTask;
	}

	private bool showNew;
	private bool showEdit;
	private bool showDelete;
	private bool showPaste;
	private bool showConfig;

	private bool canNew;
	private bool canEdit;
	private bool canDelete;
	private bool canPaste;
	private bool canConfig;

	/// <summary>
	/// show flags decide whether a toolbar item is visible, can flags whether it is enabled; Paste
	/// needs both configured columns and tabular data on the clipboard.
	/// </summary>
	private void updateUi()
	{
		canNew = true;
		canEdit = focusedRowDataItem != null;
		canDelete = focusedRowDataItem != null;
		canPaste = hasColumns && isTabularDataOnClipboard();
		canConfig = ShowConfiguration;

		showNew = true;
		showEdit = true;
		showDelete = true;
		showPaste = hasColumns;
		showConfig = ShowConfiguration;
	}

	/// <summary>
	/// Non-HTML columns show the raw text. HTML columns are reduced to plain text, so
	/// "&lt;b&gt;x&lt;/b&gt;" is converted while "x" is returned unchanged.
	/// </summary>
	private static string GetGridCellDisplayValue(TabularDataColumnModel column, TabularDataCellModel? cell)
	{
		var raw = cell?.Value?.ToString() ?? string.Empty;
		if (column.GetRealType() != TabularDataColumnType.Html)
		{
			return raw;
		}

		if (string.IsNullOrWhiteSpace(raw))
		{
			return string.Empty;
		}

		// Text with no tag and no entity start cannot contain markup, so the conversion is
		// skipped.
		if (raw.IndexOf('<') < 0 && raw.IndexOf('&') < 0)
		{
			return raw;
		}

		return HtmlPlainTextHelper.HtmlToPlainText(raw) ?? string.Empty;
	}

	/// <summary>
	/// A column whose index lies outside the row's cells gives null, which GetGridCellDisplayValue
	/// shows as an empty string.
	/// </summary>
	private static TabularDataCellModel? GetRowCell(RowWrapper row, TabularDataColumnModel column)
	{
		if (column.Index < 0 || column.Index >= row.RowCells.Length)
		{
			return null;
		}

		return row.RowCells[column.Index];
	}

	/// <summary>
	/// Pads a row so that every column index has a cell, but never shortens it. For columns with
	/// indexes 0, 1 and 4, the target length is Max(3, 4 + 1) = 5, so a two-cell row gains three
	/// empty cells.
	/// </summary>
	private static TabularDataCellModel[] NormalizeRowCells(
		IReadOnlyCollection<TabularDataColumnModel> columns,
		IEnumerable<TabularDataCellModel>? rowCells
	)
	{
		var source = rowCells?.ToArray() ?? Array.Empty<TabularDataCellModel>();
		// With no columns there is no width to pad to, so the cells come back as given.
		if (columns.Count <= 0)
		{
			return source;
		}

		var maxColumnIndex = columns.Max(c => c.Index);
		var targetLength = Math.Max(columns.Count, maxColumnIndex + 1);
		if (targetLength <= source.Length)
		{
			return source;
		}

		var result = new TabularDataCellModel[targetLength];
		Array.Copy(source, result, source.Length);
		for (int i = source.Length; i < targetLength; i++)
		{
			result[i] = new TabularDataCellModel();
		}

		return result;
	}

	/// <summary>
	/// Sets each column's Index to its position in the array, so after a configuration change the
	/// indexes run 0, 1, 2 and so on in display order.
	/// </summary>
	private static void RenumberColumnIndexes(TabularDataModel? configuration)
	{
		var columns = configuration?.Columns;
		if (columns == null)
		{
			return;
		}

		for (int i = 0; i < columns.Length; i++)
		{
			columns[i].Index = i;
		}
	}

	/// <summary>
	/// Builds rows whose cell at position i is taken from the old cell index sourceIndexes[i]. A
	/// negative or missing source index gives an empty cell.
	/// </summary>
	private static TabularDataCompositeData? RemapRowCells(TabularDataCompositeData? source, int[] sourceIndexes)
	{
		// When the new configuration has no columns, the rows are returned with their old cells.
		if (source == null || sourceIndexes.Length == 0)
		{
			return source;
		}

		return new TabularDataCompositeData()
		{
			Rows = source.Rows.Select(r =>
			{
				var cells = r?.ToArray() ?? Array.Empty<TabularDataCellModel>();
				// For sourceIndexes [2, -1, 0] and a row [a, b, c], the result is [c, empty, a].
				return sourceIndexes.Select(s => s >= 0 && s < cells.Length ? cells[s] : new TabularDataCellModel()).ToArray();
			}).ToList()
		};
	}

	/// <summary>
	/// An ExternalException while reading the clipboard counts as no data, so the Paste button is
	/// disabled rather than failing.
	/// </summary>
	private static bool isTabularDataOnClipboard()
	{
		try
		{
			return TabularDataFromClipboardFetcher.IsTabularDataOnClipboard;
		}
		catch (ExternalException)
		{
			return false;
		}
	}

	protected override void OnInitialized()
	{
		base.OnInitialized();

		// canPaste depends on the clipboard, which can change while the app is inactive, so the
		// toolbar is refreshed when the app is activated.
		MainHost.Instance.ActivateApp.Add(OnActivateApp, true);
	}

	private void OnActivateApp(object? sender, ActivateAppEventArgs args)
	{
		if (!args.Activated)
		{
			return;
		}

		updateUi();
		// The activation event is marshalled onto the component's dispatcher before the re-render
		// is requested.
		InvokeAsync(StateHasChanged);
	}

	protected override async Task OnParametersSetAsync()
	{
		await base.OnParametersSetAsync();

		// The flag is set before the await, so a parameter set that arrives during the fill does
		// not start a second fill.
		if (!everFilled)
		{
			everFilled = true;
			await initiallyFill();
			isLoading = false;
		}

		updateUi();
	}

	private async Task OnRowDoubleClick(GridRowClickEventArgs e)
	{
		var dataItem = e.Grid.GetDataItem(e.VisibleIndex);
		// Anything the grid returns that is not a RowWrapper is ignored.
		if (dataItem is not RowWrapper model)
		{
			return;
		}

		await e.Grid.SetFocusedDataItemAsync(model);
		focusedRowDataItem = model;

		await doEdit(model);
	}

	private async Task OnGridItemsDropped(GridItemsDroppedEventArgs evt)
	{
		// Only the first dropped item is moved. It is removed from the list, then inserted at the
		// data-source index the grid reports, and the new order is written back to Data.
		var droppedItem = (RowWrapper)evt.DroppedItems[0];
		data?.Remove(droppedItem);

		int idx;
		{
			var target = await evt.GetTargetDataSourceIndexAsync();
			idx = target;
		}

		data?.Insert(idx, droppedItem);

		putLocalDataToParameterData();
		updateUi();

		await InvokeAsync(StateHasChanged);
	}

	/// <summary>
	/// Edits a copy of the cells, padded to the current columns, in a modal. Only a confirmed
	/// result with a row replaces the model's cells; a cancel leaves the row untouched.
	/// </summary>
	private async Task doEdit(RowWrapper model)
	{
		var columns = Configuration?.Columns?.ToList();
		if (columns == null)
		{
			columns = new List<TabularDataColumnModel>();
		}

		var row = NormalizeRowCells(columns, model.RowCells).ToList();

		{
			var t = TabularDataEditingComponentHelper.ShowTabularDataEditingComponent(Modal, columns, row);
			var result = await t;
			var res = BlazoredModalExtensions.GetData<TabularDataEditingComponentResult>(result);
			if (result.Confirmed && res?.Row != null)
			{
				model.SetRowCells(NormalizeRowCells(columns, res.Row));

				putLocalDataToParameterData();

				grid?.Reload();
				await InvokeAsync(StateHasChanged);
			}
		}
	}

	private async Task OnFocusedRowChanged(GridFocusedRowChangedEventArgs arg)
	{
		// The as cast gives null when no row is focused or the focused item is not a RowWrapper,
		// which disables Edit and Delete.
		focusedRowDataItem = arg.DataItem as RowWrapper;
		updateUi();
		await InvokeAsync(StateHasChanged);
	}

	/// <summary>
	/// Rebuilds Data in the list's current order, padding each row to the columns. Assigning Data
	/// goes through its setter, so DataChanged is raised only when the JSON differs.
	/// </summary>
	private void putLocalDataToParameterData()
	{
		var bindingList = data;
		var columns = Configuration?.Columns ?? Array.Empty<TabularDataColumnModel>();
		Data = new TabularDataCompositeData()
		{
			Rows = bindingList?.Select(x => NormalizeRowCells(columns, x.RowCells)).ToList() ?? new()
		};
	}

	private async Task OnNew(ToolbarItemClickEventArgs e)
	{
		var columns = Configuration?.Columns?.ToList();
		if (columns == null)
		{
			columns = new List<TabularDataColumnModel>();
		}

		// The editor starts with one empty cell per configured column.
		var row = columns.Select(_ => new TabularDataCellModel()).ToList();

		{
			var t = TabularDataEditingComponentHelper.ShowTabularDataEditingComponent(Modal, columns, row);
			var result = await t;
			var res = BlazoredModalExtensions.GetData<TabularDataEditingComponentResult>(result);
			if (result.Confirmed && res?.Row != null)
			{
				var columnsArray = columns.ToArray();
				var rowCells = res.Row;
				var item = new RowWrapper(
					columnsArray,
					rowCells,
					data?.Count ?? 0
				);
				data?.Add(item);

				putLocalDataToParameterData();

				grid?.Reload();
				await InvokeAsync(StateHasChanged);
				// After the reload and re-render, focus is moved to the added row.
				focusedRowDataItem = item;

				if (grid != null)
				{
					await grid.SetFocusedDataItemAsync(focusedRowDataItem);
				}
			}
		}
	}

	private async Task OnEdit(ToolbarItemClickEventArgs e)
	{
		if (focusedRowDataItem != null)
		{
			await doEdit(focusedRowDataItem);
		}
	}

	private async Task OnDelete(ToolbarItemClickEventArgs e)
	{
		if (focusedRowDataItem == null || data == null)
		{
			return;
		}

		// The position is taken before removal so that a neighbouring row can be focused
		// afterwards. Deleting position 4 of 5 rows focuses the new last row (Min(4, 3) = 3);
		// deleting position 1 focuses the row that followed it.
		var index = data.IndexOf(focusedRowDataItem);
		data.Remove(focusedRowDataItem);

		putLocalDataToParameterData();

		RowWrapper? selectionCandidate = null;
		if (data.Count > 0)
		{
			var newIndex = Math.Min(index, data.Count - 1);
			// Max keeps the index from going below 0 when IndexOf did not find the item and
			// returned -1.
			newIndex = Math.Max(newIndex, 0);
			selectionCandidate = data[newIndex];
		}
		// The focus is null when the list is now empty, which disables Edit and Delete.
		focusedRowDataItem = selectionCandidate;

		grid?.Reload();
		if (grid != null && selectionCandidate != null)
		{
			await grid.SetFocusedDataItemAsync(selectionCandidate);
		}

		updateUi();
		await InvokeAsync(StateHasChanged);
	}

	private async Task OnPaste(ToolbarItemClickEventArgs e)
	{
		if (!hasColumns)
		{
			return;
		}

		// Each clipboard row becomes a new row added at the end of the list.
		var table = TabularDataFromClipboardFetcher.GetTabularDataFromClipboard();
		if (table == null || table.Rows.Count <= 0)
		{
			return;
		}

		var columns = Configuration?.Columns ?? Array.Empty<TabularDataColumnModel>();
		if (columns.Length == 0)
		{
			return;
		}

		if (data == null)
		{
			await initiallyFill();
		}
		var rowIndex = data?.Count ?? 0;
		foreach (DataRow row in table.Rows)
		{
			var rowCells = new TabularDataCellModel[columns.Length];
			var copyLen = Math.Min(columns.Length, table.Columns.Count);
			// Cells are filled by column position, not by column Index. With three columns and two
			// clipboard columns the third cell is empty; extra clipboard columns are dropped.
			for (int colIdx = 0; colIdx < columns.Length; colIdx++)
			{
				rowCells[colIdx] = colIdx >= copyLen
					? new TabularDataCellModel()
					: new TabularDataCellModel { Value = DBHelper.ReadFieldString(row[colIdx]) };
			}

			data?.Add(new RowWrapper(columns, rowCells, rowIndex));
			rowIndex++;
		}

		putLocalDataToParameterData();
		grid?.Reload();

		updateUi();
		await InvokeAsync(StateHasChanged);
	}

	private async Task OnConfiguration(ToolbarItemClickEventArgs e)
	{
		if (!ShowConfiguration)
		{
			return;
		}

		await doConfigure();
	}

	private async Task OnWantAddColumns()
	{
		if (!ShowConfiguration)
		{
			return;
		}

		await doConfigure();
	}

	/// <summary>
	/// Creating an empty configuration when none exists goes through the setter, so the parent is
	/// notified before the modal opens.
	/// </summary>
	private async Task doConfigure()
	{
		if (Configuration == null)
		{
			Configuration = new TabularDataModel();
		}

		var resultOrig = await TabularConfigurationComponentHelper.ShowTabularConfigurationComponent(Modal, Configuration!);
		var data = resultOrig.GetData<TabularConfigurationComponentResult>();

		if (resultOrig.Confirmed)
		{
			if (data?.Configuration != null)
			{
				// Maps each new column to the cells it held before. An old index can be claimed
				// only once, because Remove succeeds only the first time. For old indexes {0, 1,
				// 2} and new columns with indexes 2, 0, 0, sourceIndexes becomes [2, 0, -1].
				var oldIndexes = Configuration?.Columns?.Select(c => c.Index).ToHashSet() ?? new HashSet<int>();
				var sourceIndexes = data.Configuration.Columns?.Select(c => oldIndexes.Remove(c.Index) ? c.Index : -1).ToArray() ?? Array.Empty<int>();
				// The columns are renumbered only after their old indexes are recorded; otherwise
				// the mapping would read the new positions.
				RenumberColumnIndexes(data.Configuration);
				Configuration = data.Configuration;
				// The row cells are moved to follow their columns to the renumbered positions.
				Data = RemapRowCells(Data, sourceIndexes);
				// The list is rebuilt from the remapped rows, because its RowWrapper items were
				// created with the old columns.
				await initiallyFill();
				await InvokeAsync(StateHasChanged);
			}
		}
	}

	/// <summary>
	/// Renders exactly one of three states: loading, the empty state with an add-columns action, or
	/// the grid.
	/// </summary>
	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		if (isLoading)
		{
			builder.OpenComponent<Loading>(0);
			builder.CloseComponent();
			return;
		}

		if (!hasColumns)
		{
			builder.OpenComponent<TabularDataEmptyComponent>(1);
			builder.AddComponentParameter(2, "WantAddColumns", EventCallback.Factory.Create(this, OnWantAddColumns));
			builder.AddComponentParameter(3, "ShowAddColumnsAction", ShowConfiguration);
			builder.CloseComponent();
			return;
		}

		builder.OpenComponent<DxGrid>(4);
		builder.AddComponentParameter(5, "CssClass", "h-100");
		builder.AddComponentParameter(6, "VirtualScrollingEnabled", true);
		// The grid binds directly to the local binding list; after each change the code calls
		// Reload through the captured reference.
		builder.AddComponentParameter(7, "Data", data);
		builder.AddComponentParameter(8, "FocusedRowEnabled", true);
		builder.AddComponentParameter(9, "FocusedRowChanged", EventCallback.Factory.Create<GridFocusedRowChangedEventArgs>(this, OnFocusedRowChanged));
		builder.AddComponentParameter(10, "ShowSearchBox", false);
		builder.AddComponentParameter(11, "AllowGroup", true);
		builder.AddComponentParameter(12, "ShowGroupPanel", false);
		builder.AddComponentParameter(13, "AutoExpandAllGroupRows", true);
		builder.AddComponentParameter(14, "RowDoubleClick", EventCallback.Factory.Create<GridRowClickEventArgs>(this, OnRowDoubleClick));
		builder.AddComponentParameter(15, "SearchBoxNullText", "Filtertext eingeben");
		builder.AddComponentParameter(16, "AllowColumnReorder", false);
		builder.AddComponentParameter(17, "AllowSort", false);
		builder.AddComponentParameter(18, "AllowDragRows", true);
		builder.AddComponentParameter(19, "AllowedDropTarget", GridAllowedDropTarget.Internal);
		builder.AddComponentParameter(20, "SearchTextParseMode", GridSearchTextParseMode.ExactMatch);
		builder.AddComponentParameter(21, "ItemsDropped", EventCallback.Factory.Create<GridItemsDroppedEventArgs>(this, OnGridItemsDropped));
		// The toolbar template reads the show and can fields each time it renders, so updateUi
		// followed by StateHasChanged updates the buttons.
		builder.AddAttribute(22, "ToolbarTemplate", (RenderFragment<GridToolbarTemplateContext>)(_ => buildToolbar));
		builder.AddAttribute(23, "DataColumnGroupRowTemplate", (RenderFragment<GridDataColumnGroupRowTemplateContext>)(context => b => buildGroupRow(b, context)));
		builder.AddAttribute(24, "Columns", (RenderFragment)buildColumns);
		builder.AddAttribute(25, "EmptyDataAreaTemplate", (RenderFragment<GridEmptyDataAreaTemplateContext>)(context => b => buildEmptyDataArea(b, context)));
		// The captured reference is what Reload and SetFocusedDataItemAsync use; it stays null
		// until the grid has rendered.
		builder.AddComponentReferenceCapture(26, value => grid = (DxGrid)value);
		builder.CloseComponent();
	}

	private void buildToolbar(RenderTreeBuilder builder)
	{
		builder.OpenComponent<DxToolbar>(0);
		builder.AddComponentParameter(1, "ItemRenderStyleMode", ToolbarRenderStyleMode.Plain);
		builder.AddAttribute(2, "ChildContent", (RenderFragment)buildToolbarItems);
		builder.CloseComponent();
	}

	private void buildToolbarItems(RenderTreeBuilder builder)
	{
		builder.OpenComponent<DxToolbarItem>(0);
		builder.AddComponentParameter(1, "Visible", showNew);
		builder.AddComponentParameter(2, "Enabled", canNew);
		builder.AddComponentParameter(3, "Text", "Neue Zeile");
		builder.AddComponentParameter(4, "Click", EventCallback.Factory.Create<ToolbarItemClickEventArgs>(this, OnNew));
		builder.CloseComponent();

		builder.OpenComponent<DxToolbarItem>(5);
		builder.AddComponentParameter(6, "Visible", showPaste);
		builder.AddComponentParameter(7, "Enabled", canPaste);
		builder.AddComponentParameter(8, "Text", "Aus Excel einfügen");
		builder.AddComponentParameter(9, "IconCssClass", "bi bi-clipboard");
		builder.AddComponentParameter(10, "Click", EventCallback.Factory.Create<ToolbarItemClickEventArgs>(this, OnPaste));
		builder.AddComponentParameter(11, "BeginGroup", true);
		builder.CloseComponent();

		builder.OpenComponent<DxToolbarItem>(12);
		builder.AddComponentParameter(13, "Text", "Bearbeiten");
		builder.AddComponentParameter(14, "BeginGroup", true);
		builder.AddAttribute(15, "Items", (RenderFragment)buildEditItems);
		builder.CloseComponent();
	}

	private void buildEditItems(RenderTreeBuilder builder)
	{
		builder.OpenComponent<DxToolbarItem>(0);
		builder.AddComponentParameter(1, "Visible", showEdit);
		builder.AddComponentParameter(2, "Enabled", canEdit);
		builder.AddComponentParameter(3, "Text", "Zeile bearbeiten");
		builder.AddComponentParameter(4, "Click", EventCallback.Factory.Create<ToolbarItemClickEventArgs>(this, OnEdit));
		builder.CloseComponent();

		builder.OpenComponent<DxToolbarItem>(5);
		builder.AddComponentParameter(6, "Visible", showDelete);
		builder.AddComponentParameter(7, "Enabled", canDelete);
		builder.AddComponentParameter(8, "Text", "Zeile löschen");
		builder.AddComponentParameter(9, "Click", EventCallback.Factory.Create<ToolbarItemClickEventArgs>(this, OnDelete));
		builder.AddComponentParameter(10, "BeginGroup", true);
		builder.CloseComponent();

		builder.OpenComponent<DxToolbarItem>(11);
		builder.AddComponentParameter(12, "Visible", showConfig);
		builder.AddComponentParameter(13, "Enabled", canConfig);
		builder.AddComponentParameter(14, "Text", "Konfiguration");
		builder.AddComponentParameter(15, "Click", EventCallback.Factory.Create<ToolbarItemClickEventArgs>(this, OnConfiguration));
		builder.AddComponentParameter(16, "BeginGroup", true);
		builder.CloseComponent();
	}

	private static void buildGroupRow(RenderTreeBuilder builder, GridDataColumnGroupRowTemplateContext context)
	{
		builder.OpenElement(0, "text");
		builder.OpenElement(1, "span");
		builder.AddAttribute(2, "class", "fw-bold");
		builder.AddContent(3, context.GroupValue);
		builder.CloseElement();
		builder.CloseElement();
	}

	private void buildColumns(RenderTreeBuilder builder)
	{
		foreach (var column in Configuration?.Columns ?? Array.Empty<TabularDataColumnModel>())
		{
			builder.OpenComponent<DxGridDataColumn>(0);
			// The displayed text comes from CellDisplayTemplate, which reads the row's cell at
			// column.Index through GetRowCell.
			builder.AddComponentParameter(1, "FieldName", $"C{column.Index}");
			builder.AddComponentParameter(2, "Caption", column.Name);
			builder.AddComponentParameter(3, "AllowReorder", (bool?)false);
			builder.AddComponentParameter(4, "AllowGroup", (bool?)false);
			builder.AddComponentParameter(5, "AllowSort", (bool?)false);
			builder.AddAttribute(6, "CellDisplayTemplate", (RenderFragment<GridDataColumnCellDisplayTemplateContext>)(context => b => buildCell(b, column, context)));
			builder.CloseComponent();
		}
	}

	private static void buildCell(RenderTreeBuilder builder, TabularDataColumnModel column, GridDataColumnCellDisplayTemplateContext context)
	{
		// The cast expects every data row to be a RowWrapper, which holds because the grid is
		// bound only to the local list.
		var row = (RowWrapper)context.DataItem;
		var cell = GetRowCell(row, column);
		var text = GetGridCellDisplayValue(column, cell);

		builder.OpenElement(0, "span");
		builder.AddContent(1, text);
		builder.CloseElement();
	}

	private static void buildEmptyDataArea(RenderTreeBuilder builder, GridEmptyDataAreaTemplateContext context)
	{
		builder.OpenElement(0, "span");
		builder.AddContent(1, DxGridHelper.GetEmptyDataAreaMessage<RowWrapper>(context.Grid));
		builder.CloseElement();
	}
}
