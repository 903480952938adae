/*
 * Shows the shop's categories as a tree beside a grid of articles inside a resizable modal popup.
 * In the default mode the user can create, edit, delete, toggle, reorder, sort, import, duplicate
 * and export categories and articles. In the selection modes the user instead picks an article or
 * a category and returns its id. fillCategories rebuilds the tree rows and fillArticles rebuilds
 * the grid rows, and reloadAfterChange runs both after a saved change, restoring the selection by
 * id. Most actions set isBusy, call controllers built on the shared shop context, set
 * hasSavedChanges, and request focus, which OnAfterRenderAsync applies after the next render. The
 * whole render tree is built in code, and closing reports through the cascading modal instance
 * whether anything was saved.
 */
using System.Drawing;
using Blazored.Modal;
using Blazored.Modal.Services;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Zeta.VoyagerLibrary.Core.Logging;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.UI.MessageBoxes;
using NorvoFen.Main.UI.Shared;
using NorvoFen.Main.Properties;
using NorvoFen.Main.Shop.Helper;
using NorvoFen.Main.Shop.UI.Common;
using NorvoFen.Main.Shop.UI.Categories.Reordering;
using NorvoFen.Main.Shop.UI.Categories;
using NorvoFen.Main.Shop.UI.Articles;
using NorvoFen.Main.Shop.UI.ArticleImport;
using NorvoFen.Main.Shop.UI.Export;
using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Optimized;
using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.ModelsHelper;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Optimized;
using DialogResult = System.Windows.Forms.DialogResult;
using MessageBoxButtons = System.Windows.Forms.MessageBoxButtons;
using MessageBoxDefaultButton = System.Windows.Forms.MessageBoxDefaultButton;
using MessageBoxIcon = System.Windows.Forms.MessageBoxIcon;

namespace NorvoFen.Main.Shop.UI.CategoriesAndArticles;

public sealed class ShopCategoriesAndArticlesComponent : RalvenorComponentBase, IAsyncDisposable
{
	/// <summary>
	/// Feeds both the context-menu and the toolbar sort submenus. Each tuple pairs the shown text
	/// with the field and direction that go to SortSelectedCategoryArticlesAsync, so one added
	/// entry appears in both menus.
	/// </summary>
	private static readonly (string Text, SortArticleType Type, bool Asc)[] sortOptions =
	{
		("Nach Name aufsteigend", SortArticleType.Name, true),
		("Nach Name absteigend", SortArticleType.Name, false),
		("Nach Nr. aufsteigend", SortArticleType.Number, true),
		("Nach Nr. absteigend", SortArticleType.Number, false),
		("Nach Preis aufsteigend", SortArticleType.Price, true),
		("Nach Preis absteigend", SortArticleType.Price, false)
	};

	/// <summary>
	/// The modal instance that CloseAsync and ConfirmSelectionAsync close with a result. It is the
	/// only way this component ends the dialog.
	/// </summary>
	[CascadingParameter]
	private BlazoredModalInstance BlazoredModal { get; set; }
	[Inject]
	private IModalService Modal { get; set; }
	[Inject]
	private MainFormContext Context { get; set; }
	[Parameter]
	public string? Caption { get; set; }
	[Parameter]
	public ShopArticleModel? InitialArticle { get; set; }
	[Parameter]
	public ShopCategoryModel? InitialCategory { get; set; }
	[Parameter]
	public ShopCategoriesAndArticlesComponentMode Mode { get; set; }
	/// <summary>
	/// Read from the host on every access and throws when no shop context exists. Every controller
	/// below is built from it, so during the first load that exception ends up in loadException,
	/// and later it reaches NotifyAboutException.
	/// </summary>
	private NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure.ShopContext shopContext => NorvoFen.Main.AppHost.MainHost.Instance.ShopContext ?? throw new InvalidOperationException("Es ist kein Shop-Kontext verfügbar.");
	private string popupCaption => Caption ?? "Artikel und Kategorien";
	/// <summary>
	/// Any mode other than Default counts as selection. That mode hides the toolbars, context
	/// menus, drag and the selection column, and changes the footer to OK and cancel.
	/// </summary>
	private bool isSelectionMode => Mode != ShopCategoriesAndArticlesComponentMode.Default;
	private bool isSelectArticleMode => Mode == ShopCategoriesAndArticlesComponentMode.SelectArticle;
	private bool isSelectCategoryMode => Mode == ShopCategoriesAndArticlesComponentMode.SelectCategory;
	/// <summary>
	/// Only article selection needs a chosen row. In category selection OK is enabled even with the
	/// filter node selected, which ConfirmSelectionAsync then reports as category 0.
	/// </summary>
	private bool canConfirmSelection => !isSelectArticleMode || selectedArticle != null;
	private string shellCssClass => "zp-shop-categories-articles-shell" + (isSelectionMode ? " zp-shop-categories-articles-shell--selection" : string.Empty);
	private GridSelectionMode articleSelectionMode => isSelectArticleMode ? GridSelectionMode.Single : GridSelectionMode.Multiple;
	/// <summary>
	/// No selection is treated like the filter node, so fillArticles then loads the articles of all
	/// categories.
	/// </summary>
	private bool isFilterNodeSelected => selectedCategory?.IsFilterNode ?? true;
	/// <summary>
	/// These category commands share one rule: a real category, not the filter node, is selected
	/// and no action is running.
	/// </summary>
	private bool canNewSubCategory => selectedCategory != null && !selectedCategory.IsFilterNode && !isBusy;
	private bool canEditCategory => selectedCategory != null && !selectedCategory.IsFilterNode && !isBusy;
	private bool canDeleteCategory => selectedCategory != null && !selectedCategory.IsFilterNode && !isBusy;
	private bool canToggleCategoryActive => selectedCategory != null && !selectedCategory.IsFilterNode && !isBusy;
	private bool canOrganizeCategories => categories.Any(row => !row.IsFilterNode) && !isBusy;
	private bool canNewArticle => selectedCategory != null && !selectedCategory.IsFilterNode && !isBusy;
	private bool canImportArticles => selectedCategory != null && !selectedCategory.IsFilterNode && !isBusy;
	/// <summary>
	/// Sorting needs at least two rows. For example, a category holding a single article leaves the
	/// sort submenu disabled.
	/// </summary>
	private bool canSortArticles => selectedCategory != null && !selectedCategory.IsFilterNode && articles.Count > 1 && !isBusy;
	/// <summary>
	/// Dragging is allowed only inside a real category, because the drop handler saves the grid
	/// order as that category's article order. The filter node mixes categories and has no order to
	/// save, and selection modes never allow dragging.
	/// </summary>
	private bool canDragArticles => !isSelectionMode && selectedCategory != null && !selectedCategory.IsFilterNode && articles.Count > 1 && !isBusy;
	/// <summary>
	/// Edit and duplicate need exactly one selected row, while delete and toggle act on any number
	/// of selected rows.
	/// </summary>
	private bool canEditArticle => selectedArticleRows.Count == 1 && !isBusy;
	private bool canDeleteArticles => selectedArticleRows.Count > 0 && !isBusy;
	private bool canToggleArticleActive => selectedArticleRows.Count > 0 && !isBusy;
	private bool canDuplicateArticle => selectedArticleRows.Count == 1 && !isBusy;
	/// <summary>
	/// The summary text appears only from two selected articles upward; an empty string makes
	/// renderArticleToolbar leave the item out.
	/// </summary>
	private string articleSelectionSummary => selectedArticleRows.Count > 1 ? $"{selectedArticleRows.Count} Artikel ausgewählt" : string.Empty;
	private string articleGridCssClass => "zp-shortcuts-height zp-shop-categories-articles-grid" + (canDragArticles ? " zp-shop-categories-articles-grid--drag-enabled" : string.Empty);

	/// <summary>
	/// Two-way bound to the grid's SelectedDataItems. The setter makes selectedArticle the first
	/// selected row, or null when the grid clears the selection, and requests a render because the
	/// enable states depend on the selection count.
	/// </summary>
	private IReadOnlyList<object> SelectedArticleItems
	{
		get => selectedArticleItems;
		set
		{
			selectedArticleItems = value;
			selectedArticle = selectedArticleRows.FirstOrDefault();
			// The render request is not awaited, which keeps the property setter synchronous.
			_ = InvokeAsync(StateHasChanged);
		}
	}

	/// <summary>
	/// Filters the grid items down to article rows. It falls back to the single selectedArticle
	/// only when the item list itself is null, so an empty list yields no rows and disables the
	/// selection commands even while a row is focused.
	/// </summary>
	private IReadOnlyList<ShopArticleListRow> selectedArticleRows =>
		selectedArticleItems?.OfType<ShopArticleListRow>().ToList()
		?? (selectedArticle != null ? new List<ShopArticleListRow> { selectedArticle } : new List<ShopArticleListRow>());

