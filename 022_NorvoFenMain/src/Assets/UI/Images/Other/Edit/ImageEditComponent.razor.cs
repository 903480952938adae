/*
 * Runs a modal image editor on a temporary working copy, rebuilding the picture each time by
 * loading the original file and replaying the stored operation list with one new operation added.
 * Parameters decide which tabs are offered: crop or crop-zoom, rotate, sharpen, focus point and a
 * separate resize dialog. Each apply saves the replayed image to the temporary file and increments
 * a revision, which keys the preview URL and several cached values. A JavaScript module measures
 * the preview and maps pointer positions, which the drag handlers turn into crop, pan and focus
 * point changes. OK copies the working copy to the target path and returns the operation list;
 * cancel, close and dispose delete the temporary files.
 */
using Blazored.Modal;
using Blazored.Modal.Services;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.Common.IO;
using Zeta.VoyagerLibrary.Core.Logging;
using NorvoFen.BaseImaging;
using NorvoFen.CommonInterfaces;
using NorvoFen.ImageEditing.Core.Helper;
using NorvoFen.ImageEditing.Core.ImageOperations;
using NorvoFen.ImageEditing.Core.Store;
using NorvoFen.Main.Assets.UI.Images.Other.Models;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Assets.UI.Images.Other.Resize;
using NorvoFen.RuntimeBase.Images;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Helper;
using ZetaShortPaths;
using System.Drawing;
using System.Drawing.Imaging;

namespace NorvoFen.Main.Assets.UI.Images.Other.Edit {

	public sealed partial class ImageEditComponent : RalvenorComponentBase, IAsyncDisposable {

		/// <summary>
		/// Tabs of the editor. Home is always offered, availableOperations decides which of the
		/// others appear, and activeOperation holds the current one.
		/// </summary>
		private enum ImageEditOperation {
			Home = 0,
			Crop = 1,
			Rotate = 2,
			Sharpen = 3,
			FocusPoint = 4
		}

		/// <summary>
		/// Sub-mode of the Crop tab: a crop rectangle drawn on the base image, or a crop-zoom that
		/// scales and offsets the image inside a target size.
		/// </summary>
		private enum ImageCropEditMode {
			Crop = 0,
			CropZoom = 1
		}

		/// <summary>
		/// Aspect choices for the crop rectangle. getCropRatioFactor maps each one to a
		/// width/height factor, or to null when the shape is unconstrained. Circle and Ellipse also
		/// make ApplyCropAsync crop as an ellipse.
		/// </summary>
		private enum ImageCropRatio {
			Free,
			Square,
			Ratio3To2,
			Ratio4To3,
			Ratio16To9,
			Circle,
			Ellipse
		}

		/// <summary>
		/// Pointer data returned by the JS module's getRelativePointerPosition. X and Y are read as
		/// fractions of the preview frame and are clamped to 0..1 wherever they are used. ClientX
		/// and ClientY are page pixels used for drag deltas, and FrameWidth and FrameHeight give
		/// the frame's rendered size.
		/// </summary>
		private sealed class PreviewPointerPosition {
			public double X { get; set; }
			public double Y { get; set; }
			public double RawX { get; set; }
			public double RawY { get; set; }
			public double ClientX { get; set; }
			public double ClientY { get; set; }
			public double FrameWidth { get; set; }
			public double FrameHeight { get; set; }
		}

		/// <summary>
		/// Rendered size of the preview frame in CSS pixels. It is either measured by
		/// getContainedSize or frozen from a pointer event at the start of a drag.
		/// </summary>
		private sealed class PreviewFitSize {
			public double Width { get; set; }
			public double Height { get; set; }
		}

		/// <summary>
		/// What a running drag changes. The mode is chosen at pointer-down and dispatched in
		/// updatePreviewDrag.
		/// </summary>
		private enum PreviewDragMode {
			CropMove,
			CropResize,
			CropZoomPan,
			FocusPoint
		}

		private enum CropResizeCorner {
			TopLeft,
			TopRight,
			BottomRight,
			BottomLeft
		}

		/// <summary>
		/// Immutable snapshot taken at pointer-down. Moves and resizes are computed from these
		/// start values plus the total pointer delta, not from the previous move event, so rounding
		/// errors do not add up over a drag.
		/// </summary>
		private sealed class PreviewDragState {
			private PreviewDragState(PreviewDragMode mode, PreviewPointerPosition startPosition) {
				Mode = mode;
				StartX = Math.Clamp(startPosition.X, 0d, 1d);
				StartY = Math.Clamp(startPosition.Y, 0d, 1d);
				StartClientX = startPosition.ClientX;
				StartClientY = startPosition.ClientY;
				// Frame size is floored at 1 because getDragDeltaX and getDragDeltaY divide by it.
				FrameWidth = Math.Max(1d, startPosition.FrameWidth);
				FrameHeight = Math.Max(1d, startPosition.FrameHeight);
			}

			public PreviewDragMode Mode { get; }
			public double StartX { get; }
			public double StartY { get; }
			public double StartClientX { get; }
			public double StartClientY { get; }
			public double FrameWidth { get; }
			public double FrameHeight { get; }
			/// <summary>
			/// Crop rectangle and zoom offsets as they were at drag start. Only the factory
			/// matching the mode fills them; the others stay zero.
			/// </summary>
			public int CropLeft { get; private init; }
			public int CropTop { get; private init; }
			public int CropWidth { get; private init; }
			public int CropHeight { get; private init; }
			public int CropZoomOffsetX { get; private init; }
			public int CropZoomOffsetY { get; private init; }
			public CropResizeCorner? CropResizeCorner { get; private init; }

			public static PreviewDragState CreateFocusPoint(PreviewPointerPosition startPosition) {
				return new PreviewDragState(PreviewDragMode.FocusPoint, startPosition);
			}

			public static PreviewDragState CreateCropMove(PreviewPointerPosition startPosition, int cropLeft, int cropTop, int cropWidth, int cropHeight) {
				return new PreviewDragState(PreviewDragMode.CropMove, startPosition) {
					CropLeft = cropLeft,
					CropTop = cropTop,
					CropWidth = cropWidth,
					CropHeight = cropHeight
				};
			}

			public static PreviewDragState CreateCropResize(PreviewPointerPosition startPosition, int cropLeft, int cropTop, int cropWidth, int cropHeight, CropResizeCorner corner) {
				return new PreviewDragState(PreviewDragMode.CropResize, startPosition) {
					CropLeft = cropLeft,
					CropTop = cropTop,
					CropWidth = cropWidth,
					CropHeight = cropHeight,
					CropResizeCorner = corner
				};
			}

			public static PreviewDragState CreateCropZoomPan(PreviewPointerPosition startPosition, int cropZoomOffsetX, int cropZoomOffsetY) {
				return new PreviewDragState(PreviewDragMode.CropZoomPan, startPosition) {
					CropZoomOffsetX = cropZoomOffsetX,
					CropZoomOffsetY = cropZoomOffsetY
				};
			}
		}

		/// <summary>
		/// ES module imported once in ensureJsModuleAsync. Its functions getContainedSize,
		/// capturePointer, releasePointer and getRelativePointerPosition are called by name further
		/// down.
		/// </summary>
		private const string JsModulePath = "./js/zp-image-edit.js";
		/// <summary>
		/// Crop-zoom percent limits. 10 is the normal minimum and 300 the normal maximum; in
		/// forced-only mode the maximum is 100 unless the computed minimum is higher. The mouse
		/// wheel changes the percent by 5 per step.
		/// </summary>
		private const int DefaultCropZoomMinPercent = 10;
		private const int DefaultForcedCropZoomMaxPercent = 100;
		private const int DefaultCropZoomMaxPercent = 300;
		private const int CropZoomWheelStepPercent = 5;

		/// <summary>
		/// Rotation choices offered in the UI. normalizeDegrees maps any angle into 0..359 before
		/// it is compared with them.
		/// </summary>
		private static readonly int[] rotateDegreesOptions = [0, 90, 180, 270];

		[Parameter]
		public EditImageParameters Parameters { get; set; } = null!;

		[CascadingParameter]
		private BlazoredModalInstance BlazoredModal { get; set; } = null!;

		[Inject]
		private IModalService Modal { get; set; } = null!;

		/// <summary>
		/// initialized makes OnParametersSetAsync prepare the working copy only once. didOkOrCancel
		/// stops DisposeAsync and OnPopupClosed from cancelling again after OK or Cancel.
		/// </summary>
		private bool initialized;
		private bool didOkOrCancel;
		private bool busy;
		private string busyText = "Bild wird vorbereitet…";
		private string? errorText;

		/// <summary>
		/// Current stored operation list. Each apply replaces it with the controller's updated
		/// list, and OK returns it.
		/// </summary>
		private ImageOperationStoreInformation[] storeInformations = [];
		/// <summary>
		/// The working copy is what the preview shows outside the Crop tab and is rewritten after
		/// each operation. Inside the Crop tab the preview shows a separate crop base image, whose
		/// pixel size is kept in cropBaseDimensions.
		/// </summary>
		private string? temporaryWorkingCopyFilePath;
		private string? cropBasePreviewFilePath;
		private Size currentDimensions = Size.Empty;
		private Size cropBaseDimensions = Size.Empty;
		/// <summary>
		/// imageRevision at which the crop base preview was built. -1 marks it stale, so
		/// ensureCropBasePreviewAsync rebuilds it.
		/// </summary>
		private int cropBasePreviewRevision = -1;

		private ImageEditOperation activeOperation = ImageEditOperation.Home;
		private ImageCropEditMode cropEditMode = ImageCropEditMode.Crop;
		private ImageCropRatio cropRatio = ImageCropRatio.Free;
		/// <summary>
		/// Crop rectangle in pixels of the crop base image. The clamp helpers keep it at least 1×1
		/// and inside the base.
		/// </summary>
		private int cropLeft;
		private int cropTop;
		private int cropWidth = 1;
		private int cropHeight = 1;
		/// <summary>
		/// Crop-zoom target size, zoom percent and the offset of the scaled image's top-left corner
		/// within the target area. The offsets are zero or negative when the scaled image is larger
		/// than the target.
		/// </summary>
		private int cropZoomWidth = 1;
		private int cropZoomHeight = 1;
		private int cropZoomPercent = 100;
		/// <summary>
		/// True when the stored crop-zoom had a positive zoom factor. In that case the stored
		/// percent is kept instead of computing a cover fit.
		/// </summary>
		private bool cropZoomHasStoredZoomFactor;
		private int cropZoomOffsetX;
		private int cropZoomOffsetY;
		private int rotateDegrees;
		private int sharpenSliderValue;
		/// <summary>
		/// Focus point in whole percent of the image, 0..100 on each axis, with 50/50 as the
		/// centre.
		/// </summary>
		private int focusPointX = 50;
		private int focusPointY = 50;
		/// <summary>
		/// Preview scale in percent. previewFrameStyle applies it only on the Home tab.
		/// </summary>
		private int previewZoom = 100;
		/// <summary>
		/// Incremented whenever the working copy is rewritten. It is appended to the preview URL
		/// and compared with previewFitImageRevision and cropBasePreviewRevision to find stale
		/// caches.
		/// </summary>
		private int imageRevision;
		/// <summary>
		/// workingCopyNeedsPng makes OK save with a .png extension. operationNeedsPng is reset
		/// before each replay and is set by the crop-zoom callback when its output needs PNG.
		/// </summary>
		private bool workingCopyNeedsPng;
		private bool operationNeedsPng;

		private ElementReference previewStageReference;
		private ElementReference previewFrameReference;
		private IJSObjectReference? jsModule;
		private bool didTryInitializeJsModule;
		/// <summary>
		/// Cached frame measurement together with the key it was taken for: revision, tab, crop
		/// mode and source size. refreshPreviewFitSizeAsync measures again only when one of these
		/// differs.
		/// </summary>
		private PreviewFitSize? previewFitSize;
		private int previewFitImageRevision = -1;
		private ImageEditOperation previewFitOperation;
		private ImageCropEditMode previewFitCropEditMode;
		private Size previewFitSourceDimensions = Size.Empty;
		/// <summary>
		/// Drag tracking: the running drag, whether the pointer moved more than a pixel, whether
		/// the next click should be ignored, the pointer id being followed and whether the JS
		/// module captured it.
		/// </summary>
		private PreviewDragState? previewDragState;
		private bool didMovePreviewDrag;
		private bool suppressNextPreviewClick;
		private long? activePreviewPointerId;
		private bool activePreviewPointerCaptured;
		/// <summary>
		/// Set when the crop rectangle was changed but not applied. HidePopupOK applies such a
		/// pending crop before saving.
		/// </summary>
		private bool cropRectangleDirty;

