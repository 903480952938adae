/*
 * Shows the file assets of one category in a DevExpress grid and lets the user pick one file or
 * several. A category id arrives through FillWithCategoryFiles, or through the model's
 * WantFillFilesForCategoryId, which is read after a render. doFill then loads that category's
 * files from the project's asset manager and turns them into compact view models. It selects the
 * first file and tells the parent to refresh. The selection is kept in Model.SelectedFiles, and
 * each write through SelectedDataItems also raises SelectedFileChanged with the chosen ids.
 */
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using NorvoFen.Main.Assets.UI.Files.Main.Models;
using NorvoFen.Main.UI.Helper;

namespace NorvoFen.Main.Assets.UI.Files.Other.FileSelect.Content;

public sealed class FileAssetFilesComponent : NorvoFen.Main.UI.Base.RalvenorComponentBase
{
	#region Fields

	private DxGrid grid = default!;

	#region Fields (Category)

	/// <summary>
	/// -1, 0 and any negative id all mean no category, because doFill empties the grid for any id
	/// &lt;= 0.
	/// </summary>
	private int _selectedCategoryId = -1;
	/// <summary>
	/// Set only after a load with a positive id; checkFill compares it with _selectedCategoryId to
	/// reload when the requested category has changed.
	/// </summary>
	private int _previouslySelectedCategoryId = -1;

	#endregion // Fields (Category)

	#endregion // Fields

	#region Properties

	#region Properties (Parameter)

	[Parameter]
	public SelectFileComponentModel Model { get; set; } = default!;

	private List<WebFileAssetCompactViewModel>? GridData { get; set; }

	[Parameter]
	public EventCallback<FileAssetFilesSelectedFileChangedEventArgs> SelectedFileChanged { get; set; }

	[Parameter]
	public EventCallback NeedUpdateUI { get; set; }

	[Parameter]
	public EventCallback WantCloseWithOK { get; set; }

	#endregion // Properties (Parameter)


	#region Properties (Selection)

	/// <summary>
	/// Only AssetSelectionMode.MultiSelect gives multiple selection; any other mode, or a null
	/// Model, gives single selection.
	/// </summary>
	private GridSelectionMode selectionMode => this.Model?.SelectionMode == AssetSelectionMode.MultiSelect ? GridSelectionMode.Multiple : GridSelectionMode.Single;

	#endregion // Properties (Selection)

	#region Properties (List)

	public IReadOnlyList<object> SelectedDataItems
	{
		// With no Model, each read returns a new empty list, so the grid shows nothing selected.
		get => this.Model?.SelectedFiles ?? new List<WebFileAssetCompactViewModel>();
		// The grid writes its selection back through this setter. Each item is cast to
		// WebFileAssetCompactViewModel, so an item of any other type throws. When Model is null
		// the value is dropped and no event is raised.
		set
		{
			if (this.Model != null)
			{
				this.Model.SelectedFiles = value.Cast<WebFileAssetCompactViewModel>().ToList();
				// For example, selecting files with ids 4 and 9 raises FileAssetIds [4, 9];
				// clearing the selection raises an empty array.
				SelectedFileChanged.InvokeAsync(new FileAssetFilesSelectedFileChangedEventArgs
				{
					FileAssetIds = this.Model.SelectedFiles.Select(f => f.Id).ToArray()
				});
			}
		}
	}

	#endregion // Properties (List)

	#region Properties (Inject)
	[Inject]
	private NorvoFen.Main.Shell.MainWindow.Context.MainFormContext Context { get; set; } = default!;
	#endregion // Properties (Inject)

	#endregion // Properties

	private void updateUi()
	{
	}

	#region Methods

	#region Methods (SelectionCategory)

	/// <summary>
	/// Stores the id and reloads at once, even if it equals the category already shown.
	/// </summary>
	public void FillWithCategoryFiles(int categoryId)
	{
		this._selectedCategoryId = categoryId;
		doFill();
	}

	#endregion // Methods (SelectionCategory)

	#region Methods (life cycle)

	protected override async Task OnAfterRenderAsync(bool firstRender)
	{
		await base.OnAfterRenderAsync(firstRender);
		// The request is cleared before the fill is scheduled, so later renders don't repeat it;
		// StateHasChanged then renders the new rows.
		if (this.Model != null && this.Model.WantFillFilesForCategoryId != null)
		{
			int w = this.Model.WantFillFilesForCategoryId.Value;
			this.Model.WantFillFilesForCategoryId = null;
			this.InvokeAsync(new Action(() =>
			{
				FillWithCategoryFiles(w);
				StateHasChanged();
			}));
		}
	}

	protected override async Task OnParametersSetAsync()
	{
		await base.OnParametersSetAsync();
		checkFill();
		updateUi();
	}

	private void checkFill()
	{
		// Reloads when the model has no tree data source or when the requested category differs
		// from the last loaded one.
		if (this.Model?.TreeDataSource == null || this._selectedCategoryId != this._previouslySelectedCategoryId)
		{
			doFill();
		}
	}

