/*
 * Lists the file assets of one asset category in a grid with a toolbar and a row context menu, and
 * runs file actions on them: properties, delete, paste, import, move, usage, overwrite, copying
 * the path or object ID, and opening externally. The category id comes from the parent calling
 * FillWithCategoryFiles, from Model.WantFillFilesForCategoryId picked up after a render, or from
 * Model.SelectedCategoryId, and doFill loads that category's assets into GridData as compact view
 * models. Grid selection and the focused or right-clicked row feed updateUi, which sets the can*
 * flags that BuildRenderTree uses to enable items. Most actions end with doFill, updateUi and
 * StateHasChanged in that order. Long actions run through RunLocalProgressAsync, which either
 * hands off to the parent's progress or shows an inline spinner in place of the grid.
 */
using CurrieTechnologies.Razor.SweetAlert2;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using System.Windows.Forms;
using NorvoFen.Data.Caching;
using NorvoFen.Main.Assets.UI.Files.Edit;
using NorvoFen.Main.Assets.UI.Files.Main.Models;
using NorvoFen.Main.Assets.UI.Files.Other;
using NorvoFen.Main.Assets.UI.Files.Other.CategorySelect;
using NorvoFen.Main.Assets.UI.Files.Usage.CheckOrphaned;
using NorvoFen.Main.Assets.UI.Files.Usage.ShowUsage;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Clipboard;
using NorvoFen.Main.PageContent.UI.ColumnView;
using NorvoFen.Main.Project.UI.Deletion;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.Shell.UI.Main.BusinessLogic;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.UI.MessageBoxes;
using NorvoFen.Main.UI.Modals;
using NorvoFen.Main.UI.Shared;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.AccessControl;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Files;
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.Webbing.Recycler.Controllers;
using NorvoFen.RuntimeBusinessLogic.Webbing.Recycler.Controllers.Deserializing;
using NorvoFen.RuntimeBusinessLogic.Webbing.Recycler.Controllers.Serializing;
using ZetaShortPaths;
using MouseEventArgs = Microsoft.AspNetCore.Components.Web.MouseEventArgs;

namespace NorvoFen.Main.Assets.UI.Files.Main.Content
{
	/// <summary>
	/// The whole UI is built by hand in BuildRenderTree. The outer div's id, which is the class
	/// name, is used as the SweetAlert target by the delete dialogs.
	/// </summary>
	public sealed class FileAssetFilesComponent : RalvenorComponentBase
	{
		#region Injections

		/// <summary>
		/// Used only to pass the main form as the owner of the file import dialog.
		/// </summary>
		[Inject] private MainFormContext Context { get; set; } = null!;

		#endregion

		#region Parameters

		/// <summary>
		/// FillWithCategoryFiles writes SelectedCategoryId, and getSelectedCategoryId falls back to
		/// it. OnAfterRenderAsync consumes WantFillFilesForCategoryId once per request, and
		/// checkFill reads TreeDataSource.
		/// </summary>
		[Parameter] public required AssetManagementFilesComponentModel Model { get; set; }

		[Parameter] public EventCallback<FileAssetFilesSelectedFileChangedEventArgs> SelectedFileChanged { get; set; }

		[Parameter] public EventCallback<FileAssetFilesReloadCategoryEventArgs> ReloadCategory { get; set; }
		/// <summary>
		/// Raised by OnDelete and OnShowUsage so that the parent can navigate to the page or
		/// article that uses a file.
		/// </summary>
		[Parameter] public EventCallback<FileAssetFilesGotoEventArgs> NotifyNeedToGoto { get; set; }

		#endregion

		#region Member vars

		/// <summary>
		/// Captured only while the grid is rendered, not while the inline spinner replaces it, so
		/// OnContextMenu checks it for null.
		/// </summary>
		private DxGrid grid = null!;
		private DxContextMenu contextMenuFile = null!;

		/// <summary>
		/// Raw items reported by the grid. Null means the grid has not reported a selection yet. In
		/// that case GetCurrentSelection and GetSingleSelected fall back to focusedRowDataItem, and
		/// once the list is non-null the focused row no longer counts for them.
		/// </summary>
		private IReadOnlyList<object>? selectedItems = null;
		/// <summary>
		/// Set by FocusedRowChanged and by a right-click or menu-icon click on a row. Cleared
		/// whenever the selection becomes empty.
		/// </summary>
		private WebFileAssetCompactViewModel? focusedRowDataItem = null;
		/// <summary>
		/// Set only by FillWithCategoryFiles. Once it has a value, it overrides
		/// Model.SelectedCategoryId in getSelectedCategoryId.
		/// </summary>
		private int? _selectedCategoryId;
		/// <summary>
		/// Category id that doFill last loaded. checkFill compares against it to skip a redundant
		/// reload.
		/// </summary>
		private int? _previouslySelectedCategoryId;
		/// <summary>
		/// Makes the fill in OnParametersSetAsync happen only on the first parameter set, not on
		/// every re-render by the parent.
		/// </summary>
		private bool _didInitiallyFill = false;
		/// <summary>
		/// Created in OnInitialized with a callback that re-renders this component whenever the
		/// progress state changes.
		/// </summary>
		private ShellInlineProgressState inlineProgress = null!;

		/// <summary>
		/// Only the inline progress counts as busy. When work is handed to
		/// OuterRunLocalProgressAsync, this stays false and the actions stay enabled.
		/// </summary>
		private bool isBusy => inlineProgress?.IsRunning == true;

		/// <summary>
		/// All can* flags below are recomputed together by updateUi and read by BuildRenderTree for
		/// both the toolbar and the context menu. While isBusy is true they are all false.
		/// </summary>
		private bool canProperties = false;
		private bool canDelete = false;
		private bool canImportFiles = false;
		private bool canMoveToFolder = false;
		private bool canMore = false;
		private bool showPaste = false;
		private bool canShowUnusedFiles = false;
		private bool canShowUsage = false;
		private bool canOverwriteWithOtherFile = false;
		private bool canOverwriteWithOriginalFile = false;
		private bool canCopyFilePath = false;
		private bool canCopyObjectID = false;
		private bool canOpenExternally = false;

