using System.Drawing;
using JetBrains.Annotations;
using NorvoFen.ExtendedControls.Core.Skinning.Interfaces;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomForm
{
    /// <summary>
    /// Plain holder with no validation, so each colour is used as whatever value was last assigned.
    /// </summary>
    [PublicAPI]
    public sealed class MyButtonAppearanceInfos
    {
        public Color DialogButtonFocusRectangleHoverColor { get; set; }

        public Color DialogButtonFocusRectangleNormalColor { get; set; }

        public ColorSet FooterButtonColors { get; set; }
    }

    [PublicAPI]
    public sealed class MyDialogElementAppearanceInfos
    {
        /// <summary>
        /// Class-typed, so this is null until assigned, and readers get no default button colours.
        /// </summary>
        public MyButtonAppearanceInfos ButtonAppearanceInfos { get; set; }

        /// <summary>
        /// Stored as given, with no range check.
        /// </summary>
        public double LoadingOverlayOpacity { get; set; }

        public Color LoadingOverlayBackgroundColor { get; set; }

        public Color DialogElementTextColor { get; set; }

        public Color DialogBackgroundColor { get; set; }

        public Color FormTopHorizontalLineColor { get; set; }
        public Color FormActiveCaptionColor { get; set; }

        public Color FormInactiveCaptionColor { get; set; }

        public Color FormActiveGlowColor { get; set; }

        public Color FormInactiveGlowColor { get; set; }

        public Color DisabledTextColor { get; set; }

        public Color GrayedTextColor { get; set; }

        public Color LinkColor { get; set; }

        public Color IconNormalColor { get; set; }
    }
}