		private bool hasPreparedImage
		{
			// Checks the file system on each call, so a deleted working copy disables every edit
			// action.
			get { return Parameters != null && temporaryWorkingCopyFilePath != null && File.Exists(temporaryWorkingCopyFilePath); }
		}

		private bool canOk
		{
			// Base condition for every action: the component is not busy and a working copy
			// exists.
			get { return !busy && hasPreparedImage; }
		}

		private bool canResize
		{
			get { return hasPreparedImage && (Parameters?.AllowResize ?? false); }
		}

		private bool canRotate
		{
			get { return hasPreparedImage && (Parameters?.AllowRotate ?? false); }
		}

		private bool canCrop
		{
			get { return hasPreparedImage && (Parameters?.AllowCrop ?? false); }
		}

		private bool canCropZoom
		{
			get { return hasPreparedImage && (Parameters?.AllowCropZoom ?? false); }
		}

		private bool canFocusPoint
		{
			get { return hasPreparedImage && (Parameters?.AllowFocusPoint ?? false); }
		}

		private bool canApplyCrop
		{
			get
			{
				// Also needs a measured crop base, built by ensureCropBasePreviewAsync, and a
				// non-empty rectangle.
				return canOk &&
					canCrop &&
					cropBaseDimensions.Width > 0 &&
					cropBaseDimensions.Height > 0 &&
					cropWidth > 0 &&
					cropHeight > 0;
			}
		}

		private bool canApplyCropZoom
		{
			get
			{
				return canOk &&
					canCropZoom &&
					cropZoomWidth > 0 &&
					cropZoomHeight > 0 &&
					cropZoomPercent > 0;
			}
		}

		private bool hasCropBasePreview
		{
			get { return cropBaseDimensions.Width > 0 && cropBaseDimensions.Height > 0 && !string.IsNullOrWhiteSpace(cropBasePreviewFilePath); }
		}

		private bool hasForcedCropZoomSize
		{
			get
			{
				// ForceCropZoomSize counts only when both of its sides are positive.
				Size? forcedSize = Parameters?.ForceCropZoomSize;
				return forcedSize.HasValue &&
					forcedSize.Value.Width > 0 &&
					forcedSize.Value.Height > 0;
			}
		}

		private bool isForcedCropZoomOnlyMode
		{
			// Forced-only mode means crop-zoom with a fixed target size while free cropping is
			// off. Only in this mode does the preview show the target frame, can the image be
			// panned and zoomed with the wheel, and does OK apply crop-zoom automatically.
			get { return canCropZoom && hasForcedCropZoomSize && !canCrop; }
		}

		private IReadOnlyList<ImageEditOperation> availableOperations
		{
			get
			{
				// The order here is the tab order. Crop appears if either crop or crop-zoom is
				// allowed, Sharpen needs only a prepared image, and Rotate and FocusPoint need
				// their Allow flags.
				List<ImageEditOperation> operations = [ImageEditOperation.Home];

				if (canCrop || canCropZoom)
					operations.Add(ImageEditOperation.Crop);

				if (canRotate)
					operations.Add(ImageEditOperation.Rotate);

				if (hasPreparedImage)
					operations.Add(ImageEditOperation.Sharpen);

				if (canFocusPoint)
					operations.Add(ImageEditOperation.FocusPoint);

				return operations;
			}
		}

		private IReadOnlyList<ImageCropRatio> cropRatios
		{
			get
			{
				List<ImageCropRatio> ratios = [
					ImageCropRatio.Free,
					ImageCropRatio.Square,
					ImageCropRatio.Ratio3To2,
					ImageCropRatio.Ratio4To3,
					ImageCropRatio.Ratio16To9
				];

				// Circle and Ellipse are offered only when non-rectangular crops are allowed.
				if (Parameters?.AllowNonRectangularCrop ?? false) {
					ratios.Add(ImageCropRatio.Circle);
					ratios.Add(ImageCropRatio.Ellipse);
				}

				return ratios;
			}
		}

		private string currentDimensionsText
		{
			get { return formatDimensions(currentDimensions); }
		}

		private string previewZoomText
		{
			get { return previewZoom.ToString(System.Globalization.CultureInfo.InvariantCulture) + "%"; }
		}

		private string cropZoomPercentText
		{
			get { return cropZoomPercent.ToString(System.Globalization.CultureInfo.InvariantCulture) + "%"; }
		}

		private string sharpenSliderText
		{
			get { return sharpenSliderValue.ToString(System.Globalization.CultureInfo.InvariantCulture); }
		}

		private string cropSizeText
		{
			get { return cropWidth.ToString(System.Globalization.CultureInfo.InvariantCulture) + " × " + cropHeight.ToString(System.Globalization.CultureInfo.InvariantCulture); }
		}

		private string cropLabelCssClass
		{
			// Moves the size label inside the crop box when the box is near the top edge. Example:
			// a base 1000 px high gives a threshold of max(8, 40) = 40, so cropTop 30 puts the
			// label inside.
			get { return cropTop <= Math.Max(8, cropBaseDimensions.Height / 25) ? "zp-image-edit-crop-label-inside" : string.Empty; }
		}

		private string focusPointText
		{
			get { return focusPointX.ToString(System.Globalization.CultureInfo.InvariantCulture) + " % / " + focusPointY.ToString(System.Globalization.CultureInfo.InvariantCulture) + " %"; }
		}

		private int cropMaxLeft
		{
			// Bounds for the crop inputs. Left and top may reach the last pixel; width and height
			// may use the space right of and below the current corner, but never go below 1.
			get { return Math.Max(0, cropBaseDimensions.Width - 1); }
		}

		private int cropMaxTop
		{
			get { return Math.Max(0, cropBaseDimensions.Height - 1); }
		}

		private int cropMaxWidth
		{
			get { return Math.Max(1, cropBaseDimensions.Width - cropLeft); }
		}

		private int cropMaxHeight
		{
			get { return Math.Max(1, cropBaseDimensions.Height - cropTop); }
		}

		private int cropZoomMinPercent
		{
			get
			{
				// In forced-only mode the limits depend on the base and target sizes (see
				// getForcedCropZoomMinimumPercent); in every other mode they are fixed at 10..300.
				if (isForcedCropZoomOnlyMode)
					return getForcedCropZoomMinimumPercent();

				return DefaultCropZoomMinPercent;
			}
		}

		private int cropZoomMaxPercent
		{
			get
			{
				// Example: a 1000×500 target on a 2000×1000 base gives a minimum of 10, so the
				// range is 10..100.
				if (isForcedCropZoomOnlyMode)
					return Math.Max(DefaultForcedCropZoomMaxPercent, cropZoomMinPercent);

				return DefaultCropZoomMaxPercent;
			}
		}

		private bool canHandleCropZoomPan
		{
			get
			{
				// Panning is allowed only in the forced-only crop-zoom preview, with both base and
				// target sizes known. In other modes the offsets are not changed by dragging.
				return activeOperation == ImageEditOperation.Crop &&
					cropEditMode == ImageCropEditMode.CropZoom &&
					isForcedCropZoomOnlyMode &&
					canCropZoom &&
					cropBaseDimensions.Width > 0 &&
					cropBaseDimensions.Height > 0 &&
					cropZoomWidth > 0 &&
					cropZoomHeight > 0;
			}
		}

		private bool canHandlePreviewClick
		{
			get
			{
				// Preview pointer input is accepted in three cases: free crop once the base
				// preview exists, forced crop-zoom panning, and the focus point tab. It is never
				// accepted while busy.
				return !busy && (
					(activeOperation == ImageEditOperation.Crop && cropEditMode == ImageCropEditMode.Crop && canCrop && hasCropBasePreview) ||
					canHandleCropZoomPan ||
					(activeOperation == ImageEditOperation.FocusPoint && canFocusPoint)
				);
			}
		}

		private string previewFrameCssClass
		{
			get
			{
				// Builds the frame's CSS classes: editing for Crop and FocusPoint, cropzoom for
				// the forced target frame, either pan or clickable for the cursor state, and
				// dragging while a drag runs.
				List<string> cssClasses = ["zp-image-edit-preview-frame"];

				if (activeOperation is ImageEditOperation.Crop or ImageEditOperation.FocusPoint)
					cssClasses.Add("zp-image-edit-preview-frame-editing");

				if (isForcedCropZoomPreview)
					cssClasses.Add("zp-image-edit-preview-frame-cropzoom");

				if (canHandleCropZoomPan)
					cssClasses.Add("zp-image-edit-preview-frame-pan");
				else if (canHandlePreviewClick)
					cssClasses.Add("zp-image-edit-preview-frame-clickable");

				if (previewDragState != null)
					cssClasses.Add("zp-image-edit-preview-frame-dragging");

				return string.Join(' ', cssClasses);
			}
		}

		private Size previewSourceDimensions
		{
			get
			{
				// Size the preview frame is fitted to. It is the target size in the forced
				// crop-zoom preview, the crop base in the Crop tab, and the working copy
				// otherwise.
				if (activeOperation == ImageEditOperation.Crop &&
					cropEditMode == ImageCropEditMode.CropZoom &&
					isForcedCropZoomOnlyMode &&
					cropZoomWidth > 0 &&
					cropZoomHeight > 0)
					return new Size(cropZoomWidth, cropZoomHeight);

				if (activeOperation == ImageEditOperation.Crop && hasCropBasePreview)
					return cropBaseDimensions;

				return currentDimensions;
			}
		}

		private string previewFrameStyle
		{
			get
			{
				PreviewFitSize? fitSize = previewFitSize;
				// Until the JS module has measured the frame, the source pixel size is used as the
				// frame size.
				if (fitSize == null || fitSize.Width <= 0 || fitSize.Height <= 0) {
					Size sourceDimensions = previewSourceDimensions;
					if (sourceDimensions.Width <= 0 || sourceDimensions.Height <= 0)
						return string.Empty;

					fitSize = new PreviewFitSize {
						Width = sourceDimensions.Width,
						Height = sourceDimensions.Height
					};
				}

				// Zoom applies only on Home; edit tabs keep the fitted size. Example: a fit of
				// 600×400 at previewZoom 150 gives width:900px;height:600px.
				double scale = activeOperation == ImageEditOperation.Home ? previewZoom / 100d : 1d;
				return FormattableString.Invariant($"width:{fitSize.Width * scale:0.###}px;height:{fitSize.Height * scale:0.###}px;");
			}
		}

		private string cropShapeCssClass
		{
			get
			{
				return cropRatio switch {
					ImageCropRatio.Circle or ImageCropRatio.Ellipse => "zp-image-edit-crop-box-ellipse",
					_ => string.Empty
				};
			}
		}

		private bool isForcedCropZoomPreview
		{
			get
			{
				return activeOperation == ImageEditOperation.Crop &&
					cropEditMode == ImageCropEditMode.CropZoom &&
					isForcedCropZoomOnlyMode &&
					cropBaseDimensions.Width > 0 &&
					cropBaseDimensions.Height > 0 &&
					cropZoomWidth > 0 &&
					cropZoomHeight > 0;
			}
		}

		private string previewImageCssClass
		{
			get
			{
				if (!isForcedCropZoomPreview)
					return string.Empty;

				return "zp-image-edit-preview-image-cropzoom";
			}
		}

		private string previewImageStyle
		{
			get
			{
				if (!isForcedCropZoomPreview)
					return string.Empty;

				// Clamps percent and offsets before rendering, then gives the scaled base image's
				// position and size relative to the target frame. Example: a 2000×1000 base at 50
				// % in an 800×600 target with offset -100/-50 gives left:-12.5%, top:-8.333%,
				// width:125%, height:83.333%.
				clampCropZoomPercentAndOffset();
				double zoomFactor = cropZoomPercent / 100d;
				double offsetX = cropZoomOffsetX * 100d / cropZoomWidth;
				double offsetY = cropZoomOffsetY * 100d / cropZoomHeight;
				double width = cropBaseDimensions.Width * zoomFactor * 100d / cropZoomWidth;
				double height = cropBaseDimensions.Height * zoomFactor * 100d / cropZoomHeight;
				return FormattableString.Invariant($"left:{offsetX:0.###}%;top:{offsetY:0.###}%;width:{width:0.###}%;height:{height:0.###}%;");
			}
		}