	/// <summary>
	/// These references are captured during rendering and stay null until the controls have
	/// rendered, which is why the focus helpers and menu handlers check them.
	/// </summary>
	private ZetaDxTreeView? categoryTree;
	private DxGrid? articleGrid;
	private DxContextMenu? categoryContextMenu;
	private DxContextMenu? articleContextMenu;
	/// <summary>
	/// Flat list in depth-first order with the filter node first. The tree builds the hierarchy
	/// itself from each row's Key and ParentKey.
	/// </summary>
	private List<ShopCategoryTreeRow> categories = new List<ShopCategoryTreeRow>();
	private List<ShopArticleListRow> articles = new List<ShopArticleListRow>();
	/// <summary>
	/// Set only by the first load in OnParametersSet. When it is not null, renderContent shows an
	/// error panel instead of the workspace.
	/// </summary>
	private Exception? loadException;
	/// <summary>
	/// Set once a button has closed the modal, so OnPopupClosed and DisposeAsync do not close it a
	/// second time.
	/// </summary>
	private bool didOkOrCancel;
	private bool initialized;
	private bool isBusy;
	/// <summary>
	/// Decides whether closing reports Ok with SavedChanges or cancels. Once set, it stays set for
	/// the life of the dialog.
	/// </summary>
	private bool hasSavedChanges;
	/// <summary>
	/// These are requests consumed by OnAfterRenderAsync. Setting them before a render lets the
	/// tree and grid be moved to the selection after they have received their new data.
	/// </summary>
	private bool focusCategoryAfterRender;
	private bool focusArticleAfterRender;
	private ShopCategoryTreeRow? selectedCategory;
	private ShopArticleListRow? selectedArticle;
	private IReadOnlyList<object> selectedArticleItems = Array.Empty<object>();

	/// <summary>
	/// Loads only once, so later parameter updates from the parent do not reload and discard the
	/// user's selection. The order matters: selectInitialCategory needs the categories, and
	/// fillArticles needs selectedCategory.
	/// </summary>
	protected override void OnParametersSet()
	{
		base.OnParametersSet();

		if (initialized)
		{
			return;
		}

		initialized = true;

		try
		{
			fillCategories();
			selectInitialCategory();
			fillArticles(InitialArticle);
		}
		catch (Exception ex)
		{
			// A load failure is kept and rendered rather than thrown, so the popup still opens and
			// shows what went wrong.
			loadException = ex;
		}
	}

	/// <summary>
	/// Each flag is cleared before focusing, so one request focuses once instead of on every later
	/// render.
	/// </summary>
	protected override async Task OnAfterRenderAsync(bool firstRender)
	{
		await base.OnAfterRenderAsync(firstRender);

		if (focusCategoryAfterRender)
		{
			focusCategoryAfterRender = false;
			focusSelectedCategory();
		}

		if (focusArticleAfterRender)
		{
			focusArticleAfterRender = false;
			focusSelectedArticle();
		}
	}

	/// <summary>
	/// Picks the start category in this order: InitialCategory if it is in the tree, else a
	/// category of InitialArticle, else the filter node. For example, an InitialCategory whose id
	/// is not in the tree falls back to the filter node.
	/// </summary>
	private void selectInitialCategory()
	{
		if (InitialCategory != null)
		{
			selectedCategory = categories.FirstOrDefault(row => row.CategoryId == InitialCategory.Id.GetValueOrDefault())
				?? categories.FirstOrDefault(row => row.IsFilterNode)
				?? categories.FirstOrDefault();
			focusCategoryAfterRender = selectedCategory != null;
			return;
		}

		if (InitialArticle == null)
		{
			selectedCategory = categories.FirstOrDefault(row => row.IsFilterNode)
				?? categories.FirstOrDefault();
			focusCategoryAfterRender = selectedCategory != null;
			return;
		}

		// Only the first category the controller returns for the article is used, so an article
		// linked to several categories opens in that one.
		ShopArticleController articleController = new ShopArticleController(shopContext);
		ShopCategoryModel? category = articleController.GetCategoriesForArticle(InitialArticle.Id.GetValueOrDefault()).FirstOrDefault();

		selectedCategory = category != null
			? categories.FirstOrDefault(row => row.CategoryId == category.Id.GetValueOrDefault())
				?? categories.FirstOrDefault(row => row.IsFilterNode)
				?? categories.FirstOrDefault()
			: categories.FirstOrDefault(row => row.IsFilterNode)
				?? categories.FirstOrDefault();
		focusCategoryAfterRender = selectedCategory != null;
	}

	/// <summary>
	/// Rebuilds the whole tree from the controller and then chooses the selection. preferFilter
	/// wins, then a positive preferredCategoryId, otherwise the id of the previous selection. Any
	/// miss falls back to the filter node.
	/// </summary>
	private void fillCategories(int? preferredCategoryId = null, bool preferFilter = false)
	{
		ShopCategoryInListController categoryController = new ShopCategoryInListController(shopContext);
		// The synthetic filter node is always the first row, ahead of every real category.
		List<ShopCategoryTreeRow> rows = new List<ShopCategoryTreeRow>() { ShopCategoryTreeRow.CreateFilterNode() };

		// Each child is added right after its parent, giving a pre-order list. GetChildCategories
		// is called only when ChildrenCount is positive, which saves one query per leaf.
		void addChildren(IEnumerable<ShopCategoryInListModel> models)
		{
			foreach (ShopCategoryInListModel model in models)
			{
				rows.Add(ShopCategoryTreeRow.FromModel(model));

				if (model.ChildrenCount > 0)
				{
					addChildren(categoryController.GetChildCategories(model.Id));
				}
			}
		}

		addChildren(categoryController.GetRootCategories());

		categories = rows;
		// Matching is done by id because the old row objects are gone. For example,
		// fillCategories(12) selects category 12, a plain fillCategories() keeps the current
		// category, and a deleted category yields null and so the filter node.
		selectedCategory = preferFilter
			? categories.FirstOrDefault(row => row.IsFilterNode)
			: preferredCategoryId.GetValueOrDefault() > 0
				? categories.FirstOrDefault(row => row.CategoryId == preferredCategoryId!.Value)
				: categories.FirstOrDefault(row => row.CategoryId == selectedCategory?.CategoryId);

		if (selectedCategory == null)
		{
			selectedCategory = categories.FirstOrDefault(row => row.IsFilterNode)
				?? categories.FirstOrDefault();
		}

		focusCategoryAfterRender = selectedCategory != null;
		shopContext.InMemCache.Clear();
	}

	/// <summary>
	/// Loads all articles for the filter node or those of the selected category. It then restores
	/// the selection: the preferred article, else the previously selected one, else the first row,
	/// else nothing.
	/// </summary>
	private void fillArticles(ShopArticleModel? preferredArticle = null)
	{
		ShopArticleInListController articleController = new ShopArticleInListController(shopContext);
		List<ShopArticleInListModel> models = isFilterNodeSelected
			? articleController.GetArticlesInAllCategories()
			: articleController.GetArticlesInCategory(selectedCategory?.CategoryId ?? 0);

		articles = models.Select(ShopArticleListRow.FromModel).ToList();
		// The previous selectedArticle is read before it is overwritten, which is how a plain
		// reload keeps the same article selected.
		int? preferredArticleId = preferredArticle?.Id ?? selectedArticle?.ArticleId;

		selectedArticle = preferredArticleId.HasValue && preferredArticleId.Value > 0
			? articles.FirstOrDefault(row => row.ArticleId == preferredArticleId.Value)
			: null;

		if (selectedArticle == null)
		{
			selectedArticle = articles.FirstOrDefault();
		}

		// Resets the multi-selection to the single restored row. Callers that need several rows
		// selected, as the drop handler does, set selectedArticleItems again afterwards.
		selectedArticleItems = selectedArticle != null ? new object[] { selectedArticle } : Array.Empty<object>();
		focusArticleAfterRender = selectedArticle != null;
		shopContext.InMemCache.Clear();
	}

	/// <summary>
	/// Categories are loaded first because fillArticles reads selectedCategory. The article is
	/// fetched as a model only because fillArticles takes one, and a null or non-positive id lets
	/// fillArticles keep the previous article.
	/// </summary>
	private void reloadAfterChange(int? preferredCategoryId = null, int? preferredArticleId = null, bool preferFilter = false)
	{
		fillCategories(preferredCategoryId, preferFilter);
		ShopArticleModel? preferredArticle = preferredArticleId.HasValue && preferredArticleId.Value > 0
			? new ShopArticleController(shopContext).GetArticleById(preferredArticleId.Value)
			: null;
		fillArticles(preferredArticle);
	}

	/// <summary>
	/// Ignores a click on the node that is already selected, so the grid and its selection are not
	/// reloaded. Comparing by Key also covers the filter node.
	/// </summary>
	private async Task OnCategorySelectionChanged(TreeViewNodeEventArgs args)
	{
		ShopCategoryTreeRow? row = args.NodeInfo?.DataItem as ShopCategoryTreeRow;

		if (row == null || row.Key == selectedCategory?.Key)
		{
			return;
		}

		selectedCategory = row;
		fillArticles();
		await InvokeAsync(StateHasChanged);
	}

	/// <summary>
	/// A right-click also selects the category and reloads its articles before the menu opens, so
	/// the menu's enable states refer to the clicked node. The filter node and the selection modes
	/// get no menu.
	/// </summary>
	private async Task OnCategoryContextMenu(MouseEventArgs e, ShopCategoryTreeRow row)
	{
		if (isSelectionMode)
		{
			return;
		}

		if (row.IsFilterNode)
		{
			return;
		}

		selectedCategory = row;
		focusCategoryAfterRender = true;
		fillArticles();

		if (categoryContextMenu != null)
		{
			await categoryContextMenu.ShowAsync(e);
		}
	}

