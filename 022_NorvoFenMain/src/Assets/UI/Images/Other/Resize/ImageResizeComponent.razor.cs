/*
 * Modal popup that lets the user choose a new pixel size for an image whose edits are kept as a
 * list of stored operations. On initialization it loads the original and replays the stored
 * operations twice: the full list gives the current size, and the list filtered by
 * StripResizeInformations gives the reference size shown as the original. Width and height edits
 * keep the reference aspect ratio. On OK, createResult replays the filtered list plus one new
 * resize, overwrites the working-copy file and returns the new operation list. Cancel, close and
 * disposal share didOkOrCancel so the modal is ended only once.
 */
using System.Drawing;
using System.Drawing.Imaging;
using Blazored.Modal;
using Blazored.Modal.Services;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using NorvoFen.BaseImaging;
using NorvoFen.ImageEditing.Core.Helper;
using NorvoFen.ImageEditing.Core.ImageOperations;
using NorvoFen.ImageEditing.Core.Store;
using NorvoFen.Main.Assets.UI.Images.Other.Models;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Helper;
using ZetaShortPaths;
using Zeta.VoyagerLibrary.Core.Common;

namespace NorvoFen.Main.Assets.UI.Images.Other.Resize;

public sealed class ImageResizeComponent : RalvenorComponentBase, IAsyncDisposable
{
	[Parameter]
	public ScaleImageParameters? Parameters { get; set; }

	/// <summary>
	/// Supplied by the Blazored modal host; used to close with a result or to cancel.
	/// </summary>
	[CascadingParameter] private BlazoredModalInstance BlazoredModal { get; set; } = default!;

	/// <summary>
	/// The 1×1 defaults keep the ratio math and the bindings valid before OnInitialized runs, or
	/// when Parameters is null.
	/// </summary>
	private Size initialDimensions = new Size(1, 1);
	private int currentWidth = 1;
	private int currentHeight = 1;

	/// <summary>
	/// Upper bound shared by both spin edits and by the clamps in SetWidth and SetHeight.
	/// </summary>
	private const int MaxDimension = 100000;

	private Image? originalImage;
	private Image? workingCopyImage;

	/// <summary>
	/// Set when OK or cancel ends the modal, so that OnPopupClosed and DisposeAsync do not cancel
	/// it a second time.
	/// </summary>
	private bool didOkOrCancel;

	/// <summary>
	/// Floored at 1 so the scale divisions in SetWidth and SetHeight never divide by zero.
	/// </summary>
	private int referenceWidth => Math.Max(1, initialDimensions.Width);
	private int referenceHeight => Math.Max(1, initialDimensions.Height);

	/// <summary>
	/// The slider spans 1 to the reference width only, while the spin edits allow values up to
	/// MaxDimension.
	/// </summary>
	private int sliderMaximum => referenceWidth;
	private string referenceWidthText => referenceWidth.ToString(System.Globalization.CultureInfo.InvariantCulture);
	private string referenceHeightText => referenceHeight.ToString(System.Globalization.CultureInfo.InvariantCulture);
	private bool canOk => Parameters != null && originalImage != null && currentWidth > 0 && currentHeight > 0;

	protected override void OnInitialized()
	{
		if (Parameters is null)
		{
			return;
		}

		originalImage = CoreImageHelper.LoadImage(Parameters.OriginalImageFilePath,
			Parameters.UseEmbeddedColorManagement, PixelFormat.Format32bppArgb);

		var storeInformations = Parameters.StoreInformations ?? [];
		var storeController = new StoreController().SetAllStoredImageOperations(storeInformations);

		// The original is cloned so it stays untouched for the second replay and for createResult.
		// The replay of every stored operation gives the size the fields start with.
		workingCopyImage = storeController.ReplayStoredImageOperations((Image)originalImage.Clone(),
			Parameters.UseEmbeddedColorManagement);

		var initializationStoreInformations = OperationIntelligence.StripResizeInformations(storeInformations);
		var initializationStoreController = new StoreController()
			.SetAllStoredImageOperations(initializationStoreInformations);

		// This second, temporary image exists only to read its size and is disposed at the end of
		// the method.
		using var additionInstance = initializationStoreController.ReplayStoredImageOperations(
			(Image)originalImage.Clone(),
			Parameters.UseEmbeddedColorManagement);

		initialDimensions = additionInstance.Size;
		// Falls back to the reference size if no working copy was produced.
		currentWidth = Math.Max(1, workingCopyImage?.Width ?? referenceWidth);
		currentHeight = Math.Max(1, workingCopyImage?.Height ?? referenceHeight);
	}

