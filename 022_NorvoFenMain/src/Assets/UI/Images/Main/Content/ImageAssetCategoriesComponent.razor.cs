/*
 * Shows the image albums (image-type asset categories) as a tree and runs the album actions of the
 * image asset manager. On the first parameter set, doFill loads the categories into
 * Model.TreeDataSource, puts a synthetic "Alle Bilder" node with Id -1 at the front, and picks a
 * node to select. That selection is parked in _treeNodeToSelect and applied in OnAfterRender,
 * because the tree reference exists only after a render. The context menu and toolbar handlers
 * create, rename, delete, import into, sort and clean up albums: they persist through the
 * project's asset manager and then edit the tree list in place. Each handler recomputes the can*
 * flags via updateUi, and the menu builders read those flags when they render. The parent hears
 * about changes through SelectedCategoryChanged and ReloadCategoryImages.
 */
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using NorvoFen.Main.Assets.UI.Images.Main.Models;
using NorvoFen.Main.Assets.UI.Images.Other;
using NorvoFen.Main.Assets.UI.Images.Other.EditName;
using NorvoFen.Main.Assets.UI.Images.Usage.CheckOrphaned;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Utilities.IdleProcessing;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Modals;
using NorvoFen.Main.UI.MessageBoxes;
using NorvoFen.Main.UI.Shared;
using NorvoFen.CommonInterfaces;
using NorvoFen.RuntimeBase.Collections;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;
using ZetaShortPaths;
using Blazored.Toast.Services;
using CurrieTechnologies.Razor.SweetAlert2;
using MouseEventArgs = Microsoft.AspNetCore.Components.Web.MouseEventArgs;

namespace NorvoFen.Main.Assets.UI.Images.Main.Content;

public sealed class ImageAssetCategoriesComponent : RalvenorComponentBase
{
	/// <summary>
	/// The markup is built by hand, so this scope attribute is added to every element explicitly;
	/// an element without it would not get the component's scoped CSS rules.
	/// </summary>
	private const string CssScopeAttribute = "b-d5ng2jy8sz";

	/// <summary>
	/// Captured during render; it stays null until the tree has rendered once and while the loading
	/// placeholder is shown, hence the null-conditional calls on it.
	/// </summary>
	private ZetaDxTreeView tree;
	/// <summary>
	/// Pending node selection. Handlers set it after they change the tree data, and OnAfterRender
	/// applies it once and clears it, so the selection hits the freshly rendered nodes.
	/// </summary>
	private WebAssetCategoryCompactViewModel _treeNodeToSelect;
	[Parameter] public AssetManagementImagesComponentModel Model { get; set; }
	[Inject] private MainFormContext Context { get; set; }
	private DxContextMenu contextMenuCategory;

	private bool canNewRootCategory;
	private bool canRenameCategory;
	private bool canDeleteCategory;
	private bool canImportIntoCategory;
	private bool canSort;
	private bool canSortAscending;
	private bool canSortDescending;
	private bool canShowUnusedImages;
	private bool canDeleteEmptyCategories;

	/// <summary>
	/// The node and model that selection or the context menu last targeted. They drive the can*
	/// flags and are the target of rename, delete, import and sort.
	/// </summary>
	private ITreeViewNodeInfo treeContextMenuCurrentNode;
	private WebAssetCategoryCompactViewModel treeContextMenuCurrentModel;
	/// <summary>
	/// Lets doFill run only once. Later parameter sets keep the list that the handlers have edited
	/// in place.
	/// </summary>
	private bool _didInitiallyFill;

	/// <summary>
	/// An Id greater than zero marks a real stored category, so the synthetic Id -1 node and the
	/// no-target state disable every per-category action. Deleting empty albums needs more than one
	/// real category: with one real album plus the synthetic node, the count is 1 and the action is
	/// off.
	/// </summary>
	private void updateUi()
	{
		canRenameCategory = treeContextMenuCurrentModel is { Id: > 0 };
		canDeleteCategory = treeContextMenuCurrentModel is { Id: > 0 };
		canNewRootCategory = true;
		canImportIntoCategory = treeContextMenuCurrentModel is { Id: > 0 };
		canShowUnusedImages = true;
		// When Model or its list is null, the lifted comparison of a null count with 1 yields
		// false.
		canDeleteEmptyCategories = Model?.TreeDataSource?.Count(d => d.Id > 0) > 1;
		canSort = treeContextMenuCurrentModel is { Id: > 0 };
		canSortAscending = canSort;
		canSortDescending = canSort;
	}

	[Parameter] public EventCallback<ImageAssetCategoriesCategoryChangedEventArgs> SelectedCategoryChanged { get; set; }
	[Parameter] public EventCallback<ImageAssetCategoriesReloadCategoryImagesEventArgs> ReloadCategoryImages { get; set; }
	/// <summary>
	/// Optional progress wrapper supplied by the parent, taking a text and the work to run. Import
	/// passes it on, and RunWithOptionalProgressAsync falls back to a plain call when it is null.
	/// </summary>
	[Parameter] public Func<string, Func<Task>, Task> RunLocalProgressAsync { get; set; }