	/// <summary>
	/// Moving the focus only changes selectedArticle; selectedArticleItems, and so any
	/// multi-selection, stay as they are.
	/// </summary>
	private async Task OnArticleFocusedRowChanged(GridFocusedRowChangedEventArgs args)
	{
		ShopArticleListRow? row = args.DataItem as ShopArticleListRow;

		if (row == null || row.ArticleId == selectedArticle?.ArticleId)
		{
			return;
		}

		selectedArticle = row;
		await InvokeAsync(StateHasChanged);
	}

	/// <summary>
	/// In article selection a double click confirms the row at once; in every other mode it opens
	/// the article editor.
	/// </summary>
	private async Task OnArticleRowDoubleClick(GridRowClickEventArgs args)
	{
		ShopArticleListRow? row = args.Grid.GetDataItem(args.VisibleIndex) as ShopArticleListRow;

		if (row == null)
		{
			return;
		}

		// Both fields are set so selectedArticleRows yields exactly this row, whether for the
		// confirmation or for the editor.
		selectedArticle = row;
		selectedArticleItems = new object[] { row };

		if (isSelectArticleMode)
		{
			await ConfirmSelectionAsync();
			return;
		}

		await EditSelectedArticleAsync();
	}

	/// <summary>
	/// A right-click inside the current selection keeps it, so menu commands act on all selected
	/// rows. A right-click outside the selection replaces it with the clicked row, both in the grid
	/// and in the local fields.
	/// </summary>
	private async Task OnArticleGridContextMenu(MouseEventArgs e, ShopArticleListRow row)
	{
		if (isSelectionMode)
		{
			return;
		}

		bool preserveSelection = selectedArticleRows.Any(selected => selected.ArticleId == row.ArticleId);

		if (articleGrid != null)
		{
			await articleGrid.SetFocusedDataItemAsync(row);
			if (!preserveSelection)
			{
				articleGrid.SelectDataItems(new object[] { row }, true);
			}
		}

		if (!preserveSelection)
		{
			selectedArticle = row;
			selectedArticleItems = new object[] { row };
		}

		if (articleContextMenu != null)
		{
			await articleContextMenu.ShowAsync(e);
		}
	}

	/// <summary>
	/// Runs for each element the grid renders but only handles data rows. It adds the row CSS
	/// class, marks rows draggable only while canDragArticles holds, and attaches the right-click
	/// handler to the whole row rather than only to the cell templates.
	/// </summary>
	private void OnArticleGridCustomizeElement(GridCustomizeElementEventArgs args)
	{
		if (args.ElementType != GridElementType.DataRow)
		{
			return;
		}

		if (args.VisibleIndex < 0)
		{
			return;
		}

		object? dataItem = args.Grid.GetDataItem(args.VisibleIndex);

		if (dataItem is not ShopArticleListRow row)
		{
			return;
		}

		string dragCssClass = canDragArticles
			? "zp-shop-categories-articles-data-row zp-shop-categories-articles-data-row--draggable"
			: "zp-shop-categories-articles-data-row";

		// Appends to any class the grid has already set instead of replacing it.
		args.CssClass = string.IsNullOrWhiteSpace(args.CssClass)
			? dragCssClass
			: args.CssClass + " " + dragCssClass;

		args.Attributes["oncontextmenu"] = EventCallback.Factory.Create<MouseEventArgs>(
			this,
			async e => await OnArticleGridContextMenu(e, row));
	}

	/// <summary>
	/// Moves the dropped rows to the target in the local list and then saves the category's
	/// complete order. For example, with A B C D E, dropping B and C at index 4 finds two dropped
	/// rows before 4. Removing them leaves A D E and index 2, so the result is A D B C E.
	/// </summary>
	private async Task OnArticleGridItemsDropped(GridItemsDroppedEventArgs args)
	{
		ShopCategoryTreeRow? categoryRow = selectedCategory;

		if (categoryRow == null || categoryRow.IsFilterNode || isBusy)
		{
			return;
		}

		List<ShopArticleListRow> droppedRows = getArticleRowsToMove(args.DroppedItems.OfType<ShopArticleListRow>());

		if (droppedRows.Count <= 0)
		{
			return;
		}

		try
		{
			isBusy = true;

			int targetIndex = await args.GetTargetDataSourceIndexAsync();
			HashSet<int> droppedArticleIds = droppedRows.Select(row => row.ArticleId).ToHashSet();
			int removedBeforeTargetCount = articles.Take(Math.Clamp(targetIndex, 0, articles.Count))
				.Count(row => droppedArticleIds.Contains(row.ArticleId));

			articles.RemoveAll(row => droppedArticleIds.Contains(row.ArticleId));
			targetIndex -= removedBeforeTargetCount;
			// Clamped again against the shortened list, so a target past the end turns into an
			// append.
			targetIndex = Math.Clamp(targetIndex, 0, articles.Count);
			articles.InsertRange(targetIndex, droppedRows);

			ShopCategoryModel? category = new ShopCategoryController(shopContext).GetCategoryById(categoryRow.CategoryId);

			if (category != null)
			{
				// Receives every article id of the category in the new order, not just the ids of
				// the moved rows.
				new ShopArticleController(shopContext).SetArticlesForCategory(category, articles.Select(row => row.ArticleId).ToArray());
				hasSavedChanges = true;
				selectedArticle = droppedRows.FirstOrDefault();
				// fillArticles reloads from the store and narrows the selection to one row, so the
				// moved rows are selected again by id afterwards.
				fillArticles();
				selectedArticleItems = articles.Where(row => droppedArticleIds.Contains(row.ArticleId)).Cast<object>().ToList();
				selectedArticle = selectedArticleItems.OfType<ShopArticleListRow>().FirstOrDefault();
			}
		}
		catch (Exception ex)
		{
			// After a failure the grid is reloaded, so the locally reordered list does not keep
			// showing an order that was not saved.
			MainHost.Instance.NotifyAboutException(ex);
			fillArticles();
		}
		finally
		{
			isBusy = false;
			focusCategoryAfterRender = selectedCategory != null;
			focusArticleAfterRender = selectedArticle != null;
			await InvokeAsync(StateHasChanged);
		}
	}

	/// <summary>
	/// Drops rows that are no longer in the list. When one of several selected rows is dragged, the
	/// whole selection moves in its current list order; for example, selection {2, 5, 9} with 5
	/// dragged moves 2, 5 and 9.
	/// </summary>
	private List<ShopArticleListRow> getArticleRowsToMove(IEnumerable<ShopArticleListRow> draggedRows)
	{
		List<ShopArticleListRow> movedRows = draggedRows
			.Where(row => articles.Any(article => article.ArticleId == row.ArticleId))
			.ToList();

		if (movedRows.Count <= 0)
		{
			return new List<ShopArticleListRow>();
		}

		HashSet<int> selectedIds = selectedArticleRows.Select(row => row.ArticleId).ToHashSet();

		if (selectedIds.Count > 1 && movedRows.Any(row => selectedIds.Contains(row.ArticleId)))
		{
			return articles.Where(row => selectedIds.Contains(row.ArticleId)).ToList();
		}

		return movedRows;
	}

	/// <summary>
	/// Passes 0 to Create, where NewChildCategoryAsync passes the selected category's id.
	/// </summary>
	private async Task NewRootCategoryAsync()
	{
		ShopCategoriesEditCoordinator editCoordinator = new ShopCategoriesEditCoordinator(shopContext);
		ShopCategoryModel model = editCoordinator.Create(0);
		await ShowCategoryEditorAsync(model, true);
	}

	private async Task NewChildCategoryAsync()
	{
		ShopCategoryTreeRow? row = selectedCategory;

		if (row == null || row.IsFilterNode)
		{
			return;
		}

		ShopCategoriesEditCoordinator editCoordinator = new ShopCategoriesEditCoordinator(shopContext);
		ShopCategoryModel model = editCoordinator.Create(row.CategoryId);
		await ShowCategoryEditorAsync(model, true);
	}

	private async Task EditSelectedCategoryAsync()
	{
		ShopCategoryTreeRow? row = selectedCategory;

		if (row == null || row.IsFilterNode)
		{
			return;
		}

		ShopCategoryController controller = new ShopCategoryController(shopContext);
		ShopCategoryModel? model = controller.GetCategoryById(row.CategoryId);

		if (model == null)
		{
			return;
		}

		await ShowCategoryEditorAsync(model, false);
	}

	/// <summary>
	/// Marks busy and renders before opening the editor, so the commands are disabled while it is
	/// open. model.Id is read after the editor returns, so a new category is selected only if its
	/// Id is then positive; otherwise the previous selection stays.
	/// </summary>
	private async Task ShowCategoryEditorAsync(ShopCategoryModel model, bool isNewModel)
	{
		try
		{
			isBusy = true;
			await InvokeAsync(StateHasChanged);

			ShopCategoryComponentResult? result = await ShopCategoryComponentHelper.ShowShopCategoryComponent(
				Modal,
				model,
				isNewModel,
				isNewModel ? "Kategorie anlegen" : getCategoryCaption(model));

			if (result?.SavedChanges == true)
			{
				hasSavedChanges = true;
				reloadAfterChange(preferredCategoryId: model.Id);
			}
		}
		catch (Exception ex)
		{
			MainHost.Instance.NotifyAboutException(ex);
		}
		finally
		{
			isBusy = false;
			focusCategoryAfterRender = selectedCategory != null;
			focusArticleAfterRender = selectedArticle != null;
			await InvokeAsync(StateHasChanged);
		}
	}

