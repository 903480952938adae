/*
 * Lets the user choose, size and for header images crop the logo image of the current web
 * project's layout, and writes the choice back into the layout when the dialog is stored. When
 * parameters are first set, checkFillModel reads the size limits, the current image and the show
 * flag into the shared Model once and keeps a snapshot of the original values. The selection
 * dialog, the larger/smaller buttons and the crop sliders then change Model and the crop fields,
 * and updateSelectedImageInfo re-measures each newly chosen file. CheckIsValid reports rule breaks
 * to the form, and StoreModel saves the show flag. If the image or size differs from the snapshot,
 * StoreModel also scales or crops the file into a temporary copy and imports it through
 * importLogo, which updates the variant, caches and page dirty state.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using System;
using System.IO;
using System.Threading.Tasks;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Assets.UI.Images.GenericSelection.Main;
using NorvoFen.Main.Assets.UI.Images.GenericSelection.Models;
using NorvoFen.Main.InternalWebServer;
using NorvoFen.Main.Layout.LayoutDesigner.Main.Editors.SingleEditors;
using NorvoFen.Main.UI.Base;
using NorvoFen.RuntimeBusinessLogic.Layouts.Configuration;
using NorvoFen.RuntimeBusinessLogic.Layouts.Core;
using NorvoFen.RuntimeBusinessLogic.Layouts.Logo;
using NorvoFen.RuntimeBusinessLogic.Layouts.Tools;
using NorvoFen.RuntimeBusinessLogic.Layouts.Variants;
using Zeta.VoyagerLibrary.Core.Common;
using System.Drawing;
using NorvoFen.RuntimeBase;
using NorvoFen.RuntimeBase.App;
using NorvoFen.RuntimeBase.Images;
using ZetaShortPaths;
using Zeta.VoyagerLibrary.Core.Tools.Imaging;
using NorvoFen.BaseImaging;
using NorvoFen.RuntimeBusinessLogic.Webbing.Attributes;
using NorvoFen.RuntimeBusinessLogic.Webbing.Dependencies;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using System.Linq;

namespace NorvoFen.Main.Websites.UI.Configuration.Content
{
    public sealed partial class ConfigureWebProjectLogoComponent: RalvenorComponentBase
    {
        /// <summary>
        /// When LogoUniqueId matches this value, ignoring case, the image is handled as a header
        /// image: choosing a file keeps the configured size instead of adopting the file's aspect
        /// ratio, and the crop editor can appear.
        /// </summary>
        private const string HeaderImageUniqueId = "header-image";
        /// <summary>
        /// Pixels added to or taken from the height per larger/smaller click; the width follows
        /// from the measured aspect ratio.
        /// </summary>
        private const int LogoHeightStep = 10;

        /// <summary>
        /// Guards checkFillModel so it fills Model only once, even though OnParametersSetAsync runs
        /// on every parameter change; later runs do not overwrite the user's edits.
        /// </summary>
        private bool _modelFilled;
        /// <summary>
        /// Limits read from the layout configuration item; the selection dialog, the size buttons,
        /// applySelectedImageDimensions and CheckIsValid all use them.
        /// </summary>
        private int _minimumLogoWidth;
        private int _minimumLogoHeight;
        private int _maximumLogoWidth;
        private int _maximumLogoHeight;
        private bool _allowSvg;
        /// <summary>
        /// Snapshot taken right after filling Model; hasLogoPayloadChanged compares against it so
        /// an unchanged dialog does not import the logo again.
        /// </summary>
        private string? _originalLogoImageFilePath;
        private int _originalLogoWidth;
        private int _originalLogoHeight;
        /// <summary>
        /// Measured facts about the file at Model.LogoImageFilePath, all reset and recomputed by
        /// updateSelectedImageInfo; _hasSelectedImageSize is true only when both measured
        /// dimensions are positive.
        /// </summary>
        private SizeF _selectedImageSize;
        private bool _selectedImageIsSvg;
        private bool _selectedImageIsWebP;
        private bool _selectedImageCanProcessWebP;
        private bool _hasSelectedImageSize;
        /// <summary>
        /// Crop state for the header image: zoom kept between 1 and 4, pans kept between -100 and
        /// 100 percent; ResetCrop restores 1, 0 and 0.
        /// </summary>
        private decimal cropZoom = 1;
        private int cropPanX;
        private int cropPanY;

        /// <summary>
        /// Unique ID of the layout configuration item that describes this image; it also decides
        /// whether the header-image rules apply.
        /// </summary>
        [Parameter]
        public string LogoUniqueId { get; set; } = "logo";

        [Parameter]
        public ConfigureWebProjectComponentModel? Model { get; set; }

        [Parameter]
        public ConfigureWebProjectComponentResult? ModalResults { get; set; }

        protected override async Task OnParametersSetAsync()
        {
            await base.OnParametersSetAsync();
            // Runs after the base class so Model is filled as soon as the parent has supplied it;
            // until then checkFillModel returns early.
            checkFillModel();
        }

        private void checkFillModel()
        {
            if (_modelFilled || Model == null)
            {
                return;
            }

            _modelFilled = true;

            WebProject project = MainHost.Instance.Project;
            RuntimeBusinessLogic.Layouts.Core.Layout layout = project.GetLayout(false);
            RuntimeBusinessLogic.Layouts.Variants.LayoutVariant? variant = project.GetVariant(true);
            WebAttributeManager webAttributeManager = project.AttributeManager;

            // The logo item is required; without it there are no limits or dimension item IDs to
            // work with, so the component throws instead of showing defaults.
            LayoutConfigurationItem? logoConfigurationItem = LayoutReadWriteImageHelper.DetectItem(layout, LogoUniqueId, true);
            if (logoConfigurationItem == null)
            {
                throw new InvalidOperationException("Logo-Konfiguration wurde im Layout nicht gefunden.");
            }

            _minimumLogoWidth = ConvertHelper.ToInt32(logoConfigurationItem.GetAdditionalPropertyByName("minWidth"));
            _minimumLogoHeight = ConvertHelper.ToInt32(logoConfigurationItem.GetAdditionalPropertyByName("minHeight"));
            _maximumLogoWidth = ConvertHelper.ToInt32(logoConfigurationItem.GetAdditionalPropertyByName("maxWidth"));
            _maximumLogoHeight = ConvertHelper.ToInt32(logoConfigurationItem.GetAdditionalPropertyByName("maxHeight"));
            _allowSvg = ConvertHelper.ToBoolean(logoConfigurationItem.GetAdditionalPropertyByName("allowSvg"));

            // These properties name the layout items that hold the pixel width and height; the
            // same IDs are written by importLogo.
            string widthUniqueId = logoConfigurationItem.GetAdditionalPropertyByName("widthUniqueID")!;
            string heightUniqueId = logoConfigurationItem.GetAdditionalPropertyByName("heightUniqueID")!;
            System.Drawing.Size imageDimension = LayoutReadWriteImageHelper.LookupImageDimensions(project, widthUniqueId, heightUniqueId);

            LayoutLogoModel? currentLogo = LayoutLogoController.GetLogo(layout, variant, LogoUniqueId);
            // A non-positive stored dimension falls back to the current logo's value, or to the
            // minimum when there is no logo. Example: stored width 0, no current logo, minWidth
            // 120 gives a width of 120.
            if (imageDimension.Width <= 0)
            {
                imageDimension.Width = currentLogo?.Width ?? _minimumLogoWidth;
            }
            if (imageDimension.Height <= 0)
            {
                imageDimension.Height = currentLogo?.Height ?? _minimumLogoHeight;
            }

            // The global show_web_logo attribute is read and converted to a boolean; StoreModel
            // writes it back in lowercase.
            Model.ShowLogo = ConvertHelper.ToBoolean(webAttributeManager.GetGlobalAttribute("show_web_logo", "", true, true, false));
            Model.LogoImageFilePath = currentLogo?.FilePath.FullName;
            Model.LogoWidth = imageDimension.Width;
            Model.LogoHeight = imageDimension.Height;

            _originalLogoImageFilePath = Model.LogoImageFilePath;
            _originalLogoWidth = Model.LogoWidth;
            _originalLogoHeight = Model.LogoHeight;

            // Measures the current file so the size buttons and crop editor work before any new
            // file is chosen.
            updateSelectedImageInfo(Model.LogoImageFilePath);
        }

        /// <summary>
        /// Opens the image selection dialog for one file, with the SVG allowance and minimum size
        /// from the layout, and without importing the file as an asset; the dialog opens in the
        /// folder used last.
        /// </summary>
        private async Task SelectLogoAsync()
        {
            GenericImageSelectionParameters parameters = new()
            {
                FirstTab = GenericImageSelectionTab.Computer,
                VisibleTabs = GenericImageSelectionTab.All,
                InitialFolderPath = LogoCopyAndSelectionHelper.LastImportSourceFolderPath?.ToString() ?? string.Empty,
                MultiSelect = false,
                AllowSvg = _allowSvg,
                MinSize = new System.Drawing.Size(_minimumLogoWidth, _minimumLogoHeight),
                AutoImportAsNewAssets = false,
            };

            GenericSelectionComponentResult? result = await GenericSelectionComponentHelper.ShowAssetManagementImagesGenericSelectionComponentComponentIntelli(Modal, parameters);
            // A null at any level, such as a cancelled dialog, means no file was picked and
            // nothing changes.
            FileInfo? selectedFile = result?.Result.Results?.FirstOrDefault()?.SelectedFilePath;
            if (selectedFile == null)
            {
                return;
            }

            if (selectedFile.Directory != null)
            {
                // Remembers the folder so the next selection dialog starts there.
                LogoCopyAndSelectionHelper.LastImportSourceFolderPath = selectedFile.Directory;
            }

            if (Model == null)
            {
                return;
            }

            Model.LogoImageFilePath = selectedFile.FullName;
            updateSelectedImageInfo(Model.LogoImageFilePath);
            // Zoom and pan describe the previous image, so they are reset for the new one.
            ResetCrop();
            // Header images keep their configured target size and are fitted by cropping; other
            // logos take a size derived from the new file's aspect ratio.
            if (!isHeaderImage)
            {
                applySelectedImageDimensions();
            }
        }

        /// <summary>
        /// True only when a path is set and the file exists on disk; getPreviewUrl and the preview
        /// class both depend on it.
        /// </summary>
        private bool hasValidPreview => !string.IsNullOrWhiteSpace(Model?.LogoImageFilePath) && File.Exists(Model.LogoImageFilePath);

        private string previewCssClass => ("form-control form-control-sm w-100 d-flex justify-content-center align-items-center " + previewAdditionalClass).Trim();

        /// <summary>
        /// Chooses one of three CSS classes: no path set, path set but file missing, or a valid
        /// file.
        /// </summary>
        private string previewAdditionalClass
        {
            get
            {
                if (string.IsNullOrWhiteSpace(Model?.LogoImageFilePath))
                {
                    return "zp-darstellung-image-select-no-image";
                }

                if (!hasValidPreview)
                {
                    return "zp-darstellung-image-select-invalid-image";
                }

                return "zp-darstellung-image-select-valid-image";
            }
        }

        /// <summary>
        /// Empty for a valid file, so only the background-image preview is shown.
        /// </summary>
        private string previewText
        {
            get
            {
                if (string.IsNullOrWhiteSpace(Model?.LogoImageFilePath))
                {
                    return "Kein Bild ausgewählt.";
                }

                if (!File.Exists(Model.LogoImageFilePath))
                {
                    return "Die Bilddatei wurde nicht gefunden.";
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Shown only when both dimensions are positive; otherwise empty.
        /// </summary>
        private string currentDimensionsText
        {
            get
            {
                if (Model != null && Model.LogoWidth > 0 && Model.LogoHeight > 0)
                {
                    return $"{Model.LogoWidth} × {Model.LogoHeight} Pixel";
                }

                return string.Empty;
            }
        }

        private string minimumDimensionsText => $"{_minimumLogoWidth} × {_minimumLogoHeight} Pixel";
        private string maximumDimensionsText => $"{_maximumLogoWidth} × {_maximumLogoHeight} Pixel";

        /// <summary>
        /// Invariant culture keeps a dot as the decimal separator, as HTML inputs and CSS values
        /// need.
        /// </summary>
        private string cropZoomText => cropZoom.ToString(System.Globalization.CultureInfo.InvariantCulture);
        private string? cropPreviewUrl => getPreviewUrl();

        /// <summary>
        /// Parses the slider value with invariant culture and clamps it to 1..4. Example: "2.5"
        /// stays 2.5, "0.5" becomes 1 and "6" becomes 4.
        /// </summary>
        private void SetCropZoom(ChangeEventArgs args)
        {
            cropZoom = ConvertHelper.ToDecimal(args.Value, System.Globalization.CultureInfo.InvariantCulture);
            if (cropZoom < 1)
            {
                cropZoom = 1;
            }

            if (cropZoom > 4)
            {
                cropZoom = 4;
            }
        }

        private void SetCropPanX(ChangeEventArgs args)
        {
            // Pan is a percentage offset clamped to -100..100. Example: 150 becomes 100.
            cropPanX = Math.Clamp(ConvertHelper.ToInt32(args.Value, System.Globalization.CultureInfo.InvariantCulture), -100, 100);
        }

        private void SetCropPanY(ChangeEventArgs args)
        {
            cropPanY = Math.Clamp(ConvertHelper.ToInt32(args.Value, System.Globalization.CultureInfo.InvariantCulture), -100, 100);
        }

        private void ResetCrop()
        {
            cropZoom = 1;
            cropPanX = 0;
            cropPanY = 0;
        }

        private bool isHeaderImage => string.Equals(LogoUniqueId, HeaderImageUniqueId, StringComparison.OrdinalIgnoreCase);
        /// <summary>
        /// Shows the crop editor only for a header image with a positive target size and a measured
        /// raster file (not SVG, and WebP only if processable) whose truncated size differs from
        /// the target in either dimension. Example: a 1920×1080 file with a 1920×400 target shows
        /// it; a 1920×400 file does not. StoreModel uses the same value to decide whether to crop.
        /// </summary>
        private bool cropEditorVisible
        {
            get
            {
                return isHeaderImage
                    && Model != null
                    && Model.LogoWidth > 0
                    && Model.LogoHeight > 0
                    && _hasSelectedImageSize
                    && !_selectedImageIsSvg
                    && (!_selectedImageIsWebP || _selectedImageCanProcessWebP)
                    && ((int)_selectedImageSize.Width != Model.LogoWidth || (int)_selectedImageSize.Height != Model.LogoHeight);
            }
        }

        /// <summary>
        /// The crop stage takes the target's aspect ratio so the visible area matches the stored
        /// result; 16 / 9 is used when no target size is known.
        /// </summary>
        private string cropStageStyle
        {
            get
            {
                if (Model == null || Model.LogoWidth <= 0 || Model.LogoHeight <= 0)
                {
                    return "aspect-ratio: 16 / 9;";
                }

                return $"aspect-ratio: {Model.LogoWidth} / {Model.LogoHeight};";
            }
        }

        /// <summary>
        /// Compares source and target aspect ratios: a source at least as wide as the stage fills
        /// the height and overflows sideways, otherwise it fills the width. Example: a 1920×1080
        /// source (about 1.78) in a 1920×400 stage (4.8) gives fit-width.
        /// </summary>
        private string cropImageClass
        {
            get
            {
                if (!_hasSelectedImageSize || Model == null || Model.LogoWidth <= 0 || Model.LogoHeight <= 0)
                {
                    return "fit-width";
                }

                float sourceAspectRatio = _selectedImageSize.Width / _selectedImageSize.Height;
                double stageAspectRatio = (double)Model.LogoWidth / Model.LogoHeight;
                return sourceAspectRatio >= stageAspectRatio ? "fit-height" : "fit-width";
            }
        }

        /// <summary>
        /// Passes zoom and pan to the stylesheet as CSS custom properties; the pans are written as
        /// percentages.
        /// </summary>
        private string cropImageStyle
        {
            get
            {
                string zoom = cropZoom.ToString(System.Globalization.CultureInfo.InvariantCulture);
                string panX = cropPanX.ToString(System.Globalization.CultureInfo.InvariantCulture);
                string panY = cropPanY.ToString(System.Globalization.CultureInfo.InvariantCulture);
                return $"--zp-logo-crop-zoom: {zoom}; --zp-logo-crop-x: {panX}%; --zp-logo-crop-y: {panY}%;";
            }
        }

        /// <summary>
        /// Without a usable preview URL a checkerboard background is shown; otherwise the image is
        /// centred and scaled to fit inside the box.
        /// </summary>
        private string previewStyle
        {
            get
            {
                string? previewUrl = getPreviewUrl();
                if (previewUrl == null)
                {
                    string checkerboardUrl = getCheckerboardBackgroundImageUrl();
                    return $"background-image: url('{checkerboardUrl}'); " +
                           $"background-color: transparent; " +
                           $"background-blend-mode: overlay;";
                }

                return $"background-image: url('{previewUrl}'); " +
                       $"background-size: contain; " +
                       $"background-position: center; " +
                       $"background-repeat: no-repeat;";
            }
        }

        /// <summary>
        /// Decide whether the smaller/larger buttons are enabled by testing the step in advance.
        /// </summary>
        private bool canMakeLogoSmaller => canAdjustLogoSize(-LogoHeightStep);
        private bool canMakeLogoLarger => canAdjustLogoSize(LogoHeightStep);

        private void MakeLogoLarger() => adjustLogoSize(LogoHeightStep);
        private void MakeLogoSmaller() => adjustLogoSize(-LogoHeightStep);

        /// <summary>
        /// Changes the height by the step and recomputes the width from the measured aspect ratio,
        /// truncated. Example: a 400×100 file (ratio 4) at height 50 plus 10 becomes 240×60. It
        /// checks no limits itself; canAdjustLogoSize holds those checks.
        /// </summary>
        private void adjustLogoSize(int deltaHeight)
        {
            if (Model == null || !_hasSelectedImageSize || _selectedImageSize.Height <= 0)
            {
                return;
            }

            int wantedHeight = Model.LogoHeight + deltaHeight;
            float aspectRatio = _selectedImageSize.Width / _selectedImageSize.Height;
            int wantedWidth = (int)(wantedHeight * aspectRatio);

            Model.LogoHeight = wantedHeight;
            Model.LogoWidth = wantedWidth;
        }

        /// <summary>
        /// Returns false without a measured size or when the logo is hidden, and when the new size
        /// falls outside the min/max limits. Growing beyond the file's own size is allowed only for
        /// SVG or unprocessable WebP files, which are imported unscaled. Example: a 300×100 PNG at
        /// height 100 cannot grow to 110.
        /// </summary>
        private bool canAdjustLogoSize(int deltaHeight)
        {
            if (Model == null || !_hasSelectedImageSize || _selectedImageSize.Height <= 0 || !Model.ShowLogo)
            {
                return false;
            }

            int wantedHeight = Model.LogoHeight + deltaHeight;
            float aspectRatio = _selectedImageSize.Width / _selectedImageSize.Height;
            float wantedWidth = wantedHeight * aspectRatio;
            if (wantedWidth < _minimumLogoWidth || wantedHeight < _minimumLogoHeight)
            {
                return false;
            }

            if (wantedWidth > _maximumLogoWidth || wantedHeight > _maximumLogoHeight)
            {
                return false;
            }

            return _selectedImageIsSvg
                || (_selectedImageIsWebP && !_selectedImageCanProcessWebP)
                || (wantedWidth <= _selectedImageSize.Width && wantedHeight <= _selectedImageSize.Height);
        }

        /// <summary>
        /// Saves the show flag only when it changed and re-imports the image only when path, width
        /// or height differ from the snapshot; either change marks the result as needing a rebuild.
        /// </summary>
        public void StoreModel()
        {
            if (Model == null)
            {
                return;
            }

            WebProject project = MainHost.Instance.Project;
            WebAttributeManager webAttributeManager = project.AttributeManager;
            bool configurationChanged = false;

            if (webAttributeManager.SetGlobalAttributeIfModified(
                "show_web_logo",
                Model.ShowLogo.ToString(System.Globalization.CultureInfo.InvariantCulture).ToLowerInvariant()))
            {
                configurationChanged = true;
            }

            if (hasLogoPayloadChanged())
            {
                // A changed size or path with no file at all cannot be imported, so storing stops
                // with a validation error.
                if (string.IsNullOrWhiteSpace(Model.LogoImageFilePath))
                {
                    throw new ValidationException("Bitte ein Logo auswählen.");
                }

                // The crop flag is taken from cropEditorVisible at this moment, together with the
                // current zoom and pan.
                string preparedFilePath = prepareLogoImportFilePath(
                    Model.LogoImageFilePath,
                    Model.LogoWidth,
                    Model.LogoHeight,
                    cropEditorVisible,
                    cropZoom,
                    cropPanX,
                    cropPanY);

                // The finally block deletes a temporary scaled or cropped copy even when the
                // import throws; when no copy was made the prepared path equals the source, which
                // is never deleted.
                try
                {
                    importLogo(project, preparedFilePath, Model.LogoWidth, Model.LogoHeight);
                }
                finally
                {
                    if (!string.Equals(preparedFilePath, Model.LogoImageFilePath, StringComparison.OrdinalIgnoreCase)
                        && File.Exists(preparedFilePath))
                    {
                        ZspSafeFileOperations.SafeDeleteFile(preparedFilePath);
                    }
                }

                configurationChanged = true;
            }

            if (configurationChanged)
            {
                ModalResults.MarkAsNeedsRebuild("Logo wurde geändert.");
            }
        }

        /// <summary>
        /// Adds only the first rule that fails, all attached to the ShowLogo field: a missing path
        /// counts only while the logo is shown, a set but missing file always counts, and the size
        /// range is checked last.
        /// </summary>
        public void CheckIsValid(ValidationMessageStore messageStore)
        {
            if (Model == null || messageStore == null)
            {
                return;
            }

            if (Model.ShowLogo && string.IsNullOrWhiteSpace(Model.LogoImageFilePath))
            {
                messageStore.Add(new FieldIdentifier(Model, nameof(Model.ShowLogo)), "Bitte ein Logo auswählen.");
                return;
            }

            if (!string.IsNullOrWhiteSpace(Model.LogoImageFilePath) && !File.Exists(Model.LogoImageFilePath))
            {
                messageStore.Add(new FieldIdentifier(Model, nameof(Model.ShowLogo)), "Die ausgewählte Bilddatei wurde nicht gefunden.");
                return;
            }

            if (Model.LogoWidth < _minimumLogoWidth || Model.LogoHeight < _minimumLogoHeight || Model.LogoWidth > _maximumLogoWidth || Model.LogoHeight > _maximumLogoHeight)
            {
                messageStore.Add(new FieldIdentifier(Model, nameof(Model.ShowLogo)), "Die Logo-Größe liegt außerhalb des erlaubten Bereichs.");
            }
        }

        public void SaveChanges()
        {
        }

        /// <summary>
        /// Compares the path ignoring case, plus width and height, against the snapshot from
        /// checkFillModel.
        /// </summary>
        private bool hasLogoPayloadChanged()
        {
            return !string.Equals(_originalLogoImageFilePath, Model?.LogoImageFilePath, StringComparison.OrdinalIgnoreCase)
                || _originalLogoWidth != Model?.LogoWidth
                || _originalLogoHeight != Model?.LogoHeight;
        }

        /// <summary>
        /// Clears all measured facts first so values from the previous file never carry over; a
        /// missing file leaves _hasSelectedImageSize false.
        /// </summary>
        private void updateSelectedImageInfo(string imageFilePath)
        {
            _hasSelectedImageSize = false;
            _selectedImageIsSvg = false;
            _selectedImageIsWebP = false;
            _selectedImageCanProcessWebP = false;
            _selectedImageSize = System.Drawing.SizeF.Empty;

            if (string.IsNullOrWhiteSpace(imageFilePath) || !File.Exists(imageFilePath))
            {
                return;
            }

            _selectedImageIsSvg = SvgHelper.IsSvgImage(imageFilePath);
            _selectedImageIsWebP = ProducerImageHelper.IsWebPImageFilePath(imageFilePath);
            _selectedImageCanProcessWebP = _selectedImageIsWebP && ProducerImageHelper.CanProcessWebPImageFilePath(imageFilePath);
            System.Drawing.Size webPDimensions = System.Drawing.Size.Empty;
            // A WebP file whose dimensions cannot be read keeps its WebP flags but no size, which
            // turns off sizing and cropping for it.
            if (_selectedImageIsWebP && !ProducerImageHelper.TryGetWebPImageDimensions(imageFilePath, out webPDimensions))
            {
                return;
            }

            // The size comes from the SVG reader, the WebP reader or the general image reader,
            // depending on the detected type.
            _selectedImageSize = _selectedImageIsSvg
                ? SvgHelper.GetSvgDimensions(imageFilePath)
                : _selectedImageIsWebP
                ? webPDimensions
                : ImageHelper.GetImageDimensions(imageFilePath);
            _hasSelectedImageSize = _selectedImageSize.Width > 0 && _selectedImageSize.Height > 0;
        }

        /// <summary>
        /// An SVG already within the limits takes its own size. Otherwise the current height (or
        /// the minimum when not positive) is kept, the width is derived from the aspect ratio, and
        /// the height drops by one pixel until both maxima hold or the height reaches its minimum.
        /// Example: a 1000×200 file at height 100 with max 400×150 starts at 500×100 and ends at
        /// 400×80.
        /// </summary>
        private void applySelectedImageDimensions()
        {
            if (Model == null || !_hasSelectedImageSize || _selectedImageSize.Height <= 0)
            {
                return;
            }

            if (_selectedImageIsSvg
                && _selectedImageSize.Width <= _maximumLogoWidth
                && _selectedImageSize.Height <= _maximumLogoHeight
                && _selectedImageSize.Width >= _minimumLogoWidth
                && _selectedImageSize.Height >= _minimumLogoHeight)
            {
                Model.LogoWidth = (int)_selectedImageSize.Width;
                Model.LogoHeight = (int)_selectedImageSize.Height;
                return;
            }

            int preferredHeight = Model.LogoHeight > 0 ? Model.LogoHeight : _minimumLogoHeight;
            float aspectRatio = _selectedImageSize.Width / _selectedImageSize.Height;
            Model.LogoHeight = preferredHeight;
            Model.LogoWidth = (int)(preferredHeight * aspectRatio);

            while ((Model.LogoWidth > _maximumLogoWidth || Model.LogoHeight > _maximumLogoHeight)
                   && Model.LogoHeight > _minimumLogoHeight)
            {
                Model.LogoHeight--;
                Model.LogoWidth = (int)(Model.LogoHeight * aspectRatio);
            }
        }

        private string? getPreviewUrl()
        {
            if (!hasValidPreview || string.IsNullOrWhiteSpace(Model?.LogoImageFilePath))
            {
                return null;
            }

            // The preview web server turns the file into a URL; backslashes become forward slashes
            // so the URL works inside the CSS url().
            string? previewUrl = MainHost.Instance.PreviewWebServer.MakeGetFileUrl(new FileInfo(Model.LogoImageFilePath));
            return previewUrl?.Replace('\\', '/');
        }

        private string getCheckerboardBackgroundImageUrl()
        {
            // Checkerboard image from the local web server, shown when there is no preview.
            return ZspPathHelper.CombineVirtual(InternalWebServerHost.LocalWebServerUrl, "images/transp-color.png") ?? string.Empty;
        }

        /// <summary>
        /// Returns the source path unchanged for SVG files, unprocessable WebP files or a
        /// non-positive target size. Otherwise it crops, or scales proportionally, into a new file
        /// in the temp folder; StoreModel deletes any returned path that differs from the source.
        /// </summary>
        private static string prepareLogoImportFilePath(string sourceFilePath, int targetWidth, int targetHeight, bool cropToTarget, decimal cropZoom, int cropPanX, int cropPanY)
        {
            if (!File.Exists(sourceFilePath))
            {
                throw new ValidationException("Die ausgewählte Bilddatei wurde nicht gefunden.");
            }

            if (SvgHelper.IsSvgImage(sourceFilePath)
                || (ProducerImageHelper.IsWebPImageFilePath(sourceFilePath) && !ProducerImageHelper.CanProcessWebPImageFilePath(sourceFilePath))
                || targetWidth <= 0
                || targetHeight <= 0)
            {
                return sourceFilePath;
            }

            if (cropToTarget)
            {
                return prepareCroppedLogoImportFilePath(sourceFilePath, targetWidth, targetHeight, cropZoom, cropPanX, cropPanY);
            }

            // A GUID makes the temporary name unique, and the source extension is kept.
            string temporaryFilePath = ZspPathHelper.Combine(ZspPathHelper.GetTempDirectoryPath(), $"ZP-Logo-{Guid.NewGuid()}{Path.GetExtension(sourceFilePath)}");
            ZetaImagingLoaderSaver loader = new();
            ZetaImagingScaler scaler = new();
            using System.Drawing.Image sourceImage = loader.LoadImage(new FileInfo(sourceFilePath), MainHost.Instance.Project.SettingsImages.LoadImagesWithColorProfile, null);
            using System.Drawing.Image resizedImage = scaler.ReduceSizeProportionally(sourceImage, targetWidth, targetHeight, ZetaImagingFuncUsageInformation.Default, MainHost.Instance.Project.SettingsImages.LoadImagesWithColorProfile);
            loader.SaveImage(new FileInfo(temporaryFilePath), resizedImage);
            return temporaryFilePath;
        }

        /// <summary>
        /// Hands the target size, zoom and pan to the crop controller, which writes a temporary
        /// cropped file; its full path is returned.
        /// </summary>
        private static string prepareCroppedLogoImportFilePath(string sourceFilePath, int targetWidth, int targetHeight, decimal cropZoom, int cropPanX, int cropPanY)
        {
            FileInfo? temporaryFile = RuntimeBusinessLogic.Webbing.Assets.Images.ImageCropFileController.CreateTemporaryCroppedImage(
                new FileInfo(sourceFilePath),
                $"ZP-Logo-{Guid.NewGuid()}",
                targetWidth,
                targetHeight,
                cropZoom,
                cropPanX,
                cropPanY,
                MainHost.Instance.Project.SettingsImages.LoadImagesWithColorProfile,
                false);
            return temporaryFile.FullName;
        }

        /// <summary>
        /// If the active variant may not be edited by a normal user, it is first recorded as an
        /// automatic variant under the project's layouts folder and loaded from there, so the
        /// changes go into that copy. Width, height and image are then written, the variant is
        /// stored, and caches and pages are invalidated.
        /// </summary>
        private void importLogo(WebProject project, string preparedFilePath, int width, int height)
        {
            RuntimeBusinessLogic.Layouts.Core.Layout layout = project.GetLayout(false);
            RuntimeBusinessLogic.Layouts.Variants.LayoutVariant? originalVariant = project.GetVariant(true);
            System.IO.DirectoryInfo? previousAutomaticVariantFolderPath = null;
            if (originalVariant != null && !originalVariant.CanNormalUserEdit(layout))
            {
                previousAutomaticVariantFolderPath = LayoutVariantController.RecordAutomaticVariant(
                    layout,
                    originalVariant,
                    ZetaShortPaths.ZspExtensions.CombineDirectory(project.BaseFolderPath, "layouts").CheckCreate());
                originalVariant.Load(previousAutomaticVariantFolderPath);
            }

            // The item is looked up again in the freshly loaded layout, with the same error as
            // checkFillModel when it is missing.
            LayoutConfigurationItem? configurationItem = LayoutReadWriteImageHelper.DetectItem(layout, LogoUniqueId, true);
            if (configurationItem == null)
            {
                throw new InvalidOperationException("Logo-Konfiguration wurde im Layout nicht gefunden.");
            }

            string widthUniqueId = configurationItem.GetAdditionalPropertyByName("widthUniqueID")!;
            string heightUniqueId = configurationItem.GetAdditionalPropertyByName("heightUniqueID")!;
            LayoutItemReadWriterHelperController layoutItemReader = new(layout, originalVariant);
            // Writes the new size into the items named by widthUniqueID and heightUniqueID, the
            // ones checkFillModel read.
            layoutItemReader.SetItemToLayout(widthUniqueId, width, false);
            layoutItemReader.SetItemToLayout(heightUniqueId, height, false);

            LayoutVariantGetValueInfo getValueInfo = new()
            {
                Layout = layout,
                ItemUniqueID = configurationItem.UniqueID,
            };
            // The variant's existing value for the logo item is fetched before the copy; it
            // receives the new file name only if it already existed.
            LayoutVariantValue? existingVariantValue = originalVariant?.GetValue(getValueInfo);
            string newImageFileName = LayoutLogoController.DoCopyImage(
                layout,
                originalVariant,
                preparedFilePath,
                Path.GetFileNameWithoutExtension(preparedFilePath));

            if (existingVariantValue != null)
            {
                existingVariantValue.Value = newImageFileName;
            }

            if (originalVariant != null)
            {
                // Editability is checked again before storing, since the variant may now be the
                // recorded automatic copy.
                originalVariant.CheckThrowCanNormalUserEdit(layout);
                originalVariant.Store();
            }

            if (previousAutomaticVariantFolderPath != null)
            {
                // Makes the recorded automatic variant the project's active variant folder.
                project.SettingsLayout.VariantFolderName = previousAutomaticVariantFolderPath.Name;
                project.SettingsLayout.Store();
            }

            // Clears the in-memory and cache-manager data and marks every page for a full rebuild,
            // keeping static files and images, so the new logo appears in the next build.
            project.ClearInMemoryCache();
            project.Context.CachingEnvironment?.MemCacheManager?.InvalidateData();
            project.Context.CachingEnvironment?.SqlCacheManager?.InvalidateData();
            project.DependencyManager.SetAllPagesDirty("Logo wurde geändert.", PageSetDirtyMode.ExistingProjectNeedsWholeRebuild | PageSetDirtyMode.KeepStaticFilesAndImages);
            LayoutController.HighLevelForceAllTemplateAssetsCopied(project, true, false, "Logo wurde geändert.");
        }
    }
}
