/*
 * Gives the sizes and images for one item frame and for the plus button, taken from the current
 * skin and scaled for the control. The unselected frame image sets the frame width and height for
 * the selected, hover and normal states alike. The content area is that frame minus a scaled
 * padding on each side. Plus images come from the TopSelection ImageInfos.
 */
using System.Drawing;
using System.Windows.Forms;
using Zeta.VoyagerLibrary.Core.Utils;
using NorvoFen.ExtendedControls.Core.General.HighDpiHelper;
using NorvoFen.ExtendedControls.Core.Specialized.Custom;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;
using TopSelectionImageInfos = NorvoFen.ExtendedControls.Core.Specialized.HeaderArticle.TopSelection.BackendDimensions.ImageInfos;

namespace NorvoFen.ExtendedControls.Core.Specialized.ImageEditor.ImageSelectionNew.BackendDimensions
{
    internal static class ImageInfos
    {
        /// <summary>
        /// Four pixels on each side before scaling; LayoutInhaltPadding scales it for a given
        /// control.
        /// </summary>
        private static readonly Padding LayoutInhaltPaddingUnscaled = new(4, 4, 4, 4);

        /// <summary>
        /// Size of the picture inside the frame: the frame less the content padding on each side.
        /// </summary>
        public static Size LayoutInhaltSize(Control control)
        {
            var padding = LayoutInhaltPadding(control);
            // Both sides of the padding come off each dimension: a scaled 100 by 80 frame with a
            // padding of 4 gives a content size of 92 by 72.
            return new Size(LayoutRahmenWidth(control) - padding.Horizontal, LayoutRahmenHeight(control) - padding.Vertical);
        }

        public static Padding LayoutInhaltPadding(Control control) => HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, LayoutInhaltPaddingUnscaled);

        /// <summary>
        /// Nearest-neighbor zooming copies pixels without blending them, which keeps the frame's
        /// thin edges sharp at larger scales. OneHeaderItemPainter disposes the image it gets from
        /// these methods.
        /// </summary>
        public static Image LayoutRahmen(Control control) => ScaledImageDrawHelper.ZoomImage(
             ProducerSkinManager.Instance.CurrentSkin.ExternalResources.HeaderArticleResourcesHolder.RahmenUnselektiert,
             HighDpiFormCalculationHelper.DpiScaleFactor(control), System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor);
        public static Image LayoutRahmenSelektiert(Control control) => ScaledImageDrawHelper.ZoomImage(
             ProducerSkinManager.Instance.CurrentSkin.ExternalResources.HeaderArticleResourcesHolder.RahmenSelektiert,
             HighDpiFormCalculationHelper.DpiScaleFactor(control), System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor);
        public static Image LayoutRahmenHover(Control control) => ScaledImageDrawHelper.ZoomImage(
             ProducerSkinManager.Instance.CurrentSkin.ExternalResources.HeaderArticleResourcesHolder.RahmenUnselektiertHover,
             HighDpiFormCalculationHelper.DpiScaleFactor(control), System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor);
        public static Image GetPlusImageNormal(Control owner) => TopSelectionImageInfos.GetPlusImageNormal(owner);
        public static Image GetPlusImageHover(Control owner) => TopSelectionImageInfos.GetPlusImageHover(owner);

        /// <summary>
        /// Width and height come from the unselected frame, even when a selected or hover frame is
        /// drawn.
        /// </summary>
        public static int LayoutRahmenWidth(Control control) => HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, ProducerSkinManager.Instance.CurrentSkin.ExternalResources.HeaderArticleResourcesHolder.RahmenUnselektiert.Width);
        public static int LayoutRahmenHeight(Control control) => HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, ProducerSkinManager.Instance.CurrentSkin.ExternalResources.HeaderArticleResourcesHolder.RahmenUnselektiert.Height);

        /// <summary>
        /// Plus sizes are read from the normal image and also serve as the source size when the
        /// hover image is drawn.
        /// </summary>
        public static int GetPlusWidth(Control owner) => GetPlusImageNormal(owner).Width;
        public static int GetPlusHeight(Control owner) => GetPlusImageNormal(owner).Height;
    }
}