		private string? previewUrl
		{
			get {
				// Turns the shown file into a URL served by the preview web server. Backslashes
				// become slashes, and rev=imageRevision is appended after ? or &. Each revision
				// therefore gets a different URL, so the browser loads the new image instead of a
				// cached one.
				string? previewFilePath = this.previewFilePath;
				if (previewFilePath == null || !File.Exists(previewFilePath))
					return null;

				MainHost mainHost = MainHost.Instance;
				string url = mainHost.PreviewWebServer.MakeGetFileUrl(new FileInfo(previewFilePath));
				if (string.IsNullOrWhiteSpace(url))
					return null;

				char queryDelimiter = url.Contains('?') ? '&' : '?';
				return $"{url.Replace('\\', '/')}{queryDelimiter}rev={imageRevision.ToString(System.Globalization.CultureInfo.InvariantCulture)}";
			}
		}

		private string? previewFilePath
		{
			get
			{
				// The Crop tab shows the crop base once it exists; every other tab shows the
				// working copy.
				if (activeOperation == ImageEditOperation.Crop && !string.IsNullOrWhiteSpace(cropBasePreviewFilePath))
					return cropBasePreviewFilePath;

				return temporaryWorkingCopyFilePath;
			}
		}

		private string cropOverlayStyle
		{
			get
			{
				if (cropBaseDimensions.Width <= 0 || cropBaseDimensions.Height <= 0)
					return string.Empty;

				// Clamps the rectangle, then converts it to percentages of the base. Example: a
				// 1000×800 base with crop 100,80,800,640 gives
				// left:10%;top:10%;width:80%;height:80%.
				clampCropRectangle();
				double left = cropLeft * 100d / cropBaseDimensions.Width;
				double top = cropTop * 100d / cropBaseDimensions.Height;
				double width = cropWidth * 100d / cropBaseDimensions.Width;
				double height = cropHeight * 100d / cropBaseDimensions.Height;
				return FormattableString.Invariant($"left:{left:0.###}%;top:{top:0.###}%;width:{width:0.###}%;height:{height:0.###}%;");
			}
		}

		private string focusPointStyle
		{
			get
			{
				// Both focus styles clamp to 0..100 so the marker stays within the frame. The
				// guide style sets CSS custom properties instead of a position.
				int x = Math.Clamp(focusPointX, 0, 100);
				int y = Math.Clamp(focusPointY, 0, 100);
				return FormattableString.Invariant($"left:{x:0.###}%;top:{y:0.###}%;");
			}
		}

		private string focusPointGuideStyle
		{
			get
			{
				int x = Math.Clamp(focusPointX, 0, 100);
				int y = Math.Clamp(focusPointY, 0, 100);
				return FormattableString.Invariant($"--zp-image-edit-focus-left:{x:0.###}%;--zp-image-edit-focus-top:{y:0.###}%;");
			}
		}

		protected override async Task OnParametersSetAsync() {
			await base.OnParametersSetAsync();

			// Blazor may call this more than once; the working copy is prepared only on the first
			// call.
			if (initialized)
				return;

			initialized = true;
			await prepareTemporaryWorkingCopyAsync();
		}

		protected override async Task OnAfterRenderAsync(bool firstRender) {
			await base.OnAfterRenderAsync(firstRender);
			// Runs after every render: it imports the JS module once, then measures the frame.
			// Measuring triggers another render only when the cache key changed, so renders do not
			// repeat endlessly.
			await ensureJsModuleAsync();
			await refreshPreviewFitSizeAsync();
		}

		private async Task ensureJsModuleAsync() {
			if (jsModule != null)
				return;

			// A failed import is not tried again. Without the module, measuring and pointer
			// handling are skipped and the preview uses source pixel sizes.
			if (didTryInitializeJsModule)
				return;

			didTryInitializeJsModule = true;
			try {
				jsModule = await JSRuntime.InvokeAsync<IJSObjectReference>("import", JsModulePath);
			} catch (JSException ex) {
				LogAndTraceHelper.LogWarn(ex, "[ImageEditComponent] Could not initialize JS module for preview interaction.");
			}
		}

		private async Task refreshPreviewFitSizeAsync() {
			// Skipped during a drag, so the frame size frozen at pointer-down stays fixed while
			// pointer deltas are converted with it.
			if (previewDragState != null)
				return;

			Size sourceDimensions = previewSourceDimensions;
			if (sourceDimensions.Width <= 0 || sourceDimensions.Height <= 0 || jsModule == null)
				return;

			// Cache hit: the last measurement was taken for the same revision, tab, crop mode and
			// source size.
			if (previewFitSize != null &&
				previewFitSize.Width > 0 &&
				previewFitSize.Height > 0 &&
				previewFitImageRevision == imageRevision &&
				previewFitOperation == activeOperation &&
				previewFitCropEditMode == cropEditMode &&
				previewFitSourceDimensions == sourceDimensions)
				return;

			try {
				PreviewFitSize? fitSize = await jsModule.InvokeAsync<PreviewFitSize>(
					"getContainedSize",
					previewStageReference,
					sourceDimensions.Width,
					sourceDimensions.Height
				);

				// An invalid measurement is dropped and any earlier value stays.
				if (fitSize == null || fitSize.Width <= 0 || fitSize.Height <= 0)
					return;

				previewFitSize = fitSize;
				previewFitImageRevision = imageRevision;
				previewFitOperation = activeOperation;
				previewFitCropEditMode = cropEditMode;
				previewFitSourceDimensions = sourceDimensions;
				await InvokeAsync(StateHasChanged);
			} catch (JSException ex) {
				LogAndTraceHelper.LogWarn(ex, "[ImageEditComponent] Could not measure image preview size.");
			}
		}

		private void invalidatePreviewFitSize() {
			// Clearing the size and the revision key makes the next refreshPreviewFitSizeAsync
			// measure again.
			previewFitSize = null;
			previewFitImageRevision = -1;
			previewFitSourceDimensions = Size.Empty;
		}

		private async Task prepareTemporaryWorkingCopyAsync() {
			if (Parameters == null)
				return;

			try {
				errorText = null;
				busy = true;
				busyText = "Bild wird vorbereitet…";
				await InvokeAsync(StateHasChanged);

				// In the background, replays the stored operations on the original file and
				// records the image size. It checks whether PNG is needed, forcing it when a
				// stored crop is an ellipse, and saves the image to a new temporary file.
				storeInformations = Parameters.StoreInformations ?? [];
				temporaryWorkingCopyFilePath = await Task.Run(() => {
					using Image? image = replayImage(storeInformations);
					if (image == null)
						throw new InvalidOperationException("Das Bild konnte nicht vorbereitet werden.");

					currentDimensions = image.Size;
					workingCopyNeedsPng = imageNeedsPngOutput(image, hasEllipseCrop(storeInformations));
					FileInfo temporaryFile = createTemporaryFilePath(workingCopyNeedsPng ? ".png" : getPreferredWorkingCopyExtension());
					new ZetaImagingLoaderSaver().SaveImage(temporaryFile, image);
					return temporaryFile.FullName;
				});

				// Once the file exists: reads the stored values into the UI state, chooses the
				// starting tab, increments the revision, and builds the crop base if the Crop tab
				// was chosen.
				initializeOperationState();
				selectInitialOperation();
				imageRevision++;
				invalidatePreviewFitSize();
				if (activeOperation == ImageEditOperation.Crop)
					await ensureCropBasePreviewAsync();
			} catch (Exception ex) {
				// Any failure, including a failed replay, is shown as errorText. The working copy
				// path then stays null, so hasPreparedImage keeps all actions disabled.
				errorText = ex.GetMessageIntelligent();
			} finally {
				busy = false;
				busyText = "Bitte warten…";
				await InvokeAsync(StateHasChanged);
			}
		}

		private async Task SelectOperationAsync(ImageEditOperation operation) {
			// Tabs that are not offered are ignored. Switching to Crop builds the crop base
			// preview if it is missing or stale.
			if (!availableOperations.Contains(operation))
				return;

			activeOperation = operation;
			invalidatePreviewFitSize();
			if (activeOperation == ImageEditOperation.Crop)
				await ensureCropBasePreviewAsync();

			await InvokeAsync(StateHasChanged);
		}

		private async Task SetCropEditModeAsync(ImageCropEditMode mode) {
			if (mode == ImageCropEditMode.Crop && !canCrop)
				return;

			if (mode == ImageCropEditMode.CropZoom && !canCropZoom)
				return;

			cropEditMode = mode;
			// Crop and crop-zoom leave different stored operations out of the base image, so the
			// base is rebuilt for the new mode.
			cropBasePreviewRevision = -1;
			invalidatePreviewFitSize();
			await ensureCropBasePreviewAsync();
		}

		private void SetCropRatio(ImageCropRatio ratio) {
			// With a fixed ratio the height follows the current width; the box is then clamped and
			// centred. Example: Square on a 1000×800 base with an 800×640 box at 100,80 asks for
			// height 800. cropMaxHeight limits that to 800−80 = 720, and the 800×720 box is then
			// centred at 100,40.
			cropRatio = ratio;
			applyCropRatioFromWidth();
			clampCropRectangle();
			CenterCrop();
			cropRectangleDirty = true;
		}

		private void SetCropWidth(int value) {
			// Width is limited to the space right of cropLeft; with a fixed ratio the height is
			// derived from it.
			cropWidth = Math.Clamp(value, 1, cropMaxWidth);
			applyCropRatioFromWidth();
			clampCropRectangle();
			cropRectangleDirty = true;
		}

		private void SetCropHeight(int value) {
			cropHeight = Math.Clamp(value, 1, cropMaxHeight);
			applyCropRatioFromHeight();
			clampCropRectangle();
			cropRectangleDirty = true;
		}

		private void SetCropLeft(int value) {
			// Position edits keep the size. Left and top may only go as far as keeps the box
			// inside the base.
			cropLeft = Math.Clamp(value, 0, Math.Max(0, cropBaseDimensions.Width - cropWidth));
			clampCropRectanglePreservingSize();
			cropRectangleDirty = true;
		}

		private void SetCropTop(int value) {
			cropTop = Math.Clamp(value, 0, Math.Max(0, cropBaseDimensions.Height - cropHeight));
			clampCropRectanglePreservingSize();
			cropRectangleDirty = true;
		}

		/// <summary>
		/// Slider input arrives as ChangeEventArgs. ConvertHelper turns its value into an int
		/// before the shared clamp.
		/// </summary>
		private void SetCropZoomPercent(ChangeEventArgs args) {
			setCropZoomPercent(ConvertHelper.ToInt32(args.Value));
		}

		private void setCropZoomPercent(int value) {
			// Clamps to the current mode's limits. Offsets are clamped again only in forced-only
			// mode, because a new zoom changes the scaled size they must fit.
			cropZoomPercent = Math.Clamp(value, cropZoomMinPercent, cropZoomMaxPercent);
			if (isForcedCropZoomOnlyMode)
				clampCropZoomOffset();
		}

		private void CenterCrop() {
			if (cropBaseDimensions.Width <= 0 || cropBaseDimensions.Height <= 0)
				return;

			clampCropRectangle();
			// Integer division centres the box, with any odd pixel going to the right or bottom.
			// Example: a 1000×800 base and an 800×640 box give left 100, top 80.
			cropLeft = Math.Max(0, (cropBaseDimensions.Width - cropWidth) / 2);
			cropTop = Math.Max(0, (cropBaseDimensions.Height - cropHeight) / 2);
		}

		private void CenterCropFromUser() {
			CenterCrop();
			cropRectangleDirty = true;
		}

		/// <summary>
		/// Centres the crop box on a clicked point and keeps its size. Example: a click at 0.5/0.5
		/// on a 1000×800 base with a 400×300 box gives centre 500,400, so left 300 and top 250.
		/// Near the right or bottom edge clampCropRectangle shrinks the box.
		/// </summary>
		private void centerCropAt(PreviewPointerPosition pointerPosition) {
			if (cropBaseDimensions.Width <= 0 || cropBaseDimensions.Height <= 0)
				return;

			double centerX = Math.Clamp(pointerPosition.X, 0d, 1d) * cropBaseDimensions.Width;
			double centerY = Math.Clamp(pointerPosition.Y, 0d, 1d) * cropBaseDimensions.Height;
			cropLeft = (int)Math.Round(centerX - (cropWidth / 2d), MidpointRounding.AwayFromZero);
			cropTop = (int)Math.Round(centerY - (cropHeight / 2d), MidpointRounding.AwayFromZero);
			clampCropRectangle();
			cropRectangleDirty = true;
		}

