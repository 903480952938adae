/*
 * Holds the ribbon skin's fonts and colors as settable per-instance values, plus a process-wide
 * table of fixed layout numbers for ribbon, bar and submenu drawing. The table is built once, on
 * the first read of DimensionInfos, and then shared. MyBarManagerHelpers copies five of its border
 * and submenu values into bar draw constants, and MyControlFormViewInfo reads the top and bottom
 * content indent. The fonts start as null and must be assigned before anything reads them.
 */
using DevExpress.XtraBars.Ribbon.ViewInfo;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomRibbon;

public class MyMainFormRibbonAppearanceInfos
{
    /// <summary>
    /// Backing cache for DimensionInfos; it stays null until the first read.
    /// </summary>
    private static MyMainFormRibbonAppearanceDimensionInfos? __dimensionInfos;

    /// <summary>
    /// The first read fills the cache from the table below, and every later read returns that same
    /// instance. A change to one of its settable properties is therefore seen by all callers.
    /// </summary>
    public static MyMainFormRibbonAppearanceDimensionInfos DimensionInfos => __dimensionInfos ??= DimensionInfosVectorSkin;

    /// <summary>
    /// Builds a new instance on each access, so reading this property directly bypasses the shared
    /// cache.
    /// </summary>
    private static MyMainFormRibbonAppearanceDimensionInfos DimensionInfosVectorSkin => new()
                                                                                           {
                                                                                               HeaderMarginLeft = 16,
                                                                                               HeaderMarginRight = 16,

                                                                                               OptButtonGroupItemIndent = null,

                                                                                               TabPanelLeftIndent = null,
                                                                                               TabPanelGroupLeftIndent = null,

                                                                                               ContentMarginLeft = 5,
                                                                                               ContentMarginRight = 5,
                                                                                               ContentMarginTop = 0,
                                                                                               ContentMarginBottom = 0,
                                                                                               ContentPanelHeight = 73,

                                                                                               BarContentIndentTopAndBottom = 4,
                                                                                               BarControlFormBorderIndent = 1,

                                                                                               SubMenuGlyphHorzIndent = 7,
                                                                                               SubMenuGlyphCaptionIndent = 0,
                                                                                               SubMenuHorzRightIndent = 8,
                                                                                               SubMenuArrowWidth = -9,

                                                                                               NewLargeImageSize = 24,
                                                                                               LowDpiLargeButtonImageAddY = 3,
                                                                                               HighDpiLargeButtonImageAddY = 7,
                                                                                               LowDpiLargeButtonCaptionAddY = 5,
                                                                                               HighDpiLargeButtonCaptionAddY = 5,

                                                                                               ArrowIndent = 5,
                                                                                               ButtonPadding = 15,
                                                                                               ArrowAddToButtonWidth = 12,

                                                                                               TextOffsetXForArrowButton = -6,
                                                                                               TextOffsetYForArrowButton = 0,
                                                                                               TextOffsetX = -2,
                                                                                               ButtonOffsetX = 3,
                                                                                               HighDpiArrowOffsetAddY = 4,
                                                                                               DownArrowOffsetX = 0,
                                                                                               DownArrowOffsetY = -1,
                                                                                               DownArrowSvgScaleFactor = 0.6d,
                                                                                               RightArrowOffsetX = -4,
                                                                                               RightArrowOffsetY = -4,
                                                                                               RightArrowSvgScaleFactor = 1d,

                                                                                               PageGroupOffsetAlignRightDelta = 5,
                                                                                               PageGroupOffsetAlighRightAdd = 2,

                                                                                               PageHeaderItemsDeltaX = 2,
                                                                                               PageHeaderItemsDeltaY = 2
                                                                                           };

    /// <summary>
    /// The three fonts are declared non-null but start as null, so reading one before a skin
    /// assigns it yields null.
    /// </summary>
    public Font HeaderFont { get; set; } = null!;

    public Font ContentFont { get; set; } = null!;

    public Font SubMenuFont { get; set; } = null!;

    /// <summary>
    /// The color properties hold Color.Empty until a skin sets them.
    /// </summary>
    public Color HeaderNormalTextColor { get; set; }

    public Color HeaderSelectedTextColor { get; set; }

    public Color HeaderHoverTextColor { get; set; }

    public Color HeaderPressedTextColor { get; set; }

    public Color HeaderDisabledTextColor { get; set; }

    public Color ContentNormalTextColor { get; set; }

    public Color ContentSelectedTextColor { get; set; }

    public Color ContentHoverTextColor { get; set; }

