/*
 * Mutable property bags of skin colours with no logic of their own. MyDialogElementAppearanceInfos
 * holds dialog-wide colours and nests the button and text-box bags; FormTopHorizontalLine reads
 * FormTopHorizontalLineColor from it through the current skin. Nothing sets defaults here, so
 * every Color property starts as default(Color) until a skin assigns it.
 */
using System.Drawing;
using JetBrains.Annotations;
using NorvoFen.ExtendedControls.Core.Skinning.Interfaces;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomForm
{
    [PublicAPI]
    public sealed class MyButtonAppearanceInfos
    {
        /// <summary>
        /// Hover colour of the dialog button's focus rectangle, paired with the normal-state colour
        /// below.
        /// </summary>
        public Color DialogButtonFocusRectangleHoverColor { get; set; }

        public Color DialogButtonFocusRectangleNormalColor { get; set; }

        /// <summary>
        /// Colour set for footer buttons, separate from the in-dialog set below.
        /// </summary>
        public ColorSet FooterButtonColors { get; set; }

        /// <summary>Text colour per state of the in-dialog buttons.</summary>
        public ColorSet InDialogButtonTextColors { get; set; }

        /// <summary>
        /// A single text colour, alongside the per-state InDialogButtonTextColors.
        /// </summary>
        public Color DialogButtonTextColor { get; set; }

        public Color ButtonFocusRectangleColor { get; set; }
    }

    [PublicAPI]
    public sealed class MyDialogElementAppearanceInfos
    {
        /// <summary>
        /// Class-typed, so it is null until assigned and readers must wait for the skin to fill it.
        /// </summary>
        public MyButtonAppearanceInfos ButtonAppearanceInfos { get; set; }

        /// <summary>
        /// Stored as a plain double; no range is checked here.
        /// </summary>
        public double LoadingOverlayOpacity { get; set; }

        public Color LoadingOverlayBackgroundColor { get; set; }

        public Color DialogElementTextColor { get; set; }

        public Color DialogBackgroundColor { get; set; }

        /// <summary>
        /// Read live by FormTopHorizontalLine's BackColor getter.
        /// </summary>
        public Color FormTopHorizontalLineColor { get; set; }
        /// <summary>
        /// Caption colours come as an active and inactive pair, as do the glow colours below.
        /// </summary>
        public Color FormActiveCaptionColor { get; set; }

        public Color FormInactiveCaptionColor { get; set; }

        public Color FormActiveGlowColor { get; set; }

        public Color FormInactiveGlowColor { get; set; }

        public Color DisabledTextColor { get; set; }

        public Color GrayedTextColor { get; set; }

        public Color LinkColor { get; set; }

        public Color IconNormalColor { get; set; }

        /// <summary>Colour the lists' monochrome item images are tinted with.</summary>
        public Color NormalImageColor { get; set; }

        /// <summary>Background a shade darker than the dialog's, e.g. for category splitters.</summary>
        public Color DialogDarkerBackgroundColor { get; set; }

        /// <summary>Class-typed like ButtonAppearanceInfos: null until assigned.</summary>
        public MyTextBoxAppearanceInfos TextBoxAppearanceInfos { get; set; }

        /// <summary>
        /// Footer background colour, distinct from DialogBackgroundColor.
        /// </summary>
        public Color DialogFooterBackgroundColor { get; set; }

        public Color DialogInputElementBackgroundColor { get; set; }

        public Color FormElementThinBorderColor { get; set; }

        public Color SingleSeparatorLineInDialogs { get; set; }

        public Color AssetManagementImagesDialogSeparatorColor { get; set; }

        /// <summary>
        /// Selection is described by a background and text colour pair.
        /// </summary>
        public Color SelectedItemBackgroundColor { get; set; }

        public Color SelectedItemTextColor { get; set; }

        /// <summary>
        /// Link colour for alert windows, separate from the general LinkColor.
        /// </summary>
        public Color AlertWindowLinkColor { get; set; }

        /// <summary>
        /// Tooltips take three colours: background, border and text.
        /// </summary>
        public Color ToolTipBackgroundColor { get; set; }

        public Color ToolTipBorderColor { get; set; }

        public Color ToolTipTextColor { get; set; }

        public Color HtmlToolbarIconNormalColor { get; set; }

        /// <summary>
        /// The calendar's today marker has its own text and background pair.
        /// </summary>
        public Color DateEditCalendarTodayTextColor { get; set; }

        public Color DateEditCalendarTodayBgColor { get; set; }

        /// <summary>
        /// Hover and selection share one text and background pair, so they look the same.
        /// </summary>
        public Color DateEditCalendarHoverOrSelectedTextColor { get; set; }

        public Color DateEditCalendarHoverOrSelectedBgColor { get; set; }
    }
}