	private void doFill()
	{
		// Clears the selection first, which raises SelectedFileChanged with no ids before any new
		// selection is made.
		SelectedDataItems = Array.Empty<object>();
		if (_selectedCategoryId <= 0)
		{
			this.GridData = null;
			return;
		}
		var files = NorvoFen.Main.AppHost.MainHost.Instance.Project.AssetManager.GetFileAssetsByCategory(this._selectedCategoryId);
		this.GridData = files.Select(m => m.Transform()).ToList();
		// An id <= 0 returns before this line, so the previous id stays as it was.
		_previouslySelectedCategoryId = _selectedCategoryId;

		if (files.Any())
		{
			// grid is null until the first render has captured it. Selecting the first row raises
			// SelectedFileChanged a second time, now with that single id.
			this.grid?.SetFocusedRowIndex(0);
			this.SelectedDataItems = new[] { this.GridData.First() };
		}

		// NeedUpdateUI runs through the component's dispatcher after the data and selection are
		// set.
		InvokeAsync(() =>
		{
			NeedUpdateUI.InvokeAsync();
		});
	}

	#endregion // Methods (life cycle)

	#region Methods (rendering)

	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		builder.OpenElement(0, "div");
		builder.AddAttribute(1, "class", "h-100 p-4");

		builder.OpenComponent<DxGrid>(2);
		builder.AddComponentParameter(3, "CssClass", "h-100");
		builder.AddComponentParameter(4, "VirtualScrollingEnabled", true);
		builder.AddComponentParameter(5, "SelectionMode", this.selectionMode);
		builder.AddComponentParameter(6, "SelectAllCheckboxMode", GridSelectAllCheckboxMode.AllPages);
		builder.AddComponentParameter(7, "Data", this.GridData);
		builder.AddComponentParameter(8, "KeyFieldName", "Id");
		builder.AddComponentParameter(9, "AllowSelectRowByClick", true);
		builder.AddComponentParameter(10, "RowDoubleClick",
			EventCallback.Factory.Create<GridRowClickEventArgs>(this, OnRowDoubleClick));
		builder.AddComponentParameter(11, "SelectedDataItems", this.SelectedDataItems);
		builder.AddComponentParameter(12, "SelectedDataItemsChanged",
			EventCallback.Factory.Create<IReadOnlyList<object>>(this, items => this.SelectedDataItems = items));

		// The checkbox selection column is added only in multiple mode.
		builder.AddAttribute(13, "Columns", (RenderFragment)(columns =>
		{
			if (this.selectionMode == GridSelectionMode.Multiple)
			{
				columns.OpenComponent<DxGridSelectionColumn>(14);
				columns.AddComponentParameter(15, "Width", "48px");
				columns.CloseComponent();
			}

			columns.OpenComponent<DxGridDataColumn>(16);
			columns.AddComponentParameter(17, "FieldName", "Name");
			columns.AddComponentParameter(18, "Caption", "Name");
			columns.CloseComponent();

			columns.OpenComponent<DxGridDataColumn>(20);
			columns.AddComponentParameter(21, "FieldName", "Size");
			columns.AddComponentParameter(22, "Caption", "Größe");
			columns.AddComponentParameter(23, "Width", "100");
			columns.AddComponentParameter(24, "MinWidth", 100);
			// Shows the view model's formatted size text in place of the raw Size value.
			columns.AddAttribute(25, "CellDisplayTemplate", (RenderFragment<GridDataColumnCellDisplayTemplateContext>)(context => cell =>
			{
				cell.OpenElement(26, "span");
				cell.AddContent(27, ((WebFileAssetCompactViewModel)context.DataItem).SizeFormatted);
				cell.CloseElement();
			}));
			columns.CloseComponent();

			columns.OpenComponent<DxGridDataColumn>(29);
			columns.AddComponentParameter(30, "FieldName", "Modified");
			columns.AddComponentParameter(31, "Caption", "Geändert");
			columns.AddComponentParameter(32, "Width", "140");
			columns.AddComponentParameter(33, "MinWidth", 140);
			columns.AddAttribute(34, "CellDisplayTemplate", (RenderFragment<GridDataColumnCellDisplayTemplateContext>)(context => cell =>
			{
				cell.OpenElement(35, "span");
				cell.AddContent(36, ((WebFileAssetCompactViewModel)context.DataItem).ModifiedFormatted);
				cell.CloseElement();
			}));
			columns.CloseComponent();
		}));

		builder.AddAttribute(37, "EmptyDataAreaTemplate", (RenderFragment<GridEmptyDataAreaTemplateContext>)(context => empty =>
		{
			empty.OpenElement(38, "span");
			empty.AddContent(39, DxGridHelper.GetEmptyDataAreaMessage<WebFileAssetCompactViewModel>(context.Grid));
			empty.CloseElement();
		}));

		// Keeps the grid instance so that doFill can set the focused row.
		builder.AddComponentReferenceCapture(40, value => this.grid = (DxGrid)value);
		builder.CloseComponent();

		builder.CloseElement();
	}

	#endregion // Methods (rendering)

	#endregion // Methods

	/// <summary>
	/// Rows whose item is not a WebFileAssetCompactViewModel are ignored. Otherwise the row is
	/// focused and made the only selection, replacing any multiple selection, and then
	/// WantCloseWithOK is raised.
	/// </summary>
	private async Task OnRowDoubleClick(GridRowClickEventArgs e)
	{
		var item = e.Grid.GetDataItem(e.VisibleIndex);
		if (item is not WebFileAssetCompactViewModel model)
			return;

		await e.Grid.SetFocusedDataItemAsync(model);
		this.SelectedDataItems = new[] { model };
		await this.WantCloseWithOK.InvokeAsync();
	}

}

public sealed class FileAssetFilesSelectedFileChangedEventArgs : EventArgs
{
	/// <summary>
	/// Holds the ids of the current selection, and is empty when the selection is cleared.
	/// </summary>
	public required int[] FileAssetIds { get; init; }
}
