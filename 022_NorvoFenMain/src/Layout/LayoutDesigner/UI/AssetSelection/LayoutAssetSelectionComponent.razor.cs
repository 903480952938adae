/*
 * A modal dialog lets the user pick a file, image or logo for a layout field, shows a preview with
 * size details, and on confirm copies the choice into the variant's assets folder, closing with
 * the stored relative path. On the first parameter set, the current relative value becomes
 * fileName and the derived file state is computed. Browsing sets importFilePath and recomputes
 * that state. SelectedFilePath prefers the imported file and otherwise looks for the current value
 * in the variant, then the layout, assets folder. In logo mode, a source whose size differs from
 * the target size read from the layout can be zoomed and panned, and confirming renders a PNG of
 * exactly that target size.
 */
namespace NorvoFen.Main.Layout.LayoutDesigner.UI.AssetSelection
{
	using System;
	using System.Drawing.Drawing2D;
	using System.Globalization;
	using System.IO;
	using System.Threading.Tasks;
	using DevExpress.Blazor;
	using Microsoft.AspNetCore.Components;
	using Microsoft.AspNetCore.Components.Web;
	using NorvoFen.BaseImaging;
	using NorvoFen.Main.AppHost;
	using NorvoFen.Main.Layout.LayoutDesigner.Main.Editors.SingleEditors;
	using NorvoFen.Main.Shell.MainWindow.Context;
	using NorvoFen.Main.UI.Base;
	using NorvoFen.Main.UI.Helper;
	using NorvoFen.Main.Assets.UI.Images.GenericSelection.Main;
	using NorvoFen.Main.Assets.UI.Images.GenericSelection.Models;
	using NorvoFen.CommonInterfaces;
	using NorvoFen.RuntimeBase.Images;
	using NorvoFen.RuntimeBase.Sys;
	using NorvoFen.RuntimeBusinessLogic.Layouts.Stocks;
	using NorvoFen.RuntimeBusinessLogic.Layouts.Configuration;
	using NorvoFen.RuntimeBusinessLogic.Layouts.Tools;
	using Blazored.Modal;
	using Blazored.Modal.Services;
	using Zeta.VoyagerLibrary.Core.Common;
	using Zeta.VoyagerLibrary.Core.Tools.Imaging;
	using Zeta.VoyagerLibrary.Core.Tools.Text;
	using ZetaShortPaths;

	public sealed partial class LayoutAssetSelectionComponent : RalvenorComponentBase, IAsyncDisposable
	{
		/// <summary>
		/// Makes InitializeCurrentValue run only on the first OnParametersSet, so later parameter
		/// updates do not overwrite the name or selection the user has changed.
		/// </summary>
		private bool initialized;
		/// <summary>
		/// Set before every close by confirm, clear or cancel; OnPopupClosed and DisposeAsync only
		/// cancel the modal while it is still false.
		/// </summary>
		private bool didOkOrCancel;
		/// <summary>
		/// Editable target name; GetDestinationFilePath falls back to the source file name when it
		/// is blank.
		/// </summary>
		private string fileName = string.Empty;
		/// <summary>
		/// Message from the last failed browse or confirm; both reset it before they start.
		/// </summary>
		private string errorText;
		/// <summary>
		/// Full path of a file picked in this dialog. While empty, SelectedFilePath falls back to
		/// the stored value and CanConfirm is false.
		/// </summary>
		private string importFilePath;
		/// <summary>
		/// Null outside image modes or when no selected file exists.
		/// </summary>
		private string previewImageUrl;
		/// <summary>
		/// Source pixel size, left at zero for SVGs, unreadable images or non-image modes.
		/// </summary>
		private int imageWidth;
		private int imageHeight;
		/// <summary>
		/// Target size read from the layout by GetLogoSize; zero outside logo mode or when unknown.
		/// </summary>
		private int logoWidth;
		private int logoHeight;
		/// <summary>
		/// Computed in RefreshSelectedFileState; enlarges the dialog and makes ImportLogo crop
		/// instead of copy.
		/// </summary>
		private bool logoNeedsCrop;
		/// <summary>
		/// Kept within 1 to 4 by SetCropZoom; 1 means the scaled image just covers the target area.
		/// </summary>
		private decimal cropZoom = 1;
		/// <summary>
		/// Pan percentages in -100 to 100, 0 centred; positive values shift the image right or down
		/// in CropLogoImage, up to the full overflow on that side.
		/// </summary>
		private int cropPanX;
		private int cropPanY;