	/// <summary>
	/// Fills the tree and the flags only on the first call, since doFill replaces
	/// Model.TreeDataSource and would discard in-place edits.
	/// </summary>
	protected override async Task OnParametersSetAsync()
	{
		await base.OnParametersSetAsync();

		if (_didInitiallyFill)
		{
			return;
		}

		_didInitiallyFill = true;

		doFill();

		updateUi();
	}

	/// <summary>
	/// Notifies the parent first, then stores the id in Model; a missing data item yields 0. It
	/// also makes the selected node the context-menu target, so toolbar and menu actions follow the
	/// selection.
	/// </summary>
	private async Task SelectionChanged(TreeViewNodeEventArgs obj)
	{
		if (obj?.NodeInfo != null)
		{
			await SelectedCategoryChanged.InvokeAsync(new ImageAssetCategoriesCategoryChangedEventArgs
			{
				CategoryId = ((WebAssetCategoryCompactViewModel)obj.NodeInfo?.DataItem)?.Id ?? 0
			});

			if (Model != null)
			{
				Model.SelectedCategoryId = ((WebAssetCategoryCompactViewModel)obj.NodeInfo?.DataItem)?.Id ?? 0;
			}

			treeContextMenuCurrentNode = obj.NodeInfo;
			treeContextMenuCurrentModel = ((WebAssetCategoryCompactViewModel)obj.NodeInfo?.DataItem);

			updateUi();
		}
	}

	/// <summary>
	/// Creates a top-level album. The forbidden names come from the siblings of the currently
	/// targeted node, or are empty when nothing is targeted. A null result from the name dialog
	/// means it was cancelled.
	/// </summary>
	private async Task OnNewRootCategory()
	{
		var forbiddenNames = getForbiddenNames(null);

		var res = await EditNameComponentHelper.ShowAssetManagementEditNameComponentIntelli(Modal, true, 0, forbiddenNames);
		if (res == null)
		{
			return;
		}

		var project = AppHost.MainHost.Instance.Project;
		var category = new WebAssetCategory(project)
		{
			ParentID = 0,
			Type = AssetType.Image,
			UIName = res.Name
		};
		// The view model is built after Store and takes the category's ID and display name from
		// the stored category.
		category.Store(StoreInformation.All);

		var model = new WebAssetCategoryCompactViewModel
		{
			Id = category.ID,
			ParentId = category.ParentID,
			Name = category.UINameIntelligent
		};

		// Appended to the existing list rather than refilled, so the synthetic node stays first
		// and the other entries keep their order.
		Model?.TreeDataSource?.Add(model);

		updateUi();

		// Selected after the re-render, in OnAfterRender.
		_treeNodeToSelect = model; 
		
		await InvokeAsync(StateHasChanged);
	}

	/// <summary>
	/// Renames the targeted album. The category is fetched again by Id so the stored object is
	/// changed, and only then is the name mirrored into the tree's view model in place. Its current
	/// name is excluded from the forbidden list so the dialog accepts it unchanged.
	/// </summary>
	private async Task OnRenameCategory(ContextMenuItemClickEventArgs obj)
	{
		if (treeContextMenuCurrentModel == null)
		{
			return;
		}

		var project = AppHost.MainHost.Instance.Project;
		var category = project.AssetManager.GetAssetCategoryByID(treeContextMenuCurrentModel.Id);

		if (category == null)
		{
			return;
		}

		var forbiddenNames = getForbiddenNames(category.UINameIntelligent);

		var res = await EditNameComponentHelper.ShowAssetManagementEditNameComponentIntelli(Modal, false, treeContextMenuCurrentModel.Id, forbiddenNames);
		if (res == null)
		{
			return;
		}

		category.UIName = res.Name;
		category.Store(StoreInformation.All);
		treeContextMenuCurrentModel.Name = res.Name;

		updateUi();

		_treeNodeToSelect = treeContextMenuCurrentModel;
		
		await InvokeAsync(StateHasChanged);
	}

	/// <summary>
	/// Returns the non-empty names of all tree entries that share the targeted model's parent,
	/// minus any entry equal to ignore. Example: the siblings are "A" and "B", and renaming "A"
	/// gives ["B"]. The result is empty when nothing is targeted or the list is missing. Every
	/// entry with the ignored name is dropped, not just one.
	/// </summary>
	private string[] getForbiddenNames(string ignore)
	{
		if (treeContextMenuCurrentModel == null)
		{
			return Array.Empty<string>();
		}

		var forbiddenNamesVms = Model?.TreeDataSource
			                    ?.Where(d => d.ParentId == treeContextMenuCurrentModel.ParentId)
			                    ?.Where(d => string.IsNullOrEmpty(ignore) || d.Name != ignore)
			                    ?.Select(d => d.Name)
			                    ?.Where(d => !string.IsNullOrEmpty(d))
			                    ?.Select(d => d) ??
		                    Array.Empty<string>();

		return forbiddenNamesVms.ToArray();
	}

