// Stand-in for DevExpress.XtraEditors.Controls.EditorButtonHelper: the button painter of a border style.
using DevExpress.LookAndFeel;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.Drawing;

namespace DevExpress.XtraEditors.Controls
{
    public static class EditorButtonHelper
    {
        /// <summary>Default draws the look-and-feel's skin button; NoBorder a plain face; every other style a
        /// face with a simple frame.</summary>
        public static EditorButtonPainter GetPainter(BorderStyles style, UserLookAndFeel lookAndFeel) => style switch
        {
            BorderStyles.Default => new SkinEditorButtonPainter((lookAndFeel ?? UserLookAndFeel.Default).ActiveLookAndFeel),
            BorderStyles.NoBorder => new EditorButtonPainter(null),
            _ => new EditorButtonPainter(new SimpleBorderPainter())
        };
    }
}