		[Parameter]
		public LayoutAssetSelectionComponentParameters InputParameters { get; set; }

		[CascadingParameter]
		private BlazoredModalInstance BlazoredModal { get; set; }

		[Inject]
		private MainFormContext Context { get; set; }

		/// <summary>
		/// Logo counts as an image mode, so preview and dimension reading apply to it as well.
		/// </summary>
		private bool IsImageMode => this.InputParameters.Mode is LayoutAssetSelectionMode.Image or LayoutAssetSelectionMode.Logo;

		private bool IsLogoMode => this.InputParameters.Mode is LayoutAssetSelectionMode.Logo;

		private bool HasImportFile => !string.IsNullOrWhiteSpace(this.importFilePath);

		/// <summary>
		/// Resolved anew on every read, so it follows importFilePath without caching.
		/// </summary>
		private FileInfo SelectedFilePath => this.ResolveSelectedFilePath();

		private bool CanOpenExternally
		{
			get
			{
				var selectedFilePath = this.SelectedFilePath;
				return selectedFilePath != null
					&& selectedFilePath.Exists;
			}
		}

		/// <summary>
		/// Confirming needs a newly picked file; the stored value alone cannot be confirmed again.
		/// </summary>
		private bool CanConfirm
		{
			get
			{
				if (!this.HasImportFile)
				{
					return false;
				}

				var selectedFilePath = this.SelectedFilePath;
				return selectedFilePath != null
					&& selectedFilePath.Exists;
			}
		}

		private string DialogTitle =>
			this.InputParameters.Mode switch
			{
				LayoutAssetSelectionMode.File => "Datei auswählen",
				LayoutAssetSelectionMode.Logo => "Logo auswählen",
				_ => "Bild auswählen",
			};
		/// <summary>
		/// The logo dialog grows only when crop controls are shown.
		/// </summary>
		private string DialogHeight =>
			this.InputParameters.Mode == LayoutAssetSelectionMode.File
			? "360px"
			: (this.IsLogoMode && this.logoNeedsCrop)
				? "min(86vh, 720px)"
				: "min(76vh, 560px)";
		private string FileNameLabel => this.InputParameters.Mode == LayoutAssetSelectionMode.File
			? "Dateiname"
			: "Bilddateiname";
		private string ClearButtonText => this.InputParameters.Mode == LayoutAssetSelectionMode.File
			? "Keine Datei"
			: "Kein Bild";
		private string EmptyText => this.InputParameters.Mode == LayoutAssetSelectionMode.File
			? "Keine Datei ausgewählt."
			: "Kein Bild ausgewählt.";

		/// <summary>
		/// E.g. a 1200 x 800 logo source with a 400 x 200 target gives "1200 x 800, &lt;size&gt;;
		/// Zielgröße: 400 x 200".
		/// </summary>
		private string SelectedFileDetails
		{
			get
			{
				var selectedFilePath = this.SelectedFilePath;
				if (selectedFilePath == null
					|| !selectedFilePath.Exists)
				{
					return null;
				}

				var details = StringHelper.FormatFileSize((int)selectedFilePath.Length);
				if (this.IsImageMode
					&& this.imageWidth > 0
					&& this.imageHeight > 0)
				{
					details = $"{this.imageWidth} x {this.imageHeight}, {details}";
				}

				if (this.IsLogoMode
					&& this.logoWidth > 0
					&& this.logoHeight > 0)
				{
					details = $"{details}; Zielgröße: {this.logoWidth} x {this.logoHeight}";
				}

				return details;
			}
		}

