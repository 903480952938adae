/*
 * Shows article styles in a modal with two grids, one for styles loaded from the internal scope
 * and one for those from the application, custom or global scopes, and lets the user create, copy,
 * edit and delete styles, open a style's folder and manage categories. fillRows rebuilds both row
 * lists from the project's style manager and restores each grid's selection, then leaves a pending
 * focus request that OnAfterRenderAsync applies. Grid events keep each tab's selected row and its
 * one-element selection list in step. Each saved change sets hasChanged, clears the style caches
 * and refills the rows, and closing returns an Ok result only when hasChanged is set. Refresh
 * requests from the static hub are subscribed once and unsubscribed on disposal.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Blazored.Modal;
using Blazored.Modal.Services;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.PageContent.UI.Articles.Styles.Categories;
using NorvoFen.Main.PageContent.UI.Articles.Styles.Edit;
using NorvoFen.Main.PageContent.Articles.Styles;
using EditStyle = NorvoFen.Main.PageContent.Articles.Styles.EditStyle;
using NorvoFen.Main.PageContent.UI.Articles.Styles.Storing;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Helper;
using NorvoFen.LicensingV17;
using NorvoFen.Main.UI.MessageBoxes;
using NorvoFen.RuntimeBusinessLogic.FolderStorages;
using NorvoFen.RuntimeBusinessLogic.Layouts.Scopes;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using ZetaShortPaths;
using Zeta.VoyagerLibrary.Core.Logging;

namespace NorvoFen.Main.PageContent.UI.Articles.Styles.Overview;

public sealed partial class ArticleStylesOverviewComponent : RalvenorComponentBase, IAsyncDisposable
{
	/// <summary>
	/// Cascaded modal instance that CloseAsync closes or cancels.
	/// </summary>
	[CascadingParameter]
	private BlazoredModalInstance BlazoredModal { get; set; }

	[Inject]
	private IModalService Modal { get; set; }

	/// <summary>
	/// Grid references used to move focus; they stay null until the grids have rendered, so every
	/// use checks for null.
	/// </summary>
	private DxGrid internalGrid;
	private DxGrid ownGrid;

	/// <summary>
	/// Both lists are replaced, not mutated, by each fillRows call, so their items are new objects
	/// after every refresh.
	/// </summary>
	private List<ArticleStylesOverviewItem> internalRows = new List<ArticleStylesOverviewItem>();
	private List<ArticleStylesOverviewItem> ownRows = new List<ArticleStylesOverviewItem>();
	/// <summary>
	/// Holds the exception from the last failed fill instead of letting it escape; doRefresh clears
	/// it before retrying.
	/// </summary>
	private Exception loadException;
	/// <summary>
	/// Set by CloseAsync; it stops a second close from OnPopupClosed or DisposeAsync and makes
	/// later hub refreshes do nothing.
	/// </summary>
	private bool didClose;
	/// <summary>
	/// OnParametersSet runs on every parameter update, so this flag limits the hub subscription and
	/// the first fill to a single run.
	/// </summary>
	private bool initialized;
	private bool isBusy;
	private bool hasChanged;
	/// <summary>
	/// 0 is the internal tab and 1 the own tab; fillRows casts this index to
	/// ArticleStylesOverviewTab, so the enum's values must match these indices.
	/// </summary>
	private int activeTabIndex = 0;
	/// <summary>
	/// Set by fillRows and consumed once by OnAfterRenderAsync, because grid focus can only be
	/// moved after the grids exist.
	/// </summary>
	private ArticleStylesOverviewTab? focusTabAfterRender;

	/// <summary>
	/// Bound to the grids' selection and holds either no row or exactly one.
	/// </summary>
	private IReadOnlyList<object> selectedInternalRows = Array.Empty<object>();
	private IReadOnlyList<object> selectedOwnRows = Array.Empty<object>();

	private ArticleStylesOverviewItem selectedInternalRow;
	private ArticleStylesOverviewItem selectedOwnRow;

	private bool isInternalTab => activeTabIndex == 0;
	private bool isOwnTab => activeTabIndex == 1;

	/// <summary>
	/// All can and show properties read the selection through this, so the toolbar follows
	/// whichever tab is visible.
	/// </summary>
	private ArticleStylesOverviewItem selectedRow => isInternalTab ? selectedInternalRow : selectedOwnRow;
	private WebArticleStyle selectedStyle => selectedRow?.Style;

	private bool isManufacturer => LicenseManager.Instance.IsManufacturerInstallation;

	private bool showNew => isOwnTab || isManufacturer;
	/// <summary>
	/// With no selection, edit, delete and folder stay shown but disabled; with a selection they
	/// hide only on the internal tab of a non-manufacturer installation.
	/// </summary>
	private bool showEdit => selectedStyle == null || isOwnTab || isManufacturer || canEditSelectedStyle;
	private bool showDelete => showEdit;
	private bool showFolder => showEdit;
	private bool showCategories => isInternalTab && isManufacturer;

	private bool canNew => showNew && !isBusy;
	private bool canEdit => canEditSelectedStyle && !isBusy;
	/// <summary>
	/// Copying needs only a selection, not edit rights.
	/// </summary>
	private bool canCopy => selectedStyle != null && !isBusy;
	private bool canDelete => canEditSelectedStyle && !isBusy;
	private bool canOpenFolder => canEditSelectedStyle && !isBusy;
	private bool canManageCategories => showCategories && !isBusy;

	/// <summary>
	/// The scope allowance check comes first; then internal styles need a manufacturer
	/// installation, and own styles fail only when they sit under a global folder on a
	/// non-manufacturer installation.
	/// </summary>
	private bool canEditSelectedStyle
	{
		get
		{
			if (selectedStyle == null || !ScopeAllowanceHelper.CanEditOrDeleteStyle(selectedStyle))
				return false;

			return isInternalTab ? isManufacturer : canEditLayout(selectedStyle);
		}
	}

	protected override void OnParametersSet()
	{
		base.OnParametersSet();

		if (initialized)
			return;

		initialized = true;
		// Subscribes before the first fill, and a failing fill is stored in loadException rather
		// than thrown.
		ArticleStylesOverviewRefreshHub.RefreshRequested += OnRefreshRequested;

		try
		{
			fillRows();
		}
		catch (Exception ex)
		{
			loadException = ex;
		}
	}

	protected override async Task OnAfterRenderAsync(bool firstRender)
	{
		await base.OnAfterRenderAsync(firstRender);

		if (!focusTabAfterRender.HasValue)
			return;

		var tab = focusTabAfterRender.Value;
		// Cleared before awaiting so later renders do not move the focus again.
		focusTabAfterRender = null;

		await focusSelectedRowAsync(tab);
	}

	private void fillRows(WebArticleStyle preferredStyle = null)
	{
		// Names are kept rather than row objects because the rebuilt lists hold new items that
		// would never equal the old references.
		var previousInternalName = selectedInternalRow?.Style.Name;
		var previousOwnName = selectedOwnRow?.Style.Name;

		// Null and deprecated styles are dropped first; a style whose scope is none of the four
		// listed appears in neither grid.
		var allStyles = AppHost.MainHost.Instance.Project.StyleManager.GetAllArticleStyles().Where(style => style != null && !style.IsDeprecated).ToArray();

		// Internal styles are additionally hidden when the license is insufficient to insert them.
		internalRows = allStyles.Where(style => style.LoadedFromScope == FolderScope.Internal).Where(ArticleStyleHelper.HasSufficientLicenseToInsertStyle)
			.Select(style => new ArticleStylesOverviewItem(style)).ToList();

		ownRows = allStyles.Where(style => style.LoadedFromScope is FolderScope.Application or FolderScope.Custom or FolderScope.Global)
			.Select(style => new ArticleStylesOverviewItem(style)).ToList();

		selectedInternalRow = selectRow(internalRows, preferredStyle, previousInternalName);
		selectedOwnRow = selectRow(ownRows, preferredStyle, previousOwnName);

		selectedInternalRows = selectedInternalRow != null ? new[] { selectedInternalRow } : Array.Empty<object>();
		selectedOwnRows = selectedOwnRow != null ? new[] { selectedOwnRow } : Array.Empty<object>();

		if (preferredStyle != null)
			activeTabIndex = preferredStyle.LoadedFromScope == FolderScope.Internal ? 0 : 1;

		// Focus is requested on every fill, so even a plain refresh refocuses the active tab's
		// selected row.
		focusTabAfterRender = (ArticleStylesOverviewTab)activeTabIndex;
	}

	/// <summary>
	/// Order of choice: preferred style by Name, then by UINameIntelligent, then the previously
	/// selected name, then the first row; an empty list yields null. After a delete the previous
	/// name is gone, so the first row is chosen.
	/// </summary>
	private static ArticleStylesOverviewItem selectRow(IReadOnlyList<ArticleStylesOverviewItem> rows, WebArticleStyle preferredStyle, string previousName)
	{
		if (preferredStyle != null)
		{
			var preferredRow = rows.FirstOrDefault(row => row.Style.Name.EqualsNoCase(preferredStyle.Name));
			preferredRow ??= rows.FirstOrDefault(row => row.Style.UINameIntelligent.EqualsNoCase(preferredStyle.UINameIntelligent));

			if (preferredRow != null)
				return preferredRow;
		}

		return rows.FirstOrDefault(row => row.Style.Name.EqualsNoCase(previousName)) ?? rows.FirstOrDefault();
	}

	/// <summary>
	/// Only updates the selection; the grid already has this row focused.
	/// </summary>
	private async Task OnInternalFocusedRowChanged(GridFocusedRowChangedEventArgs args)
	{
		if (!(args.DataItem is ArticleStylesOverviewItem row))
			return;

		selectInternalRow(row);
		await InvokeAsync(StateHasChanged);
	}

	/// <summary>
	/// A selection change also moves the grid focus so focused and selected rows agree; a non-row
	/// item leaves the selection as it was but still re-renders.
	/// </summary>
	private async Task OnInternalSelectedDataItemChanged(object dataItem)
	{
		if (dataItem is ArticleStylesOverviewItem row)
		{
			selectInternalRow(row);

			if (internalGrid != null)
				await internalGrid.SetFocusedDataItemAsync(row);
		}

		await InvokeAsync(StateHasChanged);
	}

	/// <summary>
	/// Only the first selected item counts; an empty selection clears this tab's row.
	/// </summary>
	private async Task OnInternalSelectedDataItemsChanged(IReadOnlyList<object> dataItems)
	{
		var row = dataItems.OfType<ArticleStylesOverviewItem>().FirstOrDefault();
		if (row == null)
		{
			clearInternalRow();
		}
		else
		{
			selectInternalRow(row);

			if (internalGrid != null)
				await internalGrid.SetFocusedDataItemAsync(row);
		}

		await InvokeAsync(StateHasChanged);
	}

	/// <summary>
	/// Own-tab counterparts of the internal handlers, with the same rules.
	/// </summary>
	private async Task OnOwnFocusedRowChanged(GridFocusedRowChangedEventArgs args)
	{
		if (!(args.DataItem is ArticleStylesOverviewItem row))
			return;

		selectOwnRow(row);
		await InvokeAsync(StateHasChanged);
	}

	private async Task OnOwnSelectedDataItemChanged(object dataItem)
	{
		if (dataItem is ArticleStylesOverviewItem row)
		{
			selectOwnRow(row);

			if (ownGrid != null)
				await ownGrid.SetFocusedDataItemAsync(row);
		}

		await InvokeAsync(StateHasChanged);
	}

	private async Task OnOwnSelectedDataItemsChanged(IReadOnlyList<object> dataItems)
	{
		var row = dataItems.OfType<ArticleStylesOverviewItem>().FirstOrDefault();
		if (row == null)
		{
			clearOwnRow();
		}
		else
		{
			selectOwnRow(row);

			if (ownGrid != null)
				await ownGrid.SetFocusedDataItemAsync(row);
		}

		await InvokeAsync(StateHasChanged);
	}

	/// <summary>
	/// Keeps the single row and the bound selection list in sync; the clear methods reset both
	/// together.
	/// </summary>
	private void selectInternalRow(ArticleStylesOverviewItem row)
	{
		selectedInternalRow = row;
		selectedInternalRows = new[] { row };
	}

	private void selectOwnRow(ArticleStylesOverviewItem row)
	{
		selectedOwnRow = row;
		selectedOwnRows = new[] { row };
	}

	private void clearInternalRow()
	{
		selectedInternalRow = null;
		selectedInternalRows = Array.Empty<object>();
	}

	private void clearOwnRow()
	{
		selectedOwnRow = null;
		selectedOwnRows = Array.Empty<object>();
	}

	private async Task OnRowDoubleClick(GridRowClickEventArgs args)
	{
		// Takes the focused item of the grid that raised the event, selects it on the active tab,
		// then edits; EditSelectedStyleAsync ignores styles the user may not edit.
		var row = args.Grid.GetFocusedDataItem() as ArticleStylesOverviewItem;
		if (row != null)
		{
			if (isInternalTab)
				selectInternalRow(row);
			else
				selectOwnRow(row);
		}

		await EditSelectedStyleAsync();
	}

	private async Task NewStyleAsync()
	{
		if (!showNew)
			return;

		// A new style needs a store location first; cancelling the location dialog aborts without
		// opening the editor.
		var storeLocation = await selectStoreLocationAsync(EditStyle.OpenFor.New);
		if (!storeLocation.HasValue)
			return;

		await runStyleDialogAsync(new WebArticleStyle(), EditStyle.OpenFor.New, storeLocation);
	}

	private async Task EditSelectedStyleAsync()
	{
		if (!canEdit || selectedStyle == null)
			return;

		// CheckReload runs before the editor opens, and again before cloning in
		// CopySelectedStyleAsync.
		selectedStyle.CheckReload();
		await runStyleDialogAsync(selectedStyle, EditStyle.OpenFor.Normal);
	}

	private async Task CopySelectedStyleAsync()
	{
		if (selectedStyle == null)
			return;

		selectedStyle.CheckReload();

		// A null clone aborts silently; the copy is adjusted before the store location is asked
		// for.
		var copyStyle = selectedStyle.Clone();
		if (copyStyle == null)
			return;

		copyStyle.AdjustValuesForCopied();

		var storeLocation = await selectStoreLocationAsync(EditStyle.OpenFor.Copy);
		if (!storeLocation.HasValue)
			return;

		await runStyleDialogAsync(copyStyle, EditStyle.OpenFor.Copy, storeLocation);
	}

	private async Task<FolderScope?> selectStoreLocationAsync(EditStyle.OpenFor openFor)
	{
		// Only New and Copy ask for a location; others get null. The dialog proposes the
		// application scope among the allowed store scopes, and a cancelled dialog yields null.
		if (openFor != EditStyle.OpenFor.New && openFor != EditStyle.OpenFor.Copy)
			return null;

		var result = await SelectStoreLocationComponentHelper.ShowSelectStoreLocationComponent(Modal, FolderScope.Application, ScopeAllowanceHelper.GetAllowedStoreScopes());
		return result?.Scope;
	}

	private async Task runStyleDialogAsync(WebArticleStyle style, EditStyle.OpenFor openFor, FolderScope? storeLocationOverride = null)
	{
		// Thrown before the try block, so it is not routed to NotifyAboutException.
		if (EditStyle.ArticleStyleStorer.NeedsStoreLocation(openFor) && !storeLocationOverride.HasValue)
			throw new InvalidOperationException("Der Speicherort muss vor dem Öffnen des Widget-Editors ausgewählt werden.");

		try
		{
			// Disables all toolbar actions through the can properties while the editor is open.
			isBusy = true;

			var result = await ArticleStyleEditComponentHelper.ShowArticleStyleEditComponent(Modal, style, openFor, storeLocationOverride);
			if (result?.SavedChanges == true)
			{
				hasChanged = true;
				ArticleStylesCacheHelper.ClearCaches();
				// Refills with the saved style as preferred so it is selected and its tab shown;
				// the original style is used when the result has none.
				fillRows(result.Style ?? style);
			}
		}
		catch (Exception ex)
		{
			// Errors are reported rather than rethrown, and isBusy is reset in finally.
			MainHost.Instance.NotifyAboutException(ex);
		}
		finally
		{
			isBusy = false;
		}

		await InvokeAsync(StateHasChanged);
	}

	private async Task DeleteSelectedStyleAsync()
	{
		if (!canDelete || selectedStyle == null)
			return;

		// A style still in use cannot be deleted; the user gets a warning and nothing changes.
		if (AppHost.MainHost.Instance.Project.StyleManager.IsArticleStyleUsed(selectedStyle.Name))
		{
			await MessageBoxComponentHelper.ShowMessageBox(Modal, Swal, new MessageBoxComponentInformation
			{
				Text = "Das ausgewählte Widget kann nicht gelöscht werden, da es aktuell verwendet wird.",
				Buttons = System.Windows.Forms.MessageBoxButtons.OK,
				Icon = System.Windows.Forms.MessageBoxIcon.Warning,
				DefaultButton = System.Windows.Forms.MessageBoxDefaultButton.Button1,
				Presentation = MessageBoxPresentation.SweetAlert,
				SweetAlertTarget = ".zp-article-styles-overview"
			});
			return;
		}

		// Confirmation defaults to the second button, Cancel, so only an explicit OK deletes.
		var result = await MessageBoxComponentHelper.ShowMessageBox(Modal, Swal, new MessageBoxComponentInformation
		{
			Text = "Möchten Sie das ausgewählte Widget wirklich löschen?",
			Buttons = System.Windows.Forms.MessageBoxButtons.OKCancel,
			Icon = System.Windows.Forms.MessageBoxIcon.Question,
			DefaultButton = System.Windows.Forms.MessageBoxDefaultButton.Button2,
			Presentation = MessageBoxPresentation.SweetAlert,
			SweetAlertTarget = ".zp-article-styles-overview"
		}.SetButtonText(System.Windows.Forms.DialogResult.OK, "Widget löschen").SetButtonText(System.Windows.Forms.DialogResult.Cancel, "Abbrechen"));

		if (result.Result != System.Windows.Forms.DialogResult.OK)
			return;

		try
		{
			isBusy = true;
			selectedStyle.Delete();
			hasChanged = true;
			ArticleStylesCacheHelper.ClearCaches();
			// Refilled without a preferred style, so selectRow falls back to the first row of each
			// list.
			fillRows();
		}
		catch (Exception ex)
		{
			MainHost.Instance.NotifyAboutException(ex);
		}
		finally
		{
			isBusy = false;
		}

		await InvokeAsync(StateHasChanged);
	}

	private async Task OpenSelectedFolderAsync()
	{
		if (!canOpenFolder || selectedStyle == null)
			return;

		// Opens the style's JSON folder through the shell; the method then completes
		// synchronously.
		AppHost.MainHost.Instance.ShellExecute(selectedStyle.LoadedFromJsonFolderPath);
		await Task.CompletedTask;
	}

	private async Task ManageCategoriesAsync()
	{
		if (!canManageCategories)
			return;

		var result = await ArticleStyleRootCategoriesComponentHelper.ShowArticleStyleRootCategoriesComponent(Modal);
		// The rows are refreshed only when the categories dialog reports saved changes.
		if (result?.SavedChanges == true)
		{
			hasChanged = true;
			ArticleStylesCacheHelper.ClearCaches();
			fillRows();
			await InvokeAsync(StateHasChanged);
		}
	}

	private async Task RefreshAsync()
	{
		doRefresh();
		await InvokeAsync(StateHasChanged);
	}

	/// <summary>
	/// InvokeAsync runs the refresh on the component's dispatcher whatever thread raises the event;
	/// the returned task is discarded.
	/// </summary>
	private void OnRefreshRequested()
	{
		if (didClose)
			return;

		_ = InvokeAsync(() =>
		{
			doRefresh();
			StateHasChanged();
		});
	}

	private void doRefresh()
	{
		try
		{
			// Cleared first so a successful refill removes an earlier load error.
			loadException = null;
			fillRows();
		}
		catch (Exception ex)
		{
			loadException = ex;
		}
	}

	private async Task focusSelectedRowAsync(ArticleStylesOverviewTab tab)
	{
		var grid = tab == ArticleStylesOverviewTab.Internal ? internalGrid : ownGrid;
		var row = tab == ArticleStylesOverviewTab.Internal ? selectedInternalRow : selectedOwnRow;

		// Does nothing before the grid has rendered or when the tab has no rows.
		if (grid == null || row == null)
			return;

		await grid.SetFocusedDataItemAsync(row);
	}

	private static bool canEditLayout(WebArticleStyle style)
	{
		// Styles under a global folder are editable only on a manufacturer installation; all
		// others pass.
		return !isGlobalLayout(style) || LicenseManager.Instance.IsManufacturerInstallation;
	}

	/// <summary>
	/// Case-insensitive prefix test of the style's folder path against four storage folders; a
	/// style without a path counts as not global.
	/// </summary>
	private static bool isGlobalLayout(WebArticleStyle style)
	{
		var localStorageManager = AppHost.MainHost.Instance.FolderStorageManager;
		var path = style.LoadedFromJsonFolderPath;

		if (path == null)
			return false;

		if (path.StartsWithNoCase(localStorageManager.ApplicationsFolder?.FullName) ||
			path.StartsWithNoCase(localStorageManager.GlobalLayoutsFolder?.FullName) ||
			path.StartsWithNoCase(localStorageManager.BoilerplateFolder?.FullName) ||
			path.StartsWithNoCase(localStorageManager.PackagingFolder?.FullName))
		{
			return true;
		}

		return false;
	}

	private async Task CloseAsync()
	{
		// Set before awaiting so OnPopupClosed and DisposeAsync do not close a second time.
		didClose = true;
		if (hasChanged)
			await BlazoredModal.CloseAsync(ModalResult.Ok(new ArticleStylesOverviewComponentResult { SavedChanges = true }));
		else
			await BlazoredModal.SafeCancelAsync();
	}

	/// <summary>
	/// Covers closing the popup by other means, which still reports hasChanged to the caller.
	/// </summary>
	private async Task OnPopupClosed()
	{
		if (!didClose)
			await CloseAsync();
	}

	public async ValueTask DisposeAsync()
	{
		// Unsubscribes first so the static hub no longer calls this component after disposal.
		ArticleStylesOverviewRefreshHub.RefreshRequested -= OnRefreshRequested;

		if (!didClose)
			await CloseAsync();
	}
}
