/*
 * Shows a Blazor modal that asks how a batch of image files should be imported: whether to resize
 * them and to what limits, and whether to build file names from prefix, variable and suffix text.
 * Most choices are read from and written to PersistanceHelper under keys made of the class name
 * and property name, so every getter reads storage again and every setter writes at once. On
 * parameter set, the preset list, the title and the size selection are filled once, and then an
 * EditContext is created. OK copies the choices into a result object and closes the modal with it;
 * Cancel, closing the popup, or disposal without either cancels it.
 */
#nullable enable
using System;
using System.Collections.Generic;
using Blazored.Modal;
using Blazored.Modal.Services;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Web;
using System.Drawing;
using System.IO;
using System.Threading.Tasks;
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Assets.UI.Images.Other.ImportChangeSize;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.UI.MessageBoxes;
using NorvoFen.RuntimeBase.Configuration;
using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.Tools.Storage;

namespace NorvoFen.Main.Assets.UI.Images.Other.AskExtendedImportSettings;

public sealed partial class AskExtendedImportSettingsComponent : RalvenorComponentBase, IAsyncDisposable
{
	/// <summary>
	/// Only the count is used, for the title.
	/// </summary>
	[Parameter] public List<FileInfo>? FilesToImport { get; set; }

	[CascadingParameter]
	private BlazoredModalInstance BlazoredModal { get; set; } = null!;

	private AskExtendedImportSettingsComponentModel Model { get; } = new();

	private EditContext? editContext;
	private ValidationMessageStore? messageStore;
	private string? title;

	private void updateUi()
	{
		// Sets canOK to true without any condition.
		canOK = true;
	}

	/// <summary>
	/// Filled only by HidePopupOK and passed as the OK result.
	/// </summary>
	private readonly AskExtendedImportSettingsComponentResult results = new();

	private bool canOK;
	private bool didOkOrCancel;
	private bool _isInitiallyFilled;

	// Persisted so "remember this setting" works across restarts.
	private bool wantAdjustSize
	{
		get => ConvertHelper.ToBoolean(PersistanceHelper.RestoreValue(nameof(AskExtendedImportSettingsComponent) + "." + nameof(wantAdjustSize)));
		set => PersistanceHelper.SaveValue(nameof(AskExtendedImportSettingsComponent) + "." + nameof(wantAdjustSize), value);
	}

	private bool wantAdjustFileName
	{
		get => ConvertHelper.ToBoolean(PersistanceHelper.RestoreValue(nameof(AskExtendedImportSettingsComponent) + "." + nameof(wantAdjustFileName)));
		set => PersistanceHelper.SaveValue(nameof(AskExtendedImportSettingsComponent) + "." + nameof(wantAdjustFileName), value);
	}

	/// <summary>
	/// Size.Empty stands for the Custom entry. The getter falls back to ImageScaleSize2, and if the
	/// stored value can't be converted it stores that default again.
	/// </summary>
	private Size sizeKind
	{
		get
		{
			var key = nameof(AskExtendedImportSettingsComponent) + "." + nameof(sizeKind);
			var raw = PersistanceHelper.RestoreValue(key, ImportImageSizes.ImageScaleSize2);
			try
			{
				return ConvertHelper.ToT(raw, ImportImageSizes.ImageScaleSize2);
			}
			catch (Exception ex)
			{
				// Stored value can't be converted (e.g. wrong type or invalid string).
				LogAndTraceHelper.LogWarn(ex, $"Invalid persisted value for '{key}'. Resetting to default.");
				PersistanceHelper.SaveValue(key, ImportImageSizes.ImageScaleSize2);
				return ImportImageSizes.ImageScaleSize2;
			}
		}
		set
		{
			// Choosing a preset also turns both limit flags on and copies the preset's clamped
			// width and height into maxWidth and maxHeight. Custom (Empty) keeps whatever limits
			// are stored.
			PersistanceHelper.SaveValue(nameof(AskExtendedImportSettingsComponent) + "." + nameof(sizeKind), value);

			wantLimitWidth = true;
			wantLimitHeight = true;

			if (value != Size.Empty)
			{
				maxWidth = clampWidth(value.Width);
				maxHeight = clampHeight(value.Height);
			}
		}
	}

	private bool wantLimitWidth
	{
		// Both limit flags default to true when nothing is stored.
		get => ConvertHelper.ToBoolean(PersistanceHelper.RestoreValue(nameof(AskExtendedImportSettingsComponent) + "." + nameof(wantLimitWidth)), true);
		set => PersistanceHelper.SaveValue(nameof(AskExtendedImportSettingsComponent) + "." + nameof(wantLimitWidth), value);
	}