		#endregion

		#region Helpers

		/// <summary>
		/// Null while no category with an id above zero is selected. Otherwise it is a new list
		/// built by each doFill call.
		/// </summary>
		private List<WebFileAssetCompactViewModel>? GridData { get; set; }

		/// <summary>
		/// When set, RunLocalProgressAsync passes its text and action here. The inline spinner and
		/// its updateUi and re-render calls are then skipped.
		/// </summary>
		[Parameter]
		public Func<string, Func<Task>, Task>? OuterRunLocalProgressAsync { get; set; }

		/// <summary>
		/// Bound to the grid's SelectedDataItems and SelectedDataItemsChanged in BuildRenderTree,
		/// so every selection change in the grid goes through this setter.
		/// </summary>
		private IReadOnlyList<object>? SelectedItems
		{
			get => selectedItems;
			set
			{
				selectedItems = value;
				// Clearing the focused row matters because canDelete and canMoveToFolder also
				// accept a focused row. Without this, Delete and Move would stay enabled after the
				// user deselects everything.
				if (selectedItems is null || selectedItems.Count == 0)
				{
					focusedRowDataItem = null;   // <-- critical for clear/empty selection
				}

				updateUi();
				// The setter is synchronous, so the re-render is queued through InvokeAsync on the
				// renderer's context and not awaited.
				_ = InvokeAsync(StateHasChanged);
			}
		}

		/// <summary>
		/// Derives every action flag from the busy state, the selected category and the current
		/// selection. It has to run after anything that changes one of these, or the menus show
		/// stale enabled states.
		/// </summary>
		private void updateUi()
		{
			if (isBusy)
			{
				canProperties = false;
				canDelete = false;
				canImportFiles = false;
				canMoveToFolder = false;
				canMore = false;
				showPaste = false;
				canShowUnusedFiles = false;
				canShowUsage = false;
				canOverwriteWithOtherFile = false;
				canOverwriteWithOriginalFile = false;
				canCopyFilePath = false;
				canCopyObjectID = false;
				canOpenExternally = false;

				return;
			}

			int selectedCategoryId = getSelectedCategoryId();

			// hasMulti is true for one or more selected rows, so Delete and Move also work on a
			// single selected row.
			var selected = GetSelectedModels();
			int selectedCount = selected.Count;

			bool hasSingle = selectedCount == 1;
			bool hasMulti = selectedCount > 0;

			// Example: no selection reported yet and a focused row X gives single = X. Two
			// selected rows give null, so Properties and More are off while Delete and Move stay
			// on.
			var single = GetSingleSelected();

			// Eigenschaften: only single selection
			canProperties = single is not null;

			// Delete
			canDelete = hasMulti || focusedRowDataItem is not null;

			// Import: category must exist
			canImportFiles = selectedCategoryId > 0;
			// Needs neither a selection nor a category, so it is on whenever the component is not
			// busy.
			canShowUnusedFiles = true;

			// Move to category
			canMoveToFolder = hasMulti || focusedRowDataItem is not null;

			// "Mehr"
			canMore = single is not null;

			// Import and Paste both need a real category, meaning an id above zero.
			bool hasCategory = selectedCategoryId > 0;

			// Paste: category-scoped
			showPaste = hasCategory &&
						(System.Windows.Forms.Clipboard.ContainsFileDropList() || ProducerClipboard.IsFileAssetOnClipboard);

			canShowUsage = single is not null;
			canOverwriteWithOtherFile = single is not null;
			canOverwriteWithOriginalFile = single is not null;
			canCopyFilePath = single is not null;
			canCopyObjectID = single is not null;

			// Unlike the other single-file actions, opening externally also requires a positive
			// Id.
			canOpenExternally = single is not null && single.Id > 0;
		}


		#endregion

		#region Init

		protected override void OnInitialized()
		{
			base.OnInitialized();

			// Without this callback, a change in progress visibility would not re-render, and the
			// spinner would not switch with the grid.
			inlineProgress = new ShellInlineProgressState(() => InvokeAsync(StateHasChanged));
		}

		#endregion

		#region Category selection

		/// <summary>
		/// Called by parent (projekt-baum) when selection changes.
		/// This must work even if component is NOT rendered, and must not produce "unexpected parameter" warnings.
		/// </summary>
		public void FillWithCategoryFiles(int categoryId)
		{
			// Once stored here, this id takes precedence over Model.SelectedCategoryId from now
			// on. Mirroring it into Model keeps the model in step for later reads.
			_selectedCategoryId = categoryId;

			if (Model is not null)
			{
				Model.SelectedCategoryId = categoryId;
			}

			// doFill reads getSelectedCategoryId, which now returns categoryId. For example,
			// categoryId 0 sets GridData to null, and updateUi then turns Import and Paste off.
			doFill();
			updateUi();
		}

		/// <summary>
		/// Called when component parameters are set/updated by Blazor (includes StateChanged()).
		/// We can safely fill data here even before first OnAfterRenderAsync.
		/// </summary>
		protected override async Task OnParametersSetAsync()
		{
			await base.OnParametersSetAsync();

			// Fill the grid only once initially
			if (_didInitiallyFill)
			{
				return;
			}
			// The flag is set before filling. From then on, data changes only through
			// FillWithCategoryFiles, pending requests in OnAfterRenderAsync, or the actions' own
			// doFill calls.
			_didInitiallyFill = true;
			checkFill();
			updateUi();
		}

		/// <summary>
		/// On the first call _previouslySelectedCategoryId is null, so the comparison is false and
		/// the grid always fills. Later calls skip only when a tree data source exists and the
		/// category is unchanged.
		/// </summary>
		private void checkFill()
		{
			// Only refill if there is no tree data source or the category changed
			if (Model?.TreeDataSource is not null &&
				getSelectedCategoryId() == _previouslySelectedCategoryId)
			{
				return;
			}

			doFill();
		}

