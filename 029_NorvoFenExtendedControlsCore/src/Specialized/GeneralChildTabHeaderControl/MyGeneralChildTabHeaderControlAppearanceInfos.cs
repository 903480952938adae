/*
 * A font plus text and line colors for the header items, read by the painter and by width
 * measurement; all are init-only except TextColorSelected.
 */
using System.Drawing;

namespace NorvoFen.ExtendedControls.Core.Specialized.GeneralChildTabHeaderControl
{
    public class MyGeneralChildTabHeaderControlAppearanceInfos
    {
        public Font Font { get; init; }
        public Color LineColorSelected { get; init; }

        public Color TextColorHover { get; init; }

        public Color TextColorSelected { get; set; }

        public Color TextColorSelectedHover { get; init; }

        public Color TextColorNormal { get; init; }
    }
}