	/// <summary>
	/// Has three outcomes for a real category. If it still holds assets, a warning is shown. If it
	/// is the only real album left, a warning is shown because at least one must remain. Otherwise,
	/// after a Yes/No confirmation that defaults to No, the category is deleted from storage and
	/// removed from the list.
	/// </summary>
	private async Task OnDeleteCategory(ContextMenuItemClickEventArgs obj)
	{
		if (treeContextMenuCurrentModel != null)
		{
			var project = AppHost.MainHost.Instance.Project;
			var category = project.AssetManager.GetAssetCategoryByID(treeContextMenuCurrentModel.Id);

			if (category != null)
			{
				// Counted through the asset manager, not the tree, so the count includes assets
				// that the image list may not be showing.
				var countInCategory = AppHost.MainHost.Instance.Project.AssetManager.CountAssetsInCategory(category);

				if (countInCategory > 0)
				{
					await ModalRefCountGuard.GuardCallAsync(async () =>
					{
						return await Swal.FireAsync(new SweetAlertOptions
						{
							Title = "Bitte löschen Sie zuerst alle Bilder in diesem Album.",
							Icon = SweetAlertIcon.Warning,
							CancelButtonText = "OK",
							ShowConfirmButton = false,
							ShowCancelButton = true,
							FocusCancel = true,
							Target = "#ImageAssetCategoriesComponent"
						});
					});
				}
				else if (Model?.TreeDataSource?.Count(d => d.Id > 0) <= 1)
				{
					await ModalRefCountGuard.GuardCallAsync(async () =>
					{
						return await Swal.FireAsync(new SweetAlertOptions
						{
							Title = "Es muss mindestens ein Album vorhanden sein.",
							Icon = SweetAlertIcon.Warning,
							CancelButtonText = "OK",
							ShowConfirmButton = false,
							ShowCancelButton = true,
							FocusCancel = true,
							Target = "#ImageAssetCategoriesComponent"
						});
					});
				}
				else
				{
					var res = await MessageBoxComponentHelper.ShowMessageBox(
						Modal,
						Swal,
						new MessageBoxComponentInformation
						{
							Text = "Möchten Sie das Album wirklich endgültig löschen?",
							Buttons = MessageBoxButtons.YesNo,
							Icon = MessageBoxIcon.Warning,
							DefaultButton = MessageBoxDefaultButton.Button2,
							Presentation = MessageBoxPresentation.SweetAlert,
							SweetAlertTarget = "#ImageAssetCategoriesComponent"
						}.SetButtonText(DialogResult.Yes, "Album löschen").SetButtonText(DialogResult.No, "Abbrechen"));

					if (res.Result == DialogResult.Yes)
					{
						// Storage is deleted before the view model is removed, so the tree changes
						// only after the deletion call has returned.
						category.Delete(StoreInformation.All);
						Model?.TreeDataSource?.Remove(treeContextMenuCurrentModel);
						updateUi();

						// The first entry is the synthetic all-images node whenever the list came
						// from doFill, because new albums are appended after it.
						_treeNodeToSelect = Model?.TreeDataSource?.FirstOrDefault();
					}
				}
			}
		}
	}

	/// <summary>
	/// Chooses the category id in this order: the context-menu target (which may be the -1 node),
	/// then Model.SelectedCategoryId if it is non-zero, then the tree's selected node, and finally
	/// 0.
	/// </summary>
	private int getCurrentCategoryId()
	{
		if (treeContextMenuCurrentModel != null)
		{
			return treeContextMenuCurrentModel.Id;
		}

		if (Model?.SelectedCategoryId != 0)
		{
			return Model.SelectedCategoryId;
		}

		if (CurrentlySelectedTreeNode?.DataItem is WebAssetCategoryCompactViewModel currentCategoryViewModel)
		{
			return currentCategoryViewModel.Id;
		}

		return 0;
	}

	/// <summary>
	/// The context-menu entry point imports into the right-clicked album; the public entry below
	/// uses the album stored in Model.
	/// </summary>
	private Task OnImportIntoCategory(ContextMenuItemClickEventArgs obj)
	{
		return ImportIntoCategoryAsync(treeContextMenuCurrentModel?.Id ?? 0);
	}

	public Task ImportIntoSelectedCategoryAsync()
	{
		return ImportIntoCategoryAsync(Model?.SelectedCategoryId ?? 0);
	}

