/*
 * Shows a modal popup that lists the options of one shop article in a DevExpress grid and lets the
 * user create, edit, delete and reorder them. The options are loaded once through a coordinator
 * when parameters are first set, and wrapped into grid rows. New and Edit open a child modal
 * through a helper, and the list reloads only when that dialog reports saved changes. Delete and
 * drag-and-drop call the coordinator directly and then reload or reorder the local list. Any
 * change sets a sticky flag, so closing returns an Ok result with SavedChanges, or a cancel when
 * nothing changed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Blazored.Modal;
using System.Windows.Forms;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using NorvoFen.Main.Shop.UI.Common;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.UI.MessageBoxes;
using NorvoFen.RuntimeBase.Configuration;
using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.ViewModels;
// Alias to avoid the default Blazored.Modal.BlazoredModalExtensions class
using BlazoredModalExtensions = NorvoFen.Main.UI.Helper.BlazoredModalExtensions;
using NorvoFen.Main.UI.Shared;
using Zeta.VoyagerLibrary.Core.Logging;

namespace NorvoFen.Main.Shop.UI.ArticleOptions
{
	/// <summary>
	/// Implements IAsyncDisposable so that a popup torn down without going through OK or Cancel
	/// still closes its modal with the matching result.
	/// </summary>
	public sealed class ShopArticleOptionsComponent : RalvenorComponentBase, IAsyncDisposable
	{
		/// <summary>
		/// Added explicitly as an empty attribute to each raw HTML element built below, so that
		/// stylesheet rules selected by this attribute match those elements.
		/// </summary>
		private const string cssScopeAttribute = "b-16nxhy6fm3";

		/// <summary>
		/// The modal instance.
		/// </summary>
		[CascadingParameter] private BlazoredModalInstance BlazoredModal { get; set; } = default!;
		/// <summary>
		/// The Blazored modal service.
		/// </summary>
		[Inject] private Blazored.Modal.Services.IModalService Modal { get; set; } = default!;
		/// <summary>
		/// Der zu bearbeitende Artikel.
		/// </summary>
		[Parameter] public ShopArticleModel Article { get; set; } = default!;
		/// <summary>
		/// Optionales Popup-Caption.
		/// </summary>
		[Parameter] public string? Caption { get; set; }
		/// <summary>
		/// Optionale Option, die nach dem Laden selektiert werden soll.
		/// </summary>
		[Parameter] public ShopArticleOptionModel? InitialOption { get; set; }
		/// <summary>
		/// Resolved from the main host on every access. It throws when no shop context exists, and
		/// during the first load that exception lands in loadException through the try in
		/// OnParametersSet.
		/// </summary>
		private ShopContext shopContext => NorvoFen.Main.AppHost.MainHost.Instance.ShopContext ?? throw new InvalidOperationException("Es ist kein Shop-Kontext verfügbar.");
		/// <summary>
		/// Every access builds a new coordinator over the current shop context, so no coordinator
		/// state carries over from one call to the next.
		/// </summary>
		private ShopArticleOptionsEditCoordinator coordinator => new ShopArticleOptionsEditCoordinator(this.shopContext);
		/// <summary>
		/// Rows bound to the grid's Data. Their list order is the display order, and it is the
		/// order that ReorderOptions persists after a drag.
		/// </summary>
		private List<ShopArticleOptionsComponentRow> options = new List<ShopArticleOptionsComponentRow>();
		private DxGrid? grid;
		private Exception? loadException;
		/// <summary>
		/// Set by CloseAsync before the modal closes, so OnPopupClosed and DisposeAsync, which may
		/// fire because of that close, do not close it a second time.
		/// </summary>
		private bool didOkOrCancel;
		/// <summary>
		/// OnParametersSet runs on every parameter update, so this flag limits loading to the first
		/// call, and later parent renders do not reload the list or reset the selection.
		/// </summary>
		private bool initialized;
		/// <summary>
		/// Sticky once true. CloseAsync reads it to choose between an Ok result with SavedChanges
		/// and a cancel.
		/// </summary>
		private bool hasSavedChanges;
		/// <summary>
		/// True while a delete or reorder runs. It disables the Neu, Bearbeiten and Löschen items
		/// and the OK button.
		/// </summary>
		private bool isSaving;
		/// <summary>
		/// Set by fillOptions and consumed once in OnAfterRenderAsync, because the grid reference
		/// and its rows only exist after a render.
		/// </summary>
		private bool focusSelectedAfterRender;
		/// <summary>
		/// Two-way bound to the grid's SelectedDataItems, so it can hold several rows picked by
		/// click or by the selection column.
		/// </summary>
		private IReadOnlyList<object> selectedOptionItems = Array.Empty<object>();
		/// <summary>
		/// The primary row. Reloads match it by Key, and focus changes replace it.
		/// </summary>
		private ShopArticleOptionsComponentRow? selectedOption;
		private string popupCaption => ( this.Caption ?? "Artikeloptionen" );
		/// <summary>
		/// Edit needs exactly one selected row. For example, two checked rows disable Bearbeiten
		/// but keep Löschen enabled.
		/// </summary>
		private bool canEdit => ( this.selectedRows.Count == 1 ) && !this.isSaving;
		private bool canDelete => ( this.selectedRows.Count > 0 ) && !this.isSaving;
		/// <summary>
		/// Rows taken from the grid selection. The fallback to selectedOption applies only when
		/// selectedOptionItems is null; an empty selection gives an empty list.
		/// </summary>
		private IReadOnlyList<ShopArticleOptionsComponentRow> selectedRows => ( this.selectedOptionItems?.OfType<ShopArticleOptionsComponentRow>().ToList() ) ?? ( this.selectedOption != null ? [this.selectedOption] : new List<ShopArticleOptionsComponentRow>() );

		protected override void OnParametersSet()
		{
			base.OnParametersSet();

			if (this.initialized)
			{
				return;
			}

			this.initialized = true;

			try
			{
				// Thrown inside the try so that a missing article shows up as the error panel in
				// the body rather than escaping the lifecycle method.
				if (this.Article == null)
				{
					throw new InvalidOperationException("Es wurde kein Artikel übergeben.");
				}

				// Passing InitialOption preselects that option, matched by reference or by Id.
				this.fillOptions( this.InitialOption );
			}
			catch (Exception exception)
			{
				// buildInfoBarContent renders an error state in place of the toolbar and grid
				// whenever this is set.
				this.loadException = exception;
			}
		}
		protected override async Task OnAfterRenderAsync(bool firstRender)
		{
			await base.OnAfterRenderAsync(firstRender);

			if (!this.focusSelectedAfterRender)
			{
				return;
			}

			// Cleared before focusing so that later renders do not refocus the row and override
			// the user's own focus changes.
			this.focusSelectedAfterRender = false;
			this.focusSelectedRow();
		}

		private void fillOptions(ShopArticleOptionModel? preferredModel = null)
		{
			// Without an article, the list and both selection fields are emptied so the grid
			// renders no rows.
			if ( this.Article == null )
			{
				this.options = new List<ShopArticleOptionsComponentRow>();
				this.selectedOption = null;
				this.selectedOptionItems = Array.Empty<object>();
				return;
			}

			var optionViewModels = this.coordinator.LoadOptions( this.Article );
			// Each view model from the coordinator becomes one grid row, keeping the order in
			// which the coordinator returns them.
			this.options = optionViewModels.Select( static viewModel => new ShopArticleOptionsComponentRow( viewModel ) ).ToList();
			// With a preferred model, the row whose model is the same instance or has the same Id
			// wins. Otherwise the previous selection is kept by Key, because selectedOption still
			// holds the old row while FirstOrDefault runs. With no match the first row is chosen.
			// For example, after deleting the selected row its Key is gone, so row 0 is selected;
			// an empty list leaves null.
			this.selectedOption = ( preferredModel != null
				? this.options.FirstOrDefault( row => ReferenceEquals( row.ViewModel.Model, preferredModel ) || ( row.ViewModel.Model.Id == preferredModel.Id ) )
				: this.options.FirstOrDefault( row => ( row.Key == this.selectedOption?.Key ) ) ) ?? this.options.FirstOrDefault();

			if (this.selectedOption == null)
			{
				this.selectedOption = this.options.FirstOrDefault();
			}

			// Resets the grid selection to the single chosen row, so a multi-selection made before
			// the reload collapses to one row.
			this.selectedOptionItems = ( this.selectedOption != null )
				? new[] { this.selectedOption }
				: Array.Empty<object>();

			// Focus is requested only when there is a row to focus.
			this.focusSelectedAfterRender = ( this.selectedOption != null );
		}
		private async Task OnFocusedRowChanged(GridFocusedRowChangedEventArgs args)
		{
			// Focus events without a row item change nothing.
			if (!( args.DataItem is ShopArticleOptionsComponentRow row ))
			{
				return;
			}

			// Refocusing the same row returns early, which skips a render and leaves any
			// multi-selection untouched.
			if (row.Key == this.selectedOption?.Key)
			{
				return;
			}

			// Focusing a different row makes it the only selected row.
			this.selectedOption = row;
			this.selectedOptionItems = new[] { row };
			await this.InvokeAsync( this.StateHasChanged );
		}
		private async Task OnOptionRowDoubleClick(GridRowClickEventArgs args)
		{
			// The row is read from the clicked visible index of the grid.
			if (!( args.Grid.GetDataItem( args.VisibleIndex ) is ShopArticleOptionsComponentRow row ))
			{
				return;
			}

			// The double-clicked row becomes the sole selection first, so EditSelectedOptionAsync
			// takes it from selectedRows.
			this.selectedOption = row;
			this.selectedOptionItems = new[] { row };
			await this.EditSelectedOptionAsync();
		}
		private async Task NewOptionAsync()
		{
			if ( this.Article == null )
			{
				return;
			}

			// The coordinator creates the model, and only the dialog result decides whether the
			// list reloads.
			var model = this.coordinator.CreateOption( this.Article );
			var result = await ShopArticleOptionComponentHelper.ShowShopArticleOptionComponent( this.Modal, this.Article, model, isNewModel: true, caption: "Artikeloption anlegen" );
			if (result?.SavedChanges == true)
			{
				this.hasSavedChanges = true;
				// Reloading with the new model selects it by reference or Id and schedules focus
				// on it.
				this.fillOptions( model );
			}

			// Re-renders after the modal closes in every case, including a cancelled dialog.
			await this.InvokeAsync( this.StateHasChanged );
		}
		private async Task EditSelectedOptionAsync()
		{
			if ( this.Article == null )
			{
				return;
			}

			// Only the first selected row is edited. canEdit enables the toolbar item only for
			// exactly one row.
			var row = this.selectedRows.FirstOrDefault();
			if (row == null)
			{
				return;
			}

			var result = await ShopArticleOptionComponentHelper.ShowShopArticleOptionComponent( this.Modal, this.Article, row.ViewModel.Model, isNewModel: false, caption: "Artikeloption bearbeiten" );
			if (result?.SavedChanges == true)
			{
				this.hasSavedChanges = true;
				// Reloads and reselects the edited option through its model.
				this.fillOptions( row.ViewModel.Model );
			}

			await this.InvokeAsync( this.StateHasChanged );
		}
		private async Task DeleteSelectedAsync()
		{
			if ( this.Article == null )
			{
				return;
			}

			// The selection is captured before the confirmation dialog, so the rows deleted are
			// the ones selected when Löschen was clicked.
			var rows = this.selectedRows;
			if (rows.Count <= 0)
			{
				return;
			}

			// Singular or plural text and button label depend on the row count. DefaultButton
			// Button2 makes No the default answer.
			var confirmation = await MessageBoxComponentHelper.ShowMessageBox( this.Modal, this.Swal, new MessageBoxComponentInformation
			{
				Text = ( rows.Count == 1 ) ? "Möchten Sie die Option wirklich endgültig löschen?" : "Möchten Sie die Optionen wirklich endgültig löschen?",
				Caption = RuntimeBaseConfiguration.ApplicationTitle,
				Buttons = MessageBoxButtons.YesNo,
				Icon = MessageBoxIcon.Question,
				DefaultButton = MessageBoxDefaultButton.Button2
			}.SetButtonText( DialogResult.Yes, ( rows.Count == 1 ) ? "Option löschen" : "Optionen löschen" ).SetButtonText( DialogResult.No, NorvoFen.Main.Properties.Resources.CancelButton ) );
			// Any answer other than Yes, including closing the box, aborts without changes.
			if (confirmation.Result != DialogResult.Yes)
			{
				return;
			}

			try
			{
				// isSaving stays true while the not-deleted warning is awaited, so the toolbar and
				// OK stay disabled if the component renders in the meantime.
				this.isSaving = true;
				var deleteResult = this.coordinator.DeleteOptions( this.Article, rows.Select( static row => row.ViewModel ) );
				// ORed so that earlier saves keep the flag set even when nothing is deleted now.
				this.hasSavedChanges = this.hasSavedChanges || ( deleteResult.DeletedCount > 0 );
				// Reload without a preferred model, which keeps the previous selection by Key if
				// it survived and otherwise selects the first row.
				this.fillOptions( preferredModel: null );

				// Options that were not deleted are reported in a warning, after the list already
				// shows what remains.
				if (deleteResult.NotDeletedCount > 0)
				{
					await this.showNotDeletedMessageAsync( deleteResult );
				}
			}
			catch (Exception exception)
			{
				// Failures are reported through the host and not rethrown; finally still resets
				// isSaving.
				NorvoFen.Main.AppHost.MainHost.Instance.NotifyAboutException( exception );
			}
			finally
			{
				this.isSaving = false;
			}

			await this.InvokeAsync( this.StateHasChanged );
		}
		private async Task OnOptionsGridItemsDropped(GridItemsDroppedEventArgs args)
		{
			if ( this.Article == null )
			{
				return;
			}

			// Only row items count; a drop with none changes nothing.
			var droppedRows = args.DroppedItems.OfType<ShopArticleOptionsComponentRow>().ToList();
			if (droppedRows.Count <= 0)
			{
				return;
			}

			// Dropped rows are removed first and then reinserted as a block, so their relative
			// order is kept.
			foreach (var droppedRow in droppedRows)
			{
				this.options.Remove( droppedRow );
			}

			var targetIndex = await args.GetTargetDataSourceIndexAsync();
			// Clamped to the shortened list. For example, with 5 rows and 2 dragged, 3 remain, so
			// a target of 5 becomes 3 and the block is appended at the end.
			targetIndex = Math.Clamp( targetIndex, 0, this.options.Count );
			this.options.InsertRange( targetIndex, droppedRows );

			try
			{
				this.isSaving = true;
				// The full new order of all rows is sent to the coordinator, not just the moved
				// rows.
				this.coordinator.ReorderOptions( this.Article, this.options.Select( static row => row.ViewModel ).ToList() );
				this.hasSavedChanges = true;
				// The first dropped row becomes the selection.
				this.selectedOption = droppedRows.FirstOrDefault();
				this.selectedOptionItems = ( this.selectedOption != null ) ? new[] { this.selectedOption } : Array.Empty<object>();
			}
			catch (Exception exception)
			{
				NorvoFen.Main.AppHost.MainHost.Instance.NotifyAboutException( exception );
				// options was already reordered locally, so on failure it is reloaded from the
				// coordinator to show the stored order again.
				this.fillOptions();
			}
			finally
			{
				this.isSaving = false;
			}

			await this.InvokeAsync( this.StateHasChanged );
		}
		private async Task showNotDeletedMessageAsync(ShopArticleOptionsDeleteResult deleteResult)
		{
			string text;
			// Chooses the wording by outcome. For example, DeletedCount 2 and NotDeletedCount 3
			// give "3 Optionen wurden nicht gelöscht…", while DeletedCount 0 and NotDeletedCount 1
			// give the singular full-failure text.
			if (deleteResult.DeletedCount <= 0)
			{
				text = ( deleteResult.NotDeletedCount == 1 ) ? "Die Option wurde nicht gelöscht, weil sie von Varianten verwendet wird." : "Die Optionen wurden nicht gelöscht, weil sie von Varianten verwendet werden.";
			}
			else
			{
				text = ( deleteResult.NotDeletedCount == 1 ) ? "Eine Option wurde nicht gelöscht, weil sie von Varianten verwendet wird." : $"{deleteResult.NotDeletedCount} Optionen wurden nicht gelöscht, weil sie von Varianten verwendet werden.";
			}

			// An OK-only warning whose result is not used.
			await MessageBoxComponentHelper.ShowMessageBox( this.Modal, this.Swal, new MessageBoxComponentInformation
			{
				Text = text,
				Caption = RuntimeBaseConfiguration.ApplicationTitle,
				Buttons = MessageBoxButtons.OK,
				Icon = MessageBoxIcon.Warning,
				DefaultButton = MessageBoxDefaultButton.Button1
			} );
		}
		private void focusSelectedRow()
		{
			// The grid reference exists only after the first render, and an empty list has nothing
			// to focus.
			if ( this.grid == null || this.selectedOption == null )
			{
				return;
			}

			// Finds the selected row by Key in options; if it is not found, no focus is set.
			var index = this.options.FindIndex( row => row.Key == this.selectedOption.Key );
			if (index >= 0)
			{
				this.grid.SetFocusedRowIndex( index );
			}
		}
		private async Task CloseAsync()
		{
			// Set before awaiting the close, so the Closed and dispose callbacks triggered by it
			// do not call CloseAsync again.
			this.didOkOrCancel = true;
			// OK and Abbrechen both end here, and neither undoes earlier deletes, reorders or
			// dialog saves, so either button reports SavedChanges once any of those happened.
			if (this.hasSavedChanges)
			{
				await this.BlazoredModal.CloseAsync( Blazored.Modal.Services.ModalResult.Ok( new ShopArticleOptionsComponentResult {
					SavedChanges = true
				} ) );
			}
			else
			{
				await BlazoredModalExtensions.SafeCancelAsync( this.BlazoredModal );
			}
		}
		private async Task OnPopupClosed()
		{
			// Handles closing through the header close button or the popup itself, and routes it
			// through CloseAsync so the modal receives a result.
			if (!this.didOkOrCancel)
			{
				await this.CloseAsync();
			}
		}
		public async ValueTask DisposeAsync()
		{
			// Covers teardown without any close action, so the caller still gets a result.
			if (!this.didOkOrCancel)
			{
				await this.CloseAsync();
			}
		}

		protected override void BuildRenderTree(RenderTreeBuilder builder)
		{
			// The header, body and footer templates are passed as attributes and rendered by the
			// popup.
			RenderFragment<IPopupElementInfo> headerTemplate = context => headerBuilder => headerBuilder.AddContent( 18, this.popupCaption );
			RenderFragment<IPopupElementInfo> bodyTemplate = context => this.buildBody;
			RenderFragment<IPopupElementInfo> footerTemplate = context => this.buildFooter;

			// Every frame sequence number here and in the builder methods below must stay constant
			// for its call site and unique within the tree, so the renderer can diff frames
			// between renders. Gaps between numbers are allowed.
			builder.OpenComponent<RalvenorDxPopup>( 0 );
			builder.AddComponentParameter( 1, "AllowResize", true );
			builder.AddComponentParameter( 2, "Visible", true );
			builder.AddComponentParameter( 3, "ShowHeader", true );
			builder.AddComponentParameter( 4, "ShowFooter", true );
			builder.AddComponentParameter( 5, "ShowCloseButton", true );
			builder.AddComponentParameter( 6, "MinWidth", "980px" );
			builder.AddComponentParameter( 7, "MinHeight", "680px" );
			builder.AddComponentParameter( 8, "MaxWidth", "var(--zp-popup-max-width)" );
			builder.AddComponentParameter( 9, "MaxHeight", "var(--zp-popup-max-height)" );
			builder.AddComponentParameter( 10, "Width", "1120px" );
			builder.AddComponentParameter( 11, "Height", "760px" );
			builder.AddComponentParameter( 12, "AllowDrag", true );
			builder.AddComponentParameter( 13, "Scrollable", true );
			// Outside clicks do not close the popup, so it closes only through the footer buttons
			// or the header close button.
			builder.AddComponentParameter( 14, "CloseOnOutsideClick", false );
			builder.AddComponentParameter( 15, "BodyCssClass", "zp-popup-body p-4" );
			builder.AddComponentParameter( 16, "Closed", EventCallback.Factory.Create<PopupClosedEventArgs>( this, this.OnPopupClosed ) );
			builder.AddAttribute( 17, "HeaderContentTemplate", headerTemplate );
			builder.AddAttribute( 19, "BodyContentTemplate", bodyTemplate );
			builder.AddAttribute( 107, "FooterContentTemplate", footerTemplate );
			builder.CloseComponent();
		}
		private void buildBody(RenderTreeBuilder builder)
		{
			RenderFragment infoBarContent = this.buildInfoBarContent;

			// All body content, including the error state, is rendered inside the info bar.
			builder.OpenComponent<ShopLimitedInfoBar>( 20 );
			builder.AddComponentParameter( 21, "InsidePaddedBody", true );
			builder.AddAttribute( 22, "ChildContent", infoBarContent );
			builder.CloseComponent();
		}
		private void buildInfoBarContent(RenderTreeBuilder builder)
		{
			// A load failure replaces the whole toolbar and grid with an error panel that shows
			// the message and full details.
			if (this.loadException != null)
			{
				builder.OpenComponent<WizardFinishedErrorState>( 23 );
				builder.AddComponentParameter( 24, "Title", "Artikeloptionen konnten nicht geladen werden" );
				builder.AddComponentParameter( 25, "Message", this.loadException.GetMessageIntelligent() );
				builder.AddComponentParameter( 26, "Details", this.loadException.ToString() );
				builder.CloseComponent();
				return;
			}

			RenderFragment toolbarItems = this.buildToolbarItems;
			RenderFragment gridColumns = this.buildGridColumns;
			// Shown when the grid has no rows. The helper derives the message from the grid.
			RenderFragment<GridEmptyDataAreaTemplateContext> emptyDataAreaTemplate = emptyContext => emptyBuilder =>
			{
				emptyBuilder.OpenElement( 103, "span" );
				emptyBuilder.AddAttribute( 104, cssScopeAttribute );
				emptyBuilder.AddContent( 105, DxGridHelper.GetEmptyDataAreaMessage<ShopArticleOptionsComponentRow>( emptyContext.Grid ) );
				emptyBuilder.CloseElement();
			};

			builder.OpenElement( 27, "div" );
			builder.AddAttribute( 28, "class", "zp-shop-article-options-root" );
			builder.AddAttribute( 29, cssScopeAttribute );

			builder.OpenElement( 30, "div" );
			builder.AddAttribute( 31, "class", "zp-shop-article-options-toolbar" );
			builder.AddAttribute( 32, cssScopeAttribute );
			builder.OpenComponent<DxToolbar>( 33 );
			builder.AddComponentParameter( 34, "ItemRenderStyleMode", ToolbarRenderStyleMode.Plain );
			builder.AddAttribute( 35, "ChildContent", toolbarItems );
			builder.CloseComponent();
			builder.CloseElement();

			builder.OpenComponent<DxGrid>( 55 );
			builder.AddComponentParameter( 56, "CssClass", "zp-shop-article-options-grid" );
			builder.AddComponentParameter( 57, "VirtualScrollingEnabled", true );
			// The grid binds the options list directly, so local reorders are visible on the next
			// render.
			builder.AddComponentParameter( 58, "Data", this.options );
			builder.AddComponentParameter( 59, "FocusedRowEnabled", true );
			builder.AddComponentParameter( 60, "FocusedRowChanged", EventCallback.Factory.Create<GridFocusedRowChangedEventArgs>( this, this.OnFocusedRowChanged ) );
			builder.AddComponentParameter( 61, "RowDoubleClick", EventCallback.Factory.Create<GridRowClickEventArgs>( this, this.OnOptionRowDoubleClick ) );
			builder.AddComponentParameter( 62, "AllowSelectRowByClick", true );
			builder.AddComponentParameter( 63, "SelectionMode", GridSelectionMode.Multiple );
			builder.AddComponentParameter( 64, "ShowSearchBox", true );
			builder.AddComponentParameter( 65, "SearchBoxNullText", "Artikeloption suchen" );
			// Key must match the row property that selection, reload and focus logic compare.
			builder.AddComponentParameter( 66, "KeyFieldName", "Key" );
			builder.AddComponentParameter( 67, "SearchTextParseMode", GridSearchTextParseMode.ExactMatch );
			builder.AddComponentParameter( 68, "ColumnResizeMode", GridColumnResizeMode.NextColumn );
			builder.AddComponentParameter( 69, "HighlightRowOnHover", true );
			builder.AddComponentParameter( 70, "TextWrapEnabled", false );
			// Sorting is off, so the grid keeps the list order that drag-and-drop edits and
			// persists.
			builder.AddComponentParameter( 71, "AllowSort", false );
			builder.AddComponentParameter( 72, "AllowDragRows", true );
			// Rows can only be dropped within this grid.
			builder.AddComponentParameter( 73, "AllowedDropTarget", GridAllowedDropTarget.Internal );
			builder.AddComponentParameter( 74, "ItemsDropped", EventCallback.Factory.Create<GridItemsDroppedEventArgs>( this, this.OnOptionsGridItemsDropped ) );
			builder.AddComponentParameter( 75, "SelectedDataItems", this.selectedOptionItems );
			// Writes the grid's selection back into selectedOptionItems, which canEdit and
			// canDelete read.
			builder.AddComponentParameter( 76, "SelectedDataItemsChanged", EventCallback.Factory.Create<IReadOnlyList<object>>( this, value => this.selectedOptionItems = value ) );
			builder.AddAttribute( 77, "Columns", gridColumns );
			builder.AddAttribute( 102, "EmptyDataAreaTemplate", emptyDataAreaTemplate );
			// Captures the grid instance used by focusSelectedRow after render.
			builder.AddComponentReferenceCapture( 106, value => this.grid = (DxGrid)value );
			builder.CloseComponent();

			builder.CloseElement();
		}
		private void buildToolbarItems(RenderTreeBuilder builder)
		{
			builder.OpenComponent<DxToolbarItem>( 36 );
			builder.AddComponentParameter( 37, "Text", "Neu" );
			builder.AddComponentParameter( 38, "IconCssClass", "bi bi-plus" );
			// Neu needs no selection and is blocked only while saving.
			builder.AddComponentParameter( 39, "Enabled", !this.isSaving );
			builder.AddComponentParameter( 40, "Click", EventCallback.Factory.Create<ToolbarItemClickEventArgs>( this, _ => this.NewOptionAsync() ) );
			builder.CloseComponent();

			builder.OpenComponent<DxToolbarItem>( 42 );
			builder.AddComponentParameter( 43, "Text", "Bearbeiten" );
			builder.AddComponentParameter( 44, "IconCssClass", "bi bi-pencil" );
			builder.AddComponentParameter( 45, "Enabled", this.canEdit );
			builder.AddComponentParameter( 46, "Click", EventCallback.Factory.Create<ToolbarItemClickEventArgs>( this, _ => this.EditSelectedOptionAsync() ) );
			builder.CloseComponent();

			builder.OpenComponent<DxToolbarItem>( 48 );
			builder.AddComponentParameter( 49, "Text", "Löschen" );
			builder.AddComponentParameter( 50, "IconCssClass", "bi bi-trash" );
			builder.AddComponentParameter( 51, "BeginGroup", true );
			builder.AddComponentParameter( 52, "Enabled", this.canDelete );
			builder.AddComponentParameter( 53, "Click", EventCallback.Factory.Create<ToolbarItemClickEventArgs>( this, _ => this.DeleteSelectedAsync() ) );
			builder.CloseComponent();
		}
		private void buildGridColumns(RenderTreeBuilder builder)
		{
			// Checkbox column with a select-all option, which is what makes multi-row deletion
			// possible.
			builder.OpenComponent<DxGridSelectionColumn>( 78 );
			builder.AddComponentParameter( 79, "Width", "32" );
			builder.AddComponentParameter( 80, "MinWidth", 32 );
			builder.AddComponentParameter( 81, "AllowReorder", (bool?)false );
			builder.AddComponentParameter( 82, "AllowSelectAll", true );
			builder.CloseComponent();

			builder.OpenComponent<DxGridDataColumn>( 84 );
			builder.AddComponentParameter( 85, "FieldName", "Name" );
			builder.AddComponentParameter( 86, "Caption", "Name" );
			builder.AddComponentParameter( 87, "Width", "36%" );
			builder.AddComponentParameter( 88, "MinWidth", 180 );
			builder.AddComponentParameter( 89, "AllowGroup", (bool?)false );
			builder.CloseComponent();

			builder.OpenComponent<DxGridDataColumn>( 91 );
			builder.AddComponentParameter( 92, "FieldName", "Values" );
			builder.AddComponentParameter( 93, "Caption", "Werte" );
			builder.AddComponentParameter( 94, "Width", "64%" );
			builder.AddComponentParameter( 95, "MinWidth", 240 );
			builder.AddComponentParameter( 96, "AllowGroup", (bool?)false );
			builder.CloseComponent();

			builder.OpenComponent<DxGridDataColumn>( 98 );
			// Hidden column bound to FilterSearchString; Visible false keeps it off screen.
			builder.AddComponentParameter( 99, "FieldName", "FilterSearchString" );
			builder.AddComponentParameter( 100, "Visible", false );
			builder.AddComponentParameter( 101, "AllowGroup", (bool?)false );
			builder.CloseComponent();
		}
		private void buildFooter(RenderTreeBuilder builder)
		{
			builder.OpenElement( 108, "div" );
			builder.AddAttribute( 109, "class", "d-flex w-100 justify-content-end gap-2" );
			builder.AddAttribute( 110, cssScopeAttribute );

			builder.OpenElement( 111, "button" );
			builder.AddAttribute( 112, "type", "button" );
			builder.AddAttribute( 113, "class", "btn btn-primary" );
			// OK is disabled during saving; Abbrechen has no such guard and calls the same
			// CloseAsync.
			builder.AddAttribute( 114, "disabled", this.isSaving );
			builder.AddAttribute( 115, "onclick", EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>( this, this.CloseAsync ) );
			builder.AddAttribute( 116, cssScopeAttribute );
			builder.AddContent( 117, "OK" );
			builder.CloseElement();

			builder.OpenElement( 119, "button" );
			builder.AddAttribute( 120, "type", "button" );
			builder.AddAttribute( 121, "class", "btn btn-secondary" );
			builder.AddAttribute( 122, "onclick", EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>( this, this.CloseAsync ) );
			builder.AddAttribute( 123, cssScopeAttribute );
			builder.AddContent( 124, "Abbrechen" );
			builder.CloseElement();

			builder.CloseElement();
		}
	}
}