    public Color ContentPressedTextColor { get; set; }

    public Color ContentDisabledTextColor { get; set; }

    public Color StatusBarNormalTextColor { get; set; }

    public Color StatusBarHoverTextColor { get; set; }

    public Color StatusBarPressedTextColor { get; set; }

    public Color StatusBarDisabledTextColor { get; set; }

    public Color SubMenuNormalTextColor { get; set; }

    public Color SubMenuHoverTextColor { get; set; }
    
    public Color SubMenuDisabledTextColor { get; set; }

    public Color SubMenuHoverShortcutColor { get; set; }
    
    public Color SubMenuNormalShortcutColor { get; set; }

    public Color BelowRibbonSeparatorColor { get; set; }

    public Color MainFormHtmlAreaThinBorderColor { get; set; }
}

/// <summary>
/// A sealed table of layout numbers. Almost all members are init-only, so they can only be set in
/// an object initializer such as the one in DimensionInfosVectorSkin.
/// </summary>
public sealed class MyMainFormRibbonAppearanceDimensionInfos
{
    public int HeaderMarginLeft { get; init; }
    public int HeaderMarginRight { get; init; }

    /// <summary>
    /// Unlike the init-only members, this property and the two tab panel indents are nullable and
    /// can be set after construction. The shared table sets all three to null, and a later
    /// assignment changes them for every reader of DimensionInfos.
    /// </summary>
    public int? OptButtonGroupItemIndent { get; set; }

    public int? TabPanelLeftIndent { get; set; }
    public int? TabPanelGroupLeftIndent { get; set; }

    public int ContentMarginLeft { get; init; }
    public int ContentMarginRight { get; init; }

    public int ContentMarginTop { get; init; }
    public int ContentMarginBottom { get; init; }

    public int ContentPanelHeight { get; init; }

    // https://www.devexpress.com/Support/Center/Question/Details/T754298
    public int BarContentIndentTopAndBottom { get; init; }

    // https://www.devexpress.com/Support/Center/Question/Details/T741399
    public int BarControlFormBorderIndent { get; init; }

    // https://www.devexpress.com/Support/Center/Question/Details/T754345
    public int SubMenuGlyphHorzIndent { get; init; }

    // https://www.devexpress.com/Support/Center/Question/Details/T754345
    public int SubMenuGlyphCaptionIndent { get; init; }

    // https://www.devexpress.com/Support/Center/Question/Details/T754296
    public int SubMenuHorzRightIndent { get; init; }

    // https://www.devexpress.com/Support/Center/Question/Details/T754296
    public int SubMenuArrowWidth { get; init; }

    /// <summary>
    /// Each LowDpi/HighDpi pair holds two alternatives of the same adjustment. In the shared table
    /// the image pair differs (3 versus 7), while the caption pair is 5 in both.
    /// </summary>
    public int NewLargeImageSize { get; init; }
    public int LowDpiLargeButtonImageAddY { get; init; }
    public int HighDpiLargeButtonImageAddY { get; init; }

    public int LowDpiLargeButtonCaptionAddY { get; init; }
    public int HighDpiLargeButtonCaptionAddY { get; init; }

    /// <summary>
    /// Members in this group may hold negative values, as TextOffsetX does with -2 and
    /// TextOffsetXForArrowButton with -6 in the shared table.
    /// </summary>
    public int ArrowIndent { get; init; }
    public int ButtonPadding { get; init; }
    public int ArrowAddToButtonWidth { get; init; }
    public int TextOffsetXForArrowButton { get; init; }
    public int TextOffsetYForArrowButton { get; init; }
    public int TextOffsetX { get; init; }
    public int ButtonOffsetX { get; init; }
    public int HighDpiArrowOffsetAddY { get; init; }

    public int DownArrowOffsetX { get; init; }
    public int DownArrowOffsetY { get; init; }
    /// <summary>
    /// The two SVG scale factors are doubles, unlike the other members. The shared table uses 0.6
    /// for the down arrow and 1 for the right arrow.
    /// </summary>
    public double DownArrowSvgScaleFactor { get; init; }

    public int RightArrowOffsetX { get; init; }
    public int RightArrowOffsetY { get; init; }
    public double RightArrowSvgScaleFactor { get; init; }

    public int PageGroupOffsetAlignRightDelta { get; init; }
    public int PageGroupOffsetAlighRightAdd { get; init; }

    // SvgImages have offset
    public int PageHeaderItemsDeltaX { get; init; }
    public int PageHeaderItemsDeltaY { get; init; }
}
