/*
 * Lets the user choose new pixel dimensions for an image while keeping the aspect ratio of a
 * reference size, then rebuilds and saves the scaled image. Initialize is expected to run before
 * the form loads, because Load reads the working copy and the reference dimensions it prepares.
 * The width box, the height box and the width slider all write the shared _currentWidth and
 * _currentHeight, and DoUpdateUI writes them back into the boxes. The _insideUpdateUI flag stops
 * those writes from re-triggering the handlers. After the dialog closes, GetResult replays the
 * stored operations plus one resize on the original image, writes the result to the working copy
 * file and returns the updated operations.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using NorvoFen.BaseImaging;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.ImageEditing.Core.ImageOperations;
using NorvoFen.ImageEditing.Core.Helper;
using NorvoFen.ImageEditing.Core.Store;
using NorvoFen.ImageEditing.UIFull.Helper;
using NorvoFen.ImageEditing.UIFull.Parameters;
using Zeta.VoyagerLibrary.Core.Common;
using ZetaShortPaths;
using DevExpress.XtraEditors.Controls;
using System.Globalization;

namespace NorvoFen.ImageEditing.UIFull.Forms;

internal partial class ScaleImageForm : DevExpressXtraFormBase
{
    #region private fields

    /// <summary>
    /// Target size that GetResult resizes to, kept in proportion to the reference size by the
    /// change handlers.
    /// </summary>
    private int _currentHeight;
    private int _currentWidth;

    /// <summary>
    /// True while code itself writes into the controls, so their change handlers ignore those
    /// programmatic changes.
    /// </summary>
    private bool _insideUpdateUI;

    private ScaleImageParameters _parameters;

    private Image _originalImage;
    private Image _workingCopyImage;
    /// <summary>
    /// Size after replaying all stored operations except resizes; it serves as the base for every
    /// ratio and as the slider maximum.
    /// </summary>
    private Size _initialDimensions;

    #endregion

    #region ctor

    public ScaleImageForm()
    {
        InitializeComponent();
        if (!DesignMode) {
            // Registers disposeImages to run when the form's components are disposed.
            new FormDisposeHandlerController().Connect(ref components, disposeImages);
        }
    }

    #endregion

    #region private methods

    private Size getResizeDimensions()
    {
        var width = _currentWidth;
        var height = _currentHeight;
        return new Size(width, height);
    }

    public override void DoUpdateUI(UpdateUIInformation information)
    {
        if (DesignMode || !UuiController.ShouldProcess(information) || _insideUpdateUI) {
            return;
        }

        _insideUpdateUI = true;
        try {
            // Setting Text raises TextChanged; the flag makes both text handlers return early, so
            // they do not recompute from their own output.
            NewWidthControl.Text = _currentWidth.ToString(CultureInfo.InvariantCulture);
            NewHeightControl.Text = _currentHeight.ToString(CultureInfo.InvariantCulture);
        } finally {
            _insideUpdateUI = false;
        }
    }

    private void PutTextBoxChangesToSlider()
    {
        var newWidth = _currentWidth;
        // Clamps into the slider range, e.g. a typed width of 5000 with maximum 4000 puts the
        // slider at 4000 while _currentWidth stays 5000.
        newWidth = Math.Min(newWidth, TrackWidthControl.Properties.Maximum);
        newWidth = Math.Max(newWidth, TrackWidthControl.Properties.Minimum);
        if (newWidth >= TrackWidthControl.Properties.Minimum && newWidth <= TrackWidthControl.Properties.Maximum) {
            _insideUpdateUI = true;
            // Setting Value raises EditValueChanged; the flag keeps TrackWidthControl_Scroll from
            // recomputing the height from the clamped width.
            TrackWidthControl.Value = newWidth;
            _insideUpdateUI = false;
        }
    }

    private void EditImageScaleForm_Load(object sender, EventArgs e)
    {
        CenterToParent();
        TrackWidthControl.Properties.Minimum = 1;
        // The slider only covers 1 to the reference width; larger widths can only be typed.
        TrackWidthControl.Properties.Maximum = getReferenceWidth();
        // This raises the slider handler, but the assignments that follow overwrite both current
        // values with the working copy's real size.
        TrackWidthControl.Value = _workingCopyImage?.Width ?? 1;
        OriginalWidthControl.Text = getReferenceWidth().ToString(CultureInfo.InvariantCulture);
        OriginalHeightControl.Text = getReferenceHeight().ToString(CultureInfo.InvariantCulture);
        _currentWidth = _workingCopyImage?.Width ?? 1;
        _currentHeight = _workingCopyImage?.Height ?? 1;
        PerformUpdateUI();
    }

    private int getReferenceHeight()
    {
        return _initialDimensions.Height;
    }

    private int getReferenceWidth()
    {
        return _initialDimensions.Width;
    }

    private void EditImageScaleForm_FormClosing(object sender, FormClosingEventArgs e)
    {
    }

    private void NewWidthControl_TextChanged(object sender, EventArgs e)
    {
        // Ignores non-integer text and values below 2. Example: reference 800×600 and a typed 333
        // give ratio 0.41625, so the height becomes 249 after the cast truncates 249.75.
        if (!_insideUpdateUI && ConvertHelper.IsInteger(NewWidthControl.Text) && Convert.ToInt32(NewWidthControl.Text) >= 2) {
            var newWidth = Convert.ToInt32(NewWidthControl.Text);
            var ratio = (double)newWidth / getReferenceWidth();

            _currentWidth = newWidth;
            _currentHeight = (int)(getReferenceHeight() * ratio);
            PutTextBoxChangesToSlider();

            PerformUpdateUI();
        }
    }

    private void NewHeightControl_TextChanged(object sender, EventArgs e)
    {
        if (!_insideUpdateUI && ConvertHelper.IsInteger(NewHeightControl.Text) && Convert.ToInt32(NewHeightControl.Text) >= 2) {
            var newHeight = Convert.ToInt32(NewHeightControl.Text);
            var ratio = (double)newHeight / getReferenceHeight();

            // Mirrors the width case, e.g. reference 800×600 and a typed height of 300 give ratio
            // 0.5 and a width of 400.
            _currentWidth = (int)(getReferenceWidth() * ratio);
            _currentHeight = newHeight;
            PutTextBoxChangesToSlider();

            PerformUpdateUI();
        }
    }

    private void TrackWidthControl_Scroll(object sender, EventArgs e)
    {
        if (!_insideUpdateUI) {
            _currentWidth = TrackWidthControl.Value;
            // Example: slider at 200 with reference 800×600 gives 200/800×600 = 150.
            _currentHeight = (int)((double)_currentWidth / getReferenceWidth() * getReferenceHeight());
            PerformUpdateUI();
        }
    }

    private void cmdOK_Click(object sender, EventArgs e)
    {
    }

    #endregion

    public void Initialize(ScaleImageParameters parameters)
    {
        _parameters = parameters;

        var originalImage = CoreImageHelper.LoadImage(
            _parameters.OriginalImageFilePath, _parameters.UseEmbeddedColorManagement, PixelFormat.Format32bppArgb);

        // Replays every stored operation, resizes included, on a clone, so the dialog starts at
        // the image's current size.
        var workingCopyImage = new StoreController()
            .SetAllStoredImageOperations(_parameters.StoreInformations)
            .ReplayStoredImageOperations((Image)originalImage.Clone(), _parameters.UseEmbeddedColorManagement);


        _originalImage = originalImage;
        _workingCopyImage = workingCopyImage;

        // Replays a second clone without resize steps only to measure the reference size; that
        // image is disposed right after.
        using (var img = new StoreController()
             .SetAllStoredImageOperations(OperationIntelligence.StripResizeInformations(_parameters.StoreInformations))
             .ReplayStoredImageOperations((Image)originalImage.Clone(), _parameters.UseEmbeddedColorManagement)) {
            _initialDimensions = img.Size;
        }
    }

    /// <summary>
    /// Each field is cleared before Dispose, so a second call skips images that are already
    /// released.
    /// </summary>
    private void disposeImages()
    {
        if (_workingCopyImage != null) {
            var image = _workingCopyImage;
            _workingCopyImage = null;
            image.Dispose();
        }

        if (_originalImage != null) {
            var image = _originalImage;
            _originalImage = null;
            image.Dispose();
        }
    }

    public ScaleImageResult GetResult()
    {
        // first, get rid of existing resize information, just to be sure
        _parameters.StoreInformations = OperationIntelligence.StripResizeInformations(_parameters.StoreInformations);

        var sc = new StoreController().SetAllStoredImageOperations(_parameters.StoreInformations);
        var op = new ResizeImageOperation(sc);
        var dim = getResizeDimensions();
        // no keep aspect has not to be applied, thats already done.
        var newResultImage = sc.ReplayStoredImageOperations(_originalImage, _parameters.UseEmbeddedColorManagement,
            new AdditionalActionToPerform { Operation = op, Action = image => op.Resize(image, dim.Width, dim.Height, ImageOperationApplyStoreBehaviour.PersistOperationInStoreInformation, _parameters.UseEmbeddedColorManagement) });

        try {
            // into the image file, save the new image
            ZspSafeFileOperations.SafeDeleteFile(_parameters.WorkingCopyImageFilePath);
            new ZetaImagingLoaderSaver().SaveImage(new FileInfo(_parameters.WorkingCopyImageFilePath), newResultImage);
        } finally {
            // The result image is disposed even if saving throws.
            newResultImage?.Dispose();
        }

        // Read from sc after the replay, so it includes whatever the resize step persisted.
        return new ScaleImageResult {
            StoreInformations = sc.GetAllStoredImageOperations(),
            WorkingCopyImageFilePath = _parameters.WorkingCopyImageFilePath,
        };
    }

    private void ScaleImageForm_SizeChanged(object sender, EventArgs e)
    {
        Trace.TraceInformation($"ScaleImageForm_SizeChanged: {Size}.");
    }

}
