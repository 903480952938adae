/*
 * A top-docked separator strip, one pixel high, colored with the current skin's below-ribbon
 * separator color. Color, text, size limits and tab stop are overridden to fixed values and hidden
 * from the designer, so assignments do not change what their getters report.
 */
using System.ComponentModel;
using System.Drawing;
using System.Reflection.Emit;
using NorvoFen.ExtendedControls.Core.Specialized.Custom;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;

namespace NorvoFen.ExtendedControls.Core.Specialized.MainForm
{
    public class MainFormOnePixelHorizontalSeparatorTop : CustomUniColorPanel
    {
        public MainFormOnePixelHorizontalSeparatorTop()
        {
            // In design mode the constructor skips the skin lookup and leaves the base color in
            // place.
            if (!DesignModeHelper.IsDesignMode)
            {
                BackColor = ProducerSkinManager.Instance.CurrentSkin.MainFormRibbonAppearanceInfos.BelowRibbonSeparatorColor;
            }

            Dock = System.Windows.Forms.DockStyle.Top;
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Color BackColor
        {
            // The getter ignores any stored value and the setter ignores the assigned one. Both
            // read the skin each time, so the color follows whichever skin is current when it is
            // read.
            get { return ProducerSkinManager.Instance.CurrentSkin.MainFormRibbonAppearanceInfos.BelowRibbonSeparatorColor; }
            set { base.BackColor = ProducerSkinManager.Instance.CurrentSkin.MainFormRibbonAppearanceInfos.BelowRibbonSeparatorColor; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override string Text
        {
            get { return string.Empty; }
            set { base.Text = string.Empty; }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Size MinimumSize
        {
            // The getters report fixed bounds: height exactly 1 and width from 10 to 16384. The
            // setters still pass the assigned value to the base.
            get { return new Size(10, 1); }
            set { base.MinimumSize = value; }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Size MaximumSize
        {
            get { return new Size(16384, 1); }
            set { base.MaximumSize = value; }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new bool TabStop
        {
            get { return false; }
            set { base.TabStop = false; }
        }
    }
}
