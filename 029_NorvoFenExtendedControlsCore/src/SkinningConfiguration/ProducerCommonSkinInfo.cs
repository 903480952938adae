/*
 * Builds the shared set of Segoe UI fonts and the layout sizes used across skinned dialogs. Nine
 * concrete Font objects are made once per instance from a small set of point sizes and styles. The
 * constructor then assigns them to the public role properties, which can only be set inside this
 * class, and several roles share the same Font object.
 */
using System.Drawing;

namespace NorvoFen.ExtendedControls.Core.SkinningConfiguration;

public sealed class ProducerCommonSkinInfo
{
    public Font MainFormStatusBarFont { get; private init; }

    public Font HeaderBoxFont { get; private init; }

    public Font DialogButtonFont { get; private init; }

    public Font DialogNormalControlFont { get; private init; }

    public Font DialogNormalControlBoldFont { get; private init; }

    public Font DialogLargeControlFont { get; private init; }

    public Font DialogLargeBoldControlFont { get; private init; }

    public Font DialogNormalControlItalicFont { get; private init; }

    public Font DialogSmallControlFont { get; private init; }

    public Font DialogSmallControlBoldFont { get; private init; }

    public Font NewWebsiteWizardHeaderFont { get; private init; }

    public Font GroupBoxTitleFont { get; private init; }

    public Font WindowCaptionFont { get; private init; }

    /// <summary>
    /// Sizes are in points because FontUnit is Point, so 9, 10, 13 and 27 give the small, normal,
    /// large and extra-large steps.
    /// </summary>
    private const string FontName = "Segoe UI";

    private const string FontNameSemiBold = "Segoe UI Semibold";

    private const int FontSizeS = 9;

    private const int FontSizeM = 10;

    private const int FontSizeL = 13;

    private const int FontSizeXL = 27;

    private const GraphicsUnit FontUnit = GraphicsUnit.Point;

    internal Font FontSmallRegular { get; } = new(FontName, FontSizeS, FontStyle.Regular, FontUnit);

    internal Font FontSmallBold { get; } = new(FontName, FontSizeS, FontStyle.Bold, FontUnit);

    internal Font FontNormalRegular { get; } = new(FontName, FontSizeM, FontStyle.Regular, FontUnit);

    internal Font FontNormalBold { get; } = new(FontName, FontSizeM, FontStyle.Bold, FontUnit);

    private Font FontNormalItalic { get; } = new(FontName, FontSizeM, FontStyle.Italic, FontUnit);

    internal Font FontLargeRegular { get; } = new(FontName, FontSizeL, FontStyle.Regular, FontUnit);

    private Font FontLargeBold { get; } = new(FontName, FontSizeL, FontStyle.Bold, FontUnit);

    /// <summary>
    /// The semibold look comes from the separate "Segoe UI Semibold" family with Regular style, not
    /// from a FontStyle flag.
    /// </summary>
    internal Font FontLargeSemiBold { get; } = new(FontNameSemiBold, FontSizeL, FontStyle.Regular, FontUnit);

    internal Font FontExtraLargeRegular { get; } = new(FontName, FontSizeXL, FontStyle.Regular, FontUnit);

    /// <summary>
    /// Role properties point at the shared objects: the status bar, small control and window
    /// caption fonts are all the same 9 point regular Font, and the header box and group box title
    /// share the 13 point semibold one.
    /// </summary>
    public ProducerCommonSkinInfo()
    {
        MainFormStatusBarFont = FontSmallRegular;
        HeaderBoxFont = FontLargeSemiBold;
        DialogButtonFont = FontSmallBold;
        DialogNormalControlFont = FontNormalRegular;
        DialogNormalControlBoldFont = FontNormalBold;
        DialogNormalControlItalicFont = FontNormalItalic;
        DialogLargeControlFont = FontLargeRegular;
        DialogLargeBoldControlFont = FontLargeBold;
        DialogSmallControlFont = FontSmallRegular;
        DialogSmallControlBoldFont = FontSmallBold;
        NewWebsiteWizardHeaderFont = FontExtraLargeRegular;
        GroupBoxTitleFont = FontLargeSemiBold;
        WindowCaptionFont = FontSmallRegular;
    }

    // some more unified guidelines to make the design unified
    public int ButtonHeightPixel { get; } = 26;
    public int TextBoxSingleLineHeightPixel { get; } = 30;
    public int TextBoxLargeSingleLineHeightPixel { get; } = 43;

    // placeholders
    public string LinkColorPlaceholder => "{LinkColor}";
}