		private async Task ApplyCropAsync() {
			if (!canApplyCrop)
				return;

			clampCropRectangle();
			Rectangle rectangle = new(cropLeft, cropTop, cropWidth, cropHeight);
			// Circle and Ellipse crop as an ellipse; every other ratio crops as a rectangle. The
			// rectangle is in crop base pixels.
			CropImageOperation.CropType cropType = cropRatio is ImageCropRatio.Circle or ImageCropRatio.Ellipse
				? CropImageOperation.CropType.AsEllipse
				: CropImageOperation.CropType.AsRectangle;

			await applyImageOperationAsync(
				"Bild wird zugeschnitten…",
				storeController => new CropImageOperation(storeController),
				(operation, image) => operation.Crop(image, rectangle, cropType, ImageOperationApplyStoreBehaviour.ReplayAndStore)
			);

			// The dirty flag is cleared only when the apply left no error, so a failed crop is
			// tried again on OK.
			if (string.IsNullOrEmpty(errorText))
				cropRectangleDirty = false;
		}

		private async Task ApplyCropZoomAsync() {
			await applyCropZoomAsync(showBusyOverlay: true);
		}

		private async Task applyCropZoomAsync(bool showBusyOverlay) {
			if (!canApplyCropZoom || Parameters == null)
				return;

			// Only forced-only mode clamps here; in other modes the percent and offsets are used
			// as they are.
			if (isForcedCropZoomOnlyMode)
				clampCropZoomPercentAndOffset();

			Size cropSize = new(cropZoomWidth, cropZoomHeight);
			Point offset = new(cropZoomOffsetX, cropZoomOffsetY);
			// The factor is floored at 0.01, so a zero percent never reaches the operation.
			float zoomFactor = Math.Max(0.01f, cropZoomPercent / 100f);
			bool wantPng = false;

			await applyImageOperationAsync(
				"Bild wird auf Zielgröße zugeschnitten…",
				storeController => new CropZoomImageOperation(storeController),
				(operation, image) => {
					// CropZoom may set wantPng by reference. The PNG check below then uses the
					// source image, with wantPng as the forced-transparency flag.
					Image? result = operation.CropZoom(ref wantPng, image, zoomFactor, cropSize, offset, ImageOperationApplyStoreBehaviour.ReplayAndStore, Parameters.UseEmbeddedColorManagement);
					// Once the action requires PNG output it stays required; the flag is only ever
					// OR-ed here.
					operationNeedsPng = operationNeedsPng || imageNeedsPngOutput(image, wantPng);
					return result;
				},
				showBusyOverlay
			);

			// Only the interactive path rebuilds the crop base. HidePopupOK calls this with
			// showBusyOverlay false and then goes on to save.
			if (showBusyOverlay &&
				activeOperation == ImageEditOperation.Crop &&
				cropEditMode == ImageCropEditMode.CropZoom)
				await ensureCropBasePreviewAsync();
		}

		private async Task SetRotateDegreesAsync(int degrees) {
			if (!canRotate)
				return;

			// Stores the normalized angle, so 360 becomes 0 and -90 becomes 270, and replays with
			// the new rotation at once.
			rotateDegrees = normalizeDegrees(degrees);
			await applyImageOperationAsync(
				"Bild wird gedreht…",
				storeController => new RotateImageOperation(storeController),
				(operation, image) => operation.Rotate(image, rotateDegrees, ImageOperationApplyStoreBehaviour.ReplayAndStore)
			);
		}

		private async Task ApplySharpenAsync() {
			if (!canOk)
				return;

			// Maps the slider value to the stored factor; see adjustSharpenValue.
			int factor = adjustSharpenValue(sharpenSliderValue);
			await applyImageOperationAsync(
				"Schärfe wird angewendet…",
				storeController => new SharpenImageOperation(storeController),
				(operation, image) => operation.Sharpen(image, factor, ImageOperationApplyStoreBehaviour.ReplayAndStore)
			);
		}

		private async Task SetFocusPointXAsync(int value) {
			// Each axis change is applied at once, without the busy overlay.
			focusPointX = Math.Clamp(value, 0, 100);
			await applyFocusPointAsync();
		}

		private async Task SetFocusPointYAsync(int value) {
			focusPointY = Math.Clamp(value, 0, 100);
			await applyFocusPointAsync();
		}

		private async Task applyFocusPointAsync() {
			if (!canFocusPoint)
				return;

			// The focus point is passed in percent, not pixels. A null source image throws, and
			// applyImageOperationAsync turns that into errorText.
			await applyImageOperationAsync(
				"Fokuspunkt wird gespeichert…",
				storeController => new FocusPointImageOperation(storeController),
				(operation, image) => operation.SetFocusPoint(image ?? throw new InvalidOperationException("Das Bild konnte nicht geladen werden."), new PointF(focusPointX, focusPointY), ImageOperationApplyStoreBehaviour.ReplayAndStore),
				showBusyOverlay: false
			);
		}

		private async Task HandlePreviewClickAsync(MouseEventArgs args) {
			// A drag that just ended, or a press on the crop box, sets this flag. The click that
			// follows is then dropped, so it does not also centre the crop or move the focus
			// point.
			if (suppressNextPreviewClick) {
				suppressNextPreviewClick = false;
				return;
			}

			if (!canHandlePreviewClick)
				return;

			PreviewPointerPosition? pointerPosition = await getPreviewPointerPositionAsync(args.ClientX, args.ClientY);
			if (pointerPosition == null)
				return;

			if (activeOperation == ImageEditOperation.FocusPoint && canFocusPoint) {
				focusPointX = toPercentage(pointerPosition.X);
				focusPointY = toPercentage(pointerPosition.Y);
				await applyFocusPointAsync();
				return;
			}

			if (activeOperation == ImageEditOperation.Crop && cropEditMode == ImageCropEditMode.Crop && canCrop) {
				centerCropAt(pointerPosition);
				await InvokeAsync(StateHasChanged);
			}
		}

		private async Task HandlePreviewWheelAsync(WheelEventArgs args) {
			// Negative DeltaY (wheel up) zooms in by 5 % and positive DeltaY zooms out. A zero
			// delta is ignored.
			if (!canHandleCropZoomPan || Math.Abs(args.DeltaY) <= double.Epsilon)
				return;

			int delta = args.DeltaY < 0 ? CropZoomWheelStepPercent : -CropZoomWheelStepPercent;
			setCropZoomPercent(cropZoomPercent + delta);
			await InvokeAsync(StateHasChanged);
		}

		private async Task HandlePreviewPointerDownAsync(PointerEventArgs args) {
			if (!canHandlePreviewClick)
				return;

			// Only one drag runs at a time; a press while one is active is ignored.
			if (previewDragState != null)
				return;

			PreviewPointerPosition? pointerPosition = await getPreviewPointerPositionAsync(args.ClientX, args.ClientY);
			if (pointerPosition == null)
				return;

			didMovePreviewDrag = false;
			suppressNextPreviewClick = false;
			// The frame size is frozen and the pointer captured through the JS module when
			// possible. Move events are then scaled by the same frame size for the whole drag.
			freezePreviewFitSize(pointerPosition);
			activePreviewPointerId = args.PointerId;
			activePreviewPointerCaptured = await capturePreviewPointerAsync(args.PointerId);

			if (activeOperation == ImageEditOperation.FocusPoint && canFocusPoint) {
				previewDragState = PreviewDragState.CreateFocusPoint(pointerPosition);
				updateFocusPointFromPointer(pointerPosition);
				await InvokeAsync(StateHasChanged);
				return;
			}

			if (canHandleCropZoomPan) {
				previewDragState = PreviewDragState.CreateCropZoomPan(pointerPosition, cropZoomOffsetX, cropZoomOffsetY);
				return;
			}

			// In free crop mode a press on the image starts no drag. The capture just taken is
			// released, and the click that follows centres the box through
			// HandlePreviewClickAsync.
			if (activeOperation == ImageEditOperation.Crop && cropEditMode == ImageCropEditMode.Crop && canCrop) {
				await releaseActivePreviewPointerAsync();
				return;
			}
		}

		private async Task HandleCropMovePointerDownAsync(PointerEventArgs args) {
			// A press on the crop box starts a move drag. suppressNextPreviewClick is set at once,
			// so the click after release does not centre the box again.
			if (busy ||
				activeOperation != ImageEditOperation.Crop ||
				cropEditMode != ImageCropEditMode.Crop ||
				!canCrop ||
				!hasCropBasePreview)
				return;

			if (previewDragState != null)
				return;

			PreviewPointerPosition? pointerPosition = await getPreviewPointerPositionAsync(args.ClientX, args.ClientY);
			if (pointerPosition == null)
				return;

			didMovePreviewDrag = false;
			suppressNextPreviewClick = true;
			freezePreviewFitSize(pointerPosition);
			activePreviewPointerId = args.PointerId;
			activePreviewPointerCaptured = await capturePreviewPointerAsync(args.PointerId);
			previewDragState = PreviewDragState.CreateCropMove(pointerPosition, cropLeft, cropTop, cropWidth, cropHeight);
		}

		/// <summary>
		/// A corner handle starts a resize drag. The corner opposite the dragged one stays fixed
		/// while resizing.
		/// </summary>
		private async Task HandleCropResizePointerDownAsync(PointerEventArgs args, CropResizeCorner corner) {
			if (busy || activeOperation != ImageEditOperation.Crop || cropEditMode != ImageCropEditMode.Crop || !canCrop)
				return;

			if (previewDragState != null)
				return;

			PreviewPointerPosition? pointerPosition = await getPreviewPointerPositionAsync(args.ClientX, args.ClientY);
			if (pointerPosition == null)
				return;

			didMovePreviewDrag = false;
			suppressNextPreviewClick = true;
			freezePreviewFitSize(pointerPosition);
			activePreviewPointerId = args.PointerId;
			activePreviewPointerCaptured = await capturePreviewPointerAsync(args.PointerId);
			previewDragState = PreviewDragState.CreateCropResize(pointerPosition, cropLeft, cropTop, cropWidth, cropHeight, corner);
		}

		private async Task HandlePreviewPointerMoveAsync(PointerEventArgs args) {
			// Events from any pointer other than the tracked one are ignored.
			if (!isActivePreviewPointer(args))
				return;

			PreviewDragState? dragState = previewDragState;
			if (dragState == null)
				return;

			PreviewPointerPosition? pointerPosition = await getPreviewPointerPositionAsync(args.ClientX, args.ClientY);
			if (pointerPosition == null)
				return;

			// The awaited JS call may take longer than the drag. If the drag ended or was replaced
			// in the meantime, this move is dropped.
			if (!ReferenceEquals(previewDragState, dragState))
				return;

			if (hasPointerMoved(pointerPosition, dragState))
				didMovePreviewDrag = true;

			updatePreviewDrag(pointerPosition, dragState);
			await InvokeAsync(StateHasChanged);
		}

		private async Task HandlePreviewPointerUpAsync(PointerEventArgs args) {
			if (!isActivePreviewPointer(args))
				return;

			PreviewDragState? dragState = previewDragState;
			if (dragState == null) {
				await releaseActivePreviewPointerAsync();
				return;
			}

			PreviewPointerPosition? pointerPosition = await getPreviewPointerPositionAsync(args.ClientX, args.ClientY);
			if (pointerPosition != null && ReferenceEquals(previewDragState, dragState)) {
				// A focus point drag always takes the release position. Crop and pan drags update
				// only if the pointer moved more than a pixel, so a press without movement leaves
				// them unchanged.
				if (dragState.Mode == PreviewDragMode.FocusPoint || hasPointerMoved(pointerPosition, dragState)) {
					didMovePreviewDrag = didMovePreviewDrag || dragState.Mode is PreviewDragMode.CropMove or PreviewDragMode.CropResize or PreviewDragMode.CropZoomPan;
					updatePreviewDrag(pointerPosition, dragState);
				}
			}

			await finishPreviewDragAsync();
		}

		private async Task HandlePreviewPointerCancelAsync(PointerEventArgs args) {
			if (!isActivePreviewPointer(args))
				return;

			await finishPreviewDragAsync();
		}

