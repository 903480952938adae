/*
 * Lists the orphaned files found by the check in a DevExpress grid and lets the user open the
 * focused one, delete it, or delete all of them after a confirmation. Row focus sets
 * focusedRowDataItem and Model.SelectedItem, and updateUi derives the three toolbar enabled flags
 * from that item and from FoundItems. Each action then re-renders so the buttons match the new
 * state. Deletions go through the project's asset manager first, and only then are the entries
 * dropped from Model.FoundItems, the list the grid shows.
 */
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Assets.UI.Files.Other;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.UI.MessageBoxes;

namespace NorvoFen.Main.Assets.UI.Files.Usage.CheckOrphaned.Content
{
	/// <summary>
	/// Displays the found orphaned file assets in a result grid.
	/// </summary>
	public sealed class CheckOrphanedFileAssetsWizardFinishedResultsComponent : RalvenorComponentBase
	{
		/// <summary>
		/// The row the grid last reported as focused, or null; Open and Delete act on this item.
		/// </summary>
		private CheckOrphanedFileAssetsResultItemViewModel focusedRowDataItem;
		private DxGrid grid;

		/// <summary>
		/// Enabled states for the three toolbar buttons, recalculated only in updateUi and read
		/// when the toolbar renders.
		/// </summary>
		bool canOpen = false;
		bool canDelete = false;
		bool canDeleteAll = false;

		[Parameter]
		public CheckOrphanedFileAssetsWizardComponentModel Model
		{
			get; set;
		}

		[Parameter]
		public EventCallback NeedUpdateUi
		{
			get; set;
		}

		[Inject]
		private MainFormContext Context { get; set; }

		private bool _modelFilled;
		private bool _insideUpdateUi;

