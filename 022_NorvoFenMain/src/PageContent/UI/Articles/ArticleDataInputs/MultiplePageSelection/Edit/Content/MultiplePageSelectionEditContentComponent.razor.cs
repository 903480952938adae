/*
 * Shows a grid of selected pages, each with a flag for including child pages. Pages are added
 * through a page-selection modal, and the focused row can be deleted. The list is copied from
 * Model once, on the first parameter set; after that only OnNew and OnDelete change it, and
 * SaveChanges hands it to Results. updateUi recomputes the toolbar flags after each focus or list
 * change. Focus changes are also forwarded through SelectedPageChanged.
 * SelectedPageInListViewModel exposes each page's name, child-page flag and tree path as the
 * fields the grid columns bind to.
 */
using Blazored.Modal.Services;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Newtonsoft.Json;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Pages.UI.Select;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Helper;
using NorvoFen.RuntimeBase.Model;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

namespace NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.MultiplePageSelection.Edit.Content;

/// <summary>
/// Represents a component that contains the fields for editing a list of selected pages.
/// </summary>
public sealed partial class MultiplePageSelectionEditContentComponent : RalvenorComponentBase
{
	[Parameter]
	public MultiplePageSelectionEditComponentModel Model { get; set; }

	[Parameter]
	public MultiplePageSelectionEditComponentResult Results { get; set; }

	[Parameter]
	public EventCallback<SelectedPageChangedEventArgs> SelectedPageChanged { get; set; }

	[Inject]
	MainFormContext Context { get; set; }

	/// <summary>
	/// Captured in BuildRenderTree and null until the grid has rendered, hence the null checks
	/// before Reload and SetFocusedDataItemAsync.
	/// </summary>
	private DxGrid grid;

	private List<SelectedPageInListViewModel> data;

	/// <summary>
	/// Keeps later parameter sets from replacing rows the user added or deleted with Model's pages
	/// again.
	/// </summary>
	private bool everFilled;

	private SelectedPageInListViewModel focusedRowDataItem;

	private bool showNew = false;
	private bool showDelete = false;

	private bool canNew = false;
	private bool canDelete = false;

	private async Task initiallyFill()
	{
		// A null Model leaves data null; the grid then gets null Data, and SaveChanges substitutes
		// an empty list.
		data = Model?.Pages.Select(x => new SelectedPageInListViewModel { Page = x.Page, Deep = x.Deep }).ToList();

		await Task.CompletedTask;
	}

	private void updateUi()
	{
		canNew = true;
		// Delete is enabled only while a row has focus; New is always enabled, and both buttons
		// are always visible.
		canDelete = focusedRowDataItem != null;

		showNew = true;
		showDelete = true;
	}

	/// <summary>
	/// Adds nothing to messages, so this content never reports a validation error.
	/// </summary>
	public void CheckIsValid(ValidationMessageStore messages)
	{
	}

	public void SaveChanges()
	{
		// Without a result object there is nowhere to write, so the edits are dropped.
		if (Results == null)
		{
			return;
		}

		//	return pages:
		Results.Pages = data ?? new List<SelectedPageInListViewModel>();
	}