		private async Task HandlePreviewPointerLeaveAsync(PointerEventArgs args) {
			// Leaving the frame ends the drag only when the pointer was not captured; otherwise
			// the up or cancel handler ends it.
			if (previewDragState == null || activePreviewPointerCaptured)
				return;

			await finishPreviewDragAsync();
		}

		private async Task finishPreviewDragAsync() {
			PreviewDragState? dragState = previewDragState;
			// Clears the drag first, so handlers that run during the awaits below see no active
			// drag.
			previewDragState = null;
			await releaseActivePreviewPointerAsync();
			if (dragState == null)
				return;

			// A focus point drag commits its value through an operation. Crop drags only re-render
			// and leave cropRectangleDirty set for apply or OK.
			if (dragState.Mode == PreviewDragMode.FocusPoint) {
				suppressNextPreviewClick = true;
				await applyFocusPointAsync();
				return;
			}

			if (didMovePreviewDrag) {
				suppressNextPreviewClick = true;
				await InvokeAsync(StateHasChanged);
			}
		}

		/// <summary>
		/// Dispatches by drag mode. Crop move and resize mark the rectangle dirty; pan and focus
		/// point do not.
		/// </summary>
		private void updatePreviewDrag(PreviewPointerPosition pointerPosition, PreviewDragState dragState) {
			if (dragState.Mode == PreviewDragMode.FocusPoint) {
				updateFocusPointFromPointer(pointerPosition);
				return;
			}

			if (dragState.Mode == PreviewDragMode.CropResize) {
				resizeCropFromDrag(pointerPosition, dragState);
				cropRectangleDirty = true;
				return;
			}

			if (dragState.Mode == PreviewDragMode.CropZoomPan) {
				moveCropZoomFromDrag(pointerPosition, dragState);
				return;
			}

			moveCropFromDrag(pointerPosition, dragState);
			cropRectangleDirty = true;
		}

		private bool isActivePreviewPointer(PointerEventArgs args) {
			// When no pointer is tracked, any pointer passes.
			return activePreviewPointerId == null || activePreviewPointerId.Value == args.PointerId;
		}

		/// <summary>
		/// Returns false when the module is missing or the JS call fails. The drag still runs in
		/// that case, but leaving the frame ends it.
		/// </summary>
		private async Task<bool> capturePreviewPointerAsync(long pointerId) {
			if (jsModule == null)
				return false;

			try {
				return await jsModule.InvokeAsync<bool>("capturePointer", previewFrameReference, pointerId);
			} catch (JSException ex) {
				LogAndTraceHelper.LogWarn(ex, "[ImageEditComponent] Could not capture image preview pointer.");
				return false;
			}
		}

		private async Task releaseActivePreviewPointerAsync() {
			// Reads and clears the tracking fields before the JS call, so a failure there cannot
			// leave a stale pointer id. Release is called only when capture had succeeded.
			long? pointerId = activePreviewPointerId;
			bool wasCaptured = activePreviewPointerCaptured;
			activePreviewPointerId = null;
			activePreviewPointerCaptured = false;

			if (!wasCaptured || !pointerId.HasValue || jsModule == null)
				return;

			try {
				await jsModule.InvokeVoidAsync("releasePointer", previewFrameReference, pointerId.Value);
			} catch (JSException ex) {
				LogAndTraceHelper.LogWarn(ex, "[ImageEditComponent] Could not release image preview pointer.");
			}
		}

		/// <summary>
		/// Returns null when the module is missing or the call fails; every caller then ignores the
		/// event.
		/// </summary>
		private async Task<PreviewPointerPosition?> getPreviewPointerPositionAsync(double clientX, double clientY) {
			if (jsModule == null)
				return null;

			try {
				return await jsModule.InvokeAsync<PreviewPointerPosition>("getRelativePointerPosition", previewFrameReference, clientX, clientY);
			} catch (JSException ex) {
				LogAndTraceHelper.LogWarn(ex, "[ImageEditComponent] Could not read image preview pointer position.");
				return null;
			}
		}

		/// <summary>
		/// Uses the frame size reported with the pointer as the fit size and stores the current
		/// key. refreshPreviewFitSizeAsync then finds a cache hit after the drag unless something
		/// else changed.
		/// </summary>
		private void freezePreviewFitSize(PreviewPointerPosition pointerPosition) {
			if (pointerPosition.FrameWidth <= 0 || pointerPosition.FrameHeight <= 0)
				return;

			previewFitSize = new PreviewFitSize {
				Width = pointerPosition.FrameWidth,
				Height = pointerPosition.FrameHeight
			};
			previewFitImageRevision = imageRevision;
			previewFitOperation = activeOperation;
			previewFitCropEditMode = cropEditMode;
			previewFitSourceDimensions = previewSourceDimensions;
		}

		private void updateFocusPointFromPointer(PreviewPointerPosition pointerPosition) {
			focusPointX = toPercentage(pointerPosition.X);
			focusPointY = toPercentage(pointerPosition.Y);
		}

		private void moveCropFromDrag(PreviewPointerPosition pointerPosition, PreviewDragState dragState) {
			if (cropBaseDimensions.Width <= 0 || cropBaseDimensions.Height <= 0)
				return;

			// Moves the start rectangle by the total delta and keeps its size. Example: a 500 px
			// frame showing a 2000 px base, dragged 10 client px right from left 300, gives 300 +
			// 40 = 340, capped at base width minus crop width.
			double deltaX = getDragDeltaX(pointerPosition, dragState, cropBaseDimensions.Width);
			double deltaY = getDragDeltaY(pointerPosition, dragState, cropBaseDimensions.Height);
			cropLeft = Math.Clamp((int)Math.Round(dragState.CropLeft + deltaX, MidpointRounding.AwayFromZero), 0, Math.Max(0, cropBaseDimensions.Width - dragState.CropWidth));
			cropTop = Math.Clamp((int)Math.Round(dragState.CropTop + deltaY, MidpointRounding.AwayFromZero), 0, Math.Max(0, cropBaseDimensions.Height - dragState.CropHeight));
			cropWidth = dragState.CropWidth;
			cropHeight = dragState.CropHeight;
			clampCropRectanglePreservingSize();
		}

		private void moveCropZoomFromDrag(PreviewPointerPosition pointerPosition, PreviewDragState dragState) {
			if (!canHandleCropZoomPan)
				return;

			// Pan deltas are scaled to the target size, because in this mode the frame shows the
			// target, not the base.
			double deltaX = getDragDeltaX(pointerPosition, dragState, cropZoomWidth);
			double deltaY = getDragDeltaY(pointerPosition, dragState, cropZoomHeight);
			cropZoomOffsetX = (int)Math.Round(dragState.CropZoomOffsetX + deltaX, MidpointRounding.AwayFromZero);
			cropZoomOffsetY = (int)Math.Round(dragState.CropZoomOffsetY + deltaY, MidpointRounding.AwayFromZero);
			clampCropZoomOffset();
		}

		private void resizeCropFromDrag(PreviewPointerPosition pointerPosition, PreviewDragState dragState) {
			if (cropBaseDimensions.Width <= 0 || cropBaseDimensions.Height <= 0 || dragState.CropResizeCorner == null)
				return;

			// New position of the dragged corner in base pixels: the start fraction times the base
			// size, plus the pixel delta, clamped to the base. The other edges come from the start
			// rectangle.
			int pointerX = (int)Math.Round(Math.Clamp(dragState.StartX * cropBaseDimensions.Width + getDragDeltaX(pointerPosition, dragState, cropBaseDimensions.Width), 0d, cropBaseDimensions.Width), MidpointRounding.AwayFromZero);
			int pointerY = (int)Math.Round(Math.Clamp(dragState.StartY * cropBaseDimensions.Height + getDragDeltaY(pointerPosition, dragState, cropBaseDimensions.Height), 0d, cropBaseDimensions.Height), MidpointRounding.AwayFromZero);
			int left = dragState.CropLeft;
			int top = dragState.CropTop;
			int right = dragState.CropLeft + dragState.CropWidth;
			int bottom = dragState.CropTop + dragState.CropHeight;
			double? fixedRatioFactor = getCropRatioFactor(cropRatio);

			if (fixedRatioFactor != null)
				resizeCropFromDragWithFixedRatio(pointerX, pointerY, dragState.CropResizeCorner.Value, fixedRatioFactor.Value, left, top, right, bottom);
			else
				resizeCropFromDragFreely(pointerX, pointerY, dragState.CropResizeCorner.Value, left, top, right, bottom);

			clampCropRectangle();
		}

		private void resizeCropFromDragFreely(int pointerX, int pointerY, CropResizeCorner corner, int left, int top, int right, int bottom) {
			switch (corner) {
				case CropResizeCorner.TopLeft:
					// Each case moves only the dragged corner. Clamping against right−1 or left+1,
					// and likewise bottom and top, keeps the box at least 1 pixel wide and high,
					// so the corner cannot cross the fixed edges.
					cropLeft = Math.Clamp(pointerX, 0, right - 1);
					cropTop = Math.Clamp(pointerY, 0, bottom - 1);
					cropWidth = right - cropLeft;
					cropHeight = bottom - cropTop;
					break;
				case CropResizeCorner.TopRight:
					cropTop = Math.Clamp(pointerY, 0, bottom - 1);
					cropWidth = Math.Clamp(pointerX, left + 1, cropBaseDimensions.Width) - left;
					cropHeight = bottom - cropTop;
					break;
				case CropResizeCorner.BottomRight:
					cropWidth = Math.Clamp(pointerX, left + 1, cropBaseDimensions.Width) - left;
					cropHeight = Math.Clamp(pointerY, top + 1, cropBaseDimensions.Height) - top;
					break;
				case CropResizeCorner.BottomLeft:
					cropLeft = Math.Clamp(pointerX, 0, right - 1);
					cropWidth = right - cropLeft;
					cropHeight = Math.Clamp(pointerY, top + 1, cropBaseDimensions.Height) - top;
					break;
			}
		}

		private void resizeCropFromDragWithFixedRatio(int pointerX, int pointerY, CropResizeCorner corner, double ratioFactor, int left, int top, int right, int bottom) {
			// Fixes the corner opposite the dragged one and grows the box toward the pointer. The
			// requested size is cut to the side that keeps the ratio inside the pointer box, then
			// limited by the room between the fixed corner and the base edge.
			int anchorX = corner is CropResizeCorner.TopLeft or CropResizeCorner.BottomLeft ? right : left;
			int anchorY = corner is CropResizeCorner.TopLeft or CropResizeCorner.TopRight ? bottom : top;
			bool movesLeft = corner is CropResizeCorner.TopLeft or CropResizeCorner.BottomLeft;
			bool movesUp = corner is CropResizeCorner.TopLeft or CropResizeCorner.TopRight;
			int availableWidth = movesLeft ? anchorX : cropBaseDimensions.Width - anchorX;
			int availableHeight = movesUp ? anchorY : cropBaseDimensions.Height - anchorY;

			if (availableWidth <= 0 || availableHeight <= 0)
				return;

			double requestedWidth = Math.Max(1d, Math.Abs(pointerX - anchorX));
			double requestedHeight = Math.Max(1d, Math.Abs(pointerY - anchorY));
			// Example: 16:9, BottomRight, fixed corner 100,100 on a 1000×800 base, pointer at
			// 500,400. The request is 400×300; 400/1.778 = 225 ≤ 300, so width is 400. Maximum
			// width is min(900, 700×1.778) = 900, giving a 400×225 box at 100,100.
			double resizedWidth = requestedWidth / ratioFactor <= requestedHeight ? requestedWidth : requestedHeight * ratioFactor;
			double maximumWidth = Math.Max(1d, Math.Min(availableWidth, availableHeight * ratioFactor));
			resizedWidth = Math.Clamp(resizedWidth, 1d, maximumWidth);
			double resizedHeight = Math.Max(1d, resizedWidth / ratioFactor);

			cropWidth = Math.Max(1, (int)Math.Round(resizedWidth, MidpointRounding.AwayFromZero));
			cropHeight = Math.Max(1, (int)Math.Round(resizedHeight, MidpointRounding.AwayFromZero));
			cropLeft = movesLeft ? anchorX - cropWidth : anchorX;
			cropTop = movesUp ? anchorY - cropHeight : anchorY;
		}