	/// <summary>
	/// Ids of 0 or below (no target, or the all-images node) and unknown categories do nothing. The
	/// import itself is queued on the idle queue, so the returned task completes before any import
	/// work starts.
	/// </summary>
	private Task ImportIntoCategoryAsync(int categoryId)
	{
		if (categoryId <= 0)
		{
			return Task.CompletedTask;
		}

		var project = AppHost.MainHost.Instance.Project;
		var category = project.AssetManager.GetAssetCategoryByID(categoryId);

		if (category == null)
		{
			return Task.CompletedTask;
		}

		// Kept so the queued work can tell whether the import landed somewhere other than the
		// requested album.
		var initialCategoryId = categoryId;
		AppHost.MainHost.Instance.IdleQueueProcessor.AddAsync("Bilder importieren", async () =>
		{
			var importResult = await AssetManagementImagesComponentUiHelper.FullImportImagesIntoAlbum(Modal, category, RunLocalProgressAsync);

			// Nothing is refreshed when the import returns no result or no imported ids.
			if (importResult?.ImportedImageAssetIDs is { Count: > 0 })
			{
				// The import may report a different target album. Example: importing into 5 with
				// ImportToCategory 8 queues node 8 for selection, re-renders so OnAfterRender
				// selects it, notifies the parent of 8, and reloads 8.
				var targetCategoryId = importResult.ImportToCategory?.ID ?? initialCategoryId;
				if (targetCategoryId != initialCategoryId)
				{
					_treeNodeToSelect = Model?.TreeDataSource?.FirstOrDefault(d => d.Id == targetCategoryId);
					
					await InvokeAsync(StateHasChanged);

					await SelectedCategoryChanged.InvokeAsync(new ImageAssetCategoriesCategoryChangedEventArgs { CategoryId = targetCategoryId });
				}
				else
				{
					await SelectedCategoryChanged.InvokeAsync(new ImageAssetCategoriesCategoryChangedEventArgs { CategoryId = targetCategoryId });
				}

				// A second queued item reloads the image list for the target and asks it to select
				// the first imported asset.
				AppHost.MainHost.Instance.IdleQueueProcessor.AddAsync("Bilderliste nach Import aktualisieren.", async () =>
				{
					await ReloadCategoryImages.InvokeAsync(new ImageAssetCategoriesReloadCategoryImagesEventArgs
					{
						CategoryId = targetCategoryId,
						SelectAssetId = importResult.ImportedImageAssetIDs[0]
					});
				});
			}
		});

		return Task.CompletedTask;
	}

	/// <summary>
	/// Reads the category id before the wizard runs, then reloads that category's images once the
	/// wizard returns.
	/// </summary>
	private async Task OnShowUnusedImages()
	{
		var categoryId = getCurrentCategoryId();

		await CheckOrphanedImageAssetsWizardComponentHelper.ShowCheckOrphanedImageAssetsWizardComponentIntelli(Modal);

		await ReloadCategoryImages.InvokeAsync(new ImageAssetCategoriesReloadCategoryImagesEventArgs
		{
			CategoryId = categoryId
		});
	}

	/// <summary>
	/// Works from the asset manager rather than the tree, so albums hidden by
	/// OnlyShowAlbumsWithImage are included. An album counts as empty when no image asset has its
	/// ID as CategoryID.
	/// </summary>
	private async Task OnDeleteEmptyCategories()
	{
		var project = AppHost.MainHost.Instance.Project;
		var allCategories = project.AssetManager.GetAllAssetCategories()
		    .Where(c => c.Type == AssetType.Image)
		    .OrderBy(c => c.UINameIntelligent)
		    .ToList();
		var categoryIdsWithImages = project.AssetManager.GetAllImageAssets()
		    .Select(a => a.CategoryID)
		    .ToHashSet();
		var emptyCategories = allCategories.Where(c => !categoryIdsWithImages.Contains(c.ID)).ToList();
		var categoriesToDelete = emptyCategories;
		var preservedLastCategory = false;
		// When every album is empty, the first one in name order is kept. Example: 3 albums that
		// are all empty gives 2 to delete and the note about the kept one. 3 albums with 2 of them
		// empty gives 2 to delete and no note.
		if (allCategories.Count > 0 && emptyCategories.Count == allCategories.Count)
		{
			categoriesToDelete = emptyCategories.Skip(1).ToList();
			preservedLastCategory = true;
		}

		// Reached when no album is empty, when no albums exist at all, or when the only album is
		// empty and is being kept. The text picks between the last case and the others.
		if (categoriesToDelete.Count <= 0)
		{
			var noEmptyCategoriesText = emptyCategories.Count > 0 && allCategories.Count == emptyCategories.Count
				? "Es gibt nur ein leeres Album. Es bleibt erhalten, weil mindestens ein Album vorhanden sein muss."
				: "Es gibt keine leeren Alben, die gelöscht werden können.";

			await ModalRefCountGuard.GuardCallAsync(async () =>
			{
				return await Swal.FireAsync(new SweetAlertOptions
				{
					Title = noEmptyCategoriesText,
					Icon = SweetAlertIcon.Info,
					CancelButtonText = "OK",
					ShowConfirmButton = false,
					ShowCancelButton = true,
					FocusCancel = true,
					Target = "#ImageAssetCategoriesComponent"
				});
			});

			return;
		}

		var questionText = categoriesToDelete.Count == 1
			? "Möchten Sie das leere Album wirklich endgültig löschen?"
			: $"Möchten Sie {categoriesToDelete.Count} leere Alben wirklich endgültig löschen?";
		if (preservedLastCategory)
		{
			questionText += " Ein leeres Album bleibt erhalten, weil mindestens ein Album vorhanden sein muss.";
		}

		var res = await MessageBoxComponentHelper.ShowMessageBox(
			Modal,
			Swal,
			new MessageBoxComponentInformation
			{
				Text = questionText,
				Buttons = MessageBoxButtons.YesNo,
				Icon = MessageBoxIcon.Warning,
				DefaultButton = MessageBoxDefaultButton.Button2,
				Presentation = MessageBoxPresentation.SweetAlert,
				SweetAlertTarget = "#ImageAssetCategoriesComponent"
			}.SetButtonText(DialogResult.Yes, categoriesToDelete.Count == 1 ? "Album löschen" : "Alben löschen").SetButtonText(DialogResult.No, "Abbrechen"));
		if (res.Result != DialogResult.Yes)
		{
			return;
		}

		var deletedIds = new HashSet<int>();
		var failedCount = 0;
		// Each album is deleted separately. A failure is logged and counted and the loop moves on,
		// so one failure does not stop the rest.
		await RunWithOptionalProgressAsync("Leere Alben löschen…", () =>
		{
			foreach (var category in categoriesToDelete)
			{
				try
				{
					category.Delete(StoreInformation.All);
					deletedIds.Add(category.ID);
				}
				catch (Exception ex)
				{
					failedCount++;
					LogAndTraceHelper.LogError(ex, $"Fehler beim Löschen des leeren Bild-Albums \"{category.UINameIntelligent}\" (ID: {category.ID}).");
				}
			}

			return Task.CompletedTask;
		});

		// The tree is touched only for albums that were really deleted. If the selected album was
		// among them, the selection falls back to the first real album, or else the first entry,
		// and the parent is told.
		if (deletedIds.Count > 0)
		{
			Model?.TreeDataSource?.RemoveAll(c => deletedIds.Contains(c.Id));

			if (Model != null && deletedIds.Contains(Model.SelectedCategoryId))
			{
				var fallbackCategory = Model.TreeDataSource?.FirstOrDefault(d => d.Id > 0) ?? Model.TreeDataSource?.FirstOrDefault();
				var newSelectedCategoryId = fallbackCategory?.Id ?? 0;
				Model.SelectedCategoryId = newSelectedCategoryId;
				_treeNodeToSelect = fallbackCategory;

				await SelectedCategoryChanged.InvokeAsync(new ImageAssetCategoriesCategoryChangedEventArgs
				{
					CategoryId = Model.SelectedCategoryId
				});
			}

			updateUi();
			await InvokeAsync(StateHasChanged);
		}

		ShowDeleteEmptyCategoriesResultToast(deletedIds.Count, failedCount);
	}