		private void doFill()
		{
			// A category id of zero or below, including the 0 returned when nothing is set, clears
			// the grid instead of querying the asset manager.
			if (getSelectedCategoryId() <= 0)
			{
				GridData = null;
				return;
			}

			// Reads the category's assets fresh from the project's asset manager each time and
			// maps each one to its compact view model with Transform.
			List<WebFileAsset> fileAssets = MainHost.Instance.Project.AssetManager.GetFileAssetsByCategory(getSelectedCategoryId());

			GridData = [.. fileAssets.Select(m => m.Transform())];
			// Recorded after a successful load so that checkFill can tell whether the category has
			// changed.
			_previouslySelectedCategoryId = getSelectedCategoryId();
		}

		/// <summary>
		/// Precedence is the explicit field first, then Model.SelectedCategoryId, then 0. Examples:
		/// field 3 gives 3 whatever Model holds; field unset and Model holding 7 gives 7; no Model
		/// gives 0.
		/// </summary>
		private int getSelectedCategoryId()
		{
			if (!_selectedCategoryId.HasValue)
			{
				return Model?.SelectedCategoryId ?? default;
			}
			return _selectedCategoryId.GetValueOrDefault();
		}

		protected override async Task OnAfterRenderAsync(bool firstRender)
		{
			await base.OnAfterRenderAsync(firstRender);

			// A fill requested through the model is handled once per request. The id is copied and
			// the request cleared before queueing, so the next render does not fill again.
			if (Model?.WantFillFilesForCategoryId is { } catId)
			{
				int w = catId;
				Model.WantFillFilesForCategoryId = null;
				// Queued and not awaited, so the fill runs after this render pass. The explicit
				// StateHasChanged then renders the new GridData.
				_ = InvokeAsync(() =>
				{
					FillWithCategoryFiles(w);
					StateHasChanged();
				});
			}
		}

		#endregion

		#region AssetFiles

		private void FocusedRowChanged(GridFocusedRowChangedEventArgs e)
		{
			// Items of any other type are stored as null, which updateUi treats as no focused row.
			focusedRowDataItem = e.DataItem as WebFileAssetCompactViewModel;
			updateUi();
			_ = InvokeAsync(StateHasChanged);
		}

		/// <summary>
		/// Runs on a right-click of the name cell or a click on the list icon. It makes the clicked
		/// row the focused and selected row before the menu opens.
		/// </summary>
		private async Task OnContextMenu(MouseEventArgs e, WebFileAssetCompactViewModel model)
		{
			if (grid is not null)
			{
				await grid.SetFocusedDataItemAsync(model);
				grid.SelectDataItems([model], true);
			}

			// Set directly so the flags reflect this row even before the grid reports the changed
			// selection. updateUi runs before ShowAsync so the menu opens with the right enabled
			// items.
			focusedRowDataItem = model;
			updateUi();

			if (contextMenuFile is not null)
			{
				await contextMenuFile.ShowAsync(e);
			}
		}

		#endregion

		#region interaction

		/// <summary>
		/// Keeps only compact view models from the grid's raw items. A null selection gives an
		/// empty list, not null.
		/// </summary>
		private IReadOnlyList<WebFileAssetCompactViewModel> GetSelectedModels()
		{
			IReadOnlyList<WebFileAssetCompactViewModel>? list = selectedItems?.OfType<WebFileAssetCompactViewModel>().ToList();
			return list ?? Array.Empty<WebFileAssetCompactViewModel>();

		}
		/// <summary>
		/// Used by the multi-file actions Delete and Move. With no reported selection, the focused
		/// row alone counts; with a reported but empty selection, the result is empty even if a row
		/// is focused.
		/// </summary>
		private IReadOnlyList<WebFileAssetCompactViewModel> GetCurrentSelection()
		{
			if (selectedItems is null)
			{
				return focusedRowDataItem is not null
					? [focusedRowDataItem]
					: Array.Empty<WebFileAssetCompactViewModel>();
			}

			var multi = GetSelectedModels();
			return multi.Count > 0 ? multi : Array.Empty<WebFileAssetCompactViewModel>();
		}

		/// <summary>
		/// Used by the single-file actions. Returns the one selected model, or null when zero or
		/// several rows are selected. It uses the focused row only while the grid has reported no
		/// selection.
		/// </summary>
		private WebFileAssetCompactViewModel? GetSingleSelected()
		{
			if (selectedItems is not null)
			{
				var modles = GetSelectedModels();
				return modles.Count == 1 ? modles[0] : null;
			}

			return focusedRowDataItem;
		}

		private async Task OnProperties()
		{
			var selected = GetSingleSelected();
			if (selected is null)
				return;

			var project = MainHost.Instance.Project;

			// The asset is reloaded by id with DataCacheUsage.Dynamic. If it no longer exists, the
			// action silently does nothing.
			var asset = project.AssetManager.GetFileAssetByID(selected.Id, DataCacheUsage.Dynamic);
			if (asset is null)
				return;

			// The edit-permission scope covers the dialog and the reload and is disposed when they
			// finish.
			using (MainHost.Instance.Project.AccessControlCentral.Check(AccessOperation.Edit, asset))
			{
				EditFilePropertiesComponentResult? resultModel = await EditFilePropertiesComponentHelper.ShowEditFilePropertiesComponentIntelli(Modal, selected.Id);
				// A null result means the dialog produced no result, and the grid is left as it
				// is.
				if (resultModel is null)
				{
					return;
				}
				// FillWithCategoryFiles reloads the current category and already calls updateUi
				// internally.
				FillWithCategoryFiles(getSelectedCategoryId());
				updateUi();
			}
		}