		private static bool hasPointerMoved(PreviewPointerPosition pointerPosition, PreviewDragState dragState) {
			// More than one client pixel of movement on either axis counts as a drag rather than a
			// click.
			return Math.Abs(pointerPosition.ClientX - dragState.StartClientX) > 1d ||
				Math.Abs(pointerPosition.ClientY - dragState.StartClientY) > 1d;
		}

		private static double getDragDeltaX(PreviewPointerPosition pointerPosition, PreviewDragState dragState, int targetWidth) {
			// Converts client pixels to target pixels. Example: 10 px on a 500 px frame showing
			// 2000 px gives 40 px. A non-positive target gives 0.
			return targetWidth <= 0 ? 0d : (pointerPosition.ClientX - dragState.StartClientX) * targetWidth / dragState.FrameWidth;
		}

		private static double getDragDeltaY(PreviewPointerPosition pointerPosition, PreviewDragState dragState, int targetHeight) {
			return targetHeight <= 0 ? 0d : (pointerPosition.ClientY - dragState.StartClientY) * targetHeight / dragState.FrameHeight;
		}

		private async Task ResizeAsync() {
			// Opens the resize dialog with the current working copy and stored operations. A
			// result replaces both and discards the crop base; a cancelled dialog (null) changes
			// nothing.
			if (!canOk || !canResize || Parameters == null || temporaryWorkingCopyFilePath == null)
				return;

			ScaleImageParameters parameters = new() {
				OriginalImageFilePath = Parameters.OriginalImageFilePath,
				WorkingCopyImageFilePath = temporaryWorkingCopyFilePath,
				StoreInformations = storeInformations,
				UseEmbeddedColorManagement = Parameters.UseEmbeddedColorManagement,
				AllowResize = Parameters.AllowResize,
				AllowRotate = Parameters.AllowRotate,
				AllowCrop = Parameters.AllowCrop,
				AllowCropZoom = Parameters.AllowCropZoom,
				AllowNonRectangularCrop = Parameters.AllowNonRectangularCrop,
				Clockwise = Parameters.Clockwise,
				ForceCropZoomSize = Parameters.ForceCropZoomSize,
				InitialTabPage = Parameters.InitialTabPage,
				HandleInfoLinkClick = Parameters.HandleInfoLinkClick
			};

			ScaleImageResult? result = await ImageResizeComponentHelper.ShowImageResizeComponent(Modal, parameters);
			if (result == null)
				return;

			applyResult(result);
			invalidateCropBasePreview();
			await InvokeAsync(StateHasChanged);
		}

		private async Task ResetAsync() {
			if (!canOk || Parameters == null)
				return;

			try {
				errorText = null;
				busy = true;
				busyText = "Bild wird zurückgesetzt…";
				await InvokeAsync(StateHasChanged);
				// Reset drops all stored operations and rewrites the working copy from the
				// original file alone. The file extension is switched if the PNG need changed.
				await Task.Run(() => {
					storeInformations = [];
					using Image image = CoreImageHelper.LoadImage(Parameters.OriginalImageFilePath, Parameters.UseEmbeddedColorManagement, PixelFormat.Format32bppArgb);
					currentDimensions = image.Size;
					workingCopyNeedsPng = imageNeedsPngOutput(image);
					ensureTemporaryWorkingCopyExtension(workingCopyNeedsPng ? ".png" : getPreferredWorkingCopyExtension());
					new ZetaImagingLoaderSaver().SaveImage(new FileInfo(temporaryWorkingCopyFilePath!), image);
				});
				initializeOperationState();
				invalidateCropBasePreview();
				imageRevision++;
				invalidatePreviewFitSize();
			} catch (Exception ex) {
				errorText = ex.GetMessageIntelligent();
			} finally {
				busy = false;
				busyText = "Bitte warten…";
				await InvokeAsync(StateHasChanged);
			}
		}

		/// <summary>
		/// Shared apply path. A controller is seeded with the stored list, and the new operation
		/// runs as an additional action during the replay from the original. The controller's
		/// resulting list becomes the new state, the working copy is rewritten, and the
		/// revision-bound caches are dropped.
		/// </summary>
		private async Task applyImageOperationAsync<TOperation>(string operationBusyText, Func<StoreController, TOperation> createOperation, Func<TOperation, Image?, Image?> applyOperation, bool showBusyOverlay = true)
			where TOperation : BaseImageOperation
		{
			if (!canOk || Parameters == null)
				return;

			try {
				errorText = null;
				if (showBusyOverlay) {
					busy = true;
					busyText = operationBusyText;
					await InvokeAsync(StateHasChanged);
				}

				await Task.Run(() => {
					StoreController storeController = new StoreController().SetAllStoredImageOperations(storeInformations);
					TOperation operation = createOperation(storeController);
					ImageOperationStoreInformation[] currentInformations = storeInformations;
					AdditionalActionToPerform action = new() {
						Operation = operation,
						Action = sourceImage => applyOperation(operation, sourceImage)
					};

					// Reset before the replay, so only a crop-zoom callback in this run can
					// require PNG.
					operationNeedsPng = false;
					using Image? image = replayImage(currentInformations, action, storeController);
					if (image == null)
						throw new InvalidOperationException("Die Bildoperation konnte nicht angewendet werden.");

					storeInformations = storeController.GetAllStoredImageOperations();
					currentDimensions = image.Size;
					// PNG is chosen when the operation asked for it, the image needs it, or a
					// stored crop is an ellipse. The extension is switched first, then the old
					// file is removed before saving.
					workingCopyNeedsPng = operationNeedsPng || imageNeedsPngOutput(image, hasEllipseCrop(storeInformations));
					ensureTemporaryWorkingCopyExtension(workingCopyNeedsPng ? ".png" : getPreferredWorkingCopyExtension());
					ZspSafeFileOperations.SafeDeleteFile(temporaryWorkingCopyFilePath);
					new ZetaImagingLoaderSaver().SaveImage(new FileInfo(temporaryWorkingCopyFilePath!), image);
				});

				initializeOperationState();
				invalidateCropBasePreview();
				imageRevision++;
				invalidatePreviewFitSize();
			} catch (Exception ex) {
				errorText = ex.GetMessageIntelligent();
			} finally {
				if (showBusyOverlay) {
					busy = false;
					busyText = "Bitte warten…";
				}

				await InvokeAsync(StateHasChanged);
			}
		}

		private Image? replayImage(ImageOperationStoreInformation[] informations, AdditionalActionToPerform? additionalAction = null, StoreController? existingStoreController = null) {
			// Loads the original and clones it; the using disposes the loaded image. The replay
			// works on the clone, and the caller owns the returned image. An existing controller
			// can be passed in, so the caller can read the updated list afterwards.
			if (Parameters == null)
				return null;

			using Image image = CoreImageHelper.LoadImage(Parameters.OriginalImageFilePath, Parameters.UseEmbeddedColorManagement, PixelFormat.Format32bppArgb);
			Image clone = (Image)image.Clone();
			StoreController storeController = existingStoreController ?? new StoreController().SetAllStoredImageOperations(informations);
			return storeController.ReplayStoredImageOperations(clone, Parameters.UseEmbeddedColorManagement, additionalAction, null);
		}

		private async Task ensureCropBasePreviewAsync() {
			// Only relevant on the Crop tab. The cached base is reused while its revision matches
			// and its file still exists.
			if (activeOperation != ImageEditOperation.Crop || Parameters == null)
				return;

			if (cropBasePreviewRevision == imageRevision &&
				!string.IsNullOrWhiteSpace(cropBasePreviewFilePath) &&
				File.Exists(cropBasePreviewFilePath))
				return;

			try {
				errorText = null;
				busy = true;
				busyText = "Vorschau wird vorbereitet…";
				await InvokeAsync(StateHasChanged);
				// Picks which stored operation type replayWithoutOperation leaves out of the base:
				// crop-zoom in crop-zoom mode, crop otherwise.
				Type operationType = cropEditMode == ImageCropEditMode.CropZoom ? typeof(CropZoomImageOperation) : typeof(CropImageOperation);

				cropBasePreviewFilePath = await Task.Run(() => {
					deleteCropBasePreview();
					using Image? image = replayWithoutOperation(operationType);
					if (image == null)
						throw new InvalidOperationException("Die Zuschneide-Vorschau konnte nicht vorbereitet werden.");

					cropBaseDimensions = image.Size;
					// initializeCropStateForCurrentBase reads cropBaseDimensions, so the size is
					// stored first.
					initializeCropStateForCurrentBase(operationType);
					FileInfo temporaryFile = createTemporaryFilePath(imageNeedsPngOutput(image) ? ".png" : getPreferredWorkingCopyExtension());
					new ZetaImagingLoaderSaver().SaveImage(temporaryFile, image);
					return temporaryFile.FullName;
				});

				cropBasePreviewRevision = imageRevision;
				invalidatePreviewFitSize();
			} catch (Exception ex) {
				errorText = ex.GetMessageIntelligent();
			} finally {
				busy = false;
				busyText = "Bitte warten…";
				await InvokeAsync(StateHasChanged);
			}
		}

		private Image? replayWithoutOperation(Type operationType) {
			if (Parameters == null)
				return null;

			using Image image = CoreImageHelper.LoadImage(Parameters.OriginalImageFilePath, Parameters.UseEmbeddedColorManagement, PixelFormat.Format32bppArgb);
			Image clone = (Image)image.Clone();
			StoreController storeController = new StoreController().SetAllStoredImageOperations(storeInformations);
			// The predicate is false only for informations whose operation has the given type;
			// informations without an operation pass.
			return storeController.ReplayStoredImageOperations(
				clone,
				Parameters.UseEmbeddedColorManagement,
				null as AdditionalActionToPerform,
				information => information.Operation == null || !information.Operation.IsSameType(operationType)
			);
		}

		/// <summary>
		/// Clears drag tracking and reads each stored operation back into the controls: rotation,
		/// sharpen slider, focus point, and crop-zoom size, offset and zoom. Called after every
		/// change to storeInformations.
		/// </summary>
		private void initializeOperationState() {
			previewDragState = null;
			didMovePreviewDrag = false;
			suppressNextPreviewClick = false;
			activePreviewPointerId = null;
			activePreviewPointerCaptured = false;
			cropRectangleDirty = false;

			StoreController storeController = new StoreController().SetAllStoredImageOperations(storeInformations);

			ImageOperationStoreInformation? rotateInformation = storeController.FindInformation(typeof(RotateImageOperation));
			rotateDegrees = rotateInformation == null ? 0 : normalizeDegrees(RotateImageOperation.ReadDegrees(rotateInformation));

			ImageOperationStoreInformation? sharpenInformation = storeController.FindInformation(typeof(SharpenImageOperation));
			sharpenSliderValue = sharpenInformation == null ? 0 : displaySharpenValue(SharpenImageOperation.ReadFactor(sharpenInformation));

			ImageOperationStoreInformation? focusInformation = storeController.FindInformation(typeof(FocusPointImageOperation));
			// Called even when there is no stored information; the result is rounded and clamped
			// to 0..100.
			Point focus = Point.Round(FocusPointImageOperation.ReadInMemoryFocusPointPercentage(focusInformation));
			focusPointX = Math.Clamp(focus.X, 0, 100);
			focusPointY = Math.Clamp(focus.Y, 0, 100);

			ImageOperationStoreInformation? cropZoomInformation = storeController.FindInformation(typeof(CropZoomImageOperation));
			Size cropSize = CropZoomImageOperation.ReadInMemoryCropSize(cropZoomInformation);
			// Crop-zoom target size: the forced size if set, else the stored size, else the
			// current image size, else 1×1.
			Size cropZoomFallbackSize = hasForcedCropZoomSize
				? Parameters!.ForceCropZoomSize
				: cropSize.Width > 0 && cropSize.Height > 0
					? cropSize
					: currentDimensions.Width > 0 && currentDimensions.Height > 0
						? currentDimensions
						: new Size(1, 1);
			cropZoomWidth = Math.Max(1, cropZoomFallbackSize.Width);
			cropZoomHeight = Math.Max(1, cropZoomFallbackSize.Height);

			Point cropOffsets = CropZoomImageOperation.ReadInMemoryImageToCropRectOffset(cropZoomInformation);
			cropZoomOffsetX = cropOffsets.X;
			cropZoomOffsetY = cropOffsets.Y;
			float storedZoomFactor = CropZoomImageOperation.ReadInMemoryImageZoomFactor(cropZoomInformation);
			cropZoomHasStoredZoomFactor = storedZoomFactor > 0f;
			// A stored factor of 1.5 gives 150 %; no stored factor gives 100 %. The 10..300 clamp
			// matches the normal-mode limits.
			cropZoomPercent = cropZoomHasStoredZoomFactor
				? Math.Clamp((int)Math.Round(storedZoomFactor * 100f, MidpointRounding.AwayFromZero), 10, 300)
				: 100;
		}

