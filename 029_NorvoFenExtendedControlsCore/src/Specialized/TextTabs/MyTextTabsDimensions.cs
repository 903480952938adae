/*
 * Carries the values a text tab strip is drawn with: alignment, colors for selected and unselected
 * text in normal and hover state, separator color and image, normal and checked fonts, and pixel
 * heights, widths and paddings. It holds no logic; values are filled in by object initializers.
 */
using System.Drawing;
using NorvoFen.ExtendedControls.Core.General;
using NorvoFen.ExtendedControls.Core.Skinning;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;

namespace NorvoFen.ExtendedControls.Core.Specialized.TextTabs {
    public class MyTextTabsDimensions {
        #region Skin Relevant Elements (Layout)

        public TextTabAlignment GlobalAlignment { get; init; }
        public Color BackColor { get; init; }
        /// <summary>
        /// Can be changed after construction, as can HoverBackColor; every other property is
        /// init-only.
        /// </summary>
        public Color SelectedBackColor { get; set; }
        public Color HoverBackColor { get; set; }
        public Color SeparatorColor { get; init; }
        public Color SelectedNormalTextColor { get; init; }
        public Color SelectedHoverTextColor { get; init; }
        public Color UnselectedNormalTextColor { get; init; }
        public Color UnselectedHoverTextColor { get; init; }
        public Font Font { get; init; }
        public Font CheckedFont { get; init; }

        public Image SeparatorImage { get; init; }
        #endregion

        #region Internal Dimensions

        public int GlobalHeight { get; init; }
        public int GlobalPaddingX { get; init; }
        public int SelectedHeight { get; init; }
        public int SelectedPaddingX { get; init; }
        public int SelectedWidth { get; init; }
        public int ItemSeparatorDistanceX { get; init; }
        public string SkinElementName { get; init; }
        public bool AllowMoreHoverStyles { get; init; }
        #endregion
    }
}