		/// <summary>
		/// Steps in order: resolve the selection to assets, refuse if any is protected, ask for
		/// confirmation, show the used-element dialog, then either navigate to a usage or delete
		/// everything under progress.
		/// </summary>
		private async Task OnDelete()
		{
			var selection = GetCurrentSelection();
			if (selection.Count == 0)
			{
				return;
			}

			WebProject project = MainHost.Instance.Project;
			// Ids whose asset can no longer be found are dropped. If none remain, nothing is
			// shown.
			List<WebFileAsset> assets = [ .. selection
				.Select(s => project.AssetManager.GetFileAssetByID(s.Id, DataCacheUsage.Dynamic))
				.Where(a => a is not null)];
			if (assets.Count == 0)
			{
				return;
			}

			// 1) Protection check (not deletable)
			if (assets.Any(a => a.IsNotDeletable))
			{
				_ = await ModalRefCountGuard.GuardCallAsync(async () =>
					await Swal.FireAsync(new SweetAlertOptions
					{
						Title = assets.Count == 1 ? "Die Datei ist geschützt und kann nicht gelöscht werden." :
							"Mindestens eine ausgewählte Datei ist geschützt und kann nicht gelöscht werden.",
						Icon = SweetAlertIcon.Warning,
						CancelButtonText = "OK",
						ShowConfirmButton = false,
						ShowCancelButton = true,
						FocusCancel = true,
						Target = $"#{nameof(FileAssetFilesComponent)}",
					})
				);
				return;
			}

			// 2) Confirm deletion
			var r = await MessageBoxComponentHelper.ShowMessageBox(Modal, Swal, new MessageBoxComponentInformation
			{
				Text = assets.Count == 1
					? "Möchten Sie die Datei wirklich endgültig löschen?"
					: $"Möchten Sie die {assets.Count} Dateien wirklich endgültig löschen?",

				Buttons = MessageBoxButtons.OKCancel,
				Icon = MessageBoxIcon.Question,
				DefaultButton = MessageBoxDefaultButton.Button2,
				Presentation = MessageBoxPresentation.SweetAlert,
				SweetAlertTarget = $"#{nameof(FileAssetFilesComponent)}"
			}
			.SetButtonText(DialogResult.OK, assets.Count == 1 ? "Datei löschen" : "Dateien löschen")
			.SetButtonText(DialogResult.Cancel, "Abbrechen"));

			if (r.Result != DialogResult.OK)
			{
				return;
			}

			// The dialog receives the assets and this component's RunLocalProgressAsync, so any
			// progress it shows uses the same spinner or outer progress. A null result aborts the
			// delete.
			var deleteDialogResult = await DeleteUsedElementComponentHelper.ShowDeleteUsedElementComponentIntelli(Modal, Swal, null, null, null, null, assets, null, null, null, null, RunLocalProgressAsync);
			if (deleteDialogResult is null)
			{
				return;
			}

			// Choosing to go to a usage only notifies the parent with the page and article.
			// Nothing is deleted in this branch.
			if (deleteDialogResult.WantGoto)
			{
				await NotifyNeedToGoto.InvokeAsync(new FileAssetFilesGotoEventArgs()
				{
					PageID = deleteDialogResult.PageID,
					ArticleID = deleteDialogResult.ArticleID,
					GotoType = AreaNodeType.Article
				});
			}
			else
			{
				// Each asset is deleted inside its own delete-permission scope, and the recycler
				// notifier is told before the delete. The reload runs inside the progress, so the
				// grid shows the new list when the spinner closes.
				await RunLocalProgressAsync("Lösche Dateien…", () =>
				{
					foreach (var a in assets)
					{
						using (MainHost.Instance.Project.AccessControlCentral.Check(AccessOperation.Delete, a))
						{
							var notifier = new RecyclerItemDeletionNotifier(project);
							notifier.NotifyAboutToDelete(a, true);
							a.Delete();
						}
					}

					doFill();
					updateUi();
					return InvokeAsync(StateHasChanged);
				});
			}

		}

		private async Task OnPaste()
		{
			WebProject project = MainHost.Instance.Project;
			// The null-forgiving operator only silences the compiler. The check below still
			// returns when the category id does not resolve to a category.
			WebAssetCategory selectedCategory = project.AssetManager.GetAssetCategoryByID(getSelectedCategoryId())!;
			if (selectedCategory is null)
			{
				return;
			}

			// Files from the operating-system clipboard take priority over a file asset on the
			// application clipboard. Empty paths in the drop list are skipped, and each remaining
			// file is imported on its own into the selected category.
			if (System.Windows.Forms.Clipboard.ContainsFileDropList())
			{
				System.Collections.Specialized.StringCollection files = System.Windows.Forms.Clipboard.GetFileDropList();
				if (files.Count > 0)
				{
					await RunLocalProgressAsync("Importieren…", () =>
					{
						foreach (string path in files)
						{
							if (!string.IsNullOrEmpty(path))
							{
								AssetManagementFilesComponentUiHelper.ImportOneFile(new FileInfo(path), selectedCategory);
							}
						}

						doFill();
						updateUi();
						return InvokeAsync(StateHasChanged);
					});
				}
			}
			else if (ProducerClipboard.IsFileAssetOnClipboard)
			{
				// A cut or copied file asset is restored from its recycler folder into the
				// selected category. The Windows clipboard is cleared afterwards, and the recycler
				// entry is deleted only after the import it feeds has run.
				await RunLocalProgressAsync("Verarbeite…", () =>
				{
					var assets = ProducerClipboard.GetFileAssetsFromClipboard();
					var controllerSerializer = new RecyclerItemDeserializationController(project);

					var controllerRecycler = new RecyclerController(project);
					var recyclerItem = controllerRecycler.GetDeletedItem(new DirectoryInfo(assets?.RecyclerFolderPath ?? string.Empty));

					controllerSerializer.ImportFileAsset(recyclerItem, selectedCategory);
					System.Windows.Forms.Clipboard.Clear();

					controllerRecycler.DeleteDeletedItem(recyclerItem);

					doFill();
					updateUi();
					return InvokeAsync(StateHasChanged);
				});
			}
		}

		private async Task OnImportFiles()
		{
			WebProject project = MainHost.Instance.Project;
			WebAssetCategory selectedCategory = project.AssetManager.GetAssetCategoryByID(getSelectedCategoryId())!;
			if (selectedCategory is null)
			{
				return;
			}

			// The dialog is queued on the idle queue, not awaited, so this method returns at once.
			// The refresh is queued as a separate idle item, and only when the dialog ends with
			// OK.
			MainHost.Instance.IdleQueueProcessor.AddAsync("Dateien importieren.", async () =>
			{
				DialogResult dialog = await AssetManagementFilesComponentUiHelper.ShowFileImportDialogIntelligent(selectedCategory, Context.MainForm!, RunLocalProgressAsync);
				if (dialog == DialogResult.OK)
				{
					MainHost.Instance.IdleQueueProcessor.AddAsync("Refresh nach Dateien importieren.", async () =>
					{
						doFill();
						updateUi();
						await InvokeAsync(StateHasChanged);
					});
				}
			});
			await Task.CompletedTask;
		}