	/// <summary>
	/// Runs the action under the parent's progress wrapper when one was given, otherwise directly.
	/// </summary>
	private async Task RunWithOptionalProgressAsync(string text, Func<Task> action)
	{
		if (RunLocalProgressAsync == null)
		{
			await action();
			return;
		}

		await RunLocalProgressAsync(text, action);
	}

	/// <summary>
	/// Each album handed to the delete loop ends up either deleted or failed, so the two counts add
	/// up to at least one. If any deletion failed, a warning reports both counts (for example 2
	/// deleted and 1 failed); otherwise an info toast reports the deleted count.
	/// </summary>
	private void ShowDeleteEmptyCategoriesResultToast(int deletedCount, int failedCount)
	{
		if (failedCount > 0)
		{
			var successText = deletedCount switch
			{
				0 => "Es wurde kein Album gelöscht.",
				1 => "Ein leeres Album wurde gelöscht.",
				_ => $"{deletedCount} leere Alben wurden gelöscht."
			};
			var failText = failedCount == 1
				? "Ein leeres Album konnte nicht gelöscht werden."
				: $"{failedCount} leere Alben konnten nicht gelöscht werden.";

			Toast.ShowWarning($"{successText} {failText}");
			return;
		}

		Toast.ShowInfo(deletedCount == 1
			? "Ein leeres Album wurde gelöscht."
			: $"{deletedCount} leere Alben wurden gelöscht.");
	}

	/// <summary>
	/// Sorts the targeted album's images by their Large16x9 output file name, compared with
	/// CompareNoCase. Multiplying by -1 reverses the order for descending. With no target, it asks
	/// for category 0. Zero or one asset returns without storing or reloading.
	/// </summary>
	private async Task OnSortImages(ContextMenuItemClickEventArgs obj, bool ascending)
	{
		var project = AppHost.MainHost.Instance.Project;
		var assets = project.AssetManager.GetImageAssetsByCategoryID(treeContextMenuCurrentModel?.Id ?? 0);

		if (assets.Count <= 1)
		{
			return;
		}

		assets.Sort((x,
		             y) =>
		            x.GetVisualOutputFileNameWithoutPrefix(ImageFileVersion3.Large16x9).CompareNoCase(y.GetVisualOutputFileNameWithoutPrefix(ImageFileVersion3.Large16x9)) * (ascending ? 1 : -1));

		// Renumbers the positions 0 to n-1 in sorted order and stores only the assets whose
		// position changed. Example: A at 2, B at 0 and C at 1 sorted ascending become A=0, B=1,
		// C=2, and all three are stored.
		for (int i = 0; i < assets.Count; i++)
		{
			var asset = assets[i];
			if (asset.OrderPosition != i)
			{
				asset.OrderPosition = i;
				asset.Store();
			}
		}

		await ReloadCategoryImages.InvokeAsync(new ImageAssetCategoriesReloadCategoryImagesEventArgs
		{
			CategoryId = treeContextMenuCurrentModel?.Id ?? 0
		});
	}

	/// <summary>
	/// Null until the tree has been rendered.
	/// </summary>
	private ITreeViewNodeInfo CurrentlySelectedTreeNode => tree?.GetSelectedNodeInfo();

