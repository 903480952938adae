/*
 * Draws a thin horizontal strip filled with the current skin's below-ribbon separator color. At
 * runtime the constructor turns on double-buffered user painting that redraws on resize.
 * Background painting and foreground painting both clear the surface with that color. The size
 * limits keep the height at 1 pixel and the width between 10 and 16384. The back color and tab
 * stop always read as fixed values.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomRibbon
{
    public class BelowMainFormRibbonLineUserControl : Control
    {
        protected override Padding DefaultMargin => MyTextEdit.DefMargin;

        public BelowMainFormRibbonLineUserControl()
        {
            // These styles are set only outside design mode, so the designer keeps the default
            // control styles.
            if (!DesignModeHelper.IsDesignMode)
            {
                DoubleBuffered = true;
                SetStyle(ControlStyles.AllPaintingInWmPaint, true);
                // ResizeRedraw makes a width change repaint the whole strip, not just the newly
                // exposed part.
                SetStyle(ControlStyles.ResizeRedraw, true);
                SetStyle(ControlStyles.UserPaint, true);
                SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
                UpdateStyles();
                Enabled = true;
                Visible = true;
                TabStop = false;
            }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Color BackColor
        {
            // The getter always reports transparent and the setter always stores transparent; the
            // visible color comes from clear, not from BackColor.
            get => Color.Transparent;
            set => base.BackColor = Color.Transparent;
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Size MinimumSize
        {
            // The height always reads as 1 and the width as at least 10. The setter still passes
            // its value to the base, but reads return only this constant.
            get => new Size(10, 1);
            set => base.MinimumSize = value;
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Size MaximumSize
        {
            get => new Size(16384, 1);
            set => base.MaximumSize = value;
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new bool TabStop
        {
            // Reads always give false and writes always store false, so the strip is never reached
            // by tabbing.
            get => false;
            set => base.TabStop = false;
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            // Clearing after the base call overwrites whatever the base drew with the separator
            // color.
            clear(e.Graphics);
        }

        /// <summary>
        /// The color is looked up again on every paint, so a skin switch shows on the next repaint.
        /// </summary>
        private void clear(Graphics g) =>
            g.Clear(NorvoFen.ExtendedControls.Core.SkinningConfiguration.ProducerSkinManager.Instance.CurrentSkin.MainFormRibbonAppearanceInfos.BelowRibbonSeparatorColor);

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // The clear is repeated after base.OnPaint, so anything drawn by Paint handlers is
            // covered by the separator color.
            clear(e.Graphics);
        }
    }
}
