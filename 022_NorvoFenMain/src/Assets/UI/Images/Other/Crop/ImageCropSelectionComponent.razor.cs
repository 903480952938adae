/*
 * Shows a modal in which the user picks the part of a prepared source image to keep, using a zoom
 * factor from 1 to 4 and a pan from -100 to 100 per axis. The popup size and the crop stage are
 * derived from the target size. The stage's real pixel size is read through a lazily imported
 * JavaScript module, and the preview is positioned through CSS variables computed from that size.
 * Dragging and the mouse wheel change the pan and zoom fields. On OK those fields go to
 * `Prepared.CreateCroppedResult`, while every other way of closing runs the cancel path, which
 * asks `Prepared` to delete its temporary files.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Threading.Tasks;
using Blazored.Modal;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Helper;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Zeta.VoyagerLibrary.Core.Common;
using Microsoft.JSInterop;

namespace NorvoFen.Main.Assets.UI.Images.Other.Crop
{

    public sealed partial class ImageCropSelectionComponent : RalvenorComponentBase, IAsyncDisposable
    {
        /// <summary>
        /// Imported once by `EnsureJsModuleAsync`, which then calls its `getElementSize` export
        /// with the stage element.
        /// </summary>
        private const string JsModulePath = "./js/zp-image-crop-selection.js";
        private const int DefaultPopupWidth = 900;
        private const int PopupMinWidth = 760;
        private const int PopupMaxWidth = 1200;
        private const int PopupHorizontalPadding = 32;
        private const int PopupVerticalChrome = 190;
        private const int PopupMinHeight = 460;
        private const int PopupMaxHeight = 1100;
        /// <summary>
        /// Bounds used by `ClampCropZoom` for both the input value and the wheel. A zoom of 1 means
        /// the image just covers the stage.
        /// </summary>
        private static readonly decimal CropZoomMin = 1M;
        private static readonly decimal CropZoomMax = 4M;
        private static readonly decimal CropZoomWheelStep = 0.05M;

        /// <summary>
        /// The crop state that is handed to `CreateCroppedResult`. The pan values are percentages
        /// of the largest possible shift, from -100 to 100, where 0 is centered.
        /// </summary>
        private decimal cropZoom = 1M;
        private int cropPanX;
        private int cropPanY;
        /// <summary>
        /// Set by every path that closes the modal, so that `OnPopupClosed` and `DisposeAsync` do
        /// not run the cancel path a second time.
        /// </summary>
        private bool didOkOrCancel;
        private bool isDraggingCrop;
        private ElementReference cropStageReference;
        private IJSObjectReference? jsModule;
        /// <summary>
        /// Records that an import was attempted, so a failed import is not retried and later calls
        /// simply return false.
        /// </summary>
        private bool didTryInitializeJsModule;
        /// <summary>
        /// Measured size of the stage. It stays null until the JavaScript call returns a usable
        /// size, and until then the geometry uses an estimate.
        /// </summary>
        private CropStageSize? cropStageSize;
        private double dragStartClientX;
        private double dragStartClientY;
        private int dragStartPanX;
        private int dragStartPanY;
        /// <summary>
        /// Largest offsets captured at the start of a drag, so that a whole drag converts pointer
        /// movement with the same scale.
        /// </summary>
        private double dragMaxOffsetX;
        private double dragMaxOffsetY;

        [Parameter] public ImageCropSelectionComponentPrepared? Prepared { get; set; }
        [CascadingParameter] private BlazoredModalInstance BlazoredModal { get; set; } = default!;

        private string popupCaption
        {
            get
            {
                if (this.Prepared is not null
                    && this.Prepared.TargetSize.Width > 0
                    && this.Prepared.TargetSize.Height > 0)
                {
                    return $"Bild zuschneiden - {this.Prepared.TargetSize.Width}×{this.Prepared.TargetSize.Height}";
                }

                return "Bild zuschneiden";
            }
        }

        /// <summary>
        /// `desiredPopupHeight` is never below 460, so this yields 460px.
        /// </summary>
        private string popupMinHeight => $"{Math.Min(PopupMinHeight, this.desiredPopupHeight)}px";
        private string popupWidth => $"min(var(--zp-popup-max-width), {this.desiredPopupWidth}px)";
        private string popupHeight => $"min(var(--zp-popup-max-height), {this.desiredPopupHeight}px)";
        /// <summary>
        /// Uses the invariant culture so the value always has a '.' decimal separator, whatever the
        /// current culture is.
        /// </summary>
        private string cropZoomText => this.cropZoom.ToString(CultureInfo.InvariantCulture);

        private int desiredPopupWidth
        {
            get
            {
                if (this.Prepared is null || this.Prepared.TargetSize.Width <= 0 || this.Prepared.TargetSize.Height <= 0)
                {
                    return DefaultPopupWidth;
                }

                // Adds 128 to the target width and clamps the result. For example, a 400 px target
                // gives 528, which is raised to 760, and a 1920 px target gives 2048, which is cut
                // to 1200.
                return Math.Clamp(this.Prepared.TargetSize.Width + 128, PopupMinWidth, PopupMaxWidth);
            }
        }

        private int desiredPopupHeight
        {
            get
            {
                double aspectRatio = this.targetAspectRatio;
                if (aspectRatio <= 0)
                {
                    return 680;
                }

                // The stage height follows from the content width and the aspect ratio, plus a
                // fixed allowance for the rest of the popup. For example, a width of 1200 gives
                // 1168, and at 16:9 that is 657, plus 190 gives 847, which is inside 460..1100.
                int contentWidth = Math.Max(1, this.desiredPopupWidth - PopupHorizontalPadding);
                double cropStageHeight = contentWidth / aspectRatio;
                return Math.Clamp((int)Math.Ceiling(cropStageHeight + PopupVerticalChrome), PopupMinHeight, PopupMaxHeight);
            }
        }

        private double targetAspectRatio
        {
            get
            {
                if (this.Prepared is not null
                    && this.Prepared.TargetSize.Width > 0
                    && this.Prepared.TargetSize.Height > 0)
                {
                    return (double)this.Prepared.TargetSize.Width / this.Prepared.TargetSize.Height;
                }

                return 16.0 / 9.0;
            }
        }

        private double sourceAspectRatio
        {
            get
            {
                if (this.Prepared is not null
                    && this.Prepared.SourceImageSize.Width > 0
                    && this.Prepared.SourceImageSize.Height > 0)
                {
                    return (double)this.Prepared.SourceImageSize.Width / this.Prepared.SourceImageSize.Height;
                }

                // Falls back to the target ratio when the source size is unknown, which makes the
                // geometry treat the image as exactly filling the stage.
                return this.targetAspectRatio;
            }
        }

        private string? previewUrl
        {
            get
            {
                if (this.Prepared is null || !File.Exists(this.Prepared.PreparedSourceFilePath))
                {
                    return null;
                }

                var fileInfo = new FileInfo(this.Prepared.PreparedSourceFilePath);
                var previewUrl = AppHost.MainHost.Instance.PreviewWebServer.MakeGetFileUrl(fileInfo);
                // Backslashes are turned into forward slashes so that a path-like URL works in the
                // img element.
                return previewUrl?.Replace('\\', '/');
            }
        }

        private string cropStageStyle
        {
            get
            {
                if (this.Prepared is not null
                    && this.Prepared.TargetSize.Width > 0
                    && this.Prepared.TargetSize.Height > 0)
                {
                    return $"aspect-ratio: {this.Prepared.TargetSize.Width} / {this.Prepared.TargetSize.Height};";
                }

                return "aspect-ratio: 16 / 9;";
            }
        }

        private string cropImageClass
        {
            get
            {
                if (this.Prepared is null || this.Prepared.TargetSize.Width <= 0 || this.Prepared.TargetSize.Height <= 0)
                {
                    return "fit-width";
                }

                double sourceRatio = (double)this.Prepared.SourceImageSize.Width / this.Prepared.SourceImageSize.Height;
                double targetRatio = (double)this.Prepared.TargetSize.Width / this.Prepared.TargetSize.Height;
                // A source that is relatively wider than the target is fitted to the stage height
                // and overflows horizontally. Otherwise it is fitted to the width and overflows
                // vertically.
                return sourceRatio >= targetRatio ? "fit-height" : "fit-width";
            }
        }

        private string cropImageStyle
        {
            get
            {
                CropPreviewOffset offset = this.GetCropPreviewOffset();
                string zoom = this.cropZoom.ToString(CultureInfo.InvariantCulture);
                // Offsets use at most three decimals and the invariant culture, so the CSS stays
                // parseable.
                string x = offset.X.ToString("0.###", CultureInfo.InvariantCulture);
                string y = offset.Y.ToString("0.###", CultureInfo.InvariantCulture);
                return $"--zp-image-crop-zoom: {zoom}; --zp-image-crop-x: {x}px; --zp-image-crop-y: {y}px;";
            }
        }

        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            // The stage can only be measured after its first render. A second render is requested
            // only when the measured size differs from what was used.
            if (firstRender && this.Prepared is not null)
            {
                bool didChangeStageSize = await this.RefreshCropStageSizeAsync();
                if (didChangeStageSize)
                {
                    await this.InvokeAsync(this.StateHasChanged);
                }
            }
        }

        private void SetCropZoom(ChangeEventArgs args)
        {
            this.cropZoom = ClampCropZoom(args.Value.ToDecimal(
                System.Globalization.CultureInfo.InvariantCulture));
        }

        private void SetCropZoomFromWheel(WheelEventArgs args)
        {
            // A wheel event with no vertical movement leaves the zoom unchanged.
            if (Math.Abs(args.DeltaY) <= double.Epsilon)
            {
                return;
            }

            // Scrolling up, which gives a negative DeltaY, zooms in by 0.05. Scrolling down zooms
            // out, and both stay within 1..4.
            decimal direction = args.DeltaY < 0 ? 1M : -1M;
            this.cropZoom = ClampCropZoom(this.cropZoom + (direction * CropZoomWheelStep));
        }

        private async Task StartCropDrag(PointerEventArgs args)
        {
            // Measures the stage again before the drag so that the offsets captured below match
            // the current layout.
            await this.RefreshCropStageSizeAsync();
            CropPreviewGeometry geometry = this.GetCropPreviewGeometry();

            this.isDraggingCrop = true;
            this.dragStartClientX = args.ClientX;
            this.dragStartClientY = args.ClientY;
            this.dragStartPanX = this.cropPanX;
            this.dragStartPanY = this.cropPanY;
            this.dragMaxOffsetX = geometry.MaxOffsetX;
            this.dragMaxOffsetY = geometry.MaxOffsetY;
        }

        private void MoveCropDrag(PointerEventArgs args)
        {
            if (!this.isDraggingCrop)
            {
                return;
            }

            // The pan comes from the total pointer movement since the drag started, not from the
            // movement since the last event, so rounding does not accumulate.
            this.cropPanX = GetPanFromDrag(this.dragStartPanX, args.ClientX - this.dragStartClientX, this.dragMaxOffsetX);
            this.cropPanY = GetPanFromDrag(this.dragStartPanY, args.ClientY - this.dragStartClientY, this.dragMaxOffsetY);
        }

        private void StopCropDrag(PointerEventArgs args)
        {
            this.isDraggingCrop = false;
        }

        private void ResetCrop()
        {
            this.cropZoom = 1M;
            this.cropPanX = 0;
            this.cropPanY = 0;
            this.isDraggingCrop = false;
        }

        /// <summary>
        /// Returns true once the module is loaded. A failed import is logged, and every later call
        /// returns false without trying again.
        /// </summary>
        private async Task<bool> EnsureJsModuleAsync()
        {
            if (this.jsModule is not null)
            {
                return true;
            }

            if (this.didTryInitializeJsModule)
            {
                return false;
            }

            this.didTryInitializeJsModule = true;

            try
            {
                this.jsModule = await this.JSRuntime.InvokeAsync<IJSObjectReference>("import", JsModulePath);
                return true;
            }
            catch (JSException ex)
            {
                NorvoFen.CommonInterfaces.LogAndTraceHelper.LogWarn(ex, "[ImageCropSelectionComponent] Could not initialize image crop selection script.");
                return false;
            }
        }

        private async Task<bool> RefreshCropStageSizeAsync()
        {
            bool ok = await this.EnsureJsModuleAsync();
            if (!ok)
            {
                return false;
            }

            try
            {
                CropStageSize? newCropStageSize = await this.jsModule!.InvokeAsync<CropStageSize?>("getElementSize", this.cropStageReference);
                // Sizes of 1 px or less are treated as "not laid out yet" and ignored, which keeps
                // any earlier measurement.
                if (newCropStageSize is null || newCropStageSize.Width <= 1 || newCropStageSize.Height <= 1)
                {
                    return false;
                }

                // A change counts only when it is over half a pixel, which avoids re-rendering for
                // subpixel jitter.
                bool didChange = this.cropStageSize is null
                    || Math.Abs(this.cropStageSize.Width - newCropStageSize.Width) > 0.5
                    || Math.Abs(this.cropStageSize.Height - newCropStageSize.Height) > 0.5;
                this.cropStageSize = newCropStageSize;
                return didChange;
            }
            catch (JSException ex)
            {
                NorvoFen.CommonInterfaces.LogAndTraceHelper.LogWarn(ex, "[ImageCropSelectionComponent] Could not read image crop selection size.");
                return false;
            }
        }

        private CropPreviewOffset GetCropPreviewOffset()
        {
            CropPreviewGeometry geometry = this.GetCropPreviewGeometry();
            // Turns the percentage pan into pixels. For example, a pan of 46 with a largest offset
            // of 109.5 gives 50.37 px.
            return new CropPreviewOffset(
                geometry.MaxOffsetX * this.cropPanX / 100.0,
                geometry.MaxOffsetY * this.cropPanY / 100.0);
        }

        private CropPreviewGeometry GetCropPreviewGeometry()
        {
            // Without a measurement, the stage is estimated from the popup width minus padding and
            // the target aspect ratio.
            double width = this.cropStageSize?.Width ?? Math.Max(1, this.desiredPopupWidth - 32);
            double height = this.cropStageSize?.Height ?? Math.Max(1.0, width / this.targetAspectRatio);
            double sourceRatio = this.sourceAspectRatio;
            double targetRatio = this.targetAspectRatio;
            double fitWidth;
            double fitHeight;

            // Fits the image to cover the stage, then applies the zoom. The largest shift is half
            // of the overflow. For example, on a 1168×657 stage a 4:3 source is fitted to
            // 1168×876. At zoom 1 this gives MaxOffsetX 0 and MaxOffsetY 109.5, and at zoom 2 it
            // gives 584 and 547.5.
            if (sourceRatio >= targetRatio)
            {
                fitHeight = height;
                fitWidth = fitHeight * sourceRatio;
            }
            else
            {
                fitWidth = width;
                fitHeight = fitWidth / sourceRatio;
            }

            double zoom = (double)this.cropZoom;
            double zoomedWidth = fitWidth * zoom;
            double zoomedHeight = fitHeight * zoom;
            return new CropPreviewGeometry(
                Math.Max(0.0, (zoomedWidth - width) / 2.0),
                Math.Max(0.0, (zoomedHeight - height) / 2.0));
        }

        private sealed record CropPreviewGeometry(double MaxOffsetX, double MaxOffsetY);
        private sealed record CropPreviewOffset(double X, double Y);
        /// <summary>
        /// Filled from the JavaScript result and compared with a 0.5 px tolerance in
        /// `RefreshCropStageSizeAsync`.
        /// </summary>
        private sealed class CropStageSize
        {
            public double Width { get; set; }
            public double Height { get; set; }
        }

        private static int GetPanFromDrag(int startPan, double pointerDelta, double maxOffset)
        {
            // When there is no room to move along an axis, the pan keeps its starting value.
            if (maxOffset <= 1.0)
            {
                return startPan;
            }

            // Converts pixels to percent of the largest offset, rounding away from zero. For
            // example, a start of 0, a delta of 50 and a largest offset of 109.5 give 45.66, which
            // rounds to 46, and the result is clamped to -100..100.
            double pan = startPan + Math.Round(pointerDelta / maxOffset * 100.0, MidpointRounding.AwayFromZero);
            return Math.Clamp((int)pan, -100, 100);
        }

        private static decimal ClampCropZoom(decimal value)
        {
            return Math.Clamp(value, CropZoomMin, CropZoomMax);
        }

        private async Task HidePopupOK()
        {
            try
            {
                // Without prepared data there is nothing to crop, so the modal is cancelled
                // instead.
                if (this.Prepared is null)
                {
                    await this.HidePopupCancel();
                    return;
                }

                ImageCropSelectionComponentResult result = this.Prepared.CreateCroppedResult(this.cropZoom, this.cropPanX, this.cropPanY);
                // The flag is set before closing so that the close event that follows does not
                // also run the cancel path.
                this.didOkOrCancel = true;
                await this.BlazoredModal.CloseAsync(Blazored.Modal.Services.ModalResult.Ok(result));
            }
            catch (Exception ex)
            {
                // If creating the result or closing fails, the exception is reported and the modal
                // stays open.
                AppHost.MainHost.Instance.NotifyAboutException(ex);
            }
        }

        private async Task HidePopupNoImage()
        {
            if (this.Prepared is null)
            {
                await this.HidePopupCancel();
                return;
            }

            // Closes with an OK result that means "no image", rather than cancelling.
            ImageCropSelectionComponentResult result = this.Prepared.CreateNoImageResult();
            this.didOkOrCancel = true;
            await this.BlazoredModal.CloseAsync(Blazored.Modal.Services.ModalResult.Ok(result));
        }

        private async Task HidePopupCancel()
        {
            this.didOkOrCancel = true;
            // Temporary files are checked for deletion only on this path. The OK and no-image
            // paths leave them to the result.
            this.Prepared?.CheckDeleteTemporaryFiles();
            await this.BlazoredModal.SafeCancelAsync();
        }

        private async Task OnPopupClosed()
        {
            // Handles the modal being closed by some other means than the buttons, so that cleanup
            // still happens.
            if (!this.didOkOrCancel)
            {
                await this.HidePopupCancel();
            }
        }

        public async ValueTask DisposeAsync()
        {
            try
            {
                // If the component is disposed while still open, it is treated as a cancel.
                if (!this.didOkOrCancel)
                {
                    await this.HidePopupCancel();
                }
            }
            finally
            {
                if (this.jsModule is not null)
                {
                    try
                    {
                        // A disconnected JavaScript runtime makes module disposal throw, and that
                        // exception is ignored here.
                        await this.jsModule.DisposeAsync();
                    }
                    catch (JSDisconnectedException)
                    {
                    }
                }
            }
        }
    }
}