	private bool wantLimitHeight
	{
		get => ConvertHelper.ToBoolean(PersistanceHelper.RestoreValue(nameof(AskExtendedImportSettingsComponent) + "." + nameof(wantLimitHeight)), true);
		set => PersistanceHelper.SaveValue(nameof(AskExtendedImportSettingsComponent) + "." + nameof(wantLimitHeight), value);
	}

	private int maxWidth
	{
		get
		{
			var raw = PersistanceHelper.RestoreValue(nameof(AskExtendedImportSettingsComponent) + "." + nameof(maxWidth),
				ImportImageSizes.ImageScaleSize2.Width);
			// Clamping on read brings an out-of-range stored value into 1..MaxImportWidthSetting
			// without writing it back.
			return clampWidth(ConvertHelper.ToInt32(raw, ImportImageSizes.ImageScaleSize2.Width));
		}
		// Values are clamped before saving, so the store never receives an out-of-range limit
		// through this setter.
		set => PersistanceHelper.SaveValue(nameof(AskExtendedImportSettingsComponent) + "." + nameof(maxWidth), clampWidth(value));
	}

	private int maxHeight
	{
		get
		{
			var raw = PersistanceHelper.RestoreValue(nameof(AskExtendedImportSettingsComponent) + "." + nameof(maxHeight),
				ImportImageSizes.ImageScaleSize2.Height);
			return clampHeight(ConvertHelper.ToInt32(raw, ImportImageSizes.ImageScaleSize2.Height));
		}
		set => PersistanceHelper.SaveValue(nameof(AskExtendedImportSettingsComponent) + "." + nameof(maxHeight), clampHeight(value));
	}

	/// <summary>
	/// Pairs a localized label with a preset size for the size selection; Value Size.Empty marks
	/// Custom.
	/// </summary>
	private sealed class SizeKindItemModel
	{
		public string? Name { get; init; }
		public Size Value { get; init; }
	}

	private List<SizeKindItemModel> sizeKindDataItems { get; set; } = new();

	private const string formId = "AskExtendedImportSettingsComponentForm";

	// File name (non-persisted)
	private string? fileNamePrefix { get; set; }
	private string? fileNameSuffix { get; set; }
	/// <summary>
	/// Held only for the lifetime of the dialog, and trimmed when OK is pressed; null stays null.
	/// </summary>
	private string? fileNameVariable { get; set; }

	private void initiallyFill()
	{
		// OnParametersSetAsync runs on every parameter update, so this guard builds the list and
		// title only once. A later change to FilesToImport does not update the title.
		if (_isInitiallyFilled) return;
		_isInitiallyFilled = true;

		sizeKindDataItems =
		[
			new SizeKindItemModel
			{
				Name = Properties.Resources.ImportImageWizardFormNew_InitiallyFillLists_Small,
				Value = ImportImageSizes.ImageScaleSize1
			},
			new SizeKindItemModel
			{
				Name = Properties.Resources.ImportImageWizardFormNew_InitiallyFillLists_Medium,
				Value = ImportImageSizes.ImageScaleSize2
			},
			new SizeKindItemModel
			{
				Name = Properties.Resources.ImportImageWizardFormNew_InitiallyFillLists_Large,
				Value = ImportImageSizes.ImageScaleSize3
			},
			new SizeKindItemModel
			{
				Name = Properties.Resources.ImportImageWizardFormNew_InitiallyFillLists_Custom,
				Value = Size.Empty
			}
		];

		// One file gives the single-file text. Three files give the multiple-files text formatted
		// with 3, and null gives it with 0.
		title = FilesToImport?.Count == 1
			? Properties.Resources.AskExtendedImportSettingsForm_OneFile
			: string.Format(Properties.Resources.AskExtendedImportSettingsForm_MultipleFiles, FilesToImport?.Count ?? 0);

		applyInitialSizeSelection();
	}

	private void applyInitialSizeSelection()
	{
		// Reading sizeKind may reset an invalid stored value. For a preset, assigning the same
		// value back runs the setter again, which syncs the limits with that preset.
		var current = sizeKind;

		// If persisted size kind is "Custom" (Empty), keep custom values; otherwise keep the selected preset
		// and ensure the limit fields are initialized to the preset.
		if (current == Size.Empty)
		{
			if (maxWidth <= 0) maxWidth = MaxImportWidthSetting;
			if (maxHeight <= 0) maxHeight = MaxImportHeightSetting;

			wantLimitWidth = true;
			wantLimitHeight = true;
		}
		else
		{
			// This will populate maxWidth/maxHeight via the setter logic.
			sizeKind = current;
		}
	}

