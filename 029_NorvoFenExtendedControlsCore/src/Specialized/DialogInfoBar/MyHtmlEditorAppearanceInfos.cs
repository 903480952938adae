/*
 * Holds one settable System.Drawing.Color property, ColorExampleBorderColor, as a plain data
 * object with no logic.
 */
using System.Drawing;

namespace NorvoFen.ExtendedControls.Core.Specialized.DialogInfoBar
{
    public sealed class MyHtmlEditorAppearanceInfos
    {
        public Color ColorExampleBorderColor { get; set; }
    }
}