		private async Task OnMoveToFolder()
		{
			var selection = GetCurrentSelection();
			if (selection.Count == 0)
			{
				return;
			}

			WebProject project = MainHost.Instance.Project;

			List<WebFileAsset> assets = [.. selection
				.Select(s => project.AssetManager.GetFileAssetByID(s.Id, DataCacheUsage.Dynamic))
				.Where(a => a is not null)];
			if (assets.Count == 0)
			{
				return;
			}

			WebAssetCategory selectedCategory = project.AssetManager.GetAssetCategoryByID(getSelectedCategoryId())!;
			if (selectedCategory is null)
			{
				return;
			}

			// The picker opens with the current category preselected. A null result means it was
			// cancelled.
			FileAssetCategorySelectComponentResult? resultModel = await FileAssetCategorySelectComponentHelper.ShowFileAssetCategorySelectComponentIntelli(base.Modal, selectedCategory.ID, selectedCategory.ID);
			if (resultModel is null)
			{
				return;
			}

			int newCategoryId = resultModel.SelectedCategoryId;
			// Picking the same category does nothing. Otherwise each asset is moved under its own
			// edit-permission scope, and the reload drops the moved files from the current list.
			if (newCategoryId != selectedCategory.ID)
			{
				foreach (WebFileAsset a in assets)
				{
					using (MainHost.Instance.Project.AccessControlCentral.Check(AccessOperation.Edit, a))
					{
						WebAssetCategory destinationCategory = project.AssetManager.GetAssetCategoryByID(newCategoryId)!;
						WebFileAssetImportController.PerformFileOperation_MoveFromCurrentFolderToOtherFolder(StoreInformation.All, a, destinationCategory);
					}
				}

				doFill();
				updateUi();
				await InvokeAsync(StateHasChanged);
			}
		}

		/// <summary>
		/// Reloads after the orphaned-files wizard whatever its result, so the grid matches the
		/// project afterwards.
		/// </summary>
		private async Task OnShowUnusedFiles()
		{
			await CheckOrphanedFileAssetsWizardComponentHelper
				.ShowCheckOrphanedFileAssetsWizardComponentIntelli(Modal);
			doFill();
			updateUi();
			await InvokeAsync(StateHasChanged);
		}

		private async Task OnShowUsage()
		{
			var selected = GetSingleSelected();
			if (selected is null)
			{
				return;
			}

			ShowFileAssetUsageWizardComponentResult? result = await ShowFileAssetUsageWizardComponentHelper.ShowShowFileAssetUsageWizardComponentIntelli(Modal, selected.Id,true);
			// The parent receives the attribute details too. GotoType is Article only when the
			// usage has an article id above zero, and None otherwise.
			if (result?.WantGoto == true)
			{
				await NotifyNeedToGoto.InvokeAsync(new FileAssetFilesGotoEventArgs()
				{
					PageID = result.PageID,
					ArticleID = result.ArticleID,
					GotoType = result.ArticleID > 0 ? AreaNodeType.Article : AreaNodeType.None,
					AttributeID = result.AttributeID,
					AttributeName = result.AttributeName
				});
			}
		}

		/// <summary>
		/// The picker opens in the directory of the last imported file when known. If the chosen
		/// file does not exist, nothing is re-imported and a warning toast is shown.
		/// </summary>
		private async Task OnOverwriteWithOtherFile()
		{
			var selected = GetSingleSelected();
			if (selected is null)
			{
				return;
			}

			WebProject project = MainHost.Instance.Project;
			WebFileAsset asset = project.AssetManager.GetFileAssetByID(selected.Id, DataCacheUsage.Dynamic)!;
			if (asset is null)
			{
				return;
			}

			WebAssetCategory selectedCategory = project.AssetManager.GetAssetCategoryByID(getSelectedCategoryId())!;
			if (selectedCategory is null)
			{
				return;
			}

			using (MainHost.Instance.Project.AccessControlCentral.Check(AccessOperation.Edit, asset))
			{
				// Browsing, re-importing and storing run later as an idle-queue item. The refresh
				// and toast are queued as a further item after that.
				MainHost.Instance.IdleQueueProcessor.Add("Datei importieren vom selben Ursprung.", () =>
				{
					bool skipped = false;
					FileInfo? path = AssetManagementFilesComponentUiHelper.BrowseForFile(asset.LastImportedFilePath?.Directory?.FullName, null);
					if (path.SafeExists())
					{
						WebFileAssetImportController.PerformFileOperation_ReImport(asset, path);
						// Store is called after the re-import so the replaced file content is
						// persisted on the asset.
						asset.Store();
					}
					else
					{
						skipped = true;
					}
					MainHost.Instance.IdleQueueProcessor.AddAsync("Refresh nach Datei importieren von anderem Ursprung.", async () =>
					{
						doFill();
						updateUi();
						await InvokeAsync(StateHasChanged);
						if (skipped)
						{
							Toast.ShowWarning("Die Datei konnte nicht importiert werden, da kein gültiger Pfad angegeben wurde.");
						}
						else
						{
							Toast.ShowInfo("Die Datei wurde erfolgreich mit der anderen Datei überschrieben.");
						}
					});
				});
			}
			await Task.CompletedTask;
		}

