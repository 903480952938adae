/*
 * A plain settable bag of a font and text, background and line colors. It has no defaults, so
 * unset colors stay Color.Empty and the font stays null.
 */
using System.Drawing;

namespace NorvoFen.ExtendedControls.Core.Specialized.DialogInfoBar
{
    public sealed class MyTopDialogInfoBarAppearanceInfos
    {
        public Font Font { get; set; }

        public Color TextColor { get; set; }

        public Color BackgroundColor { get; set; }

        public Color LineColor { get; set; }
    }
}