		private void initializeCropStateForCurrentBase(Type operationType) {
			if (operationType == typeof(CropZoomImageOperation)) {
				// Without a stored zoom, the forced target gets the smallest percent that covers
				// it, centred; see getForcedCropZoomFitPercent.
				if (isForcedCropZoomOnlyMode && !cropZoomHasStoredZoomFactor) {
					cropZoomPercent = getForcedCropZoomFitPercent();
					centerCropZoomImage();
				}

				clampCropZoomPercentAndOffset();
				return;
			}

			if (operationType != typeof(CropImageOperation))
				return;

			StoreController storeController = new StoreController().SetAllStoredImageOperations(storeInformations);
			ImageOperationStoreInformation? cropInformation = storeController.FindInformation(typeof(CropImageOperation));
			Rectangle cropRectangle = CropImageOperation.ReadRectangle(cropInformation);
			// A stored rectangle is reused only if it overlaps the base. It is clipped to the base
			// and its ratio recognised, with an ellipse of equal sides shown as Circle. Otherwise
			// a default box of 80 % is used.
			if (!cropRectangle.IsEmpty &&
				cropBaseDimensions.Width > 0 &&
				cropBaseDimensions.Height > 0 &&
				cropRectangle.IntersectsWith(new Rectangle(Point.Empty, cropBaseDimensions))) {
				cropLeft = Math.Clamp(cropRectangle.Left, 0, Math.Max(0, cropBaseDimensions.Width - 1));
				cropTop = Math.Clamp(cropRectangle.Top, 0, Math.Max(0, cropBaseDimensions.Height - 1));
				cropWidth = Math.Clamp(cropRectangle.Width, 1, Math.Max(1, cropBaseDimensions.Width - cropLeft));
				cropHeight = Math.Clamp(cropRectangle.Height, 1, Math.Max(1, cropBaseDimensions.Height - cropTop));
				CropImageOperation.CropType cropType = CropImageOperation.ReadCropType(cropInformation);
				cropRatio = cropType == CropImageOperation.CropType.AsEllipse
					? cropWidth == cropHeight ? ImageCropRatio.Circle : ImageCropRatio.Ellipse
					: detectCropRatio(cropWidth, cropHeight);
			} else {
				initializeDefaultCropRectangle();
			}

			clampCropRectangle();
		}

		private void initializeDefaultCropRectangle() {
			if (cropBaseDimensions.Width <= 0 || cropBaseDimensions.Height <= 0) {
				cropLeft = 0;
				cropTop = 0;
				cropWidth = 1;
				cropHeight = 1;
				return;
			}

			// Example: a 1000×800 base gives an 800×640 box centred at 100,80, with the ratio
			// reset to Free.
			cropWidth = Math.Max(1, (int)Math.Round(cropBaseDimensions.Width * 0.8, MidpointRounding.AwayFromZero));
			cropHeight = Math.Max(1, (int)Math.Round(cropBaseDimensions.Height * 0.8, MidpointRounding.AwayFromZero));
			cropRatio = ImageCropRatio.Free;
			CenterCrop();
		}

		private void selectInitialOperation() {
			// The CropZoom start page opens Crop, in crop-zoom mode when that is allowed, and
			// FocusPoint opens its own tab. Otherwise Home is shown, with the crop mode preset to
			// the allowed one.
			if (Parameters?.InitialTabPage == ImageEditInitialTabPage.CropZoom && (canCrop || canCropZoom)) {
				activeOperation = ImageEditOperation.Crop;
				cropEditMode = canCropZoom ? ImageCropEditMode.CropZoom : ImageCropEditMode.Crop;
				return;
			}

			if (Parameters?.InitialTabPage == ImageEditInitialTabPage.FocusPoint && canFocusPoint) {
				activeOperation = ImageEditOperation.FocusPoint;
				return;
			}

			activeOperation = ImageEditOperation.Home;
			cropEditMode = canCrop ? ImageCropEditMode.Crop : ImageCropEditMode.CropZoom;
		}

		private void applyResult(IImageEditingResult result) {
			// Takes over the resize dialog's output. The PNG need is read from the returned file's
			// extension.
			storeInformations = result.StoreInformations ?? [];
			temporaryWorkingCopyFilePath = result.WorkingCopyImageFilePath;
			refreshCurrentDimensions();
			workingCopyNeedsPng = temporaryWorkingCopyFilePath != null && ZspExtensions.EqualsNoCase(ZspPathHelper.GetExtension(temporaryWorkingCopyFilePath), ".png");
			initializeOperationState();
			imageRevision++;
			invalidatePreviewFitSize();
		}

		private void refreshCurrentDimensions() {
			// A missing file gives empty dimensions, which formatDimensions shows as empty text.
			if (temporaryWorkingCopyFilePath == null || !File.Exists(temporaryWorkingCopyFilePath)) {
				currentDimensions = Size.Empty;
				return;
			}

			using Image image = CoreImageHelper.LoadImage(temporaryWorkingCopyFilePath, Parameters?.UseEmbeddedColorManagement ?? false, PixelFormat.Format32bppArgb);
			currentDimensions = image.Size;
		}

		private async Task HidePopupOK() {
			if (!canOk || Parameters == null || temporaryWorkingCopyFilePath == null) {
				await HidePopupCancel();
				return;
			}

			try {
				errorText = null;

				// A crop that was changed but not applied is applied first. Any error keeps the
				// dialog open with the message shown.
				if (cropRectangleDirty && canApplyCrop) {
					await ApplyCropAsync();
					if (!string.IsNullOrEmpty(errorText))
						return;
				}

				// In forced-only mode crop-zoom is always applied on OK, so it is in the stored
				// list even if the user never pressed apply.
				if (isForcedCropZoomOnlyMode) {
					await applyCropZoomAsync(showBusyOverlay: false);
					if (!string.IsNullOrEmpty(errorText))
						return;
				}

				busy = true;
				busyText = "Bild wird gespeichert…";
				await InvokeAsync(StateHasChanged);

				// The target is the caller's working copy path, with .png when PNG is needed. The
				// copy runs off the UI thread.
				string targetFilePath = getTargetWorkingCopyFilePath();
				await Task.Run(() => {
					ZspSafeFileOperations.SafeDeleteFile(targetFilePath);
					File.Copy(temporaryWorkingCopyFilePath, targetFilePath, overwrite: true);
				});

				didOkOrCancel = true;
				// Temporary files are deleted before closing. The result carries the target path,
				// not the temporary one.
				deleteTemporaryFiles();
				await BlazoredModal.CloseAsync(ModalResult.Ok(new EditImageResult {
					StoreInformations = storeInformations,
					WorkingCopyImageFilePath = targetFilePath
				}));
			} catch (Exception ex) {
				busy = false;
				busyText = "Bitte warten…";
				errorText = ex.GetMessageIntelligent();
				await InvokeAsync(StateHasChanged);
			}
		}

		private async Task HidePopupCancel() {
			// Marks the dialog as done first, so DisposeAsync and OnPopupClosed do not cancel
			// again.
			didOkOrCancel = true;
			deleteTemporaryFiles();
			await BlazoredModal.SafeCancelAsync();
		}

		/// <summary>
		/// Closing the modal in any other way counts as cancel.
		/// </summary>
		private async Task OnPopupClosed() {
			if (!didOkOrCancel)
				await HidePopupCancel();
		}

		private string getTargetWorkingCopyFilePath() {
			// Throws when no target path was given; HidePopupOK's catch shows this as errorText.
			if (Parameters?.WorkingCopyImageFilePath == null)
				throw new InvalidOperationException("Working copy image file path is missing.");

			string targetFilePath = Parameters.WorkingCopyImageFilePath;
			if (workingCopyNeedsPng)
				return ZspPathHelper.ChangeExtension(targetFilePath, ".png");

			return targetFilePath;
		}

		private string getPreferredWorkingCopyExtension() {
			// Order of preference: the original's extension, then the working copy's, then .jpg.
			string extension = normalizePreferredOutputExtension(ZspPathHelper.GetExtension(Parameters?.OriginalImageFilePath));
			if (string.IsNullOrWhiteSpace(extension))
				extension = normalizePreferredOutputExtension(ZspPathHelper.GetExtension(Parameters?.WorkingCopyImageFilePath));

			return string.IsNullOrWhiteSpace(extension) ? ".jpg" : extension;
		}

		private static string normalizePreferredOutputExtension(string? extension) {
			if (string.IsNullOrWhiteSpace(extension))
				return string.Empty;

			// Example: "JPG" becomes ".jpg". A type outside the web list is mapped by
			// GetBestWebTypeForFileType and falls back to .png if the result is not a web type
			// either.
			extension = extension.StartsWith('.') ? extension : "." + extension;
			extension = extension.ToLowerInvariant();

			if (extension is ".jpg" or ".jpeg" or ".jpe" or ".png" or ".gif" or ".webp")
				return extension;

			string bestWebType = ProducerImageHelper.GetBestWebTypeForFileType(extension);
			return bestWebType is ".jpg" or ".jpeg" or ".jpe" or ".png" or ".gif" or ".webp"
				? bestWebType
				: ".png";
		}

		/// <summary>
		/// A blank extension defaults to .jpg.
		/// </summary>
		private static FileInfo createTemporaryFilePath(string extension) {
			return PathHelper.GetTempFileName(string.IsNullOrWhiteSpace(extension) ? ".jpg" : extension);
		}

		private void ensureTemporaryWorkingCopyExtension(string extension) {
			// Keeps the path when the extension already matches, ignoring case. Otherwise it
			// deletes the old file and picks a new temporary path.
			if (temporaryWorkingCopyFilePath == null) {
				temporaryWorkingCopyFilePath = createTemporaryFilePath(extension).FullName;
				return;
			}

			if (ZspExtensions.EqualsNoCase(ZspPathHelper.GetExtension(temporaryWorkingCopyFilePath), extension))
				return;

			ZspSafeFileOperations.SafeDeleteFile(temporaryWorkingCopyFilePath);
			temporaryWorkingCopyFilePath = createTemporaryFilePath(extension).FullName;
		}

		private void invalidateCropBasePreview() {
			// Marks the base stale and deletes its file; the next visit to the Crop tab rebuilds
			// it.
			cropBasePreviewRevision = -1;
			deleteCropBasePreview();
		}

		/// <summary>
		/// Deletes both temporary files and forgets the working copy path, which makes
		/// hasPreparedImage false.
		/// </summary>
		private void deleteTemporaryFiles() {
			deleteCropBasePreview();
			if (temporaryWorkingCopyFilePath == null)
				return;

			ZspSafeFileOperations.SafeDeleteFile(temporaryWorkingCopyFilePath);
			temporaryWorkingCopyFilePath = null;
		}

		private void deleteCropBasePreview() {
			if (cropBasePreviewFilePath == null)
				return;

			ZspSafeFileOperations.SafeDeleteFile(cropBasePreviewFilePath);
			cropBasePreviewFilePath = null;
		}

		private void applyCropRatioFromWidth() {
			double? ratioFactor = getCropRatioFactor(cropRatio);
			if (ratioFactor == null)
				return;

			// Height is width divided by the ratio, rounded and kept within the space below
			// cropTop. Example: 4:3 with width 800 gives 600.
			cropHeight = Math.Clamp((int)Math.Round(cropWidth / ratioFactor.Value, MidpointRounding.AwayFromZero), 1, cropMaxHeight);
		}

		private void applyCropRatioFromHeight() {
			double? ratioFactor = getCropRatioFactor(cropRatio);
			if (ratioFactor == null)
				return;

			// Width is height times the ratio. Example: 16:9 with height 450 gives 800.
			cropWidth = Math.Clamp((int)Math.Round(cropHeight * ratioFactor.Value, MidpointRounding.AwayFromZero), 1, cropMaxWidth);
		}