	/// <summary>
	/// Right-clicking a node's text and clicking its menu icon both land here. The node is selected
	/// and expanded so the tree highlight matches the menu target, and the flags are updated before
	/// the menu shows so the enabled states fit this node. The synthetic node gets no menu.
	/// </summary>
	private async Task OnContextMenu(MouseEventArgs e, WebAssetCategoryCompactViewModel model)
	{
		tree?.SelectNode(n => n.DataItem == model);
		tree?.ExpandToNode(n => n.DataItem == model);
		
		treeContextMenuCurrentNode = CurrentlySelectedTreeNode;
		treeContextMenuCurrentModel = model;

		updateUi();

		if (model.Id == -1)
		{
			return;
		}

		if (contextMenuCategory != null)
		{
			await contextMenuCategory.ShowAsync(e);
		}
	}

	/// <summary>
	/// Loads the image-type categories, optionally keeps only albums with images, and sorts them.
	/// The synthetic Id -1 node is inserted after sorting so it stays first.
	/// </summary>
	private void doFill()
	{
		if (Model == null)
		{
			return;
		}

		var project = AppHost.MainHost.Instance.Project;
		var assets = project.AssetManager.GetAllAssetCategories().Where(c => c.Type == AssetType.Image).ToList();

		if (Model.OnlyShowAlbumsWithImage)
		{
			assets = assets.Where(c => c.HasImages()).ToList();
		}

		var source = assets.Transform() ?? new List<WebAssetCategoryCompactViewModel>();

		source.SortIntelli();

		source.Insert(0, new WebAssetCategoryCompactViewModel
		{
			Id = -1,
			ParentId = 0,
			Name = "Alle Bilder",
			IconCssClass = "bi bi-images"
		});

		Model.TreeDataSource = source;

		// Picks the node to select, in order: an explicit selected album, the all-images node, the
		// album waiting to be filled, the album of the initial asset (or the first entry if that
		// asset is not found), and otherwise the first real album.
		if (Model.SelectedCategoryId > 0)
		{
			_treeNodeToSelect = Model.TreeDataSource?.FirstOrDefault(d => d.Id == Model.SelectedCategoryId);
		}
		else if (Model.SelectedCategoryId == -1)
		{
			_treeNodeToSelect = Model.TreeDataSource?.FirstOrDefault(d => d.Id == -1);
		}
		else if (Model.WantFillImagesForCategoryId > 0)
		{
			_treeNodeToSelect = Model.TreeDataSource?.FirstOrDefault(d => d.Id == Model.WantFillImagesForCategoryId.Value);
		}
		else if (Model.InitialImageAssetIdToSelect > 0)
		{
			var asset = project.AssetManager.GetImageAssetByID(Model.InitialImageAssetIdToSelect.Value);
			_treeNodeToSelect = asset != null ? Model.TreeDataSource?.FirstOrDefault(d => d.Id == asset.CategoryID) : Model.TreeDataSource?.FirstOrDefault();
		}
		else
		{
			// First() cannot throw here, because the synthetic node was just inserted.
			_treeNodeToSelect = Model.TreeDataSource?.FirstOrDefault(d => d.Id > 0) ?? Model.TreeDataSource?.First();
		}
	}

	/// <summary>
	/// Applies the pending selection once the tree exists: it expands the ancestors, selects the
	/// node, expands the node itself, then clears the field so later renders do not select it
	/// again. Nodes are matched by Id rather than by reference.
	/// </summary>
	protected override void OnAfterRender(bool firstRender)
	{
		base.OnAfterRender(firstRender);

		if (_treeNodeToSelect is not null)
		{
			tree?.ExpandToNode(o => ((WebAssetCategoryCompactViewModel)o.DataItem).Id == _treeNodeToSelect.Id);
			tree?.SelectNode(o => ((WebAssetCategoryCompactViewModel)o.DataItem).Id == _treeNodeToSelect.Id);
			tree?.SetNodeExpanded(o => ((WebAssetCategoryCompactViewModel)o.DataItem).Id == _treeNodeToSelect.Id, expanded: true);
			_treeNodeToSelect = null; // reset after selection
		}
	}

	/// <summary>
	/// The sequence numbers are fixed per call site, as the render-tree diff requires. A loading
	/// placeholder stands in until the list exists. The root div's id is the target the alerts and
	/// message boxes attach to.
	/// </summary>
	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		builder.OpenElement(0, "div");
		builder.AddAttribute(1, "id", "ImageAssetCategoriesComponent");
		builder.AddAttribute(2, "class", "zp-image-asset-categories-root d-flex flex-column h-100 overflow-hidden");
		builder.AddAttribute(3, CssScopeAttribute);

