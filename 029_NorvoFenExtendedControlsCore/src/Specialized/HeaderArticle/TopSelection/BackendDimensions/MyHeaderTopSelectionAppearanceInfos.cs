/*
 * Fonts and the four text colours for each selected and hover combination of a top-selection item,
 * fixed once initialised.
 */
using System.Drawing;

namespace NorvoFen.ExtendedControls.Core.Specialized.HeaderArticle.TopSelection.BackendDimensions
{
    public sealed class MyHeaderTopSelectionAppearanceInfos
    {
        public Font Font { get; init; }
        public Font FontSelected { get; init; }

        public Color SelectedNormalTextColor { get; init; }
        public Color SelectedHoverTextColor { get; init; }

        public Color UnselectedNormalTextColor { get; init; }
        public Color UnselectedHoverTextColor { get; init; }
    }
}