		/// <summary>
		/// Re-imports from the last imported path without asking when that file still exists.
		/// Otherwise the user browses, starting from that path, and the outcome is the same as for
		/// the other-file overwrite.
		/// </summary>
		private async Task OnOverwriteWithOriginalFile()
		{
			var selected = GetSingleSelected();
			if (selected is null)
			{
				return;
			}

			WebProject project = MainHost.Instance.Project;
			WebFileAsset asset = project.AssetManager.GetFileAssetByID(selected.Id, DataCacheUsage.Dynamic)!;
			if (asset is null)
			{
				return;
			}

			WebAssetCategory selectedCategory = project.AssetManager.GetAssetCategoryByID(getSelectedCategoryId())!;
			if (selectedCategory is null)
			{
				return;
			}

			using (MainHost.Instance.Project.AccessControlCentral.Check(AccessOperation.Edit, asset))
			{
				MainHost.Instance.IdleQueueProcessor.Add("Datei importieren vom selben Ursprung.", () =>
				{
					bool skipped = false;
					if (asset.LastImportedFilePath?.Exists == true)
					{
						WebFileAssetImportController.PerformFileOperation_ReImport(asset, asset.LastImportedFilePath);
						asset.Store();
					}
					else
					{
						FileInfo? path = AssetManagementFilesComponentUiHelper.BrowseForFile(asset.LastImportedFilePath?.FullName, null);
						if (path is not null && path.Exists == true)
						{
							WebFileAssetImportController.PerformFileOperation_ReImport(asset, path);
							asset.Store();
						}
						else
						{
							skipped = true;
						}
					}
					MainHost.Instance.IdleQueueProcessor.AddAsync("Refresh nach Datei importieren vom selben Ursprung.", async () =>
					{
						doFill();
						updateUi();
						await InvokeAsync(StateHasChanged);
						if (skipped)
						{
							Toast.ShowWarning("Die Datei konnte nicht importiert werden, da kein gültiger Pfad angegeben wurde.");
						}
						else
						{
							Toast.ShowInfo("Die Datei wurde erfolgreich mit der Originaldatei überschrieben.");
						}
					});
				});
			}
			await Task.CompletedTask;
		}

		private async Task OnCopyFilePath()
		{
			var selected = GetSingleSelected();
			if (selected is null)
			{
				return;
			}

			WebProject project = MainHost.Instance.Project;
			WebFileAsset asset = project.AssetManager.GetFileAssetByID(selected.Id, DataCacheUsage.Dynamic)!;
			if (asset is null)
			{
				return;
			}

			MainHost.Instance.IdleQueueProcessor.Add("File-Asset-Pfad in Clipboard.", () =>
			{
				// An asset without a source file path puts an empty string on the clipboard. The
				// success toast is shown either way.
				string srcDataFullFilename = asset.SourceFilePath is null ? string.Empty : asset.SourceFilePath.FullName;
				System.Windows.Forms.Clipboard.SetText(srcDataFullFilename);
				Toast.ShowInfo("Der Pfad der Datei wurde erfolgreich in die Zwischenablage kopiert.");
			});
			await Task.CompletedTask;
		}

		private async Task OnCopyObjectID()
		{
			var selected = GetSingleSelected();
			if (selected is null)
			{
				return;
			}

			WebProject project = MainHost.Instance.Project;
			WebFileAsset asset = project.AssetManager.GetFileAssetByID(selected.Id, DataCacheUsage.Dynamic)!;
			if (asset is null)
			{
				return;
			}

			MainHost.Instance.IdleQueueProcessor.Add("File-Asset-Objekt-ID in Clipboard.", () =>
			{
				string srcDataFullFilename = $"oid://file/{asset.ObjectID}";
				System.Windows.Forms.Clipboard.SetText(srcDataFullFilename);
				Toast.ShowInfo("Die Objekt-ID wurde erfolgreich in die Zwischenablage kopiert.");
			});
			await Task.CompletedTask;
		}

		private async Task OnOpenExternally()
		{
			var selected = GetSingleSelected();
			if (selected is null)
			{
				return;
			}

			WebProject project = MainHost.Instance.Project;
			WebFileAsset asset = project.AssetManager.GetFileAssetByID(selected.Id, DataCacheUsage.Dynamic)!;
			if (asset is null)
			{
				return;
			}

			// Here the edit-permission scope is opened inside the queued item, around the external
			// editing call itself.
			MainHost.Instance.IdleQueueProcessor.Add("File-Asset-Objekt extern bearbeiten.", () =>
			{
				using (MainHost.Instance.Project.AccessControlCentral.Check(AccessOperation.Edit, asset))
				{
					AssetManagementFilesComponentUiHelper.StartEditingAssetExternally(asset);
				}
			});
			await Task.CompletedTask;
		}

		#endregion

		#region Progress

		/// <summary>
		/// Wraps long actions so the UI is blocked and shows the given text. With an outer handler
		/// set, the text and action are handed to it unchanged, and this method returns without
		/// touching its own flags.
		/// </summary>
		private async Task RunLocalProgressAsync(string text, Func<Task> action)
		{
			if (OuterRunLocalProgressAsync is not null)
			{
				await OuterRunLocalProgressAsync(text, action);
				return;
			}

			try
			{
				// updateUi runs inside the progress, so isBusy reads the running state and turns
				// every action off before the action starts.
				await inlineProgress.RunImmediateAsync(async () =>
				{
					updateUi();
					await InvokeAsync(StateHasChanged);
					await action();
				}, text);
			}
			finally
			{
				// In finally, so the flags are restored and the grid re-rendered even when the
				// action throws.
				updateUi();
				await InvokeAsync(StateHasChanged);
			}
		}

		#endregion

		#region Rendering