		/// <summary>
		/// The stage takes the target aspect ratio so the preview frame matches the saved output;
		/// 16 / 9 when the target is unknown.
		/// </summary>
		private string LogoCropStageStyle =>
			this.logoWidth > 0 && this.logoHeight > 0
				? $"aspect-ratio: {this.logoWidth} / {this.logoHeight};"
				: "aspect-ratio: 16 / 9;";
		/// <summary>
		/// Picks the axis that makes the image cover the stage, as the scale in CropLogoImage does.
		/// E.g. 1200 x 800 (1.5) into 400 x 200 (2.0) gives fit-width; 1600 x 400 (4.0) gives
		/// fit-height.
		/// </summary>
		private string LogoCropImageClass
		{
			get
			{
				if (this.imageWidth <= 0
					|| this.imageHeight <= 0
					|| this.logoWidth <= 0
					|| this.logoHeight <= 0)
				{
					return "fit-width";
				}

				var imageRatio = (double)this.imageWidth / this.imageHeight;
				var logoRatio = (double)this.logoWidth / this.logoHeight;

				return imageRatio >= logoRatio
					? "fit-height"
					: "fit-width";
			}
		}

		private string LogoCropImageStyle
		{
			get
			{
				// Invariant culture keeps a dot in the CSS values, e.g. "1.5" rather than "1,5"
				// under a German culture.
				var zoom = this.cropZoom.ToString(System.Globalization.CultureInfo.InvariantCulture);
				var panX = this.cropPanX.ToString(System.Globalization.CultureInfo.InvariantCulture);
				var panY = this.cropPanY.ToString(System.Globalization.CultureInfo.InvariantCulture);

				return $"--zp-logo-crop-zoom: {zoom}; --zp-logo-crop-x: {panX}%; --zp-logo-crop-y: {panY}%;";
			}
		}

		protected override void OnParametersSet()
		{
			base.OnParametersSet();

			if (this.initialized)
			{
				return;
			}

			this.initialized = true;
			this.InitializeCurrentValue();
		}

		private void InitializeCurrentValue()
		{
			var currentValue = this.InputParameters.CurrentValue;
			// A value that cannot be parsed leaves fileName empty.
			this.fileName = this.InputParameters.Mode == LayoutAssetSelectionMode.File
				? LayoutStockFile.ParseFileNameFromRelativeFilePath(currentValue) ?? string.Empty
				: LayoutStockImageHelper.ParseFileNameFromRelativeFilePath(currentValue) ?? string.Empty;

			this.RefreshSelectedFileState();
		}

		/// <summary>
		/// Errors from either browse path go to errorText and the log instead of propagating; the
		/// component re-renders after success or failure.
		/// </summary>
		private async Task BrowseAsync()
		{
			this.errorText = null;

			try
			{
				if (this.InputParameters.Mode == LayoutAssetSelectionMode.File)
				{
					this.BrowseFile();
				}
				else
				{
					await this.BrowseImageAsync();
				}
			}
			catch (Exception
				ex)
			{
				this.errorText = ex.Message;
				LogAndTraceHelper.LogError(ex);
			}

			await this.InvokeAsync(this.StateHasChanged);
		}

		/// <summary>
		/// Uses a Windows Forms dialog owned by the main form; cancelling it leaves all state
		/// unchanged.
		/// </summary>
		private void BrowseFile()
		{
			using var openFileDialog = new System.Windows.Forms.OpenFileDialog();
			LogoCopyAndSelectionHelper.InitOpenFileDialog(openFileDialog);

			if (openFileDialog.ShowDialog(this.Context.MainForm) != System.Windows.Forms.DialogResult.OK)
			{
				return;
			}

			// No suggested name, so the picked file's own name becomes fileName.
			this.ApplySelectedImportFile(new FileInfo(openFileDialog.FileName), null);
		}

		private async Task BrowseImageAsync()
		{
			// In logo mode, SVG permission comes from the item's "allowSvg" property; other image
			// modes use the layout configuration.
			var allowSvg = this.InputParameters.Mode == LayoutAssetSelectionMode.Logo
				? ConvertHelper.ToBoolean(this.InputParameters.Item?.GetAdditionalPropertyByName("allowSvg"))
				: this.InputParameters.Layout.Configuration.AllowSvg;
			var genericSelectionParameters = new GenericImageSelectionParameters
			{
				FirstTab = GenericImageSelectionTab.Computer,
				VisibleTabs = GenericImageSelectionTab.All,
				InitialFolderPath = LogoCopyAndSelectionHelper.LastImportSourceFolderPath?.FullName ?? string.Empty,
				MultiSelect = false,
				AutoImportAsNewAssets = false,
				AllowAssetOidReturnValue = true,
				AllowSvg = allowSvg,
			};
			var genericSelectionResult = await GenericSelectionComponentHelper.ShowAssetManagementImagesGenericSelectionComponentComponentIntelli(this.Modal, genericSelectionParameters);

			var selectResult = genericSelectionResult?.Result.Result;
			var selectedFilePath = selectResult?.SelectedFilePath;
			// A null result or a non-existing path returns without touching state.
			if (selectedFilePath is not { Exists: true })
			{
				return;
			}

			this.ApplySelectedImportFile(selectedFilePath, selectResult.SuggestedFileName);
		}