	/// <summary>
	/// Asks for confirmation with No as the default button. After the delete the filter node is
	/// selected, since the category and, as the prompt states, its subcategories are gone.
	/// </summary>
	private async Task DeleteSelectedCategoryAsync()
	{
		ShopCategoryTreeRow? row = selectedCategory;

		if (row == null || row.IsFilterNode)
		{
			return;
		}

		MessageBoxComponentResult messageBoxResult = await MessageBoxComponentHelper.ShowMessageBox(
			Modal,
			Swal,
			new MessageBoxComponentInformation()
			{
				Text = "Möchten Sie die Kategorie wirklich endgültig löschen?\r\n\r\nEnthaltene Artikel und Unterkategorien werden ebenfalls gelöscht.",
				Caption = NorvoFen.RuntimeBase.Configuration.RuntimeBaseConfiguration.ApplicationTitle,
				Buttons = MessageBoxButtons.YesNo,
				Icon = MessageBoxIcon.Question,
				DefaultButton = MessageBoxDefaultButton.Button2
			}.SetButtonText(DialogResult.Yes, "Kategorie löschen")
			.SetButtonText(DialogResult.No, Resources.CancelButton));

		if (messageBoxResult.Result != DialogResult.Yes)
		{
			return;
		}

		await runBusyAsync(() =>
		{
			new ShopCategoryController(shopContext).DeleteCategoryById(row.CategoryId);
			hasSavedChanges = true;
			reloadAfterChange(preferFilter: true);
		});
	}

	/// <summary>
	/// The toggle runs inside ProtectStore, and the reload keeps the same category selected so its
	/// changed state is shown.
	/// </summary>
	private async Task ToggleSelectedCategoryActiveAsync()
	{
		ShopCategoryTreeRow? row = selectedCategory;

		if (row == null || row.IsFilterNode)
		{
			return;
		}

		await runBusyAsync(() =>
		{
			ShopStoreHelper.ProtectStore(() =>
			{
				new ShopCategoryController(shopContext).ToggleActive(row.CategoryId);
			});
			hasSavedChanges = true;
			reloadAfterChange(row.CategoryId);
		});
	}

	/// <summary>
	/// Hands the current category id, or 0 for the filter node, to the reorder dialog. Afterwards
	/// the reload restores the same category, or the filter node if that was selected.
	/// </summary>
	private async Task OrganizeCategoriesAsync()
	{
		if (!canOrganizeCategories)
		{
			return;
		}

		int? preferredCategoryId = selectedCategory == null || selectedCategory.IsFilterNode
			? null
			: selectedCategory.CategoryId;
		bool preferFilter = selectedCategory?.IsFilterNode ?? false;

		try
		{
			isBusy = true;
			await InvokeAsync(StateHasChanged);

			bool result = await ShopCategoryReorderComponentHelper.ShowShopCategoryReorderComponentIntelli(
				Modal,
				preferredCategoryId ?? 0);

			if (result)
			{
				hasSavedChanges = true;
				reloadAfterChange(preferredCategoryId, preferFilter: preferFilter);
			}
		}
		catch (Exception ex)
		{
			MainHost.Instance.NotifyAboutException(ex);
		}
		finally
		{
			isBusy = false;
			focusCategoryAfterRender = selectedCategory != null;
			focusArticleAfterRender = selectedArticle != null;
			await InvokeAsync(StateHasChanged);
		}
	}

	/// <summary>
	/// Sorts the category's articles in the store by the chosen field and direction. Only the
	/// articles are reloaded, since the tree itself is unchanged.
	/// </summary>
	private async Task SortSelectedCategoryArticlesAsync(SortArticleType type, bool asc)
	{
		ShopCategoryTreeRow? row = selectedCategory;

		if (row == null || row.IsFilterNode)
		{
			return;
		}

		await runBusyAsync(() =>
		{
			ShopCategoryModel? category = new ShopCategoryController(shopContext).GetCategoryById(row.CategoryId);

			if (category == null)
			{
				return;
			}

			new ShopArticleController(shopContext).SortArticlesForCategory(category, type, asc);
			hasSavedChanges = true;
			fillArticles();
		});
	}

	/// <summary>
	/// The new model is initialised from the shop context and opened in the editor together with
	/// the target category. After a save, the reload selects the new article by the Id the editor
	/// left on the model.
	/// </summary>
	private async Task NewArticleAsync()
	{
		ShopCategoryTreeRow? row = selectedCategory;

		if (row == null || row.IsFilterNode)
		{
			return;
		}

		try
		{
			isBusy = true;
			await InvokeAsync(StateHasChanged);

			ShopCategoryModel? category = new ShopCategoryController(shopContext).GetCategoryById(row.CategoryId);

			// Returning here still runs the finally block, so isBusy is cleared and the view
			// renders again.
			if (category == null)
			{
				return;
			}

			ShopArticleModel article = new ShopArticleModel().Initialize(shopContext);
			ShopArticleComponentResult? result = await ShopArticleComponentHelper.ShowShopArticleComponent(
				Modal,
				article,
				true,
				"Artikel anlegen",
				category);

			if (result?.SavedChanges == true)
			{
				hasSavedChanges = true;
				reloadAfterChange(row.CategoryId, article.Id);
			}
		}
		catch (Exception ex)
		{
			MainHost.Instance.NotifyAboutException(ex);
		}
		finally
		{
			isBusy = false;
			focusCategoryAfterRender = selectedCategory != null;
			focusArticleAfterRender = selectedArticle != null;
			await InvokeAsync(StateHasChanged);
		}
	}

	/// <summary>
	/// Edits the first selected row, since the command is enabled only for exactly one. Passing
	/// isFilterNodeSelected as preferFilter keeps the filter node selected when the user was
	/// browsing all articles.
	/// </summary>
	private async Task EditSelectedArticleAsync()
	{
		ShopArticleListRow? row = selectedArticleRows.FirstOrDefault();

		if (row == null)
		{
			return;
		}

		try
		{
			isBusy = true;
			await InvokeAsync(StateHasChanged);

			ShopArticleModel? article = new ShopArticleController(shopContext).GetArticleById(row.ArticleId);

			if (article == null)
			{
				return;
			}

			ShopArticleComponentResult? result = await ShopArticleComponentHelper.ShowShopArticleComponent(
				Modal,
				article,
				false,
				getArticleCaption(article),
				null);

			if (result?.SavedChanges == true)
			{
				hasSavedChanges = true;
				reloadAfterChange(selectedCategory?.CategoryId, article.Id, isFilterNodeSelected);
			}
		}
		catch (Exception ex)
		{
			MainHost.Instance.NotifyAboutException(ex);
		}
		finally
		{
			isBusy = false;
			focusCategoryAfterRender = selectedCategory != null;
			focusArticleAfterRender = selectedArticle != null;
			await InvokeAsync(StateHasChanged);
		}
	}

	/// <summary>
	/// The selection is captured before the confirmation dialog, so exactly the rows the user
	/// confirmed are deleted.
	/// </summary>
	private async Task DeleteSelectedArticlesAsync()
	{
		IReadOnlyList<ShopArticleListRow> rows = selectedArticleRows;

		if (rows.Count <= 0)
		{
			return;
		}

		MessageBoxComponentResult messageBoxResult = await MessageBoxComponentHelper.ShowMessageBox(
			Modal,
			Swal,
			new MessageBoxComponentInformation()
			{
				Text = rows.Count == 1
					? "Möchten Sie den Artikel wirklich endgültig löschen?"
					: "Möchten Sie die Artikel wirklich endgültig löschen?",
				Caption = NorvoFen.RuntimeBase.Configuration.RuntimeBaseConfiguration.ApplicationTitle,
				Buttons = MessageBoxButtons.YesNo,
				Icon = MessageBoxIcon.Question,
				DefaultButton = MessageBoxDefaultButton.Button2
			}.SetButtonText(DialogResult.Yes, rows.Count == 1 ? "Artikel löschen" : "Artikel löschen")
			.SetButtonText(DialogResult.No, Resources.CancelButton));

		if (messageBoxResult.Result != DialogResult.Yes)
		{
			return;
		}

		await runBusyAsync(() =>
		{
			ShopArticleController controller = new ShopArticleController(shopContext);

			foreach (ShopArticleListRow row in rows)
			{
				controller.DeleteArticleById(row.ArticleId);
			}

			hasSavedChanges = true;
			// No preferred article is given: the deleted ids are gone, so fillArticles falls back
			// to the first remaining row.
			reloadAfterChange(selectedCategory?.CategoryId, preferFilter: isFilterNodeSelected);
		});
	}