		/// <summary>
		/// Sequence numbers are fixed per call site so Blazor can diff renders. The item helpers
		/// open a region so their own numbers 0 to 5 cannot clash with these. The toolbar and the
		/// context menu share the same flags and handlers.
		/// </summary>
		protected override void BuildRenderTree(RenderTreeBuilder builder)
		{
			// Context menu for a file row
			builder.OpenComponent<DxContextMenu>(0);
			builder.AddAttribute(1, "Items", (RenderFragment)(menuItems =>
			{
				addContextMenuItem(menuItems, 2, "Eigenschaften", canProperties, OnProperties);
				// Paste is always enabled, and showPaste controls only whether it is visible.
				addContextMenuItem(menuItems, 3, "Einfügen", true, OnPaste, visible: showPaste);
				addContextMenuItem(menuItems, 4, "Löschen", canDelete, OnDelete);
				addContextMenuItem(menuItems, 5, "Verschieben in Ordner", canMoveToFolder, OnMoveToFolder);

				menuItems.OpenComponent<DxContextMenuItem>(6);
				menuItems.AddComponentParameter(7, "Enabled", canMore);
				menuItems.AddComponentParameter(8, "Text", "Mehr");
				menuItems.AddComponentParameter(9, "BeginGroup", true);
				menuItems.AddAttribute(10, "Items", (RenderFragment)(moreItems =>
				{
					addContextMenuItem(moreItems, 11, "Wo wird die Datei verwendet?", canShowUsage, OnShowUsage);
					addContextMenuItem(moreItems, 12, "Mit anderer Datei überschreiben", canOverwriteWithOtherFile, OnOverwriteWithOtherFile, beginGroup: true);
					addContextMenuItem(moreItems, 13, "Mit Ursprungsdatei überschreiben", canOverwriteWithOriginalFile, OnOverwriteWithOriginalFile);
					addContextMenuItem(moreItems, 14, "Dateipfad kopieren", canCopyFilePath, OnCopyFilePath, beginGroup: true);
					addContextMenuItem(moreItems, 15, "Datei-Objekt-ID kopieren", canCopyObjectID, OnCopyObjectID);
					addContextMenuItem(moreItems, 16, "Extern öffnen", canOpenExternally, OnOpenExternally, beginGroup: true);
				}));
				menuItems.CloseComponent();
			}));
			// Captured so OnContextMenu can open this menu at the mouse position.
			builder.AddComponentReferenceCapture(17, value => contextMenuFile = (DxContextMenu)value);
			builder.CloseComponent();

			builder.OpenElement(18, "div");
			builder.AddAttribute(19, "id", nameof(FileAssetFilesComponent));
			builder.AddAttribute(20, "class", "h-100");

			// Toolbar
			builder.OpenComponent<DxToolbar>(21);
			builder.AddComponentParameter(22, "ItemRenderStyleMode", ToolbarRenderStyleMode.Plain);
			builder.AddAttribute(23, "ChildContent", (RenderFragment)(toolbarItems =>
			{
				toolbarItems.OpenComponent<DxToolbarItem>(24);
				toolbarItems.AddComponentParameter(25, "Text", "Dateien");
				toolbarItems.AddAttribute(26, "Items", (RenderFragment)(fileItems =>
				{
					addToolbarItem(fileItems, 27, "Eigenschaften", canProperties, OnProperties);
					addToolbarItem(fileItems, 28, "Löschen", canDelete, OnDelete);
					addToolbarItem(fileItems, 29, "Verschieben in Ordner", canMoveToFolder, OnMoveToFolder);
					addToolbarItem(fileItems, 30, "Importieren", canImportFiles, OnImportFiles, beginGroup: true);
					addToolbarItem(fileItems, 31, "Nicht verwendete Dateien", canShowUnusedFiles, OnShowUnusedFiles, beginGroup: true);

					fileItems.OpenComponent<DxToolbarItem>(32);
					fileItems.AddComponentParameter(33, "Enabled", canMore);
					fileItems.AddComponentParameter(34, "Text", "Mehr");
					fileItems.AddComponentParameter(35, "BeginGroup", true);
					fileItems.AddAttribute(36, "Items", (RenderFragment)(moreItems =>
					{
						addToolbarItem(moreItems, 37, "Wo wird die Datei verwendet?", canShowUsage, OnShowUsage);
						addToolbarItem(moreItems, 38, "Mit anderer Datei überschreiben", canOverwriteWithOtherFile, OnOverwriteWithOtherFile, beginGroup: true);
						addToolbarItem(moreItems, 39, "Mit Ursprungsdatei überschreiben", canOverwriteWithOriginalFile, OnOverwriteWithOriginalFile);
						addToolbarItem(moreItems, 40, "Dateipfad kopieren", canCopyFilePath, OnCopyFilePath, beginGroup: true);
						addToolbarItem(moreItems, 41, "Datei-Objekt-ID kopieren", canCopyObjectID, OnCopyObjectID);
						addToolbarItem(moreItems, 42, "Extern öffnen", canOpenExternally, OnOpenExternally, beginGroup: true);
					}));
					fileItems.CloseComponent();
				}));
				toolbarItems.CloseComponent();
			}));
			builder.CloseComponent();

			builder.OpenElement(43, "div");
			builder.AddAttribute(44, "class", "h-100 p-4 zp-calc-height");
			builder.AddAttribute(45, "style", "--zp-calc-height: 50px");

			// While inline progress is visible, the spinner replaces the grid completely. The
			// grid, and its selection bindings, are therefore not rendered during that time.
			if (inlineProgress?.IsVisible == true)
			{
				builder.OpenElement(46, "div");
				builder.AddAttribute(47, "class", "h-100 d-flex align-items-center justify-content-center p-4");
				builder.AddAttribute(48, "data-testid", "zp-file-assets-loading");
				builder.OpenComponent<LoadingSpinner>(49);
				builder.AddComponentParameter(50, "AlternativeText", inlineProgress.Text);
				builder.CloseComponent();
				builder.CloseElement();
			}
			else
			{
				// File grid
				builder.OpenComponent<DxGrid>(51);
				builder.AddComponentParameter(52, "CssClass", "h-100");
				builder.AddComponentParameter(53, "VirtualScrollingEnabled", true);
				builder.AddComponentParameter(54, "Data", GridData);
				builder.AddComponentParameter(55, "FocusedRowEnabled", false);
				builder.AddComponentParameter(56, "AllowSelectRowByClick", true);
				builder.AddComponentParameter(57, "SelectionMode", GridSelectionMode.Multiple);
				// The grid's focus and selection both feed back into this component's state
				// through FocusedRowChanged and the SelectedItems setter.
				builder.AddComponentParameter(58, "FocusedRowChanged", EventCallback.Factory.Create<GridFocusedRowChangedEventArgs>(this, FocusedRowChanged));
				builder.AddComponentParameter(59, "KeyFieldName", "Id");
				builder.AddComponentParameter(60, "SearchBoxNullText", "Filtertext eingeben");
				builder.AddComponentParameter(61, "SearchTextParseMode", GridSearchTextParseMode.ExactMatch);
				builder.AddComponentParameter(62, "SelectedDataItems", SelectedItems);
				builder.AddComponentParameter(63, "SelectedDataItemsChanged", EventCallback.Factory.Create<IReadOnlyList<object>>(this, value => { SelectedItems = value; }));
				builder.AddAttribute(64, "Columns", (RenderFragment)(columns =>
				{
					columns.OpenComponent<DxGridSelectionColumn>(65);
					columns.AddComponentParameter(66, "Width", "32");
					columns.AddComponentParameter(67, "MinWidth", 32);
					columns.AddComponentParameter(68, "AllowReorder", (bool?)false);
					columns.AddComponentParameter(69, "AllowSelectAll", true);
					columns.CloseComponent();

					columns.OpenComponent<DxGridDataColumn>(70);
					columns.AddComponentParameter(71, "FieldName", "Name");
					columns.AddComponentParameter(72, "Caption", "Name");
					// Both the name text, on right-click, and the list icon, on click, open the
					// row context menu. The preventDefault attribute keeps the browser's own menu
					// from appearing over it.
					columns.AddAttribute(73, "CellDisplayTemplate", (RenderFragment<GridDataColumnCellDisplayTemplateContext>)(context => cell =>
					{
						var dataItem = (WebFileAssetCompactViewModel)context.DataItem;

						cell.OpenElement(74, "div");
						cell.AddAttribute(75, "class", "d-flex flex-grow-1 justify-content-between");

						cell.OpenElement(76, "div");
						cell.AddAttribute(77, "class", "w-100");
						cell.AddAttribute(78, "oncontextmenu", EventCallback.Factory.Create<MouseEventArgs>(this, async e => await OnContextMenu(e, dataItem)));
						cell.AddEventPreventDefaultAttribute(79, "oncontextmenu", true);
						cell.AddContent(80, dataItem.Name);
						cell.CloseElement();

						cell.OpenElement(81, "div");
						cell.AddAttribute(82, "class", "bi bi-list");
						cell.AddAttribute(83, "style", "cursor:pointer");
						cell.AddAttribute(84, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, async e => await OnContextMenu(e, dataItem)));
						cell.OpenElement(85, "a");
						cell.AddAttribute(86, "href", dataItem.Id);
						cell.CloseElement();
						cell.CloseElement();

						cell.CloseElement();
					}));
					columns.CloseComponent();

					columns.OpenComponent<DxGridDataColumn>(87);
					columns.AddComponentParameter(88, "FieldName", "Size");
					columns.AddComponentParameter(89, "Caption", "Größe");
					columns.AddComponentParameter(90, "Width", "100");
					columns.AddComponentParameter(91, "MinWidth", 100);
					columns.AddAttribute(92, "CellDisplayTemplate", (RenderFragment<GridDataColumnCellDisplayTemplateContext>)(context => cell =>
					{
						cell.OpenElement(93, "span");
						cell.AddContent(94, ((WebFileAssetCompactViewModel)context.DataItem).SizeFormatted);
						cell.CloseElement();
					}));
					columns.CloseComponent();

					columns.OpenComponent<DxGridDataColumn>(95);
					columns.AddComponentParameter(96, "FieldName", "Modified");
					columns.AddComponentParameter(97, "Caption", "Geändert");
					columns.AddComponentParameter(98, "Width", "140");
					columns.AddComponentParameter(99, "MinWidth", 140);
					columns.AddAttribute(100, "CellDisplayTemplate", (RenderFragment<GridDataColumnCellDisplayTemplateContext>)(context => cell =>
					{
						cell.OpenElement(101, "span");
						cell.AddContent(102, ((WebFileAssetCompactViewModel)context.DataItem).ModifiedFormatted);
						cell.CloseElement();
					}));
					columns.CloseComponent();
				}));
				// Text for an empty grid comes from DxGridHelper, based on the grid's current
				// state.
				builder.AddAttribute(103, "EmptyDataAreaTemplate", (RenderFragment<GridEmptyDataAreaTemplateContext>)(context => empty =>
				{
					empty.OpenElement(104, "span");
					empty.AddContent(105, DxGridHelper.GetEmptyDataAreaMessage<WebFileAssetCompactViewModel>(context.Grid));
					empty.CloseElement();
				}));
				builder.AddComponentReferenceCapture(106, value => grid = (DxGrid)value);
				builder.CloseComponent();
			}