		/// <summary>
		/// importFilePath must be set before RefreshSelectedFileState, which resolves through it.
		/// Crop is reset because a previous zoom and pan belonged to another image. The source
		/// folder is remembered for the next browse.
		/// </summary>
		private void ApplySelectedImportFile(FileInfo selectedFilePath, string suggestedFileName)
		{
			this.importFilePath = selectedFilePath.FullName;
			this.fileName = string.IsNullOrWhiteSpace(suggestedFileName)
				? selectedFilePath.Name
				: suggestedFileName;
			LogoCopyAndSelectionHelper.LastImportSourceFolderPath = selectedFilePath.Directory;
			this.ResetCrop();
			this.RefreshSelectedFileState();
		}

		/// <summary>
		/// Zeroes every derived field first, so each early return leaves a consistent unknown
		/// state.
		/// </summary>
		private void RefreshSelectedFileState()
		{
			this.imageWidth = 0;
			this.imageHeight = 0;
			this.logoWidth = 0;
			this.logoHeight = 0;
			this.logoNeedsCrop = false;

			var selectedFilePath = this.SelectedFilePath;
			this.previewImageUrl = selectedFilePath is { Exists: true }
				&& this.IsImageMode
					? MainHost.Instance.PreviewWebServer.MakeGetFileUrl(selectedFilePath)?.Replace('\\', '/')
					: null;

			// SVGs still get a preview but no dimensions, so logoNeedsCrop stays false and
			// ImportLogo copies them unchanged.
			if (selectedFilePath is not { Exists: true }
				|| !this.IsImageMode
				|| SvgHelper.IsSvgImage(selectedFilePath))
			{
				return;
			}

			// WebP files are measured through the helper instead of System.Drawing.Image; if that
			// fails, the size stays zero.
			var isWebPImage = ProducerImageHelper.IsWebPImageFilePath(selectedFilePath.FullName);
			if (isWebPImage)
			{
				var imageSize = default(System.Drawing.Size);
				if (!ProducerImageHelper.TryGetWebPImageDimensions(selectedFilePath, out imageSize))
				{
					return;
				}

				this.imageWidth = imageSize.Width;
				this.imageHeight = imageSize.Height;
			}
			else
			{
				// An unreadable image is only logged as a warning; the user sees no error and the
				// size stays zero.
				try
				{
					using var image = System.Drawing.Image.FromFile(selectedFilePath.FullName);
					this.imageWidth = image.Width;
					this.imageHeight = image.Height;
				}
				catch (Exception
					ex)
				{
					LogAndTraceHelper.LogWarn(ex, "Bildinformationen konnten nicht gelesen werden: „" + selectedFilePath.FullName + "“.");

					return;
				}
			}

			if (!this.IsLogoMode)
			{
				return;
			}

			(this.logoWidth, this.logoHeight) = this.GetLogoSize();
			// Crops only newly imported files, WebP only when processable, and only when the
			// target is known and differs. E.g. 1200 x 800 into 400 x 200 is true; 400 x 200 is
			// false and the file is copied as is.
			this.logoNeedsCrop = this.HasImportFile
				&& (!isWebPImage || ProducerImageHelper.CanProcessWebPImageFilePath(selectedFilePath.FullName))
				&& this.logoWidth > 0
				&& this.logoHeight > 0
				&& (this.imageWidth != this.logoWidth || this.imageHeight != this.logoHeight);
		}

