/*
 * Shows a modal that lets the user pick a smaller target size for an imported image, or keep its
 * original size, and then closes with the choice. OnParametersSetAsync fills up to four buttons
 * once from ImageSize and creates the EditContext. A button click stores that button's size and
 * submits the form with HidePopupOK, which returns an ImportChangeSizeComponentResult through
 * BlazoredModal. The OK, cancel, close and dispose paths all share the didOkOrCancel flag, so
 * closing or disposing the modal does not cancel it a second time.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Threading.Tasks;

using Blazored.Modal;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using NorvoFen.Main.App;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Properties;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Helper;
// ReSharper disable StringLiteralTypo

namespace NorvoFen.Main.Assets.UI.Images.Other.ImportChangeSize;

[SuppressMessage("Build", "BL0007:Component parameter should be public")]
[SuppressMessage("ReSharper", "PublicConstructorInAbstractClass")]
public sealed partial class ImportChangeSizeComponent : RalvenorComponentBase, IAsyncDisposable
{
	private ImportChangeSizeComponentModel Model { get; } = new ImportChangeSizeComponentModel();
	/// <summary>
	/// This one result object is handed back as modal data on OK, with its ImageSize overwritten
	/// each time.
	/// </summary>
	private readonly ImportChangeSizeComponentResult results = new ImportChangeSizeComponentResult();

	private const string formId = "ImportChangeSizeComponentForm";

	[CascadingParameter]
	private BlazoredModalInstance BlazoredModal { get; set; }

	private EditContext             editContext;
	private ValidationMessageStore  messageStore;

	private bool                    didOkOrCancel;

	private void updateUi()
	{
	}

	#region Summary
	/// <summary>
	/// Display state for one size button. Tag is the size that clicking the button selects, and a
	/// null Tag falls back to ImageSize in SelectSize.
	/// </summary>
	private sealed class ButtonInfo
	{
		public bool Visible { get; set; }
		public string Text { get; set; }
		public Size? Tag { get; set; }
	}

	private readonly ButtonInfo			button1Info		= new ButtonInfo();
	private readonly ButtonInfo			button2Info		= new ButtonInfo();
	private readonly ButtonInfo			button3Info		= new ButtonInfo();
	private readonly ButtonInfo			button4Info		= new ButtonInfo();

	[Parameter]
	public Size ImageSize { get; set; }

	/// <summary>
	/// Makes initiallyFill return early after the first parameter set, so later parameter updates
	/// do not rebuild the buttons.
	/// </summary>
	private bool    _isInitiallyFilled;

	private void initiallyFill()
	{
		if (_isInitiallyFilled)
		{
			return;
		}

		_isInitiallyFilled = true;
		var imageSize = ImageSize;

		var imageScaleSize1 = ImportImageSizes.ImageScaleSize1;
		var imageScaleSize2 = ImportImageSizes.ImageScaleSize2;
		var imageScaleSize3 = ImportImageSizes.ImageScaleSize3;

		var resizeText1 = ImportImageSizes.ImageSizeText1;
		var resizeText2 = ImportImageSizes.ImageSizeText2;
		var resizeText3 = ImportImageSizes.ImageSizeText3;

		// Buttons fill from the smallest bound upward, each only if the image is larger than that
		// bound in width or height, and the first slot not needed becomes Original. For a 700x500
		// image, 700 > 300 shows button1 and 700 > 600 shows button2. Since 700 is not above 900
		// and 500 is not above 10000, button3 becomes Original and button4 is hidden.
		if (imageSize.Width > imageScaleSize1.Width || imageSize.Height > imageScaleSize1.Height)
		{
			button1Info.Visible = true;
			button1Info.Tag = imageScaleSize1;
			button1Info.Text = resizeText1;

			if (imageSize.Width > imageScaleSize2.Width || imageSize.Height > imageScaleSize2.Height)
			{
				button2Info.Visible = true;
				button2Info.Tag = imageScaleSize2;
				button2Info.Text = resizeText2;

				if (imageSize.Width > imageScaleSize3.Width || imageSize.Height > imageScaleSize3.Height)
				{
					button3Info.Visible = true;
					button3Info.Tag = imageScaleSize3;
					button3Info.Text = resizeText3;
					makeOriginalAndHideOthers(button4Info);
				}
				else
				{
					makeOriginalAndHideOthers(button3Info, button4Info);
				}
			}
			else
			{
				makeOriginalAndHideOthers(button2Info, button3Info, button4Info);
			}
		}
		else
		{
			// An image within 300 by 10000 has no smaller size to offer, so the buttons cannot be
			// filled and this throws instead.
			throw new ZpMainException();
		}
	}

	private void makeOriginalAndHideOthers(ButtonInfo buttonOriginal, params ButtonInfo[] hideButtons)
	{
		buttonOriginal.Visible = true;
		// Int32.MaxValue in both dimensions is the size the result carries when Original is
		// picked.
		buttonOriginal.Tag = new Size(Int32.MaxValue, Int32.MaxValue);
		buttonOriginal.Text = Resources.ImportImageChangeSizeForm_InitiallyFillLists_Original;

		if (hideButtons.Length > 0)
		{
			foreach (var buttonInfo in hideButtons)
			{
				buttonInfo.Visible = false;
			}
		}
	}
	#endregion

	private Size? selectedImageSize;
	private void SelectSize(ButtonInfo buttonInfo)
	{
		selectedImageSize = buttonInfo.Tag ?? ImageSize;
	}

	private async Task SelectSizeAndSubmitAsync(ButtonInfo buttonInfo)
	{
		SelectSize(buttonInfo);
		// The size is stored first because HidePopupOK, passed as the submit action, reads
		// selectedImageSize.
		await ValidateAndSubmitEditFormAsync(editContext, HidePopupOK);
	}

	protected override async Task OnParametersSetAsync()
	{
		await base.OnParametersSetAsync();
		initiallyFill();
		updateUi();

		// The EditContext is created only once, so repeated parameter sets do not attach further
		// OnValidationRequested handlers or replace the message store.
		if (editContext == null)
		{
			editContext = new EditContext(Model);
			editContext.OnValidationRequested += this.HandleValidationRequested;
			messageStore = new ValidationMessageStore(editContext);
		}
	}

	private void HandleValidationRequested(object sender, ValidationRequestedEventArgs args)
	{
		try
		{
			messageStore?.Clear();
		}
		catch (Exception exc)
		{
			MainHost.Instance.NotifyAboutException(exc);
		}
	}

	private async Task HidePopupOK()
	{
		try
		{
			// Falls back to the incoming ImageSize when no button was selected.
			results.ImageSize = selectedImageSize ?? ImageSize;
		}
		catch (Exception exc)
		{
			MainHost.Instance.NotifyAboutException(exc);
			return;
		}

		// Set before closing so that OnPopupClosed and DisposeAsync do not also cancel this modal.
		didOkOrCancel = true;
		await BlazoredModal.CloseAsync(Blazored.Modal.Services.ModalResult.Ok(results));
	}

	private async Task HidePopupCancel()
	{
		didOkOrCancel = true;
		await BlazoredModal.SafeCancelAsync();
	}

	private async Task OnPopupClosed()
	{
		if (!didOkOrCancel)
		{
			await HidePopupCancel();
		}
	}

	public async ValueTask DisposeAsync()
	{
		if (editContext != null)
		{
			// Removes the handler attached in OnParametersSetAsync.
			editContext.OnValidationRequested -= this.HandleValidationRequested;
		}

		if (!didOkOrCancel)
		{
			await HidePopupCancel();
		}
	}
}