	/// <summary>
	/// Each article is toggled in its own ProtectStore call. The reload then selects the first of
	/// the toggled articles.
	/// </summary>
	private async Task ToggleSelectedArticlesActiveAsync()
	{
		IReadOnlyList<ShopArticleListRow> rows = selectedArticleRows;

		if (rows.Count <= 0)
		{
			return;
		}

		await runBusyAsync(() =>
		{
			ShopArticleController controller = new ShopArticleController(shopContext);

			foreach (ShopArticleListRow row in rows)
			{
				ShopStoreHelper.ProtectStore(() =>
				{
					controller.ToggleActive(row.ArticleId);
				});
			}

			hasSavedChanges = true;
			reloadAfterChange(selectedCategory?.CategoryId, rows.First().ArticleId, preferFilter: isFilterNodeSelected);
		});
	}

	/// <summary>
	/// hasSavedChanges is set as soon as CloneArticle returns. The editor's result is not
	/// inspected, and the reload that selects clone.Id runs whatever the editor returns.
	/// </summary>
	private async Task DuplicateSelectedArticleAsync()
	{
		ShopArticleListRow? row = selectedArticleRows.FirstOrDefault();

		if (row == null)
		{
			return;
		}

		try
		{
			isBusy = true;
			await InvokeAsync(StateHasChanged);

			ShopArticleController controller = new ShopArticleController(shopContext);
			ShopArticleModel? article = controller.GetArticleById(row.ArticleId);

			if (article == null)
			{
				return;
			}

			ShopArticleCloneController cloneController = new ShopArticleCloneController(shopContext);
			ShopArticleModel clone = cloneController.CloneArticle(article, true);
			hasSavedChanges = true;

			ShopArticleComponentResult? result = await ShopArticleComponentHelper.ShowShopArticleComponent(
				Modal,
				clone,
				false,
				getArticleCaption(clone),
				null);

			reloadAfterChange(selectedCategory?.CategoryId, clone.Id, isFilterNodeSelected);
		}
		catch (Exception ex)
		{
			MainHost.Instance.NotifyAboutException(ex);
		}
		finally
		{
			isBusy = false;
			focusCategoryAfterRender = selectedCategory != null;
			focusArticleAfterRender = selectedArticle != null;
			await InvokeAsync(StateHasChanged);
		}
	}

	/// <summary>
	/// Only a positive ImportCount counts as a change; a null result or zero imports leave the view
	/// unchanged.
	/// </summary>
	private async Task ImportArticlesAsync()
	{
		ShopCategoryTreeRow? row = selectedCategory;

		if (row == null || row.IsFilterNode)
		{
			return;
		}

		try
		{
			isBusy = true;
			await InvokeAsync(StateHasChanged);

			ShopCategoryModel? category = new ShopCategoryController(shopContext).GetCategoryById(row.CategoryId);

			if (category == null)
			{
				return;
			}

			ShopArticleImportComponentResult? result = await ShopArticleImportComponentHelper.ShowShopArticleImportComponent(Modal, category);

			if (result?.ImportCount > 0)
			{
				hasSavedChanges = true;
				reloadAfterChange(preferredCategoryId: row.CategoryId);
			}
		}
		catch (Exception ex)
		{
			MainHost.Instance.NotifyAboutException(ex);
		}
		finally
		{
			isBusy = false;
			focusCategoryAfterRender = selectedCategory != null;
			focusArticleAfterRender = selectedArticle != null;
			await InvokeAsync(StateHasChanged);
		}
	}

	/// <summary>
	/// Blocks the commands while the export helper runs with the main form. It sets neither
	/// hasSavedChanges nor the focus flags.
	/// </summary>
	private async Task ExportFullAsync()
	{
		try
		{
			isBusy = true;
			await InvokeAsync(StateHasChanged);

			await ShopExportComponentHelper.ExportFullLocalShopAsync(Context.MainForm);
		}
		catch (Exception ex)
		{
			MainHost.Instance.NotifyAboutException(ex);
		}
		finally
		{
			isBusy = false;
			await InvokeAsync(StateHasChanged);
		}
	}

	/// <summary>
	/// Shared wrapper for synchronous actions. It renders once with isBusy set before the action
	/// runs, reports exceptions instead of throwing them, and always clears busy and renders again.
	/// Every caller keeps the default markStateChanged, so focus is always requested.
	/// </summary>
	private async Task runBusyAsync(Action action, bool markStateChanged = true)
	{
		try
		{
			isBusy = true;
			await InvokeAsync(StateHasChanged);

			action();
		}
		catch (Exception ex)
		{
			MainHost.Instance.NotifyAboutException(ex);
		}
		finally
		{
			isBusy = false;

			if (markStateChanged)
			{
				focusCategoryAfterRender = selectedCategory != null;
				focusArticleAfterRender = selectedArticle != null;
			}

			await InvokeAsync(StateHasChanged);
		}
	}

	/// <summary>
	/// Expands to the node before selecting it, so a nested category becomes visible. Both calls
	/// match by Key because the row objects are replaced on every reload.
	/// </summary>
	private void focusSelectedCategory()
	{
		if (categoryTree == null || selectedCategory == null)
		{
			return;
		}

		categoryTree.ExpandToNode((ITreeViewNodeInfo node) => ((ShopCategoryTreeRow)node.DataItem).Key == selectedCategory.Key);
		categoryTree.SelectNode((ITreeViewNodeInfo node) => ((ShopCategoryTreeRow)node.DataItem).Key == selectedCategory.Key);
	}

	private void focusSelectedArticle()
	{
		if (articleGrid == null || selectedArticle == null)
		{
			return;
		}

		// The focused row is looked up by id among the grid's visible rows. Nothing happens when the
		// article is not among them, for example when a search filter hides it.
		int index = Enumerable.Range(0, articleGrid.GetVisibleRowCount())
			.FirstOrDefault(i => articleGrid.GetDataItem(i) is ShopArticleListRow row && row.ArticleId == selectedArticle.ArticleId, -1);

		if (index >= 0)
		{
			articleGrid.SetFocusedRowIndex(index);
		}
	}

	/// <summary>
	/// Uses the category name in the default legal entity's language, and a generic caption when
	/// that name is blank.
	/// </summary>
	private string getCategoryCaption(ShopCategoryModel model)
	{
		ShopLegalEntityModel legalEntity = new ShopLegalEntityController(shopContext).GetDefaultEntity();
		string? title = model.GetLanguage(legalEntity.LanguageCode, shopContext).Name;

		return string.IsNullOrWhiteSpace(title) ? "Kategorie" : title;
	}

	/// <summary>
	/// Same rule as the category caption, with the extra arguments passed to the article's
	/// GetLanguage.
	/// </summary>
	private string getArticleCaption(ShopArticleModel model)
	{
		ShopLegalEntityModel legalEntity = new ShopLegalEntityController(shopContext).GetDefaultEntity();
		string? title = model.GetLanguage(legalEntity.LanguageCode, shopContext, null, true).Name;

		return string.IsNullOrWhiteSpace(title) ? "Artikel" : title;
	}

	/// <summary>
	/// Reports Ok with SavedChanges whenever something was saved, even when the user only closed
	/// the dialog, so the caller can refresh. Otherwise the modal is cancelled.
	/// </summary>
	private async Task CloseAsync()
	{
		didOkOrCancel = true;

		if (hasSavedChanges)
		{
			await BlazoredModal.CloseAsync(ModalResult.Ok(new ShopCategoriesAndArticlesComponentResult()
			{
				SavedChanges = true
			}));

			return;
		}

		await BlazoredModal.SafeCancelAsync();
	}

	/// <summary>
	/// Returns ids where 0 means none: no article gives article 0, and the filter node or no
	/// category gives category 0.
	/// </summary>
	private async Task ConfirmSelectionAsync()
	{
		didOkOrCancel = true;

		await BlazoredModal.CloseAsync(ModalResult.Ok(new ShopCategoriesAndArticlesComponentResult()
		{
			SavedChanges = hasSavedChanges,
			SelectedArticleId = selectedArticle?.ArticleId ?? 0,
			SelectedCategoryId = selectedCategory?.IsFilterNode == true ? 0 : selectedCategory?.CategoryId ?? 0
		}));
	}

	/// <summary>
	/// Closing through the popup's own close button arrives here; didOkOrCancel stops a second
	/// close after OK or a footer button.
	/// </summary>
	private async Task OnPopupClosed()
	{
		if (!didOkOrCancel)
		{
			await CloseAsync();
		}
	}

	/// <summary>
	/// The same guard as OnPopupClosed, so disposing the component without any button press still
	/// closes the modal.
	/// </summary>
	public async ValueTask DisposeAsync()
	{
		if (!didOkOrCancel)
		{
			await CloseAsync();
		}
	}