	protected override async Task OnParametersSetAsync()
	{
		await base.OnParametersSetAsync();

		//	only on first initialization
		if (!everFilled)
		{
			// Set before the await so the copy from Model happens at most once.
			everFilled = true;
			await initiallyFill();
		}

		// Runs on every parameter set so the toolbar flags match the current focus.
		updateUi();
	}

	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		builder.OpenComponent<DxGrid>(0);
		builder.AddComponentParameter(1, "CssClass", "h-100");
		builder.AddComponentParameter(2, "VirtualScrollingEnabled", true);
		builder.AddComponentParameter(3, "Data", data);
		builder.AddComponentParameter(4, "FocusedRowEnabled", true);
		builder.AddComponentParameter(5, "FocusedRowChanged", EventCallback.Factory.Create<GridFocusedRowChangedEventArgs>(this, OnFocusedRowChanged));
		builder.AddComponentParameter(6, "ShowSearchBox", false);
		builder.AddComponentParameter(7, "AllowGroup", true);
		builder.AddComponentParameter(8, "ShowGroupPanel", false);
		builder.AddComponentParameter(9, "AutoExpandAllGroupRows", true);
		builder.AddComponentParameter(10, "SearchBoxNullText", "Filtertext eingeben");
		builder.AddComponentParameter(11, "SearchTextParseMode", GridSearchTextParseMode.ExactMatch);
		// The toolbar context is ignored; the same toolbar renders every time.
		builder.AddComponentParameter(12, "ToolbarTemplate", (RenderFragment<GridToolbarTemplateContext>)(toolbarContext => renderToolbar));
		builder.AddComponentParameter(13, "Columns", (RenderFragment)renderColumns);
		builder.AddComponentParameter(14, "EmptyDataAreaTemplate", (RenderFragment<GridEmptyDataAreaTemplateContext>)(context => emptyBuilder =>
		{
			emptyBuilder.OpenElement(0, "span");
			emptyBuilder.AddContent(1, DxGridHelper.GetEmptyDataAreaMessage<SelectedPageInListViewModel>(context.Grid));
			emptyBuilder.CloseElement();
		}));
		builder.AddComponentReferenceCapture(15, value => grid = (DxGrid)value);
		builder.CloseComponent();
	}

	private void renderToolbar(RenderTreeBuilder builder)
	{
		builder.OpenComponent<DxToolbar>(0);
		builder.AddComponentParameter(1, "ItemRenderStyleMode", ToolbarRenderStyleMode.Plain);
		builder.AddComponentParameter(2, "ChildContent", (RenderFragment)(childBuilder =>
		{
			childBuilder.OpenComponent<DxToolbarItem>(0);
			childBuilder.AddComponentParameter(1, "Text", "Seiten");
			childBuilder.AddComponentParameter(2, "Items", (RenderFragment)renderToolbarItems);
			childBuilder.CloseComponent();
		}));
		builder.CloseComponent();
	}

	private void renderToolbarItems(RenderTreeBuilder builder)
	{
		builder.OpenComponent<DxToolbarItem>(0);
		builder.AddComponentParameter(1, "Visible", showNew);
		builder.AddComponentParameter(2, "Enabled", canNew);
		builder.AddComponentParameter(3, "Text", "Neu");
		builder.AddComponentParameter(4, "Click", EventCallback.Factory.Create<ToolbarItemClickEventArgs>(this, OnNew));
		builder.CloseComponent();

		builder.OpenComponent<DxToolbarItem>(5);
		builder.AddComponentParameter(6, "Visible", showDelete);
		builder.AddComponentParameter(7, "Enabled", canDelete);
		builder.AddComponentParameter(8, "Text", "Löschen");
		builder.AddComponentParameter(9, "Click", EventCallback.Factory.Create<ToolbarItemClickEventArgs>(this, OnDelete));
		builder.CloseComponent();
	}

	private void renderColumns(RenderTreeBuilder builder)
	{
		builder.OpenComponent<DxGridDataColumn>(0);
		// Each FieldName must match a property of SelectedPageInListViewModel: PageName, DeepName
		// or Path.
		builder.AddComponentParameter(1, "FieldName", "PageName");
		builder.AddComponentParameter(2, "Caption", "Seite");
		builder.AddComponentParameter(3, "Width", "40%");
		builder.AddComponentParameter(4, "AllowGroup", (bool?)false);
		builder.CloseComponent();

		builder.OpenComponent<DxGridDataColumn>(5);
		builder.AddComponentParameter(6, "FieldName", "DeepName");
		builder.AddComponentParameter(7, "Caption", "Unterg. Seiten");
		builder.AddComponentParameter(8, "MinWidth", 75);
		builder.AddComponentParameter(9, "Width", "75");
		builder.AddComponentParameter(10, "AllowGroup", (bool?)false);
		builder.CloseComponent();

		builder.OpenComponent<DxGridDataColumn>(11);
		builder.AddComponentParameter(12, "FieldName", "Path");
		builder.AddComponentParameter(13, "Caption", "Pfad");
		builder.AddComponentParameter(14, "Width", "60%");
		// Rows are shown sorted by path, not in the order they were added.
		builder.AddComponentParameter(15, "SortIndex", 1);
		builder.AddComponentParameter(16, "AllowGroup", (bool?)false);
		builder.CloseComponent();
	}

	private async Task OnFocusedRowChanged(GridFocusedRowChangedEventArgs arg)
	{
		// A missing or differently typed DataItem clears focus, which disables Delete.
		focusedRowDataItem = arg.DataItem as SelectedPageInListViewModel;
		updateUi();
		// Re-renders the toolbar before the owner is notified of the new selection.
		await InvokeAsync(StateHasChanged);

		// Passes the same cast item, so listeners receive null when no row is focused.
		await SelectedPageChanged.InvokeAsync
		(
			new SelectedPageChangedEventArgs
			{
				SelectedPage = arg.DataItem as SelectedPageInListViewModel
			}
		);
	}

	private async Task OnNew(ToolbarItemClickEventArgs e)
	{
		var modalResult = await PageSelectComponentHelper.ShowPageSelectComponent(Modal, true);

		if (!modalResult.Confirmed)
		{
			return;
		}

		var resultData = modalResult.GetData<PageSelectComponentResult>();

		//	get page
		if (resultData.SelectedPageId <= 0)
		{
			// A non-positive ID leaves the list unchanged.
			return;
		}
		var page = MainHost.Instance.Project.PageManager.GetPageByID(resultData.SelectedPageId);

		// An unknown ID or a page that IsNullOrEmpty accepts also leaves the list unchanged.
		if (page == null || page.IsNullOrEmpty())
		{
			return;
		}

		var newItem = new SelectedPageInListViewModel
		{
			Page = page,
			Deep = resultData.IncludeChildPages
		};

		//	add item
		data ??= new List<SelectedPageInListViewModel>();
		//	already existing?
		data.RemoveAll(x => x.PageId == newItem.PageId);
		// Removing any row with the same ID first keeps one row per page: adding page 12 without
		// and then with child pages leaves a single row with Deep set to true.
		data.Add(newItem);
		// The list is changed in place, so the grid is told to reload it.
		grid?.Reload();
		await InvokeAsync(StateHasChanged);

		//	set focus
		focusedRowDataItem = newItem;
		if (grid != null)
		{
			// Focuses the new row; the updateUi call below then enables Delete for it.
			await grid.SetFocusedDataItemAsync(focusedRowDataItem);
		}

		updateUi();
	}

	private async Task OnDelete(ToolbarItemClickEventArgs e)
	{
		if (focusedRowDataItem == null)
		{
			return;
		}

		// Matches rows by page ID, the same key OnNew uses when it removes duplicates.
		data?.RemoveAll(i => i.Page.ID == focusedRowDataItem.PageId);
		// Clearing focus disables Delete once updateUi runs.
		focusedRowDataItem = null;
		grid?.Reload();

		updateUi();

		await Task.CompletedTask;
	}
}

/// <summary>
/// Places page information in a list.
/// </summary>
public sealed class SelectedPageInListViewModel
{
	/// <summary>
	/// Gets or sets the page.
	/// </summary>
	[JsonIgnore]
	public required WebPage Page { get; init; }

	/// <summary>
	/// Gets or sets a value indicating whether to use deep selection.
	/// </summary>
	public required bool Deep { get; init; }

	/// <summary>
	/// Gets the ID of the page.
	/// </summary>
	public int PageId => Page.ID;

	/// <summary>
	/// Gets the name of the page.
	/// </summary>
	public string PageName => Page.Name;

	/// <summary>
	/// Gets the name of the deep.
	/// </summary>
	public string DeepName => Deep ? Properties.Resources.Str_Yes : string.Empty;

	/// <summary>
	/// Gets the path of the page.
	/// </summary>
	public string Path => Page.TreePath;
}

/// <summary>
/// Represents the data for the SelectedPageChanged event.
/// </summary>
public sealed class SelectedPageChangedEventArgs
{
	/// <summary>
	/// Gets or sets the selected page.
	/// </summary>
	public SelectedPageInListViewModel SelectedPage { get; set; }
}
