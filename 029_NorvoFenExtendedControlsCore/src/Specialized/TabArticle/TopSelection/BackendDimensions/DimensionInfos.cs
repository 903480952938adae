using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core.General.HighDpiHelper;
using NorvoFen.ExtendedControls.Core.Specialized.Custom;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;
using Zeta.VoyagerLibrary.Core.Tools.Imaging;

namespace NorvoFen.ExtendedControls.Core.Specialized.TabArticle.TopSelection.BackendDimensions
{
    /// <summary>
    /// Holds the unscaled pixel sizes and turns them into DPI-scaled values for one control.
    /// </summary>
    internal static class DimensionInfos
    {
        /// <summary>
        /// The unscaled distance between two tab layout blocks on X
        /// </summary>
        const int OneLayoutBlockDistanceX = 12;

        /// <summary>
        /// The unscaled drag delta before switching to the drag / drop operation
        /// </summary>
        const int DragDelta = 10;

        /// <summary>
        /// The unscaled drag indicator width for the drag / drop insert position
        /// </summary>
        const int DragIndicatorWidth = 3;

        /// <summary>
        /// The top and bottom paddings exist only to build OuterControlTotalHeight and are not
        /// exposed on their own.
        /// </summary>
        const int PaddingTopInOuterControl = 15;

        const int PaddingBottomInOuterControl = 15;

        const int InnerControlPaddingTop = 0;

        const int InnerControlPaddingLeft = 8;

        const int InnerControlPaddingRight = 0;

        /// <summary>
        /// Real right padding kept separate from InnerControlPaddingRight, which is zero, so the
        /// two can differ.
        /// </summary>
        const int InnerControlRealPaddingRight = 8;

        const int DistanceXLastItemToPlus = 7;

        const int ScrollbarHeight = 17;

