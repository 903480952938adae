/*
 * Plain mutable colour holders for the HTML browser and text-box look of a skin, with no logic of
 * their own; colours that are never set stay Color.Empty and DeepApplyHtmlStyles stays false.
 */
namespace NorvoFen.ExtendedControls.Core.Skinning.CustomForm;

#region HtmlBrowser

public sealed class MyHtmlBrowserAppearanceInfos
{
    public bool DeepApplyHtmlStyles { get; set; }

    public Color TextColor { get; set; }

    public Color BackgroundColor { get; set; }

    public Color HtmlTableLineColor { get; set; }

    public Color ScrollbarFaceColor { get; set; }

    public Color ScrollbarShadowColor { get; set; }

    public Color ScrollbarHighlightColor { get; set; }

    public Color Scrollbar3DHighlightColor { get; set; }

    public Color ScrollbarDarkShadowColor { get; set; }

    public Color ScrollbarTrackColor { get; set; }

    public Color ScrollbarArrowColor { get; set; }
}

#endregion

#region TextBox

public sealed class MyTextBoxAppearanceInfos
{
    /// <summary>
    /// Border colours are split into focused, hover, normal and disabled states; the background
    /// colours below cover the dialog, normal, read-only and disabled cases.
    /// </summary>
    public Color DialogTextBoxFocusedBorderColor { get; set; }

    public Color DialogTextBoxHoverBorderColor { get; set; }

    public Color DialogTextBoxNormalBorderColor { get; set; }

    public Color DialogTextBoxDisabledBorderColor { get; set; }

    public Color DialogTextBoxBackgroundColor { get; set; }

    public Color DisabledTextEditBackgroundColor { get; set; }

    public Color ReadOnlyTextEditBackgroundColor { get; set; }

    public Color TextEditBackgroundColor { get; set; }

    public Color CueTextColor { get; set; }
}

#endregion
