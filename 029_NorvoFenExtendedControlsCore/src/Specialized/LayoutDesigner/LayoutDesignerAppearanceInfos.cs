/*
 * Holds the fonts and colours that one skin supplies for the layout designer controls and for the
 * main form separator. The properties are required, so an object initializer must set every one of
 * them. Most are init-only, but four have public setters and can change after the object is built.
 */
using System.Drawing;

namespace NorvoFen.ExtendedControls.Core.Specialized.LayoutDesigner
{
    public sealed class LayoutDesignerAppearanceInfos
    {
        public required Font ShowMoreLessFont { get; init; }
        public required Font LayoutNameNormalFont { get; init; }
        public required Font LayoutNameSelectedFont { get; init; }

        /// <summary>
        /// The Normal, Hover and Pressed text colours, and the Normal and Hover image colours, are
        /// separate values, so each state of the show-more/less link can be styled on its own.
        /// </summary>
        public required Color ShowMoreLessTextColorNormal { get; init; }
        public required Color ShowMoreLessTextColorHover { get; set; }
        public required Color ShowMoreLessTextColorPressed { get; set; }

        public required Color LayoutTextColorNormal { get; init; }
        public required Color LayoutTextColorHover { get; init; }
        public required Color LayoutTextColorSelected { get; init; }

        public required Color ShowMoreLessImageColorNormal { get; init; }
        public required Color ShowMoreLessImageColorHover { get; set; }

        public required Color AddVariantSvgImageColorNormal { get; init; }
        public required Color AddVariantSvgImageColorHover { get; init; }

        public required Color VariantsAreaBackgroundColor { get; init; }
        public required Color VariantsAreaSeparatorLineColor { get; init; }

        public required Color MainFormSeparatorColor { get; set; }
    }
}