	/// <summary>
	/// Clamps to 1..MaxDimension and derives the height from the reference ratio, truncating. With
	/// a 2000×1500 reference, width 1000 gives scale 0.5 and height 750. Width 333 gives
	/// 1500×0.1665 = 249.75, so the height becomes 249.
	/// </summary>
	private void SetWidth(int value)
	{
		int newWidth = Math.Clamp(value, 1, MaxDimension);
		double scale = newWidth / (double)referenceWidth;

		currentWidth = newWidth;
		currentHeight = Math.Clamp((int)(referenceHeight * scale), 1, MaxDimension);
	}

	/// <summary>
	/// Mirror of SetWidth. With a 2000×1500 reference, height 100 gives a scale of about 0.0667 and
	/// a width of 133.33, truncated to 133.
	/// </summary>
	private void SetHeight(int value)
	{
		int newHeight = Math.Clamp(value, 1, MaxDimension);
		double scale = newHeight / (double)referenceHeight;

		currentWidth = Math.Clamp((int)(referenceWidth * scale), 1, MaxDimension);
		currentHeight = newHeight;
	}

	/// <summary>
	/// Bound to the range input's oninput event, so sizes update while dragging. The raw event
	/// value is converted with the invariant culture.
	/// </summary>
	private void SetWidthFromSlider(ChangeEventArgs args)
	{
		SetWidth(ConvertHelper.ToInt32(args.Value, System.Globalization.CultureInfo.InvariantCulture));
	}

	/// <summary>
	/// When OK is not allowed this falls back to cancel. An exception from createResult is reported
	/// and leaves didOkOrCancel false and the modal open.
	/// </summary>
	private async Task HidePopupOK()
	{
		try
		{
			if (!canOk)
			{
				await HidePopupCancel();
				return;
			}

			var result = createResult();
			// Set before closing so that OnPopupClosed or DisposeAsync running afterwards do not
			// also cancel.
			didOkOrCancel = true;

			await BlazoredModal.CloseAsync(ModalResult.Ok(result));
		}
		catch (Exception ex)
		{
			MainHost.Instance.NotifyAboutException(ex);
		}
	}

	private async Task HidePopupCancel()
	{
		didOkOrCancel = true;
		await BlazoredModal.SafeCancelAsync();
	}

	/// <summary>
	/// Handles the popup's Closed event and cancels only when neither OK nor Cancel has already
	/// ended the modal.
	/// </summary>
	private async Task OnPopupClosed()
	{
		if (!didOkOrCancel)
		{
			await HidePopupCancel();
		}
	}

	private ScaleImageResult createResult()
	{
		if (Parameters is null)
		{
			throw new InvalidOperationException("Resize parameters are missing.");
		}

		if (originalImage is null)
		{
			throw new InvalidOperationException("Original image is not loaded.");
		}

		if (Parameters.WorkingCopyImageFilePath is null)
		{
			throw new InvalidOperationException("Working copy image file path is missing.");
		}

		// Replaces the list on the caller's parameters object with the filtered list, so the
		// caller sees that change as well as the returned result.
		Parameters.StoreInformations = OperationIntelligence.StripResizeInformations(Parameters.StoreInformations ?? []);
		var storeController = new StoreController().SetAllStoredImageOperations(Parameters.StoreInformations);

		// Constructed against the same controller whose operation list is returned at the end.
		var resizeOperation = new ResizeImageOperation(storeController);
		var size = new Size(currentWidth, currentHeight);

		// Replays the filtered operations on the original image itself, not a clone, then applies
		// the resize as the additional action. The resize uses the width and height captured from
		// the current fields.
		var resultImage = storeController.ReplayStoredImageOperations(originalImage,
			Parameters.UseEmbeddedColorManagement,
			new AdditionalActionToPerform
			{
				Operation = resizeOperation,
				Action = (sourceImage) => resizeOperation.Resize(sourceImage, size.Width, size.Height,
					ImageOperationApplyStoreBehaviour.ApplyStoreInformationTemporarily,
					Parameters.UseEmbeddedColorManagement)
			});

		try
		{
			// Any existing file at the working-copy path is deleted before the resized image is
			// saved there.
			ZspSafeFileOperations.SafeDeleteFile(Parameters.WorkingCopyImageFilePath);
			new ZetaImagingLoaderSaver().SaveImage(new FileInfo(Parameters.WorkingCopyImageFilePath), resultImage);
		}
		finally
		{
			// The replay result is disposed even if saving throws; the original image stays owned
			// by the component until disposeImages.
			resultImage?.Dispose();
		}

		return new ScaleImageResult
		{
			StoreInformations = storeController.GetAllStoredImageOperations(),
			WorkingCopyImageFilePath = Parameters.WorkingCopyImageFilePath
		};
	}