	private int MaxImportWidthSetting => MainHost.Instance.Project!.SettingsImages.MaxOriginalImageWidth;

	/// <summary>
	/// The height limit is 1.5 times the width limit, rounded away from zero: 1001 gives 1501.5, so
	/// 1502.
	/// </summary>
	private int MaxImportHeightSetting => (int)Math.Round(MaxImportWidthSetting * 1.5, MidpointRounding.AwayFromZero);

	/// <summary>
	/// Math.Clamp throws ArgumentException when the maximum is below 1, so every read of maxWidth
	/// or maxHeight depends on the project setting being at least 1.
	/// </summary>
	private int clampWidth(int value) => Math.Clamp(value, 1, MaxImportWidthSetting);
	private int clampHeight(int value) => Math.Clamp(value, 1, MaxImportHeightSetting);

	protected override async Task OnParametersSetAsync()
	{
		await base.OnParametersSetAsync();

		initiallyFill();
		updateUi();

		// The context is created only once, so the validation handler is subscribed a single time
		// even though parameters can be set repeatedly.
		if (editContext == null)
		{
			editContext = new EditContext(Model);
			editContext.OnValidationRequested += HandleValidationRequested;
			messageStore = new ValidationMessageStore(editContext);
		}
	}

	private void HandleValidationRequested(object? sender, ValidationRequestedEventArgs args)
	{
		try
		{
			// Only clears messages. This handler adds none, so validation never reports an error
			// from here.
			messageStore?.Clear();
		}
		catch (Exception exception)
		{
			MainHost.Instance.NotifyAboutException(exception);
		}
	}

	private async Task HidePopupOK()
	{
		try
		{
			results!.WantResizeImages = wantAdjustSize;

			results.AutoGenerateFileNames = wantAdjustFileName;
			results.PrefixText = fileNamePrefix?.Trim();
			results.VariableText = fileNameVariable?.Trim();
			results.PostfixText = fileNameSuffix?.Trim();

			// The limit flags are true only when resizing is wanted, but MaxWidth and MaxHeight
			// are copied either way.
			results.WantSetMaxWidth = wantAdjustSize && wantLimitWidth;
			results.WantSetMaxHeight = wantAdjustSize && wantLimitHeight;
			results.MaxWidth = maxWidth;
			results.MaxHeight = maxHeight;
		}
		catch (Exception exception)
		{
			// On an exception the modal stays open and didOkOrCancel stays false, so a later close
			// or dispose still cancels.
			MainHost.Instance.NotifyAboutException(exception);
			return;
		}

		// Set before closing, so OnPopupClosed or DisposeAsync running during the close do not
		// cancel as well.
		didOkOrCancel = true;
		await BlazoredModal.CloseAsync(ModalResult.Ok(results));
	}

	private async Task HidePopupCancel()
	{
		didOkOrCancel = true;
		await BlazoredModal.SafeCancelAsync();
	}

	private async Task OnPopupClosed()
	{
		// When the popup closes without OK or Cancel having run, the modal is cancelled, so the
		// caller still gets a result.
		if (!didOkOrCancel)
		{
			await HidePopupCancel();
		}
	}

	public async ValueTask DisposeAsync()
	{
		// The EditForm is rendered by the DxPopup body and may be disposed while
		// a handler is still running, so the event handler is unsubscribed here.
		if (editContext != null)
		{
			editContext.OnValidationRequested -= HandleValidationRequested;
		}

		// Cancel the modal if the component is closed without pressing
		// "Import" or "Abbrechen".
		if (!didOkOrCancel)
		{
			await HidePopupCancel();
		}
	}

	private async Task ShowVariableHelp()
	{
		// Shows the help text for the variable part of generated file names in an information box
		// with a single OK button.
		await MessageBoxComponentHelper.ShowMessageBox(Modal, Swal, new MessageBoxComponentInformation
		{
			Caption = RuntimeBaseConfiguration.ApplicationTitle,
			Text = Properties.Resources.Str_UIAssets_ImportImageVariableHelp,
			Buttons = System.Windows.Forms.MessageBoxButtons.OK,
			Icon = System.Windows.Forms.MessageBoxIcon.Information,
			DefaultButton = System.Windows.Forms.MessageBoxDefaultButton.Button1
		});
	}
}