        /// <summary>
        /// Builds a new snapshot on every call, so callers cache it and drop it when the DPI or
        /// skin changes.
        /// </summary>
        public static DimensionInfosScaled GetScaled(Control control)
        {
            // Block width and height come from the unselected frame image, so every frame state is
            // laid out with that image's size.
            return new DimensionInfosScaled
            {
                OneLayoutBlockWidth = ImageInfos.LayoutRahmenWidth(control),
                OneLayoutBlockHeight = ImageInfos.LayoutRahmenHeight(control),
                OneLayoutBlockDistanceX = HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, OneLayoutBlockDistanceX),
                DragDelta = HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, DragDelta),
                DragIndicatorColor = DragIndicatorColor,
                DragIndicatorWidth = HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, DragIndicatorWidth),
                InnerControlPaddingTop = HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, InnerControlPaddingTop),
                InnerControlPaddingLeft = HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, InnerControlPaddingLeft),
                InnerControlPaddingRight = HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, InnerControlPaddingRight),
                InnerControlRealPaddingRight = HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, InnerControlRealPaddingRight),
                DistanceXLastItemToPlus = HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, DistanceXLastItemToPlus),
                CoreGlobalInnerControlHeight = ImageInfos.LayoutRahmenHeight(control),
                OuterControlTotalHeight = HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, PaddingTopInOuterControl) +
                                          ImageInfos.LayoutRahmenHeight(control) +
                                          HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, PaddingBottomInOuterControl) +
                                          HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, ScrollbarHeight),
                ScrollbarHeight = HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, ScrollbarHeight)
            };
        }

        /// <summary>
        /// The standard drag drop insert indicator color
        /// </summary>
        static readonly Color DragIndicatorColor = Color.GreenYellow;
    }

    /// <summary>
    /// Immutable after creation through init-only setters, so one snapshot can be shared without
    /// being altered.
    /// </summary>
    public sealed class DimensionInfosScaled
    {
        /// <summary>
        /// The scaled width of one tab layout block
        /// </summary>
        public int OneLayoutBlockWidth { get; init; }

        /// <summary>
        /// The scaled height of one tab layout block
        /// </summary>
        public int OneLayoutBlockHeight { get; init; }

        /// <summary>
        /// The scaled distance between two tab layout blocks on X
        /// </summary>
        public int OneLayoutBlockDistanceX { get; init; }

        /// <summary>
        /// The scaled drag delta before switching to the drag / drop operation
        /// </summary>
        public int DragDelta { get; init; }

        /// <summary>
        /// The standard drag drop insert indicator color
        /// </summary>
        public Color DragIndicatorColor { get; init; }

        /// <summary>
        /// The scaled drag indicator width for the drag / drop insert position
        /// </summary>
        public int DragIndicatorWidth { get; init; }

        /// <summary>
        /// The global top spacing for the control
        /// </summary>
        public int InnerControlPaddingTop { get; init; }

        /// <summary>
        /// The global left spacing for the control
        /// </summary>
        public int InnerControlPaddingLeft { get; init; }

        /// <summary>
        /// The global right spacing for the control used to pad the GUI elements
        /// </summary>
        public int InnerControlPaddingRight { get; init; }

        /// <summary>
        /// The global right spacing for the control
        /// </summary>
        public int InnerControlRealPaddingRight { get; init; }

        /// <summary>
        /// The scaled distance between the last tab layout block and the plus at the end
        /// </summary>
        public int DistanceXLastItemToPlus { get; init; }

        /// <summary>
        /// The height of the global inner control
        /// </summary>
        public int CoreGlobalInnerControlHeight { get; init; }

        /// <summary>
        /// The height of the outer control
        /// </summary>
        public int OuterControlTotalHeight { get; init; }

        /// <summary>
        /// The height of the scollbar
        /// </summary>
        public int ScrollbarHeight { get; init; }
    }

    internal static class ImageInfos
    {
        /// <summary>
        /// The inner padding is 8 px left and right and none top and bottom, scaled on each call.
        /// </summary>
        static readonly Padding LayoutInhaltPaddingUnscaled = new Padding(8, 0, 8, 0);

        /// <summary>
        /// Size of the picture inside the frame: the frame less the content padding on each side.
        /// </summary>
        public static Size LayoutInhaltSize(Control control)
        {
            var padding = LayoutInhaltPadding(control);
            return new Size(LayoutRahmenWidth(control) - padding.Horizontal, LayoutRahmenHeight(control) - padding.Vertical);
        }

        public static Padding LayoutInhaltPadding(Control control)
        {
            return HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, LayoutInhaltPaddingUnscaled);
        }

        /// <summary>
        /// Each frame getter zooms the skin image again on every call; nearest neighbour keeps the
        /// frame edges sharp when scaled.
        /// </summary>
        public static Image LayoutRahmen(Control control)
        {
            return ScaledImageDrawHelper.ZoomImage(ProducerSkinManager.Instance.CurrentSkin.ExternalResources.TabArticleResourcesHolder.RahmenUnselektiert,
                HighDpiFormCalculationHelper.DpiScaleFactor(control),
                InterpolationMode.NearestNeighbor);
        }

        public static Image LayoutRahmenSelektiert(Control control)
        {
            return ScaledImageDrawHelper.ZoomImage(ProducerSkinManager.Instance.CurrentSkin.ExternalResources.TabArticleResourcesHolder.RahmenSelektiert,
                HighDpiFormCalculationHelper.DpiScaleFactor(control),
                InterpolationMode.NearestNeighbor);
        }

        public static Image LayoutRahmenHover(Control control)
        {
            return ScaledImageDrawHelper.ZoomImage(ProducerSkinManager.Instance.CurrentSkin.ExternalResources.TabArticleResourcesHolder.RahmenUnselektiertHover,
                HighDpiFormCalculationHelper.DpiScaleFactor(control),
                InterpolationMode.NearestNeighbor);
        }

        public static Image LayoutRahmenSelektiertHover(Control control)
        {
            return ScaledImageDrawHelper.ZoomImage(ProducerSkinManager.Instance.CurrentSkin.ExternalResources.TabArticleResourcesHolder.RahmenSelektiertHover,
                HighDpiFormCalculationHelper.DpiScaleFactor(control),
                InterpolationMode.NearestNeighbor);
        }

        /// <summary>
        /// The cache key is fixed and does not include the DPI factor, and the bypass flag is
        /// passed through, so how a DPI change is picked up depends on GetCachedSvgImage.
        /// </summary>
        public static Image GetPlusImageNormal(Control owner) => ProducerSkinManager.Instance.GetCachedSvgImage("TabArticle.PlusImageNormal", () =>
            SvgHelper.RenderSvgToImage(ProducerSkinManager.Instance.CurrentSkin.ExternalResources.HeaderArticleResourcesHolder.PlusSvgImage,
                new SvgHelperRenderInformation
                {
                    Colorize = ProducerSkinManager.Instance.CurrentSkin.LayoutDesignerAppearanceInfos.AddVariantSvgImageColorNormal,
                    ScaleFactor = HighDpiFormCalculationHelper.DpiScaleFactor(owner)
                }), InternalCacheUsage.Bypass);

        public static Image GetPlusImageHover(Control owner) => ProducerSkinManager.Instance.GetCachedSvgImage("TabArticle.PlusImageHover", () =>
            SvgHelper.RenderSvgToImage(ProducerSkinManager.Instance.CurrentSkin.ExternalResources.HeaderArticleResourcesHolder.PlusSvgImage,
                new SvgHelperRenderInformation
                {
                    Colorize = ProducerSkinManager.Instance.CurrentSkin.LayoutDesignerAppearanceInfos.AddVariantSvgImageColorHover,
                    ScaleFactor = HighDpiFormCalculationHelper.DpiScaleFactor(owner)
                }), InternalCacheUsage.Bypass);

        public static int LayoutRahmenWidth(Control control)
        {
            return HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, ProducerSkinManager.Instance.CurrentSkin.ExternalResources.TabArticleResourcesHolder.RahmenUnselektiert.Width);
        }

        public static int LayoutRahmenHeight(Control control)
        {
            return HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, ProducerSkinManager.Instance.CurrentSkin.ExternalResources.TabArticleResourcesHolder.RahmenUnselektiert.Height);
        }

        /// <summary>
        /// The plus size is always taken from the normal image, so the painter's source rectangle
        /// assumes the hover image has the same size.
        /// </summary>
        public static int GetPlusWidth(Control owner) => GetPlusImageNormal(owner).Width;

        public static int GetPlusHeight(Control owner) => GetPlusImageNormal(owner).Height;
    }

    public sealed class MyTopSelectionAppearanceInfos
    {
        public Font Font { get; init; }
        public Font FontSelected { get; init; }
        public Color SelectedNormalTextColor { get; init; }
        public Color SelectedHoverTextColor { get; init; }
        public Color UnselectedNormalTextColor { get; init; }
        public Color UnselectedHoverTextColor { get; init; }
    }
}