	/// <summary>
	/// If the component goes away without OK or Cancel, the modal is cancelled first and both
	/// images are then freed.
	/// </summary>
	public async ValueTask DisposeAsync()
	{
		if (!didOkOrCancel)
		{
			await HidePopupCancel();
		}

		disposeImages();
	}

	/// <summary>
	/// Each field is cleared before its image is disposed, so a repeated call does not dispose the
	/// same image twice.
	/// </summary>
	private void disposeImages()
	{
		if (workingCopyImage is not null)
		{
			var image = workingCopyImage;
			workingCopyImage = null;
			image.Dispose();
		}

		if (originalImage is not null)
		{
			var image = originalImage;
			originalImage = null;
			image.Dispose();
		}
	}

	/// <summary>
	/// Builds the popup by hand at a fixed 360×260, draggable and not closed by outside clicks,
	/// with Closed wired to OnPopupClosed. Sequence numbers continue across renderBody and
	/// renderFooter.
	/// </summary>
	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		builder.OpenComponent<RalvenorDxPopup>(0);
		builder.AddComponentParameter(1, "AllowResize", false);
		builder.AddComponentParameter(2, "Visible", true);
		builder.AddComponentParameter(3, "ShowHeader", true);
		builder.AddComponentParameter(4, "ShowFooter", true);
		builder.AddComponentParameter(5, "ShowCloseButton", true);
		builder.AddComponentParameter(6, "MinWidth", "360px");
		builder.AddComponentParameter(7, "MinHeight", "260px");
		builder.AddComponentParameter(8, "MaxWidth", "var(--zp-popup-max-width)");
		builder.AddComponentParameter(9, "MaxHeight", "var(--zp-popup-max-height)");
		builder.AddComponentParameter(10, "Width", "360px");
		builder.AddComponentParameter(11, "Height", "260px");
		builder.AddComponentParameter(12, "AllowDrag", true);
		builder.AddComponentParameter(13, "Scrollable", false);
		builder.AddComponentParameter(14, "CloseOnOutsideClick", false);
		builder.AddComponentParameter(15, "BodyCssClass", "zp-popup-form");
		builder.AddComponentParameter(16, "Closed",
			EventCallback.Factory.Create<PopupClosedEventArgs>(this, OnPopupClosed));
		builder.AddAttribute(17, "HeaderContentTemplate",
			(RenderFragment<IPopupElementInfo>)(_ => header => header.AddMarkupContent(18, "Größe")));
		builder.AddAttribute(19, "BodyContentTemplate",
			(RenderFragment<IPopupElementInfo>)(_ => renderBody));
		builder.AddAttribute(72, "FooterContentTemplate",
			(RenderFragment<IPopupElementInfo>)(_ => renderFooter));
		builder.CloseComponent();
	}

	/// <summary>
	/// Renders nothing when Parameters is null. Otherwise it shows a read-only row for the
	/// reference size, editable spin edits for the new size, and the width slider.
	/// </summary>
	private void renderBody(RenderTreeBuilder builder)
	{
		if (Parameters == null)
		{
			return;
		}

		builder.OpenElement(20, "div");
		builder.AddAttribute(21, "class", "p-4");

		builder.OpenElement(22, "div");
		builder.AddAttribute(23, "class", "row g-2 align-items-center pb-3");
		builder.AddMarkupContent(24, "<div class=\"col-3\">Original:</div>");
		builder.OpenElement(25, "div");
		builder.AddAttribute(26, "class", "col");
		builder.OpenComponent<DxTextBox>(27);
		builder.AddComponentParameter(28, "Text", referenceWidthText);
		builder.AddComponentParameter(29, "ReadOnly", true);
		builder.AddComponentParameter(30, "CssClass", "w-100");
		builder.CloseComponent();
		builder.CloseElement();
		builder.AddMarkupContent(32, "<div class=\"col-auto\">×</div>");
		builder.OpenElement(33, "div");
		builder.AddAttribute(34, "class", "col");
		builder.OpenComponent<DxTextBox>(35);
		builder.AddComponentParameter(36, "Text", referenceHeightText);
		builder.AddComponentParameter(37, "ReadOnly", true);
		builder.AddComponentParameter(38, "CssClass", "w-100");
		builder.CloseComponent();
		builder.CloseElement();
		builder.CloseElement();

		builder.OpenElement(40, "div");
		builder.AddAttribute(41, "class", "row g-2 align-items-center pb-3");
		builder.AddMarkupContent(42, "<div class=\"col-3\">Neu:</div>");
		builder.OpenElement(43, "div");
		builder.AddAttribute(44, "class", "col");
		builder.OpenComponent<DxSpinEdit<int>>(45);
		// Value flows one way into the spin edit, and ValueChanged routes through SetWidth, so
		// typing a width also recomputes the height shown on the next render.
		builder.AddComponentParameter(46, "Value", currentWidth);
		builder.AddComponentParameter(47, "ValueChanged", EventCallback.Factory.Create<int>(this, SetWidth));
		builder.AddComponentParameter(48, "MinValue", 1);
		builder.AddComponentParameter(49, "MaxValue", MaxDimension);
		builder.AddComponentParameter(50, "DisplayFormat", "N0");
		builder.AddComponentParameter(51, "CssClass", "w-100");
		builder.CloseComponent();
		builder.CloseElement();
		builder.AddMarkupContent(53, "<div class=\"col-auto\">×</div>");
		builder.OpenElement(54, "div");
		builder.AddAttribute(55, "class", "col");
		builder.OpenComponent<DxSpinEdit<int>>(56);
		builder.AddComponentParameter(57, "Value", currentHeight);
		builder.AddComponentParameter(58, "ValueChanged", EventCallback.Factory.Create<int>(this, SetHeight));
		builder.AddComponentParameter(59, "MinValue", 1);
		builder.AddComponentParameter(60, "MaxValue", MaxDimension);
		builder.AddComponentParameter(61, "DisplayFormat", "N0");
		builder.AddComponentParameter(62, "CssClass", "w-100");
		builder.CloseComponent();
		builder.CloseElement();
		builder.CloseElement();

		builder.OpenElement(64, "input");
		builder.AddAttribute(65, "class", "form-range");
		builder.AddAttribute(66, "type", "range");
		builder.AddAttribute(67, "min", "1");
		builder.AddAttribute(68, "max", sliderMaximum);
		builder.AddAttribute(69, "step", "1");
		builder.AddAttribute(70, "value", currentWidth);
		builder.AddAttribute(71, "oninput", EventCallback.Factory.Create<ChangeEventArgs>(this, SetWidthFromSlider));
		builder.CloseElement();

		builder.CloseElement();
	}

	private void renderFooter(RenderTreeBuilder builder)
	{
		builder.OpenElement(73, "button");
		builder.AddAttribute(74, "type", "button");
		builder.AddAttribute(75, "class", "btn btn-primary");
		// Mirrors canOk, so the button is disabled whenever createResult would be refused.
		builder.AddAttribute(76, "disabled", !canOk);
		builder.AddAttribute(77, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, HidePopupOK));
		builder.AddContent(78, "OK");
		builder.CloseElement();

		builder.OpenElement(80, "button");
		builder.AddAttribute(81, "type", "button");
		builder.AddAttribute(82, "class", "btn btn-secondary");
		builder.AddAttribute(83, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, HidePopupCancel));
		builder.AddContent(84, "Abbrechen");
		builder.CloseElement();
	}
}