		if (Model?.TreeDataSource == null)
		{
			builder.OpenComponent<Loading>(4);
			builder.AddComponentParameter(5, "AlternativeText", "Alben laden…");
			builder.AddComponentParameter(6, "CssClass", "p-3");
			builder.CloseComponent();
		}
		else
		{
			// Rendered once with no visible trigger; OnContextMenu opens it at the mouse position
			// through the captured reference.
			builder.OpenComponent<DxContextMenu>(7);
			builder.AddAttribute(8, "Items", (RenderFragment)buildContextMenuItems);
			builder.AddComponentReferenceCapture(9, value => contextMenuCategory = (DxContextMenu)value);
			builder.CloseComponent();

			builder.OpenComponent<DxToolbar>(10);
			builder.AddComponentParameter(11, "ItemRenderStyleMode", ToolbarRenderStyleMode.Plain);
			builder.AddComponentParameter(12, "AdaptivityAutoHideRootItems", false);
			builder.AddComponentParameter(13, "AdaptivityMinRootItemCount", 1);
			builder.AddComponentParameter(14, "AdaptivityAutoCollapseItemsToIcons", false);
			builder.AddAttribute(15, "ChildContent", (RenderFragment)buildToolbarItems);
			builder.CloseComponent();

			builder.OpenElement(16, "div");
			builder.AddAttribute(17, "class", "zp-image-asset-categories-scroll flex-grow-1 p-3 pe-0 zp-scrollbar");
			builder.AddAttribute(18, CssScopeAttribute);

			builder.OpenComponent<ZetaDxTreeView>(19);
			builder.AddComponentParameter(20, "Data", Model.TreeDataSource);
			builder.AddComponentParameter(21, "CssClass", "zp-treeview-no-button");
			builder.AddComponentParameter(22, "ExpandButtonIconCssClass", "bi bi-chevron-right");
			builder.AddComponentParameter(23, "CollapseButtonIconCssClass", "bi bi-chevron-down");
			// Nodes expand and collapse on double-click, which leaves a single click free for
			// selection.
			builder.AddComponentParameter(24, "NodeExpandCollapseAction", TreeViewNodeExpandCollapseAction.NodeDoubleClick);
			builder.AddComponentParameter(25, "AllowSelectNodes", true);
			builder.AddComponentParameter(26, "SelectionChanged", EventCallback.Factory.Create<TreeViewNodeEventArgs>(this, SelectionChanged));
			builder.AddAttribute(27, "DataMappings", (RenderFragment)buildTreeDataMappings);
			// Each node's text comes from buildTreeNodeText, which gets the node's data item cast
			// to the category view model.
			builder.AddAttribute(28, "NodeTextTemplate", (RenderFragment<ITreeViewNodeInfo>)(context => nodeBuilder => buildTreeNodeText(nodeBuilder, (WebAssetCategoryCompactViewModel)context.DataItem)));
			builder.AddComponentReferenceCapture(29, value => tree = (ZetaDxTreeView)value);
			builder.CloseComponent();

			builder.CloseElement();
		}