			builder.CloseElement();
			builder.CloseElement();
		}

		/// <summary>
		/// Wraps one context menu item in a region keyed by sequence. The Click callback ignores
		/// the event arguments, runs the handler and then re-renders this component.
		/// </summary>
		private void addContextMenuItem(RenderTreeBuilder builder, int sequence, string text, bool enabled, Func<Task> click, bool beginGroup = false, bool visible = true)
		{
			builder.OpenRegion(sequence);
			builder.OpenComponent<DxContextMenuItem>(0);
			builder.AddComponentParameter(1, "Visible", visible);
			builder.AddComponentParameter(2, "Enabled", enabled);
			builder.AddComponentParameter(3, "Text", text);
			builder.AddComponentParameter(4, "BeginGroup", beginGroup);
			builder.AddComponentParameter(5, "Click", EventCallback.Factory.Create<ContextMenuItemClickEventArgs>(this, click));
			builder.CloseComponent();
			builder.CloseRegion();
		}

		/// <summary>
		/// Same as addContextMenuItem, but for toolbar items, which have no visibility switch.
		/// </summary>
		private void addToolbarItem(RenderTreeBuilder builder, int sequence, string text, bool enabled, Func<Task> click, bool beginGroup = false)
		{
			builder.OpenRegion(sequence);
			builder.OpenComponent<DxToolbarItem>(0);
			builder.AddComponentParameter(1, "Enabled", enabled);
			builder.AddComponentParameter(2, "Text", text);
			builder.AddComponentParameter(3, "BeginGroup", beginGroup);
			builder.AddComponentParameter(4, "Click", EventCallback.Factory.Create<ToolbarItemClickEventArgs>(this, click));
			builder.CloseComponent();
			builder.CloseRegion();
		}

		#endregion
	}
}
