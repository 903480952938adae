/*
 * Shows a popup inside a Blazored modal where the user picks one or more image assets from asset
 * categories, and provides a helper that opens it and returns the choice. The helper counts the
 * categories that contain images. If there are none, it shows a SweetAlert message and returns
 * null. Otherwise it opens the modal with that count and the caller's parameters. The component
 * copies the parameters into a Model that it shares with a category list and an image grid, and
 * rebuilds a shared results object from their events. OK closes the modal with that results
 * object; Cancel, any other popup close, or disposal cancels it, and the didOkOrCancel flag keeps
 * these paths from cancelling twice.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Blazored.Modal;
using Blazored.Modal.Services;
using CurrieTechnologies.Razor.SweetAlert2;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Assets.UI.Images.Main.Models;
using NorvoFen.Main.Assets.UI.Images.Other.ImageSelect.Content;
using NorvoFen.Main.Properties;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.UI.Modals;
using NorvoFen.RuntimeBase.Collections;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.Main.Assets.UI.Images.Other.ImageSelect;

public sealed class SelectImageComponent : RalvenorComponentBase, IAsyncDisposable
{
	/// <summary>
	/// Bound to the OK button's disabled attribute and recomputed by updateUi whenever the
	/// selection may have changed.
	/// </summary>
	private bool canOK;
	/// <summary>
	/// Set just before the modal is closed with OK or cancelled, so the later popup Closed event
	/// and DisposeAsync do not cancel the modal a second time.
	/// </summary>
	private bool didOkOrCancel;
	/// <summary>
	/// Filled by the reference capture in buildBody, so it is null until the body has rendered;
	/// handlers that arrive before then only record the wanted category.
	/// </summary>
	private ImageAssetImagesComponent imagesComponent;
	/// <summary>
	/// Makes initiallyFill copy InputParameters into the Model once, so later parameter sets do not
	/// replace the Model's parameters.
	/// </summary>
	private bool _initiallyFilled;

	/// <summary>
	/// Number of categories holding images, supplied by the helper; a value of 0 or 1 hides the
	/// category list.
	/// </summary>
	[Parameter]
	public int CategoryCount { get; set; }

	[Parameter]
	public SelectImageComponentParameters InputParameters { get; set; }

	[CascadingParameter]
	private BlazoredModalInstance BlazoredModal { get; set; }

	/// <summary>
	/// Some injected things
	/// </summary>
	[Inject]
	MainFormContext Context { get; set; }

	/// <summary>
	/// Header text: singular when the mode is SingleSelect, plural otherwise, including when
	/// Parameters is null.
	/// </summary>
	private string title => Model.Parameters?.SelectionMode == AssetSelectionMode.SingleSelect
		? "Bild auswählen"
		: "Bilder auswählen";

	/// <summary>
	/// The same instance is passed to both child components, so their changes to it are visible
	/// here.
	/// </summary>
	private SelectImageComponentModel Model { get; } = new SelectImageComponentModel();

	/// <summary>
	/// Shared with both children and handed back as the modal's OK data, so the caller gets exactly
	/// this object.
	/// </summary>
	private SelectImageComponentResult results { get; } = new SelectImageComponentResult();

	/// <summary>
	/// A hand-written render tree. Sequence numbers must stay fixed per position for Blazor's
	/// diffing, so the body template uses 20–39 and the footer uses 41–56 without overlapping the
	/// popup's own numbers.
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
		builder.AddComponentParameter(16, "Closed",
			EventCallback.Factory.Create<PopupClosedEventArgs>(this, OnPopupClosed));
		builder.AddAttribute(17, "HeaderContentTemplate",
			(RenderFragment<IPopupElementInfo>)( _ => header => header.AddContent(18, title) ));
		builder.AddAttribute(19, "BodyContentTemplate",
			(RenderFragment<IPopupElementInfo>)( _ => buildBody ));
		builder.AddAttribute(40, "FooterContentTemplate",
			(RenderFragment<IPopupElementInfo>)( _ => buildFooter ));
		builder.CloseComponent();
	}

	private void buildBody(RenderTreeBuilder builder)
	{
		builder.OpenElement(20, "div");
		builder.AddAttribute(21, "class", "zp-asset-management zp-asset-management-images d-flex h-100");

		// the category list is only shown when there is more than one category
		builder.OpenElement(22, "div");
		builder.AddAttribute(23, "class", "zp-popup-left-area");
		// The list is hidden with a style rather than left out, so the categories component is
		// still created and still receives the Model and the results.
		builder.AddAttribute(24, "style", CategoryCount <= 1 ? "display: none" : string.Empty);
		builder.OpenComponent<ImageAssetCategoriesComponent>(25);
		builder.AddComponentParameter(26, "Model", Model);
		builder.AddComponentParameter(27, "Results", results);
		builder.AddComponentParameter(28, "ReloadCategoryImages",
			EventCallback.Factory.Create<ImageAssetCategoriesReloadCategoryImagesEventArgs>(this, OnImageAssetCategoriesReloadCategoryImages));
		builder.AddComponentParameter(29, "SelectedCategoryChanged",
			EventCallback.Factory.Create<ImageAssetCategoriesCategoryChangedEventArgs>(this, OnImageAssetCategoriesSelectedCategoryChanged));
		builder.CloseComponent();
		builder.CloseElement();

		builder.AddMarkupContent(30, "\r\n\r\n            ");

		builder.OpenElement(31, "div");
		builder.AddAttribute(32, "class", "zp-popup-right-area");
		builder.OpenComponent<ImageAssetImagesComponent>(33);
		builder.AddComponentParameter(34, "Model", Model);
		builder.AddComponentParameter(35, "Results", results);
		builder.AddComponentParameter(36, "WantCloseWithOk",
			EventCallback.Factory.Create<ImageAssetImagesWantCloseWithOkEventArgs>(this, OnImageAssetImagesWantCloseWithOk));
		builder.AddComponentParameter(37, "ReloadCategory",
			EventCallback.Factory.Create<ImageAssetImagesReloadCategoryEventArgs>(this, OnImageAssetImagesReloadCategory));
		builder.AddComponentParameter(38, "SelectedImageChanged",
			EventCallback.Factory.Create<ImageAssetImagesSelectedImageChangedEventArgs>(this, OnImageAssetImagesSelectedImageChanged));
		// Stores the images component after it is created; getSelectedImageAssetIds and the reload
		// handlers depend on this reference.
		builder.AddComponentReferenceCapture(39, value => imagesComponent = (ImageAssetImagesComponent)value);
		builder.CloseComponent();
		builder.CloseElement();

		builder.CloseElement();
	}

	private void buildFooter(RenderTreeBuilder builder)
	{
		// The "Kein Bild" button closes with OK and NoImage set to true, leaving results.Images as
		// it is.
		if ( Model.Parameters?.EnableNoneButton ?? false ) {
			builder.OpenElement(41, "button");
			builder.AddAttribute(42, "class", "btn btn-primary");
			builder.AddAttribute(43, "type", "button");
			builder.AddAttribute(44, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => HidePopupOK(true)));
			builder.AddContent(45, "Kein Bild");
			builder.CloseElement();
		}

		builder.OpenElement(46, "button");
		builder.AddAttribute(47, "class", "btn btn-primary");
		builder.AddAttribute(48, "type", "button");
		builder.AddAttribute(49, "disabled", !canOK);
		builder.AddAttribute(50, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnOkClicked));
		builder.AddContent(51, "OK");
		builder.CloseElement();

		builder.AddMarkupContent(52, "\r\n\t\t");

		builder.OpenElement(53, "button");
		builder.AddAttribute(54, "class", "btn btn-secondary");
		builder.AddAttribute(55, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => HidePopupCancel()));
		builder.AddContent(56, "Abbrechen");
		builder.CloseElement();
	}

	private void updateUi()
	{
		// only allow OK, if something was selected. without OK, dialog results would lead to crash

		var imageIds = getSelectedImageAssetIds();
		// With no image resolved, OK stays disabled. For example, on the first parameter set
		// results.Images is null, so the ids are empty and canOK is false.
		canOK = imageIds.Length > 0;
	}

	/// <summary>
	/// The images component's selection takes priority. Example: after a double-click it returns an
	/// empty array while results.Images holds the asset with ID 7, so the fallback returns [7].
	/// With no component and no results, the result is empty.
	/// </summary>
	private int[] getSelectedImageAssetIds()
	{
		// there are 2 possibilities, which we have to try:
		// imagesComponent.GetSelectedIds() may be empty, when
		// we reloaded the images but didn't change the image selection manually.
		// imagesComponent.GetSelectedIds() may be filled, when we manually changed
		// the image selection
		var imageIds = imagesComponent?.GetSelectedIds();
		if ( imageIds is { Length: > 0 } ) {
			return imageIds;
		}

		// instead of manually changing the image selection, the user may have
		// double clicked on an image (single selection mode). Then, the control event
		// WantCloseWithOK already fills our results, and the imagesComponent.GetSelectedIds()
		// remains empty => do a late fetch of our results
		return results.Images?.Select(i => i.ID).ToArray() ?? Array.Empty<int>();
	}

	/// <summary>
	/// Resolves each id through the project's asset manager and drops ids it cannot find. For ids
	/// [3, 9] where 9 is unknown, Images holds only asset 3, and Category becomes asset 3's
	/// category. Empty input gives an empty array and a null Category.
	/// </summary>
	private void updateResultsFromSelectedImageAssetIds(int[] imageAssetIds)
	{
		var project = MainHost.Instance.Project;

		results.Images = imageAssetIds
			.Select( getImage )
			.Where( a => a != null )
			.Select( a => a )
			.ToArray();
		results.Category = results.Images.FirstOrDefault()?.Category;

		return;

		// local function
		WebImageAsset getImage( int assetId )
		{
			var image = project.AssetManager.GetImageAssetByID(assetId);
			return image;
		}
	}

	private void updateResultsFromCurrentSelection()
	{
		var imageIds = getSelectedImageAssetIds();

		updateResultsFromSelectedImageAssetIds(imageIds);
	}

	private void initiallyFill()
	{
		if ( _initiallyFilled ) {
			return;
		}

		_initiallyFilled = true;

		Model.Parameters = InputParameters;
	}

	/// <summary>
	/// Runs on every parameter set. The copy happens only the first time, but canOK is recomputed
	/// each time.
	/// </summary>
	protected override async Task OnParametersSetAsync()
	{
		await base.OnParametersSetAsync();

		initiallyFill();

		updateUi();
	}

	/// <summary>
	/// If the grid is not rendered yet, only the wanted category id is stored in the Model.
	/// Otherwise the grid is refilled first and the results are rebuilt from the new selection, in
	/// that order. The two handlers below follow the same pattern.
	/// </summary>
	private async Task OnImageAssetCategoriesReloadCategoryImages( ImageAssetCategoriesReloadCategoryImagesEventArgs args)
	{
		if (imagesComponent == null) {
			Model.WantFillImagesForCategoryId = args.CategoryId;
			return;
		}

		await imagesComponent.FillWithCategoryImages(args.CategoryId);

		updateResultsFromCurrentSelection();
		updateUi();
	}

	private async Task OnImageAssetCategoriesSelectedCategoryChanged(ImageAssetCategoriesCategoryChangedEventArgs args)
	{
		if ( imagesComponent == null) {
			Model.WantFillImagesForCategoryId = args.CategoryId;
			return;
		}

		await imagesComponent.FillWithCategoryImages(args.CategoryId);

		updateResultsFromCurrentSelection();
		updateUi();
	}

	/// <summary>
	/// An empty id list is ignored. If none of the ids resolve to an asset, the dialog still closes
	/// with OK, but NoImage is set to true.
	/// </summary>
	private void OnImageAssetImagesWantCloseWithOk(ImageAssetImagesWantCloseWithOkEventArgs args)
	{
		// happens when user double-clicked on an image

		if ( args.ImageAssetIds.None() )
		{
			return;
		}

		updateResultsFromSelectedImageAssetIds(args.ImageAssetIds);

		updateUi();
		HidePopupOK(results.Images.Length == 0);
	}

	private async Task OnImageAssetImagesReloadCategory( ImageAssetImagesReloadCategoryEventArgs args)
	{
		if (imagesComponent == null) {
			Model.WantFillImagesForCategoryId = args.CategoryId;
			return;
		}

		await imagesComponent.FillWithCategoryImages(args.CategoryId);

		updateResultsFromCurrentSelection();
		updateUi();
	}

	private void OnImageAssetImagesSelectedImageChanged(ImageAssetImagesSelectedImageChangedEventArgs args)
	{
		// Takes the ids straight from the event, replacing the current results.
		updateResultsFromSelectedImageAssetIds(args.ImageAssetIds );
		updateUi();
	}

	private async Task OnOkClicked()
	{
		// Rebuilds the results from the current selection before closing, so a selection made
		// through either path is included; with nothing resolved, the dialog stays open.
		updateResultsFromCurrentSelection();

		updateUi();

		var selectedImages = results.Images;

		// this should never happen, since the user doesn't have a selected image => canOK = false
		if (selectedImages == null || selectedImages.Length == 0)
		{
			return;
		}

		await HidePopupOK(false);
	}

	private async Task HidePopupCancel()
	{
		// The flag is set before cancelling, so the popup Closed event that follows sees it and
		// does nothing.
		didOkOrCancel = true;
		await BlazoredModal.SafeCancelAsync();
	}

	private async Task HidePopupOK(bool noImageSelected)
	{
		try
		{
			// If setting these throws, the exception is reported through MainHost and the modal
			// stays open.
			results.WasClosedWithOK = true;
			results.NoImage = noImageSelected;
		}
		catch (Exception e)
		{
			MainHost.Instance.NotifyAboutException(e);
			return;
		}

		// OnPopupClose() is called when DevExpress detects ESC, hide popups
		// or any other close => prevent OnPopupClosed() from acting and post something
		// this can't be used for the Blazored.Modal, because closing the
		// RalvenorDxPopup (see below) has nothing to do with closing the Blazored modal

		didOkOrCancel = true;

		// The results object becomes the modal's data, which the helper reads back with GetData.
		await BlazoredModal.CloseAsync(ModalResult.Ok(results));

		// stop everything else. since we closed the Blazored modal, the popup is closing anyway.
	}

	private async Task OnPopupClosed()

	{
		// OnPopupClose() is called when DevExpress detects ESC, hide popups
		// or any other close => treat this as a "cancel", and post something
		// this can't be used for the Blazored.Modal, because closing the
		// RalvenorDxPopup (see below) has nothing to do with closing the Blazored modal

		if (didOkOrCancel)
		{
			return;
		}

		await HidePopupCancel();
	}

	/// <inheritdoc />
	public async ValueTask DisposeAsync()
	{
		// If the component goes away without OK or Cancel, the modal is cancelled, so the awaiting
		// caller still gets a result.
		if ( didOkOrCancel)
		{
			return;
		}

		await HidePopupCancel();
	}
}

public static class SelectImageComponentHelper
{
	/// <summary>
	/// Returns null both when there are no image categories and when the user cancels; otherwise it
	/// returns the component's results. sweetAlertTarget is passed on as the alert's Target.
	/// </summary>
	public static async Task<SelectImageComponentResult> ShowSelectImageComponentIntelli(this IModalService modal,
		SweetAlertService swal,
		SelectImageComponentParameters inputParameters,
		string sweetAlertTarget = null)
	{
		var project = MainHost.Instance.Project;

		// show the image selector only when there are categories containing images
		var imageCategories = project.AssetManager.GetAssetCategoriesByType(AssetType.ImageAsset)
			.Where( c => c.CountImages() > 0 )
			.ToList();

		if ( imageCategories.None() ) {
			// no images present, show message
			await ModalRefCountGuard.GuardCallAsync(async () =>
				{
					// The alert has only a cancel button, labelled OK, and its outcome is not
					// used.
					var alertResult = await swal.FireAsync(new SweetAlertOptions
						{
							Title = Resources.SR_NoImagesPresent,
							Icon = SweetAlertIcon.Info,
							CancelButtonText = "OK",
							ShowConfirmButton = false,
							ShowCancelButton = true,
							FocusCancel = true,
							Target = sweetAlertTarget,
						}
					);
					return alertResult;
				}
			);

			return null;
		}

		var result = await modal.ShowSelectImageComponent( imageCategories.Count, inputParameters );

		if ( result.Cancelled ) {
			return null;
		}

		var r = result.GetData<SelectImageComponentResult>();

		return r;
	}

	/// <summary>
	/// UseCustomLayout lets the component's own popup supply the header and footer, which is why
	/// the modal title is empty.
	/// </summary>
	private static async Task<ModalResult> ShowSelectImageComponent(this IModalService modal,
		int categoryCount,
		SelectImageComponentParameters inputParameters )
	{
		var r = await ModalRefCountGuard.GuardCallAsync( async () =>
			{
				var options = new ModalOptions
				{
					UseCustomLayout = true,
				};

				// The keys are taken with nameof, so they match the component's [Parameter]
				// properties exactly.
				ModalParameters parameters = new()
				{
					{ nameof(SelectImageComponent.CategoryCount), categoryCount },
					{ nameof(SelectImageComponent.InputParameters), inputParameters },
				};

				var modalRef = modal.Show<SelectImageComponent>( string.Empty, parameters, options );

				// Completes only when the component calls CloseAsync with OK or cancels the modal.
				var result = await modalRef.Result;
				return result;
			}
		);
		return r;
	}
}
