/*
 * Background color and unselected bottom-line color, which PaintGlobal uses to fill the strip and
 * draw its full-width bottom line.
 */
using System.Drawing;

namespace NorvoFen.ExtendedControls.Core.Specialized.GeneralChildTabHeaderControl
{
    public class MyGeneralChildTabHeaderCoreControlAppearanceInfos : IMyGeneralChildTabHeaderCoreControlAppearanceInfos
    {
        public Color BackgroundColor { get; set; }
        public Color LineColorUnselected { get; set; }
    }
}