		/// <summary>
		/// Property IDs come from the item's "widthUniqueID" and "heightUniqueID", defaulting to
		/// "&lt;UniqueID&gt;-width" and "-height"; the values are read from the layout and variant
		/// and converted to int.
		/// </summary>
		private (int Width, int Height) GetLogoSize()
		{
			var item = this.InputParameters.Item;
			var widthUniqueId = item?.GetAdditionalPropertyByName("widthUniqueID");
			var heightUniqueId = item?.GetAdditionalPropertyByName("heightUniqueID");

			if (string.IsNullOrEmpty(widthUniqueId))
			{
				widthUniqueId = item?.UniqueID + "-width";
			}

			if (string.IsNullOrEmpty(heightUniqueId))
			{
				heightUniqueId = item?.UniqueID + "-height";
			}

			if (string.IsNullOrEmpty(widthUniqueId)
				|| string.IsNullOrEmpty(heightUniqueId))
			{
				throw new InvalidOperationException("Bitte geben Sie widthUniqueID und heightUniqueID für das Logo-Feld an.");
			}

			var helper = new LayoutItemReadWriterHelperController(this.InputParameters.Layout, this.InputParameters.Variant);
			var width = ConvertHelper.ToInt32(helper.GetItemFromLayout(widthUniqueId));
			var height = ConvertHelper.ToInt32(helper.GetItemFromLayout(heightUniqueId));

			return (width, height);
		}

		/// <summary>
		/// A file picked in this dialog wins over the stored value.
		/// </summary>
		private FileInfo ResolveSelectedFilePath()
		{
			if (!string.IsNullOrWhiteSpace(this.importFilePath))
			{
				return new FileInfo(this.importFilePath);
			}

			return this.ResolveCurrentFilePath(this.InputParameters.CurrentValue);
		}

		/// <summary>
		/// Looks in the variant assets folder first, then the layout's; returns null if the name
		/// cannot be parsed or the file exists in neither.
		/// </summary>
		private FileInfo ResolveCurrentFilePath(string relativePath)
		{
			if (string.IsNullOrWhiteSpace(relativePath))
			{
				return null;
			}

			var fileName = this.InputParameters.Mode == LayoutAssetSelectionMode.File
				? LayoutStockFile.ParseFileNameFromRelativeFilePath(relativePath)
				: LayoutStockImageHelper.ParseFileNameFromRelativeFilePath(relativePath);

			if (string.IsNullOrWhiteSpace(fileName))
			{
				return null;
			}

			var variantAssetsFolderFilePath = this.InputParameters.Variant.AssetsFolderPath.CombineFile(fileName);
			if (variantAssetsFolderFilePath is { Exists: true })
			{
				return variantAssetsFolderFilePath;
			}

			var layoutAssetsFolderFilePath = this.InputParameters.Layout.AssetsFolderPath.CombineFile(fileName);

			return layoutAssetsFolderFilePath is { Exists: true }
				? layoutAssetsFolderFilePath
				: null;
		}

		/// <summary>
		/// Existence is checked again at confirm time; any failure shows its message and keeps the
		/// dialog open.
		/// </summary>
		private async Task ConfirmAsync()
		{
			this.errorText = null;

			try
			{
				var selected = this.SelectedFilePath;
				if (selected is not { Exists: true })
				{
					throw new InvalidOperationException("Bitte wählen Sie eine vorhandene Datei aus.");
				}

				var result = this.InputParameters.Mode switch
				{
					LayoutAssetSelectionMode.File => ImportFile(selected),
					LayoutAssetSelectionMode.Logo => ImportLogo(selected),
					_ => ImportImage(selected),
				};
				// After importing, the next browse starts in the variant assets folder.
				LogoCopyAndSelectionHelper.LastImportSourceFolderPath = this.InputParameters.Variant.AssetsFolderPath;

				this.didOkOrCancel = true;
				await this.BlazoredModal.CloseAsync(ModalResult.Ok(new LayoutAssetSelectionComponentResult
				{
					Value = result,
				}));
			}
			catch (Exception
				ex)
			{
				this.errorText = ex.Message;
				LogAndTraceHelper.LogError(ex);
			}
		}

		private string ImportImage(FileInfo selected)
		{
			var destinationFilePath = this.CopyToVariantAssets(selected, null);

			return new LayoutStockImage(destinationFilePath).RelativeFilePath;
		}

		private string ImportFile(FileInfo selected)
		{
			var destinationFilePath = this.CopyToVariantAssets(selected, null);
			var stockFile = new LayoutStockFile(destinationFilePath);

			return stockFile.RelativeFilePath;
		}