	/// <summary>
	/// Every sequence number is fixed per call site, as Blazor's diffing expects. The header, body
	/// and footer templates ignore the popup context passed to them.
	/// </summary>
	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		builder.OpenComponent<RalvenorDxPopup>(0);
		builder.AddComponentParameter(1, "AllowResize", true);
		builder.AddComponentParameter(2, "Visible", true);
		builder.AddComponentParameter(3, "ShowHeader", true);
		builder.AddComponentParameter(4, "ShowFooter", true);
		builder.AddComponentParameter(5, "ShowCloseButton", true);
		builder.AddComponentParameter(6, "MinWidth", "var(--zp-popup-min-width)");
		builder.AddComponentParameter(7, "MinHeight", "var(--zp-popup-min-height)");
		builder.AddComponentParameter(8, "MaxWidth", "var(--zp-popup-max-width)");
		builder.AddComponentParameter(9, "MaxHeight", "var(--zp-popup-max-height)");
		builder.AddComponentParameter(10, "Width", "var(--zp-popup-max-width)");
		builder.AddComponentParameter(11, "Height", "var(--zp-popup-max-height)");
		builder.AddComponentParameter(12, "AllowDrag", true);
		builder.AddComponentParameter(13, "Scrollable", true);
		builder.AddComponentParameter(14, "CloseOnOutsideClick", false);
		builder.AddComponentParameter(15, "BodyCssClass", "zp-popup-body");
		builder.AddComponentParameter(16, "Closed", EventCallback.Factory.Create<PopupClosedEventArgs>(this, OnPopupClosed));
		builder.AddAttribute(17, "HeaderContentTemplate", (RenderFragment<IPopupElementInfo>)(context => header => header.AddContent(0, popupCaption)));
		builder.AddAttribute(18, "BodyContentTemplate", (RenderFragment<IPopupElementInfo>)(context => renderBody));
		builder.AddAttribute(19, "FooterContentTemplate", (RenderFragment<IPopupElementInfo>)(context => renderFooter));
		builder.CloseComponent();
	}

	/// <summary>
	/// A region starts its own sequence numbering, so helpers can all begin at 0 without clashing
	/// with the caller's numbers.
	/// </summary>
	private static void addRegion(RenderTreeBuilder builder, int sequence, RenderFragment fragment)
	{
		builder.OpenRegion(sequence);
		fragment(builder);
		builder.CloseRegion();
	}

	private void renderBody(RenderTreeBuilder builder)
	{
		builder.OpenElement(0, "div");
		builder.AddAttribute(1, "class", "zp-shop-categories-articles-root");
		builder.AddAttribute(2, "data-testid", "zp-dialog-shop-categories-articles");
		builder.OpenComponent<ShopLimitedInfoBar>(3);
		builder.AddAttribute(4, "ChildContent", (RenderFragment)renderContent);
		builder.CloseComponent();
		builder.CloseElement();
	}

	/// <summary>
	/// The error branch uses numbers 0 to 3 and the workspace starts at 4, so the two branches
	/// never share sequence numbers.
	/// </summary>
	private void renderContent(RenderTreeBuilder builder)
	{
		if (loadException != null)
		{
			builder.OpenComponent<WizardFinishedErrorState>(0);
			builder.AddComponentParameter(1, "Title", "Artikel und Kategorien konnten nicht geladen werden");
			builder.AddComponentParameter(2, "Message", loadException.GetMessageIntelligent());
			builder.AddComponentParameter(3, "Details", loadException.ToString());
			builder.CloseComponent();
			return;
		}

		builder.OpenElement(4, "div");
		builder.AddAttribute(5, "class", shellCssClass);

		if (!isSelectionMode)
		{
			addRegion(builder, 6, renderCategoryContextMenu);
			addRegion(builder, 7, renderArticleContextMenu);
		}

		builder.OpenElement(8, "div");
		builder.AddAttribute(9, "class", "zp-shop-categories-articles-workspace");

		builder.OpenElement(10, "aside");
		builder.AddAttribute(11, "class", "zp-shop-categories-articles-categories");

		if (!isSelectionMode)
		{
			addRegion(builder, 12, renderCategoryToolbar);
		}

		addRegion(builder, 13, renderCategoryTree);
		builder.CloseElement();

		builder.OpenElement(14, "section");
		builder.AddAttribute(15, "class", "zp-shop-categories-articles-list");

		if (!isSelectionMode)
		{
			addRegion(builder, 16, renderArticleToolbar);
		}

		addRegion(builder, 17, renderArticleGrid);
		builder.CloseElement();

		builder.CloseElement();
		builder.CloseElement();
	}

	/// <summary>
	/// A null enabled leaves the item's default state, and a null onClick with items makes a
	/// submenu parent. The region keeps the fixed numbers 0 to 5 from colliding between sibling
	/// items.
	/// </summary>
	private void addContextMenuItem(RenderTreeBuilder builder, int sequence, string text, bool? enabled, bool beginGroup, Func<Task>? onClick, RenderFragment? items = null)
	{
		builder.OpenRegion(sequence);
		builder.OpenComponent<DxContextMenuItem>(0);
		builder.AddComponentParameter(1, "Text", text);

		if (beginGroup)
		{
			builder.AddComponentParameter(2, "BeginGroup", true);
		}

		if (enabled.HasValue)
		{
			builder.AddComponentParameter(3, "Enabled", enabled.Value);
		}

		if (onClick != null)
		{
			builder.AddComponentParameter(4, "Click", EventCallback.Factory.Create<ContextMenuItemClickEventArgs>(this, _ => onClick()));
		}

		if (items != null)
		{
			builder.AddAttribute(5, "Items", items);
		}

		builder.CloseComponent();
		builder.CloseRegion();
	}

	/// <summary>
	/// Works like addContextMenuItem, with an optional icon class added. Here too a null enabled
	/// keeps the item's default state.
	/// </summary>
	private void addToolbarItem(RenderTreeBuilder builder, int sequence, string text, string? iconCssClass, bool? enabled, bool beginGroup, Func<Task>? onClick, RenderFragment? items = null)
	{
		builder.OpenRegion(sequence);
		builder.OpenComponent<DxToolbarItem>(0);
		builder.AddComponentParameter(1, "Text", text);

		if (iconCssClass != null)
		{
			builder.AddComponentParameter(2, "IconCssClass", iconCssClass);
		}

		if (beginGroup)
		{
			builder.AddComponentParameter(3, "BeginGroup", true);
		}

		if (enabled.HasValue)
		{
			builder.AddComponentParameter(4, "Enabled", enabled.Value);
		}

		if (onClick != null)
		{
			builder.AddComponentParameter(5, "Click", EventCallback.Factory.Create<ToolbarItemClickEventArgs>(this, _ => onClick()));
		}

		if (items != null)
		{
			builder.AddAttribute(6, "Items", items);
		}

		builder.CloseComponent();
		builder.CloseRegion();
	}

	private void renderCategoryContextMenu(RenderTreeBuilder builder)
	{
		builder.OpenComponent<DxContextMenu>(0);
		builder.AddAttribute(1, "Items", (RenderFragment)(items =>
		{
			addContextMenuItem(items, 0, "Neue Unterkategorie", canNewSubCategory, false, NewChildCategoryAsync);
			addContextMenuItem(items, 1, "Bearbeiten", canEditCategory, false, EditSelectedCategoryAsync);
			addContextMenuItem(items, 2, "Löschen", canDeleteCategory, false, DeleteSelectedCategoryAsync);
			addContextMenuItem(items, 3, "Aktiv/inaktiv setzen", canToggleCategoryActive, true, ToggleSelectedCategoryActiveAsync);
			addContextMenuItem(items, 4, "Kategorien organisieren", canOrganizeCategories, true, OrganizeCategoriesAsync);
			addContextMenuItem(items, 5, "Artikel sortieren", canSortArticles, true, null, renderSortContextMenuItems);
		}));
		builder.AddComponentReferenceCapture(2, value => categoryContextMenu = (DxContextMenu)value);
		builder.CloseComponent();
	}

	/// <summary>
	/// Every item uses sequence 0 inside its own region. The deconstructed loop variables are new
	/// on each pass, so each lambda sorts by its own field and direction.
	/// </summary>
	private void renderSortContextMenuItems(RenderTreeBuilder builder)
	{
		foreach ((string text, SortArticleType type, bool asc) in sortOptions)
		{
			addContextMenuItem(builder, 0, text, null, false, () => SortSelectedCategoryArticlesAsync(type, asc));
		}
	}

	private void renderArticleContextMenu(RenderTreeBuilder builder)
	{
		builder.OpenComponent<DxContextMenu>(0);
		builder.AddAttribute(1, "Items", (RenderFragment)(items =>
		{
			addContextMenuItem(items, 0, "Bearbeiten", canEditArticle, false, EditSelectedArticleAsync);
			addContextMenuItem(items, 1, "Löschen", canDeleteArticles, false, DeleteSelectedArticlesAsync);
			addContextMenuItem(items, 2, "Aktiv/Inaktiv setzen", canToggleArticleActive, true, ToggleSelectedArticlesActiveAsync);
			addContextMenuItem(items, 3, "Duplizieren", canDuplicateArticle, false, DuplicateSelectedArticleAsync);
		}));
		builder.AddComponentReferenceCapture(2, value => articleContextMenu = (DxContextMenu)value);
		builder.CloseComponent();
	}

	/// <summary>
	/// Turns off auto-hiding and collapsing items to icons, and passes minRootItemCount as the
	/// toolbar's minimum number of root items.
	/// </summary>
	private static void addToolbar(RenderTreeBuilder builder, int minRootItemCount, RenderFragment childContent)
	{
		builder.OpenElement(0, "div");
		builder.AddAttribute(1, "class", "zp-shop-categories-articles-toolbar");
		builder.OpenComponent<DxToolbar>(2);
		builder.AddComponentParameter(3, "ItemRenderStyleMode", ToolbarRenderStyleMode.Plain);
		builder.AddComponentParameter(4, "AdaptivityAutoHideRootItems", false);
		builder.AddComponentParameter(5, "AdaptivityMinRootItemCount", minRootItemCount);
		builder.AddComponentParameter(6, "AdaptivityAutoCollapseItemsToIcons", false);
		builder.AddAttribute(7, "ChildContent", childContent);
		builder.CloseComponent();
		builder.CloseElement();
	}

	private void renderCategoryToolbar(RenderTreeBuilder builder)
	{
		addToolbar(builder, 1, toolbar =>
		{
			addToolbarItem(toolbar, 0, "Kategorien", null, null, false, null, items =>
			{
				addToolbarItem(items, 0, "Neue Kategorie", "bi bi-folder-plus", !isBusy, false, NewRootCategoryAsync);
				addToolbarItem(items, 1, "Neue Unterkategorie", "bi bi-folder-plus", canNewSubCategory, false, NewChildCategoryAsync);
				addToolbarItem(items, 2, "Bearbeiten", "bi bi-pencil", canEditCategory, false, EditSelectedCategoryAsync);
				addToolbarItem(items, 3, "Löschen", null, canDeleteCategory, false, DeleteSelectedCategoryAsync);
				addToolbarItem(items, 4, "Aktiv/inaktiv setzen", null, canToggleCategoryActive, true, ToggleSelectedCategoryActiveAsync);
				addToolbarItem(items, 5, "Kategorien organisieren", "bi bi-arrows-move", canOrganizeCategories, true, OrganizeCategoriesAsync);
				addToolbarItem(items, 6, "Artikel sortieren", null, canSortArticles, true, null, renderSortToolbarItems);
			});
		});
	}

	private void renderSortToolbarItems(RenderTreeBuilder builder)
	{
		foreach ((string text, SortArticleType type, bool asc) in sortOptions)
		{
			addToolbarItem(builder, 0, text, null, null, false, () => SortSelectedCategoryArticlesAsync(type, asc));
		}
	}

	/// <summary>
	/// The selection summary is a disabled item, present only when more than one article is
	/// selected.
	/// </summary>
	private void renderArticleToolbar(RenderTreeBuilder builder)
	{
		addToolbar(builder, 2, toolbar =>
		{
			addToolbarItem(toolbar, 0, "Artikel", null, null, false, null, items =>
			{
				addToolbarItem(items, 0, "Neuer Artikel", "bi bi-tag", canNewArticle, false, NewArticleAsync);
				addToolbarItem(items, 1, "Bearbeiten", "bi bi-pencil", canEditArticle, false, EditSelectedArticleAsync);
				addToolbarItem(items, 2, "Löschen", null, canDeleteArticles, false, DeleteSelectedArticlesAsync);
				addToolbarItem(items, 3, "Aktiv/Inaktiv setzen", null, canToggleArticleActive, true, ToggleSelectedArticlesActiveAsync);
				addToolbarItem(items, 4, "Duplizieren", null, canDuplicateArticle, false, DuplicateSelectedArticleAsync);
			});

			if (!string.IsNullOrWhiteSpace(articleSelectionSummary))
			{
				addToolbarItem(toolbar, 1, articleSelectionSummary, null, false, true, null);
			}

			addToolbarItem(toolbar, 2, "Aktionen", null, null, false, null, items =>
			{
				addToolbarItem(items, 0, "Artikel importieren", "bi bi-download", canImportArticles, false, ImportArticlesAsync);
				addToolbarItem(items, 1, "Alles exportieren", "bi bi-box-arrow-up", null, false, ExportFullAsync);
			});
		});
	}

	/// <summary>
	/// Binds the flat categories list and lets the tree build the hierarchy from Key and ParentKey.
	/// Nodes expand only by button click, and renderCategoryNode draws their text.
	/// </summary>
	private void renderCategoryTree(RenderTreeBuilder builder)
	{
		builder.OpenElement(0, "div");
		builder.AddAttribute(1, "class", "zp-shop-categories-articles-tree-host zp-scrollbar");
		builder.OpenComponent<ZetaDxTreeView>(2);
		builder.AddComponentParameter(3, "Data", categories);
		builder.AddComponentParameter(4, "CssClass", "zp-shop-categories-articles-tree");
		builder.AddComponentParameter(5, "ExpandButtonIconCssClass", "bi bi-chevron-right");
		builder.AddComponentParameter(6, "CollapseButtonIconCssClass", "bi bi-chevron-down");
		builder.AddComponentParameter(7, "NodeExpandCollapseAction", TreeViewNodeExpandCollapseAction.ButtonClick);
		builder.AddComponentParameter(8, "AllowSelectNodes", true);
		builder.AddComponentParameter(9, "SelectionChanged", EventCallback.Factory.Create<TreeViewNodeEventArgs>(this, OnCategorySelectionChanged));
		builder.AddAttribute(10, "DataMappings", (RenderFragment)(mappings =>
		{
			mappings.OpenComponent<DxTreeViewDataMapping>(0);
			mappings.AddComponentParameter(1, "Text", "Name");
			mappings.AddComponentParameter(2, "Key", "Key");
			mappings.AddComponentParameter(3, "ParentKey", "ParentKey");
			mappings.CloseComponent();
		}));
		builder.AddAttribute(11, "NodeTextTemplate", (RenderFragment<ITreeViewNodeInfo>)(nodeContext => node => renderCategoryNode(node, (ShopCategoryTreeRow)nodeContext.DataItem)));
		builder.AddComponentReferenceCapture(12, value => categoryTree = (ZetaDxTreeView)value);
		builder.CloseComponent();
		builder.CloseElement();
	}

	/// <summary>
	/// A right-click on the node text opens the category menu and suppresses the browser's menu.
	/// Outside the selection modes, every node but the filter node also gets a menu icon that opens
	/// the same menu on left click.
	/// </summary>
	private void renderCategoryNode(RenderTreeBuilder builder, ShopCategoryTreeRow row)
	{
		builder.OpenElement(0, "span");
		builder.AddAttribute(1, "class", "zp-treeview-item-text zp-shop-categories-articles-tree-item " + row.RowCssClass);
		builder.AddAttribute(2, "oncontextmenu", EventCallback.Factory.Create<MouseEventArgs>(this, e => OnCategoryContextMenu(e, row)));
		builder.AddEventPreventDefaultAttribute(3, "oncontextmenu", true);
		builder.OpenElement(4, "span");
		builder.AddAttribute(5, "class", row.IconCssClass);
		builder.AddAttribute(6, "aria-hidden", "true");
		builder.CloseElement();
		builder.OpenElement(7, "span");
		builder.AddContent(8, row.Name);
		builder.CloseElement();
		builder.CloseElement();

		if (!row.IsFilterNode && !isSelectionMode)
		{
			builder.OpenElement(9, "span");
			builder.AddAttribute(10, "class", "zp-treeview-item-menu");
			builder.OpenElement(11, "span");
			builder.AddAttribute(12, "class", "bi bi-list");
			builder.AddAttribute(13, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, e => OnCategoryContextMenu(e, row)));
			builder.OpenElement(14, "a");
			builder.AddAttribute(15, "href", row.CategoryId);
			builder.CloseElement();
			builder.CloseElement();
			builder.CloseElement();
		}
	}

	/// <summary>
	/// Column sorting is off, so the grid shows the stored order that drag and the sort commands
	/// maintain. Rows can be dropped only within this grid, and the browser's context menu is
	/// suppressed over the whole grid.
	/// </summary>
	private void renderArticleGrid(RenderTreeBuilder builder)
	{
		builder.OpenElement(0, "div");
		builder.AddAttribute(1, "class", "zp-shop-categories-articles-grid-host");
		builder.OpenComponent<DxGrid>(2);
		builder.AddComponentParameter(3, "CssClass", articleGridCssClass);
		builder.AddComponentParameter(4, "VirtualScrollingEnabled", true);
		builder.AddComponentParameter(5, "Data", articles);
		builder.AddComponentParameter(6, "AllowSort", false);
		builder.AddComponentParameter(7, "AllowDragRows", canDragArticles);
		builder.AddComponentParameter(8, "AllowedDropTarget", GridAllowedDropTarget.Internal);
		builder.AddComponentParameter(9, "ItemsDropped", EventCallback.Factory.Create<GridItemsDroppedEventArgs>(this, OnArticleGridItemsDropped));
		builder.AddComponentParameter(10, "FocusedRowEnabled", true);
		builder.AddComponentParameter(11, "FocusedRowChanged", EventCallback.Factory.Create<GridFocusedRowChangedEventArgs>(this, OnArticleFocusedRowChanged));
		builder.AddComponentParameter(12, "RowDoubleClick", EventCallback.Factory.Create<GridRowClickEventArgs>(this, OnArticleRowDoubleClick));
		builder.AddComponentParameter(13, "CustomizeElement", (Action<GridCustomizeElementEventArgs>)OnArticleGridCustomizeElement);
		builder.AddEventPreventDefaultAttribute(14, "oncontextmenu", true);
		builder.AddComponentParameter(15, "AllowSelectRowByClick", true);
		builder.AddComponentParameter(16, "SelectionMode", articleSelectionMode);
		builder.AddComponentParameter(17, "ShowSearchBox", true);
		builder.AddComponentParameter(18, "SearchBoxNullText", "Artikel suchen");
		builder.AddComponentParameter(19, "KeyFieldName", "ArticleId");
		builder.AddComponentParameter(20, "SearchTextParseMode", GridSearchTextParseMode.ExactMatch);
		builder.AddComponentParameter(21, "ColumnResizeMode", GridColumnResizeMode.NextColumn);
		builder.AddComponentParameter(22, "HighlightRowOnHover", true);
		builder.AddComponentParameter(23, "TextWrapEnabled", false);
		builder.AddComponentParameter(24, "SelectedDataItems", SelectedArticleItems);
		// Writes back through the SelectedArticleItems setter, so selectedArticle follows the
		// grid's selection.
		builder.AddComponentParameter(25, "SelectedDataItemsChanged", EventCallback.Factory.Create<IReadOnlyList<object>>(this, value => SelectedArticleItems = value));
		builder.AddAttribute(26, "Columns", (RenderFragment)renderArticleColumns);
		builder.AddAttribute(27, "EmptyDataAreaTemplate", (RenderFragment<GridEmptyDataAreaTemplateContext>)(emptyContext => empty =>
		{
			empty.OpenElement(0, "span");
			empty.AddContent(1, DxGridHelper.GetEmptyDataAreaMessage<ShopArticleListRow>(emptyContext.Grid));
			empty.CloseElement();
		}));
		builder.AddComponentReferenceCapture(28, value => articleGrid = (DxGrid)value);
		builder.CloseComponent();
		builder.CloseElement();
	}

	/// <summary>
	/// Adapts a row renderer to the grid's cell template by casting each cell's data item to an
	/// article row.
	/// </summary>
	private static RenderFragment<GridDataColumnCellDisplayTemplateContext> articleCellTemplate(Action<RenderTreeBuilder, ShopArticleListRow> render)
		=> cellContext => cell => render(cell, (ShopArticleListRow)cellContext.DataItem);

	/// <summary>
	/// The checkbox selection column exists only outside the selection modes. The last column is
	/// hidden and carries FilterSearchString.
	/// </summary>
	private void renderArticleColumns(RenderTreeBuilder builder)
	{
		if (!isSelectionMode)
		{
			builder.OpenComponent<DxGridSelectionColumn>(0);
			builder.AddComponentParameter(1, "Width", "42");
			builder.AddComponentParameter(2, "MinWidth", 42);
			builder.AddComponentParameter(3, "AllowReorder", false);
			builder.AddComponentParameter(4, "AllowSelectAll", true);
			builder.CloseComponent();
		}

		builder.OpenComponent<DxGridDataColumn>(5);
		builder.AddComponentParameter(6, "Caption", "Bild");
		builder.AddComponentParameter(7, "Width", "92");
		builder.AddComponentParameter(8, "MinWidth", 92);
		builder.AddComponentParameter(9, "AllowSort", false);
		builder.AddComponentParameter(10, "AllowReorder", false);
		builder.AddAttribute(11, "CellDisplayTemplate", articleCellTemplate(renderPreviewCell));
		builder.CloseComponent();

		addArticleDataColumn(builder, 12, "Name", "Name", null, 220, renderNameCell);
		addArticleDataColumn(builder, 13, "Number", "Nr.", "140", 140, (cell, row) => renderValueCell(cell, row, row.Number));
		addArticleDataColumn(builder, 14, "Price", "Preis", "140", 140, (cell, row) => renderValueCell(cell, row, row.Price));
		addArticleDataColumn(builder, 15, "IsActive", "Aktiv", "72", 72, (cell, row) => renderValueCell(cell, row, row.IsActive));

		builder.OpenComponent<DxGridDataColumn>(16);
		builder.AddComponentParameter(17, "FieldName", "FilterSearchString");
		builder.AddComponentParameter(18, "Visible", false);
		builder.AddComponentParameter(19, "AllowGroup", false);
		builder.CloseComponent();
	}

	private static void addArticleDataColumn(RenderTreeBuilder builder, int sequence, string fieldName, string caption, string? width, int minWidth, Action<RenderTreeBuilder, ShopArticleListRow> render)
	{
		builder.OpenRegion(sequence);
		builder.OpenComponent<DxGridDataColumn>(0);
		builder.AddComponentParameter(1, "FieldName", fieldName);
		builder.AddComponentParameter(2, "Caption", caption);

		if (width != null)
		{
			builder.AddComponentParameter(3, "Width", width);
		}

		builder.AddComponentParameter(4, "MinWidth", minWidth);
		builder.AddComponentParameter(5, "AllowGroup", false);
		builder.AddAttribute(6, "CellDisplayTemplate", articleCellTemplate(render));
		builder.CloseComponent();
		builder.CloseRegion();
	}

	/// <summary>
	/// Uses two sequence numbers, sequence and sequence + 1, which is why each caller's next number
	/// skips one.
	/// </summary>
	private void addArticleContextMenuHandler(RenderTreeBuilder builder, int sequence, ShopArticleListRow row)
	{
		builder.AddAttribute(sequence, "oncontextmenu", EventCallback.Factory.Create<MouseEventArgs>(this, e => OnArticleGridContextMenu(e, row)));
		builder.AddEventPreventDefaultAttribute(sequence + 1, "oncontextmenu", true);
	}

	/// <summary>
	/// Adds the image only when the row has a non-blank URL, with an empty alt and lazy,
	/// asynchronous loading.
	/// </summary>
	private void renderPreviewCell(RenderTreeBuilder builder, ShopArticleListRow row)
	{
		builder.OpenElement(0, "div");
		builder.AddAttribute(1, "class", "zp-shop-categories-articles-cell-context zp-shop-categories-articles-preview-cell");
		addArticleContextMenuHandler(builder, 2, row);
		builder.OpenElement(4, "div");
		builder.AddAttribute(5, "class", "zp-shop-categories-articles-preview");

		if (!string.IsNullOrWhiteSpace(row.ImageUrl))
		{
			builder.OpenElement(6, "img");
			builder.AddAttribute(7, "src", row.ImageUrl);
			builder.AddAttribute(8, "alt");
			builder.AddAttribute(9, "loading", "lazy");
			builder.AddAttribute(10, "decoding", "async");
			builder.CloseElement();
		}

		builder.CloseElement();
		builder.CloseElement();
	}

	/// <summary>
	/// Outside the selection modes, a menu icon next to the name opens the article menu on left
	/// click.
	/// </summary>
	private void renderNameCell(RenderTreeBuilder builder, ShopArticleListRow row)
	{
		builder.OpenElement(0, "div");
		builder.AddAttribute(1, "class", "zp-shop-categories-articles-name-cell");
		addArticleContextMenuHandler(builder, 2, row);
		builder.OpenElement(4, "span");
		builder.AddAttribute(5, "class", row.RowCssClass);
		builder.AddAttribute(6, "title", row.Name);
		builder.AddContent(7, row.Name);
		builder.CloseElement();

		if (!isSelectionMode)
		{
			builder.OpenElement(8, "span");
			builder.AddAttribute(9, "class", "bi bi-list zp-shop-categories-articles-context-button");
			builder.AddAttribute(10, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, e => OnArticleGridContextMenu(e, row)));
			builder.OpenElement(11, "a");
			builder.AddAttribute(12, "href", row.ArticleId);
			builder.CloseElement();
			builder.CloseElement();
		}

		builder.CloseElement();
	}

	/// <summary>
	/// Renders any value through AddContent with the row's CSS class, and attaches the same
	/// right-click handler as the other cells.
	/// </summary>
	private void renderValueCell(RenderTreeBuilder builder, ShopArticleListRow row, object? value)
	{
		builder.OpenElement(0, "div");
		builder.AddAttribute(1, "class", "zp-shop-categories-articles-cell-context " + row.RowCssClass);
		addArticleContextMenuHandler(builder, 2, row);
		builder.AddContent(4, value);
		builder.CloseElement();
	}

	/// <summary>
	/// Selection modes show OK, disabled until canConfirmSelection holds, plus a cancel button. The
	/// default mode shows only a close button, and cancel and close both go through CloseAsync.
	/// </summary>
	private void renderFooter(RenderTreeBuilder builder)
	{
		if (isSelectionMode)
		{
			builder.OpenElement(0, "div");
			builder.AddAttribute(1, "class", "d-flex w-100 justify-content-end gap-2");
			builder.OpenElement(2, "button");
			builder.AddAttribute(3, "type", "button");
			builder.AddAttribute(4, "class", "btn btn-primary");
			builder.AddAttribute(5, "disabled", !canConfirmSelection);
			builder.AddAttribute(6, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ConfirmSelectionAsync));
			builder.AddContent(7, "OK");
			builder.CloseElement();
			builder.OpenElement(8, "button");
			builder.AddAttribute(9, "type", "button");
			builder.AddAttribute(10, "class", "btn btn-secondary");
			builder.AddAttribute(11, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, CloseAsync));
			builder.AddContent(12, "Abbrechen");
			builder.CloseElement();
			builder.CloseElement();
			return;
		}

		builder.OpenElement(13, "button");
		builder.AddAttribute(14, "type", "button");
		builder.AddAttribute(15, "class", "btn btn-secondary");
		builder.AddAttribute(16, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, CloseAsync));
		builder.AddContent(17, "Schließen");
		builder.CloseElement();
	}
}