		/// <summary>
		/// Keeps the position where possible and shrinks the size to fit: left and top stay inside
		/// the base, and width and height take at most what remains.
		/// </summary>
		private void clampCropRectangle() {
			if (cropBaseDimensions.Width <= 0 || cropBaseDimensions.Height <= 0)
				return;

			cropLeft = Math.Clamp(cropLeft, 0, Math.Max(0, cropBaseDimensions.Width - 1));
			cropTop = Math.Clamp(cropTop, 0, Math.Max(0, cropBaseDimensions.Height - 1));
			cropWidth = Math.Clamp(cropWidth, 1, Math.Max(1, cropBaseDimensions.Width - cropLeft));
			cropHeight = Math.Clamp(cropHeight, 1, Math.Max(1, cropBaseDimensions.Height - cropTop));
		}

		/// <summary>
		/// Keeps the size, up to the base size, and moves the position so the box fits. Used while
		/// moving the box.
		/// </summary>
		private void clampCropRectanglePreservingSize() {
			if (cropBaseDimensions.Width <= 0 || cropBaseDimensions.Height <= 0)
				return;

			cropWidth = Math.Clamp(cropWidth, 1, cropBaseDimensions.Width);
			cropHeight = Math.Clamp(cropHeight, 1, cropBaseDimensions.Height);
			cropLeft = Math.Clamp(cropLeft, 0, Math.Max(0, cropBaseDimensions.Width - cropWidth));
			cropTop = Math.Clamp(cropTop, 0, Math.Max(0, cropBaseDimensions.Height - cropHeight));
		}

		private void clampCropZoomPercentAndOffset() {
			cropZoomPercent = Math.Clamp(cropZoomPercent, cropZoomMinPercent, cropZoomMaxPercent);
			clampCropZoomOffset();
		}

		private void clampCropZoomOffset() {
			if (cropBaseDimensions.Width <= 0 || cropBaseDimensions.Height <= 0 || cropZoomWidth <= 0 || cropZoomHeight <= 0)
				return;

			// Clamp ranges come from the scaled base size. Example: a 2000×1000 base at 50 % is
			// 1000×500; in an 800×600 target that allows X in -200..0 and Y in 0..100.
			double zoomFactor = cropZoomPercent / 100d;
			int scaledWidth = (int)Math.Round(cropBaseDimensions.Width * zoomFactor, MidpointRounding.AwayFromZero);
			int scaledHeight = (int)Math.Round(cropBaseDimensions.Height * zoomFactor, MidpointRounding.AwayFromZero);
			cropZoomOffsetX = clampCropZoomOffset(cropZoomOffsetX, scaledWidth, cropZoomWidth);
			cropZoomOffsetY = clampCropZoomOffset(cropZoomOffsetY, scaledHeight, cropZoomHeight);
		}

		private void centerCropZoomImage() {
			if (cropBaseDimensions.Width <= 0 || cropBaseDimensions.Height <= 0 || cropZoomWidth <= 0 || cropZoomHeight <= 0)
				return;

			double zoomFactor = cropZoomPercent / 100d;
			int scaledWidth = (int)Math.Round(cropBaseDimensions.Width * zoomFactor, MidpointRounding.AwayFromZero);
			int scaledHeight = (int)Math.Round(cropBaseDimensions.Height * zoomFactor, MidpointRounding.AwayFromZero);
			// Centres the scaled base in the target; the offset is negative when the image is
			// larger. Example: a 2000×1000 base at 60 % is 1200×600; in an 800×600 target the
			// offsets are -200 and 0.
			cropZoomOffsetX = (cropZoomWidth - scaledWidth) / 2;
			cropZoomOffsetY = (cropZoomHeight - scaledHeight) / 2;
			clampCropZoomOffset();
		}

		private int getForcedCropZoomMinimumPercent() {
			if (cropBaseDimensions.Width <= 0 || cropBaseDimensions.Height <= 0 || cropZoomWidth <= 0 || cropZoomHeight <= 0)
				return 10;

			// When the base already fits inside the target, the minimum is 100 %. Otherwise the
			// fit factor is capped at 0.1, so the minimum lies between 1 and 10 %. Example: a
			// 2000×1000 base with a 1000×500 target has fit 0.5, giving 10 %.
			if (cropBaseDimensions.Width <= cropZoomWidth && cropBaseDimensions.Height <= cropZoomHeight)
				return 100;

			double fitFactor = Math.Min(cropZoomWidth / (double)cropBaseDimensions.Width, cropZoomHeight / (double)cropBaseDimensions.Height);
			return Math.Max(1, (int)Math.Floor(Math.Min(0.1, fitFactor) * 100));
		}

		private int getForcedCropZoomFitPercent() {
			if (cropBaseDimensions.Width <= 0 || cropBaseDimensions.Height <= 0 || cropZoomWidth <= 0 || cropZoomHeight <= 0)
				return 10;

			// Smallest percent at which the scaled base covers the target on both axes, rounded up
			// and clamped to the mode's range. Example: a 2000×1000 base with a 1000×500 target
			// has cover 0.5, giving 50 %.
			double coverFactor = Math.Max(cropZoomWidth / (double)cropBaseDimensions.Width, cropZoomHeight / (double)cropBaseDimensions.Height);
			return Math.Clamp((int)Math.Ceiling(coverFactor * 100), cropZoomMinPercent, cropZoomMaxPercent);
		}

		private static int clampCropZoomOffset(int offset, int scaledSize, int cropSize) {
			// A smaller scaled image stays fully inside the target, with an offset of 0 up to the
			// gap. A larger one must cover the target, with an offset from target minus scaled up
			// to 0. Example: scaled 1000 in target 800 allows -200..0.
			if (scaledSize <= cropSize)
				return Math.Clamp(offset, 0, Math.Max(0, cropSize - scaledSize));

			return Math.Clamp(offset, cropSize - scaledSize, 0);
		}

		/// <summary>
		/// CSS helpers the markup uses to mark the active tab, crop mode, ratio and rotation.
		/// </summary>
		private string getTabCssClass(ImageEditOperation operation) {
			return operation == activeOperation ? "zp-image-edit-tab zp-image-edit-tab-active" : "zp-image-edit-tab";
		}

		private string getCropModeCssClass(ImageCropEditMode mode) {
			return mode == cropEditMode ? "active" : string.Empty;
		}

		private string getCropRatioCssClass(ImageCropRatio ratio) {
			return ratio == cropRatio ? "active" : string.Empty;
		}

		private string getRotateCssClass(int degrees) {
			return normalizeDegrees(degrees) == rotateDegrees ? "active" : string.Empty;
		}

		/// <summary>
		/// Display titles for tabs and options; unknown values give an empty string.
		/// </summary>
		private static string getOperationTitle(ImageEditOperation operation) {
			return operation switch {
				ImageEditOperation.Home => "Start",
				ImageEditOperation.Crop => "Zuschneiden",
				ImageEditOperation.Rotate => "Drehen",
				ImageEditOperation.Sharpen => "Schärfe",
				ImageEditOperation.FocusPoint => "Fokuspunkt",
				_ => string.Empty
			};
		}

		private static string getCropRatioTitle(ImageCropRatio ratio) {
			return ratio switch {
				ImageCropRatio.Free => "Frei",
				ImageCropRatio.Square => "Quadrat",
				ImageCropRatio.Ratio3To2 => "3:2",
				ImageCropRatio.Ratio4To3 => "4:3",
				ImageCropRatio.Ratio16To9 => "16:9",
				ImageCropRatio.Circle => "Kreis",
				ImageCropRatio.Ellipse => "Ellipse",
				_ => string.Empty
			};
		}

		private static string getRotateTitle(int degrees) {
			return normalizeDegrees(degrees) switch {
				0 => "Keine",
				90 => "90°",
				180 => "180°",
				270 => "270°",
				_ => string.Empty
			};
		}

		private static string formatDimensions(Size dimensions) {
			// An empty size is shown as empty text.
			return dimensions.IsEmpty ? string.Empty : dimensions.Width.ToString(System.Globalization.CultureInfo.InvariantCulture) + " × " + dimensions.Height.ToString(System.Globalization.CultureInfo.InvariantCulture) + " Pixel";
		}

		private bool imageNeedsPngOutput(Image image, bool forceTransparentOutput = false) {
			// forceTransparentOutput lets callers ask for PNG whatever the image content, as done
			// for ellipse crops.
			return ProducerImageHelper.ShouldUsePngForTransparency(image, getPreferredWorkingCopyExtension(), forceTransparentOutput);
		}

		private static bool hasEllipseCrop(ImageOperationStoreInformation[] informations) {
			// True when the stored crop is elliptical; callers pass the result as
			// forceTransparentOutput.
			StoreController storeController = new StoreController().SetAllStoredImageOperations(informations);
			ImageOperationStoreInformation? cropInformation = storeController.FindInformation(typeof(CropImageOperation));
			return CropImageOperation.ReadCropType(cropInformation) == CropImageOperation.CropType.AsEllipse;
		}

		private static int toPercentage(double fraction) {
			// Turns a fraction of 0..1 into a whole percent, rounding halves away from zero.
			// Example: 0.125 gives 12.5, which rounds to 13.
			return Math.Clamp((int)Math.Round(Math.Clamp(fraction, 0d, 1d) * 100, MidpointRounding.AwayFromZero), 0, 100);
		}

		private static int normalizeDegrees(int degrees) {
			// C# % keeps the sign, so negative results are moved up by 360. Example: -90 gives
			// 270, and 450 gives 90.
			int normalized = degrees % 360;
			if (normalized < 0)
				normalized += 360;

			return normalized;
		}

		private static int adjustSharpenValue(int value) {
			// Maps the slider value to the stored factor: negative values are scaled by 0.1,
			// positive ones by 0.6, truncated toward zero. Example: 50 gives 30, -50 gives -5, and
			// 1 gives 0.
			if (value < 0)
				return (int)(value * 0.1f);

			if (value > 0)
				return (int)(value * 0.6f);

			return 0;
		}

		private static int displaySharpenValue(int factor) {
			// Inverse of adjustSharpenValue, rounded and clamped to -100..100. Example: factor 30
			// gives 50, and factor 4 gives 6.67, rounded to 7, so slider 7 (stored as 4) reads
			// back as 7.
			if (factor < 0)
				return Math.Clamp((int)Math.Round(factor / 0.1, MidpointRounding.AwayFromZero), -100, 0);

			if (factor > 0)
				return Math.Clamp((int)Math.Round(factor / 0.6, MidpointRounding.AwayFromZero), 0, 100);

			return 0;
		}

		private static double? getCropRatioFactor(ImageCropRatio ratio) {
			// Width/height factor for fixed ratios. Free and Ellipse return null and stay
			// unconstrained; Circle is 1, the same as Square.
			return ratio switch {
				ImageCropRatio.Free => null,
				ImageCropRatio.Square => 1d,
				ImageCropRatio.Ratio3To2 => 3d / 2d,
				ImageCropRatio.Ratio4To3 => 4d / 3d,
				ImageCropRatio.Ratio16To9 => 16d / 9d,
				ImageCropRatio.Circle => 1d,
				ImageCropRatio.Ellipse => null,
				_ => null
			};
		}

		private static ImageCropRatio detectCropRatio(int width, int height) {
			if (height <= 0)
				return ImageCropRatio.Free;

			// Uses a tolerance of 0.01 on width/height. Example: 1920×1080 gives 1.7778 and is
			// detected as Ratio16To9; 1000×700 gives 1.43 and is detected as Free.
			double factor = width / (double)height;
			if (Math.Abs(factor - 1d) < 0.01)
				return ImageCropRatio.Square;

			if (Math.Abs(factor - 3d / 2d) < 0.01)
				return ImageCropRatio.Ratio3To2;

			if (Math.Abs(factor - 4d / 3d) < 0.01)
				return ImageCropRatio.Ratio4To3;

			if (Math.Abs(factor - 16d / 9d) < 0.01)
				return ImageCropRatio.Ratio16To9;

			return ImageCropRatio.Free;
		}

		public async ValueTask DisposeAsync() {
			// Cancels if the dialog was neither confirmed nor cancelled, which deletes the
			// temporary files, then disposes the JS module. JSDisconnectedException is ignored,
			// since the browser connection may already be gone at disposal.
			if (!didOkOrCancel)
				await HidePopupCancel();

			if (jsModule != null) {
				try {
					await jsModule.DisposeAsync();
				} catch (JSDisconnectedException) {
				}

				jsModule = null;
			}
		}
	}
}