		/// <summary>
		/// Falls back to a plain copy whenever cropping is not needed or not possible: SVG,
		/// unprocessable WebP or unknown target size.
		/// </summary>
		private string ImportLogo(FileInfo selected)
		{
			if (!this.logoNeedsCrop
				|| SvgHelper.IsSvgImage(selected)
				|| (ProducerImageHelper.IsWebPImageFilePath(selected.FullName)
					&& !ProducerImageHelper.CanProcessWebPImageFilePath(selected.FullName))
				|| this.logoWidth <= 0
				|| this.logoHeight <= 0)
			{
				var copiedFilePath = this.CopyToVariantAssets(selected, null);

				return new LayoutStockImage(copiedFilePath).RelativeFilePath;
			}

			var croppedFilePath = this.SaveCroppedLogo(selected);

			return new LayoutStockImage(croppedFilePath).RelativeFilePath;
		}

		private FileInfo CopyToVariantAssets(FileInfo selected, string extensionOverride)
		{
			var destinationFilePath = this.GetDestinationFilePath(selected, extensionOverride);
			// The overwrite flag replaces a same-named file already in the variant assets.
			ZspSafeFileOperations.SafeCopyFile(selected.FullName, destinationFilePath.FullName, true);

			return destinationFilePath;
		}

		/// <summary>
		/// Output is PNG, so the extension is replaced, e.g. "logo.jpg" becomes "logo.png"; colour
		/// profile loading follows the project image settings.
		/// </summary>
		private FileInfo SaveCroppedLogo(FileInfo selected)
		{
			var destinationFilePath = this.GetDestinationFilePath(selected, ".png");
			destinationFilePath.Directory.CheckCreate();

			using var sourceImage = new ZetaImagingLoaderSaver().LoadImage(
				selected,
				MainHost.Instance.Project.SettingsImages.LoadImagesWithColorProfile,
				null);
			using var croppedImage = this.CropLogoImage(sourceImage);
			croppedImage.Save(destinationFilePath.FullName, System.Drawing.Imaging.ImageFormat.Png);

			return destinationFilePath;
		}

		/// <summary>
		/// Trace for 1200 x 800 into 400 x 200 at zoom 1: scale max(0.333, 0.25) = 0.333, drawn 400
		/// x 266.67, maximumPanY 33.33, centredY -33.33; cropPanY 50 puts the top at -16.67.
		/// Uncovered pixels stay transparent.
		/// </summary>
		private System.Drawing.Bitmap CropLogoImage(System.Drawing.Image sourceImage)
		{
			var croppedImage = new System.Drawing.Bitmap(this.logoWidth, this.logoHeight);
			croppedImage.SetResolution(sourceImage.HorizontalResolution, sourceImage.VerticalResolution);

			using var graphics = System.Drawing.Graphics.FromImage(croppedImage);
			graphics.Clear(System.Drawing.Color.Transparent);
			graphics.CompositingQuality = CompositingQuality.HighQuality;
			graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
			graphics.PixelOffsetMode = PixelOffsetMode.HighQuality;
			graphics.SmoothingMode = SmoothingMode.HighQuality;

			// Taking the larger ratio scales the image to cover the target fully before the zoom
			// is applied.
			var cropWidth = Math.Max((double)this.logoWidth / sourceImage.Width, (double)this.logoHeight / sourceImage.Height);
			var effectiveCropZoom = (double)this.cropZoom;
			var effectiveCropWidth = cropWidth * effectiveCropZoom;
			var resizedWidth = sourceImage.Width * effectiveCropWidth;
			var resizedHeight = sourceImage.Height * effectiveCropWidth;
			// Panning is limited to half the overflow on each side, so at ±100 an edge of the
			// image meets an edge of the output and no gap appears.
			var maximumPanX = Math.Max(0, (resizedWidth - this.logoWidth) / 2.0);
			var maximumPanY = Math.Max(0, (resizedHeight - this.logoHeight) / 2.0);
			var centeredX = (this.logoWidth - resizedWidth) / 2.0;
			var centeredY = (this.logoHeight - resizedHeight) / 2.0;
			var panX = centeredX + (maximumPanX * this.cropPanX / 100.0);
			var panY = centeredY + (maximumPanY * this.cropPanY / 100.0);

			graphics.DrawImage(
				sourceImage,
				new System.Drawing.RectangleF((float)panX, (float)panY, (float)resizedWidth, (float)resizedHeight));

			return croppedImage;
		}