		builder.CloseElement();
	}

	/// <summary>
	/// The Enabled values are read from the can* fields at render time, so updateUi must run before
	/// the re-render that shows the menu.
	/// </summary>
	private void buildContextMenuItems(RenderTreeBuilder builder)
	{
		builder.OpenComponent<DxContextMenuItem>(0);
		builder.AddComponentParameter(1, "Enabled", canRenameCategory);
		builder.AddComponentParameter(2, "Text", "Umbenennen");
		builder.AddComponentParameter(3, "IconCssClass", "");
		builder.AddComponentParameter(4, "Click", EventCallback.Factory.Create<ContextMenuItemClickEventArgs>(this, OnRenameCategory));
		builder.AddComponentParameter(5, "Visible", true);
		builder.CloseComponent();

		builder.OpenComponent<DxContextMenuItem>(6);
		builder.AddComponentParameter(7, "Enabled", canDeleteCategory);
		builder.AddComponentParameter(8, "Text", "Löschen");
		builder.AddComponentParameter(9, "IconCssClass", "");
		builder.AddComponentParameter(10, "Click", EventCallback.Factory.Create<ContextMenuItemClickEventArgs>(this, OnDeleteCategory));
		builder.AddComponentParameter(11, "Visible", true);
		builder.CloseComponent();

		builder.OpenComponent<DxContextMenuItem>(12);
		builder.AddComponentParameter(13, "Enabled", canImportIntoCategory);
		builder.AddComponentParameter(14, "Text", "Importieren");
		builder.AddComponentParameter(15, "IconCssClass", "bi bi-download");
		builder.AddComponentParameter(16, "Click", EventCallback.Factory.Create<ContextMenuItemClickEventArgs>(this, OnImportIntoCategory));
		builder.AddComponentParameter(17, "Visible", true);
		builder.AddComponentParameter(18, "BeginGroup", true);
		builder.CloseComponent();

		builder.OpenComponent<DxContextMenuItem>(19);
		builder.AddComponentParameter(20, "Enabled", canSort);
		builder.AddComponentParameter(21, "Text", "Sortieren");
		builder.AddComponentParameter(22, "BeginGroup", true);
		builder.AddAttribute(23, "Items", (RenderFragment)buildSortMenuItems);
		builder.CloseComponent();
	}

	/// <summary>
	/// Both entries call OnSortImages and differ only in the direction flag.
	/// </summary>
	private void buildSortMenuItems(RenderTreeBuilder builder)
	{
		builder.OpenComponent<DxContextMenuItem>(0);
		builder.AddComponentParameter(1, "Enabled", canSortAscending);
		builder.AddComponentParameter(2, "Text", "Bilder nach Name aufsteigend sortieren");
		builder.AddComponentParameter(3, "Click", EventCallback.Factory.Create<ContextMenuItemClickEventArgs>(this, e => OnSortImages(e, true)));
		builder.CloseComponent();

		builder.OpenComponent<DxContextMenuItem>(4);
		builder.AddComponentParameter(5, "Enabled", canSortDescending);
		builder.AddComponentParameter(6, "Text", "Bilder nach Name absteigend sortieren");
		builder.AddComponentParameter(7, "Click", EventCallback.Factory.Create<ContextMenuItemClickEventArgs>(this, e => OnSortImages(e, false)));
		builder.CloseComponent();
	}

	private void buildToolbarItems(RenderTreeBuilder builder)
	{
		builder.OpenComponent<DxToolbarItem>(0);
		builder.AddComponentParameter(1, "Text", "Alben");
		builder.AddAttribute(2, "Items", (RenderFragment)buildAlbumToolbarItems);
		builder.CloseComponent();
	}

	/// <summary>
	/// The album-wide actions live in the toolbar; unlike the context menu, they do not depend on a
	/// right-clicked node.
	/// </summary>
	private void buildAlbumToolbarItems(RenderTreeBuilder builder)
	{
		builder.OpenComponent<DxToolbarItem>(0);
		builder.AddComponentParameter(1, "Enabled", canNewRootCategory);
		builder.AddComponentParameter(2, "Text", "Neu");
		builder.AddComponentParameter(3, "IconCssClass", "");
		builder.AddComponentParameter(4, "Click", EventCallback.Factory.Create<ToolbarItemClickEventArgs>(this, OnNewRootCategory));
		builder.AddComponentParameter(5, "Visible", true);
		builder.CloseComponent();

		builder.OpenComponent<DxToolbarItem>(6);
		builder.AddComponentParameter(7, "Enabled", canShowUnusedImages);
		builder.AddComponentParameter(8, "Text", "Nicht verwendete Bilder");
		builder.AddComponentParameter(9, "IconCssClass", "bi bi-search");
		builder.AddComponentParameter(10, "Click", EventCallback.Factory.Create<ToolbarItemClickEventArgs>(this, OnShowUnusedImages));
		builder.AddComponentParameter(11, "Visible", true);
		builder.CloseComponent();

		builder.OpenComponent<DxToolbarItem>(12);
		builder.AddComponentParameter(13, "Enabled", canDeleteEmptyCategories);
		builder.AddComponentParameter(14, "Text", "Leere Alben löschen");
		builder.AddComponentParameter(15, "IconCssClass", "bi bi-trash");
		builder.AddComponentParameter(16, "Click", EventCallback.Factory.Create<ToolbarItemClickEventArgs>(this, OnDeleteEmptyCategories));
		builder.AddComponentParameter(17, "Visible", true);
		builder.AddComponentParameter(18, "BeginGroup", true);
		builder.CloseComponent();
	}

	/// <summary>
	/// The view model's properties are mapped by name strings, so renaming Name, Id, IconCssClass
	/// or ParentId on the view model would break this mapping without a compile error.
	/// </summary>
	private void buildTreeDataMappings(RenderTreeBuilder builder)
	{
		builder.OpenComponent<DxTreeViewDataMapping>(0);
		builder.AddComponentParameter(1, "Text", "Name");
		builder.AddComponentParameter(2, "Key", "Id");
		builder.AddComponentParameter(3, "IconCssClass", "IconCssClass");
		builder.AddComponentParameter(4, "ParentKey", "ParentId");
		builder.CloseComponent();
	}

	/// <summary>
	/// Right-clicking the text opens the album menu, and the default browser menu is suppressed. A
	/// menu icon next to it opens the same menu with a left click.
	/// </summary>
	private void buildTreeNodeText(RenderTreeBuilder builder, WebAssetCategoryCompactViewModel dataItem)
	{
		builder.OpenElement(0, "span");
		builder.AddAttribute(1, "class", "zp-treeview-item-text");
		builder.AddAttribute(2, "oncontextmenu", EventCallback.Factory.Create<MouseEventArgs>(this, e => OnContextMenu(e, dataItem)));
		builder.AddEventPreventDefaultAttribute(3, "oncontextmenu", true);
		builder.AddAttribute(4, CssScopeAttribute);
		builder.AddContent(5, dataItem.Name);
		builder.CloseElement();

		builder.OpenElement(6, "span");
		builder.AddAttribute(7, "class", "zp-treeview-item-menu");
		builder.AddAttribute(8, CssScopeAttribute);

		builder.OpenElement(9, "span");
		builder.AddAttribute(10, "class", "bi bi-list");
		builder.AddAttribute(11, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, e => OnContextMenu(e, dataItem)));
		builder.AddAttribute(12, CssScopeAttribute);

		builder.OpenElement(13, "a");
		builder.AddAttribute(14, "href", dataItem.Id);
		builder.AddAttribute(15, CssScopeAttribute);
		builder.CloseElement();

		builder.CloseElement();
		builder.CloseElement();
	}
}