		/// <summary>
		/// Recomputes the button flags, then notifies the parent; the flag stops a nested call
		/// while the callback runs and is reset in finally even if it throws.
		/// </summary>
		private void updateUi()
		{
			if (_insideUpdateUi == true)
			{
				return;
			}

			_insideUpdateUi = true;
			try
			{
				canOpen = focusedRowDataItem != null;
				canDelete = focusedRowDataItem != null;
				// Delete all needs a model with at least one found item, so an empty list disables
				// it.
				canDeleteAll = Model != null && Model.FoundItems.Any();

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

			if (firstRender == true)
			{
				updateUi();
			}
		}

		private void checkFillModel()
		{
			if (Model == null)
			{
				return;
			}

			if (_modelFilled == true)
			{
				return;
			}

			_modelFilled = true;
		}

		private void FocusedRowChanged(GridFocusedRowChangedEventArgs e)
		{
			// The as cast yields null when no row is focused, which turns Open and Delete off.
			focusedRowDataItem = e.DataItem as CheckOrphanedFileAssetsResultItemViewModel;

			if (Model != null)
			{
				Model.SelectedItem = focusedRowDataItem;
			}

			updateUi();
			// Re-renders so the toolbar picks up the flags just computed.
			InvokeAsync(StateHasChanged);
		}

		private async Task OpenClick()
		{
			if (focusedRowDataItem == null)
			{
				return;
			}

			// Looks the asset up again by id; if it no longer exists in the project, the click
			// does nothing.
			var asset = MainHost.Instance.Project.AssetManager.GetFileAssetByID(focusedRowDataItem.FileAssetId);
			if (asset == null)
			{
				return;
			}

			// Queues the external editor start on the host's idle queue under this label instead
			// of running it inside the click handler.
			MainHost.Instance.IdleQueueProcessor.Add("Open file asset", () =>
			{
				AssetManagementFilesComponentUiHelper.StartEditingAssetExternally(asset);
			});
			// The method has no other await; this keeps the async Task shape that the toolbar's
			// Func<Task> callback needs.
			await Task.CompletedTask;
		}

		private async Task DeleteClick()
		{
			if (focusedRowDataItem == null)
			{
				return;
			}

			var asset = MainHost.Instance.Project.AssetManager.GetFileAssetByID(focusedRowDataItem.FileAssetId);
			if (asset == null)
			{
				return;
			}

			// Asks for confirmation with Cancel as the default button. SweetAlertTarget points at
			// this component's own div, whose id is set in BuildRenderTree.
			var r1 = await MessageBoxComponentHelper.ShowMessageBox
			(
				Modal,
				Swal, 
				new MessageBoxComponentInformation
				{
					Text = "Möchten Sie die ausgewählte Datei wirklich endgültig löschen?",
					Buttons = MessageBoxButtons.OKCancel,
					Icon = MessageBoxIcon.Question,
					DefaultButton = MessageBoxDefaultButton.Button2,
					Presentation = MessageBoxPresentation.SweetAlert,
					SweetAlertTarget = "#" + nameof(CheckOrphanedFileAssetsWizardFinishedResultsComponent),
				}
				.SetButtonText(DialogResult.OK, "Datei löschen")
				.SetButtonText(DialogResult.Cancel, "Abbrechen")
			);
			if (r1.Result != DialogResult.OK)
			{
				return;
			}

			// The asset is deleted before its list entry is removed, so if Delete throws, the item
			// stays visible in the grid.
			asset.Delete(RuntimeBusinessLogic.Rendering.Flavoring.StoreInformation.All);

			// Removes by reference the same object the grid had focused, then clears focus so Open
			// and Delete turn off.
			Model?.FoundItems.Remove(focusedRowDataItem);
			focusedRowDataItem = null;

			updateUi();

			await InvokeAsync(StateHasChanged);
		}

		private async Task DeleteAllClick()
		{
			if (Model == null || Model.FoundItems.Count == 0)
			{
				return;
			}

			var r1 = await MessageBoxComponentHelper.ShowMessageBox
			(
				Modal,
				Swal, 
				new MessageBoxComponentInformation
				{
					Text = "Möchten Sie alle gefundenen Dateien wirklich endgültig löschen?",
					Buttons = MessageBoxButtons.OKCancel,
					Icon = MessageBoxIcon.Question,
					DefaultButton = MessageBoxDefaultButton.Button2,
					Presentation = MessageBoxPresentation.SweetAlert,
					SweetAlertTarget = "#" + nameof(CheckOrphanedFileAssetsWizardFinishedResultsComponent),
				}
				.SetButtonText(DialogResult.OK, "Alle Dateien löschen")
				.SetButtonText(DialogResult.Cancel, "Abbrechen")
			);
			if (r1.Result != DialogResult.OK)
			{
				return;
			}

			// Items whose asset no longer exists are skipped. The list is cleared only after the
			// loop, because changing a List<T> while enumerating it throws.
			foreach (var item in Model.FoundItems)
			{
				var asset = MainHost.Instance.Project.AssetManager.GetFileAssetByID(item.FileAssetId);
				if (asset != null)
				{
					asset.Delete(RuntimeBusinessLogic.Rendering.Flavoring.StoreInformation.All);
				}
			}

			Model.FoundItems.Clear();
			focusedRowDataItem = null;

			updateUi();

			await InvokeAsync(StateHasChanged);
		}

		protected override void BuildRenderTree(RenderTreeBuilder builder)
		{
			builder.OpenElement(0, "div");
			builder.AddAttribute(1, "id", nameof(CheckOrphanedFileAssetsWizardFinishedResultsComponent));
			builder.AddAttribute(2, "class", "h-100");

			builder.OpenComponent<DxGrid>(3);
			builder.AddComponentParameter(4, "CssClass", "h-100");
			builder.AddComponentParameter(5, "VirtualScrollingEnabled", true);
			// The grid binds straight to Model.FoundItems, so removals show after the next render.
			builder.AddComponentParameter(6, "Data", Model.FoundItems);
			builder.AddComponentParameter(7, "FocusedRowEnabled", true);
			builder.AddComponentParameter(8, "FocusedRowChanged", EventCallback.Factory.Create<GridFocusedRowChangedEventArgs>(this, FocusedRowChanged));
			builder.AddComponentParameter(9, "ShowSearchBox", false);
			builder.AddComponentParameter(10, "ShowGroupPanel", false);
			builder.AddComponentParameter(11, "PageSize", 20);
			builder.AddComponentParameter(12, "AutoExpandAllGroupRows", true);
			// Rows are identified by FileAssetId.
			builder.AddComponentParameter(13, "KeyFieldName", nameof(CheckOrphanedFileAssetsResultItemViewModel.FileAssetId));
			builder.AddComponentParameter(14, "SearchTextParseMode", GridSearchTextParseMode.ExactMatch);

			// Each toolbar item takes four sequence numbers (19–22, 24–27, 29–32), so the columns
			// start at 33 without overlap.
			builder.AddAttribute(15, "ToolbarTemplate", (RenderFragment<GridToolbarTemplateContext>)(toolbarContext => toolbarBuilder =>
			{
				toolbarBuilder.OpenComponent<DxToolbar>(16);
				toolbarBuilder.AddComponentParameter(17, "ItemRenderStyleMode", ToolbarRenderStyleMode.Plain);
				toolbarBuilder.AddAttribute(18, "ChildContent", (RenderFragment)(itemsBuilder =>
				{
					addToolbarItem(itemsBuilder, 19, "Öffnen", OpenClick, canOpen);
					addToolbarItem(itemsBuilder, 24, "Löschen", DeleteClick, canDelete);
					addToolbarItem(itemsBuilder, 29, "Alle löschen", DeleteAllClick, canDeleteAll);
				}));
				toolbarBuilder.CloseComponent();
			}));

			// Each column takes eight sequence numbers: 34–41, 42–49, 50–57 and 58–65, leaving 67
			// free for the empty-data template.
			builder.AddAttribute(33, "Columns", (RenderFragment)(columnsBuilder =>
			{
				addColumn(columnsBuilder, 34, nameof(CheckOrphanedFileAssetsResultItemViewModel.VisualPath), "Ordner", "100%", null, item => item.VisualPath);
				addColumn(columnsBuilder, 42, nameof(CheckOrphanedFileAssetsResultItemViewModel.Name), "Datei", "100%", null, item => item.Name);
				// The size and date columns bind the raw FileSize and FileChangeDate fields, while
				// their cells show the preformatted text.
				addColumn(columnsBuilder, 50, nameof(CheckOrphanedFileAssetsResultItemViewModel.FileSize), "Größe", "100", 100, item => item.PrintableFileSize);
				addColumn(columnsBuilder, 58, nameof(CheckOrphanedFileAssetsResultItemViewModel.FileChangeDate), "Geändert", "140", 140, item => item.FormattedFileChangeDate);
			}));

			builder.AddAttribute(67, "EmptyDataAreaTemplate", (RenderFragment<GridEmptyDataAreaTemplateContext>)(emptyContext => emptyBuilder =>
			{
				emptyBuilder.OpenElement(68, "span");
				emptyBuilder.AddContent(69, DxGridHelper.GetEmptyDataAreaMessage<CheckOrphanedFileAssetsResultItemViewModel>(emptyContext.Grid));
				emptyBuilder.CloseElement();
			}));

			// Stores the rendered grid instance in the grid field.
			builder.AddComponentReferenceCapture(70, value => grid = (DxGrid)value);
			builder.CloseComponent();

			builder.CloseElement();
		}

		/// <summary>
		/// Uses sequence through sequence+3; the click callback is bound to this component so the
		/// handler runs in its context.
		/// </summary>
		private void addToolbarItem(RenderTreeBuilder builder, int sequence, string text, Func<Task> click, bool enabled)
		{
			builder.OpenComponent<DxToolbarItem>(sequence);
			builder.AddComponentParameter(sequence + 1, "Text", text);
			builder.AddComponentParameter(sequence + 2, "Click", EventCallback.Factory.Create<ToolbarItemClickEventArgs>(this, click));
			builder.AddComponentParameter(sequence + 3, "Enabled", enabled);
			builder.CloseComponent();
		}

		/// <summary>
		/// Uses sequence through sequence+7; when minWidth is null, sequence+4 stays unused. The
		/// cell template writes the displayText result into a span.
		/// </summary>
		private static void addColumn(
			RenderTreeBuilder builder,
			int sequence,
			string fieldName,
			string caption,
			string width,
			int? minWidth,
			Func<CheckOrphanedFileAssetsResultItemViewModel, string> displayText)
		{
			builder.OpenComponent<DxGridDataColumn>(sequence);
			builder.AddComponentParameter(sequence + 1, "FieldName", fieldName);
			builder.AddComponentParameter(sequence + 2, "Caption", caption);
			builder.AddComponentParameter(sequence + 3, "Width", width);
			if (minWidth.HasValue)
			{
				builder.AddComponentParameter(sequence + 4, "MinWidth", minWidth.Value);
			}
			builder.AddAttribute(sequence + 5, "CellDisplayTemplate", (RenderFragment<GridDataColumnCellDisplayTemplateContext>)(cellContext => cellBuilder =>
			{
				// The direct cast relies on every data item being a result item, which holds
				// because Data is FoundItems.
				var item = (CheckOrphanedFileAssetsResultItemViewModel)cellContext.DataItem;
				cellBuilder.OpenElement(sequence + 6, "span");
				cellBuilder.AddContent(sequence + 7, displayText(item));
				cellBuilder.CloseElement();
			}));
			builder.CloseComponent();
		}
	}
}
