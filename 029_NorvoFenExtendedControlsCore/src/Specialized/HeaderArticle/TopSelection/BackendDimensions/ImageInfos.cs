/*
 * Supplies item frame images, plus-button images and their sizes scaled to a control's DPI. Frame
 * images come from the current skin and are zoomed by the control's scale factor. Every frame size
 * is derived from the unselected frame, so all three frame variants are assumed to share it. Plus
 * images are rendered from one SVG in two colours through the skin manager's named SVG cache, and
 * their sizes are read from the normal variant.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Zeta.VoyagerLibrary.Core.Tools.Imaging;
using NorvoFen.ExtendedControls.Core.General.HighDpiHelper;
using NorvoFen.ExtendedControls.Core.Specialized.Custom;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;

namespace NorvoFen.ExtendedControls.Core.Specialized.HeaderArticle.TopSelection.BackendDimensions
{
    internal static class ImageInfos
    {
        /// <summary>
        /// Unscaled gap of 4 pixels between the frame edge and its content on each side.
        /// </summary>
        private static readonly Padding LayoutInhaltPaddingUnscaled = new(4, 4, 4, 4);

        /// <summary>
        /// Size of the picture inside the frame: the frame less the content padding on each side.
        /// </summary>
        public static Size LayoutInhaltSize(Control control)
        {
            var padding = LayoutInhaltPadding(control);
            // Horizontal and Vertical are the sums of both sides: an 80 by 60 frame with 4-pixel
            // padding gives 72 by 52.
            return new Size(LayoutRahmenWidth(control) - padding.Horizontal, LayoutRahmenHeight(control) - padding.Vertical);
        }

        public static Padding LayoutInhaltPadding(Control control)
        {
            return HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, LayoutInhaltPaddingUnscaled);
        }

        public static Image LayoutRahmen(Control control)
        {
            // Nearest-neighbour zooming keeps the frame's pixel edges hard instead of blending
            // them when enlarged.
            return ScaledImageDrawHelper.ZoomImage(
                ProducerSkinManager.Instance.CurrentSkin.ExternalResources.HeaderArticleResourcesHolder.RahmenUnselektiert,
                HighDpiFormCalculationHelper.DpiScaleFactor(control),
                InterpolationMode.NearestNeighbor);
        }

        public static Image LayoutRahmenSelektiert(Control control)
        {
            return ScaledImageDrawHelper.ZoomImage(
                ProducerSkinManager.Instance.CurrentSkin.ExternalResources.HeaderArticleResourcesHolder.RahmenSelektiert,
                HighDpiFormCalculationHelper.DpiScaleFactor(control),
                InterpolationMode.NearestNeighbor);
        }

        public static Image LayoutRahmenHover(Control control)
        {
            return ScaledImageDrawHelper.ZoomImage(
                ProducerSkinManager.Instance.CurrentSkin.ExternalResources.HeaderArticleResourcesHolder.RahmenUnselektiertHover,
                HighDpiFormCalculationHelper.DpiScaleFactor(control),
                InterpolationMode.NearestNeighbor);
        }

        public static Image GetPlusImageNormal(Control owner)
        {
            // The cache key separates the normal and hover renderings, which differ only in
            // colour.
            return ProducerSkinManager.Instance.GetCachedSvgImage("HeaderArticle.PlusImageNormal", () =>
            {
                return SvgHelper.RenderSvgToImage(ProducerSkinManager.Instance.CurrentSkin.ExternalResources.HeaderArticleResourcesHolder.PlusSvgImage,
                    new SvgHelperRenderInformation
                    {
                        Colorize = ProducerSkinManager.Instance.CurrentSkin.LayoutDesignerAppearanceInfos.AddVariantSvgImageColorNormal,
                        ScaleFactor = HighDpiFormCalculationHelper.DpiScaleFactor(owner)
                    });
            }, InternalCacheUsage.Bypass);
        }

        public static Image GetPlusImageHover(Control owner)
        {
            return ProducerSkinManager.Instance.GetCachedSvgImage("HeaderArticle.PlusImageHover", () =>
            {
                return SvgHelper.RenderSvgToImage(ProducerSkinManager.Instance.CurrentSkin.ExternalResources.HeaderArticleResourcesHolder.PlusSvgImage,
                    new SvgHelperRenderInformation
                    {
                        Colorize = ProducerSkinManager.Instance.CurrentSkin.LayoutDesignerAppearanceInfos.AddVariantSvgImageColorHover,
                        ScaleFactor = HighDpiFormCalculationHelper.DpiScaleFactor(owner)
                    });
            }, InternalCacheUsage.Bypass);
        }

        public static int LayoutRahmenWidth(Control control)
        {
            // Scales the skin image's own width rather than measuring the zoomed image, so no
            // image is created just to get a size.
            return HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, ProducerSkinManager.Instance.CurrentSkin.ExternalResources.HeaderArticleResourcesHolder.RahmenUnselektiert.Width);
        }

        public static int LayoutRahmenHeight(Control control)
        {
            return HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, ProducerSkinManager.Instance.CurrentSkin.ExternalResources.HeaderArticleResourcesHolder.RahmenUnselektiert.Height);
        }

        public static int GetPlusWidth(Control owner)
        {
            // Renders or fetches the normal plus image to read its size; the hover image's size is
            // not consulted.
            return GetPlusImageNormal(owner).Width;
        }

        public static int GetPlusHeight(Control owner)
        {
            return GetPlusImageNormal(owner).Height;
        }
    }
}
