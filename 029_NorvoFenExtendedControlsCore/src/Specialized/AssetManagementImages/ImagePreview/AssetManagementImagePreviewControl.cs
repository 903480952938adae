/*
 * Displays one image file, scaled down to fit the control and horizontally centered at the top,
 * with the item name below it and optional grey detail lines below the name. Initialize takes a
 * new ImagePreviewInformation, loads the image and resets the size and details caches.
 * checkSizeImage then derives the drawn copy whenever the control size changes, and OnPaint draws
 * only that copy. Detail text is built lazily and cached until the next Initialize. When the
 * traceImage.FolderPath application setting is non-empty, each loaded SVG is also saved as a PNG
 * into that folder.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using NorvoFen.BaseImaging;
using NorvoFen.ExtendedControls.Core.General.HighDpiHelper;
using NorvoFen.ExtendedControls.Core.Specialized.AssetManagementImages.ImageList;
using NorvoFen.ExtendedControls.Core.Specialized.TextTabs;
using ZetaShortPaths;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;
using Zeta.VoyagerLibrary.Core.Logging;
using Zeta.VoyagerLibrary.Core.Tools;
using Zeta.VoyagerLibrary.Core.Tools.Imaging;
using Zeta.VoyagerLibrary.Core.Tools.Text;

namespace NorvoFen.ExtendedControls.Core.Specialized.AssetManagementImages.ImagePreview
{
    public class AssetManagementImagePreviewControl : Control
    {
        private ImagePreviewInformation _information;
        /// <summary>
        /// _originalImage holds the full loaded image and _sizedImage the copy that fits the
        /// available area. This control owns and disposes both.
        /// </summary>
        private Image _originalImage;
        private Image _sizedImage;
        /// <summary>
        /// The setting is read on every access; an empty or missing value turns image tracing off.
        /// </summary>
        private static string traceImageFolderPath
            => ConfigurationManager.AppSettings["traceImage.FolderPath"];
        private static bool wantTraceImage => !string.IsNullOrEmpty(traceImageFolderPath);

        public void Initialize(ImagePreviewInformation information)
        {
            _information = information;
            _cachedDetails = null;
            _lastWindowSize = Size.Empty;

            // A null information or an empty path clears both images, so only the background is
            // painted.
            if (string.IsNullOrEmpty(_information?.ImageFilePath))
            {
                disposeOriginalImage();
                disposeSizedImage();
            }
            else
            {
                disposeOriginalImage();
                disposeSizedImage();

                if (!string.IsNullOrEmpty(_information.ImageFilePath))
                {
                    // A path that does not exist also leaves both images cleared.
                    if (File.Exists(_information.ImageFilePath))
                    {
                        disposeOriginalImage();

                        var src = new FileInfo(_information.ImageFilePath);
                        _originalImage = new ZetaImagingLoaderSaver().LoadImage(src,information.UseColorManagement);

                        if (traceImageFolderPath != null
                            && wantTraceImage
                            && SvgHelper.IsSvgImage(src))
                        {
                            LogCentral.SafeLogInfo("Habe SVG-Bild geladen von '{0}'.", src);

                            var traceDir = new DirectoryInfo(traceImageFolderPath).CheckCreate();
                            // The trace file name appends the color management flag. For example,
                            // logo.svg loaded with it on becomes logo.svg.colormgmt=True.png, so
                            // both variants can sit side by side.
                            var traceName = src.Name + $".colormgmt={information.UseColorManagement}.png";
                            var traceFile = traceDir.CombineFile(traceName);
                            LogCentral.SafeLogInfo("Schreibe Trace-PNG-Bild des SVG-Bildes nach '{0}'.", traceFile);
                            if (traceFile != null)
                            {
                                new ZetaImagingLoaderSaver().SaveImage(traceFile, _originalImage);
                            }
                        }

                        // Initialize reset _lastWindowSize to empty and the sized image is null,
                        // so this always builds a fresh sized image for the new picture.
                        checkSizeImage();
                    }
                }
            }

            Refresh();
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            TabStop = false;
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            checkSizeImage();
        }

        private void checkSizeImage()
        {
            if (_originalImage is { })
            {
                var newWindowSize = Size;
                // Change detection compares the full control Size, while the target area comes
                // from the padded client rectangle. A padding change alone therefore does not
                // trigger rescaling.
                if (_lastWindowSize != newWindowSize || _sizedImage == null)
                {
                    _lastWindowSize = newWindowSize;

                    var origSize = _originalImage!.Size;
                    var matSize = ClientRectangle.Pad(Padding).Size;

                    // The name's height is reserved below the image. For example, a padded area of
                    // 380 by 280 and a name 16 pixels high reserve 7 plus 16 pixels, leaving 380
                    // by 257 for the image.
                    matSize.Height -= getTotalNameHeight();

                    // Only larger images are reduced proportionally. An image that already fits is
                    // cloned at its original size and never enlarged, so _sizedImage is a separate
                    // object that can be disposed on its own.
                    if (origSize.Width > matSize.Width || origSize.Height > matSize.Height)
                    {
                        disposeSizedImage();
                        _sizedImage = new ZetaImagingScaler().ReduceSizeProportionally(
                            _originalImage, matSize.Width, matSize.Height, ZetaImagingFuncUsageInformation.Default, _information?.UseColorManagement ?? false);
                    }
                    else
                    {
                        disposeSizedImage();
                        _sizedImage = (Image)_originalImage.Clone();
                    }
                }
            }
        }

        public AssetManagementImagePreviewControl()
        {
            // Double buffering and user painting are enabled only outside design mode.
            // ResizeRedraw makes every resize repaint the whole control.
            if (!DesignModeHelper.IsDesignMode)
            {
                DoubleBuffered = true;
                SetStyle(ControlStyles.AllPaintingInWmPaint, true);
                SetStyle(ControlStyles.ResizeRedraw, true);
                SetStyle(ControlStyles.UserPaint, true);
                SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
                UpdateStyles();
            }
            if (!DesignModeHelper.IsDesignMode)
            {
                base.BackColor = myColor;
            }
        }

        private static Color myColor => ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.DialogBackgroundColor;

        /// <summary>
        /// The getter always returns the skin's dialog background color, and the setter re-applies
        /// it regardless of the assigned value.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override Color BackColor { get { return myColor; } set { base.BackColor = myColor; } }

        private void disposeOriginalImage()
        {
            // The field is cleared before Dispose, so no later paint or scale step can reach a
            // disposed image.
            if (_originalImage != default(Image))
            {
                Image bimg = _originalImage;
                _originalImage = null;
                bimg.Dispose();
            }
        }

        private void disposeSizedImage()
        {
            // Free previously scaled picture
            if (_sizedImage != default(Image))
            {
                Image bimg = _sizedImage;
                _sizedImage = null;
                bimg.Dispose();
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The images are released after the base dispose, on both the disposing and the
            // finalizer path.
            base.Dispose(disposing);
            disposeOriginalImage();
            disposeSizedImage();
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // Only the invalidated clip area is filled with the skin color; OnPaint clears the
            // whole surface again.
            using (var b = new SolidBrush(BackColor))
            {
                e.Graphics.FillRectangle(b, e.ClipRectangle);
            }
        }

        private int getTotalNameHeight()
        {
            // With no name, nothing is reserved. Otherwise the reserved height is the
            // DPI-corrected height of the name in the bold dialog font plus the 7 pixel gap, which
            // matches where OnPaint places the name under the image.
            if (string.IsNullOrEmpty(_information?.Name))
            {
                return 0;
            }

            Size textSize = TextRenderer.MeasureText(_information.Name, ProducerSkinManager.Instance.Common.DialogNormalControlBoldFont);

            using (var g = CreateGraphics())
            {
                textSize = HighDpiTools.CheckAdjustForDpiError(textSize, g, this);
                return ImgDistance + textSize.Height;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.Clear(BackColor);

            if (_sizedImage != default(Image))
            {
                var size = _sizedImage.Size;
                // For example, a padded area starting at x 10 and 380 wide, with a 200 wide image,
                // gives x = 10 + 90 = 100. The image is top-aligned, not vertically centered.
                var matSpace = ClientRectangle.Pad(Padding);
                // Determine center
                var destRect = new Rectangle(
                    matSpace.Left + (matSpace.Width - size.Width) / 2,
                    matSpace.Top,
                    size.Width,
                    size.Height);
                // Draw picture
                e.Graphics.DrawImage(_sizedImage, destRect, new Rectangle(Point.Empty, size), GraphicsUnit.Pixel);

                // draw name text
                destRect.Y += size.Height + ImgDistance;
                // The text area runs from 7 pixels below the image down to the bottom padding, so
                // name and details share the height the scaled image leaves.
                destRect.Height = ClientRectangle.Height - destRect.Y - Padding.Bottom;
                if (!string.IsNullOrEmpty(_information?.Name))
                {
                    Size textSize = TextRenderer.MeasureText(_information.Name, ProducerSkinManager.Instance.Common.DialogNormalControlBoldFont);
                    textSize = HighDpiTools.CheckAdjustForDpiError(textSize, e.Graphics, this);

                    // The name is drawn on a single line, ending in an ellipsis when too wide,
                    // using the font supplied by a DPI helper holder that is disposed at the end
                    // of the block.
                    using (var newFontFixerHolder = HighDpiTools.CreateFontHighDpiFixerHolder(ProducerSkinManager.Instance.Common.DialogNormalControlBoldFont, e.Graphics, this))
                    {
                        TextRenderer.DrawText(e.Graphics, _information.Name, newFontFixerHolder.Font, destRect,
                        ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.DialogElementTextColor,
                        TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine
                        | TextFormatFlags.PreserveGraphicsClipping | TextFormatFlags.NoPadding);

                        // Moving down by the name height plus 5 pixels places the details below
                        // the name.
                        destRect.Y += textSize.Height + 5;
                        destRect.Height -= (textSize.Height + 5);
                    }
                }

                // Details are drawn in the grey text color and may wrap over several lines in the
                // remaining rectangle, ending in an ellipsis when they overflow.
                if (_information?.ShowDetails ?? false)
                {
                    var details = collectIonformation();
                    using (var newFontFixerHolder = HighDpiTools.CreateFontHighDpiFixerHolder(ProducerSkinManager.Instance.Common.DialogNormalControlFont, e.Graphics, this))
                    {
                        TextRenderer.DrawText(e.Graphics, details, newFontFixerHolder.Font, destRect,
                        ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.GrayedTextColor,
                        TextFormatFlags.EndEllipsis | TextFormatFlags.WordBreak
                        | TextFormatFlags.PreserveGraphicsClipping | TextFormatFlags.NoPadding);
                    }
                }
            }
        }

        private Size _lastWindowSize;
        private const int ImgDistance = 7;
        private string _cachedDetails;

        private string collectIonformation()
        {
            if (string.IsNullOrEmpty(_cachedDetails))
            {
                // A null or empty path makes the helper return null, so the list holds only an
                // empty type and the result is empty. Because the cache test checks for emptiness,
                // such a result is rebuilt on every paint.
                ImageFileInformation mfi = ImageFileInformationHelper.GetInformation(_information?.ImageFilePath ?? string.Empty);
                // Type is always the first line, even when empty. The other lines are added only
                // when present, so a missing file yields its type alone.
                List<string> infos = new List<string>
                {
                    mfi?.Type ?? string.Empty
                };

                if (!string.IsNullOrEmpty(mfi?.Dimensions))
                {
                    infos.Add(mfi.Dimensions);
                }

                if (!string.IsNullOrEmpty(mfi?.Size))
                {
                    infos.Add(mfi.Size);
                }

                if (!string.IsNullOrEmpty(mfi?.Date))
                {
                    infos.Add(mfi.Date);
                }

                _cachedDetails = string.Join(Environment.NewLine, infos);
            }

            return _cachedDetails;
        }
    }

    /// <summary>
    /// Input for Initialize: the file to show, the caption under it, whether to draw detail lines,
    /// and whether loading and scaling use color management.
    /// </summary>
    public class ImagePreviewInformation
    {
        public string ImageFilePath { get; set; }
        public string Name { get; set; }
        public bool ShowDetails { get; set; }
        public bool UseColorManagement { get; set; }
    }
}