		/// <summary>
		/// Name from fileName or the source, optional extension override, then sanitised while
		/// keeping '-'. If nothing valid remains, the source name is used. The target directory is
		/// created if missing.
		/// </summary>
		private FileInfo GetDestinationFilePath(FileInfo selected, string extensionOverride)
		{
			var sourceFileName = string.IsNullOrWhiteSpace(this.fileName)
				? selected.Name
				: this.fileName;
			if (!string.IsNullOrWhiteSpace(extensionOverride))
			{
				sourceFileName = Path.GetFileNameWithoutExtension(sourceFileName) + extensionOverride;
			}

			var fileNameWithExtension = ZspPathHelper.GetNameWithExtension(sourceFileName);
			var validFileName = ProducerStringHelper.MakeValidFileName(fileNameWithExtension, new ValidFileOrFolderNameParameters
			{
				AdditionalValidChars = new[] { '-' },
			});
			if (string.IsNullOrWhiteSpace(validFileName))
			{
				validFileName = selected.Name;
			}

			var destinationDirectory = this.InputParameters.Variant.AssetsFolderPath.CheckCreate();

			return destinationDirectory.CombineFile(validFileName);
		}

		/// <summary>
		/// Opens the resolved file with the shell's default handler; a missing file does nothing.
		/// </summary>
		private void OpenExternally()
		{
			var selectedFilePath = this.SelectedFilePath;
			if (selectedFilePath is { Exists: true })
			{
				MainHost.Instance.ShellExecute(selectedFilePath.FullName);
			}
		}

		/// <summary>
		/// Clearing closes with Ok and a null value, unlike cancel, so the caller can tell the two
		/// apart.
		/// </summary>
		private async Task ClearAndCloseAsync()
		{
			this.didOkOrCancel = true;
			await this.BlazoredModal.CloseAsync(ModalResult.Ok(new LayoutAssetSelectionComponentResult
			{
				Value = null,
			}));
		}

		private async Task CancelAsync()
		{
			this.didOkOrCancel = true;
			await this.BlazoredModal.SafeCancelAsync();
		}

		/// <summary>
		/// A close without an explicit choice cancels the modal so the caller still gets a result.
		/// </summary>
		private async Task OnPopupClosed()
		{
			if (!this.didOkOrCancel)
			{
				await this.CancelAsync();
			}
		}

		/// <summary>
		/// Disposal without an explicit choice cancels the modal, as OnPopupClosed does.
		/// </summary>
		public async ValueTask DisposeAsync()
		{
			if (!this.didOkOrCancel)
			{
				await this.CancelAsync();
			}
		}

		private void SetFileName(ChangeEventArgs args)
		{
			this.fileName = ConvertHelper.ToString(args.Value) ?? string.Empty;
		}

		/// <summary>
		/// Parsed with invariant culture, exponents allowed, then clamped, e.g. "5" gives 4 and
		/// "0.5" gives 1.
		/// </summary>
		private void SetCropZoom(ChangeEventArgs args)
		{
			this.cropZoom = ConvertHelper.ToDecimal(
				args.Value,
				CultureInfo.InvariantCulture,
				NumberStyles.Number | NumberStyles.AllowExponent);

			if (this.cropZoom < 1)
			{
				this.cropZoom = 1;
			}

			if (this.cropZoom > 4)
			{
				this.cropZoom = 4;
			}
		}

		/// <summary>
		/// Out-of-range input is clamped, e.g. 150 gives 100.
		/// </summary>
		private void SetCropPanX(ChangeEventArgs args)
		{
			this.cropPanX = Math.Clamp(ConvertHelper.ToInt32(args.Value, CultureInfo.InvariantCulture), -100, 100);
		}

		private void SetCropPanY(ChangeEventArgs args)
		{
			this.cropPanY = Math.Clamp(ConvertHelper.ToInt32(args.Value, CultureInfo.InvariantCulture), -100, 100);
		}

		/// <summary>
		/// Back to the centred, unzoomed cover view.
		/// </summary>
		private void ResetCrop()
		{
			this.cropZoom = 1;
			this.cropPanX = 0;
			this.cropPanY = 0;
		}
	}
}
