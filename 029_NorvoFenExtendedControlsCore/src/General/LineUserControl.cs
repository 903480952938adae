/*
 * Draws a one-color horizontal separator whose color comes from the current skin. Its width may
 * range from 10 to 16384, while MinimumSize and MaximumSize report the same DPI-derived height, so
 * layout cannot stretch it vertically. Back color and tab stop are pinned no matter what is
 * assigned to them.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core.General.HighDpiHelper;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;

namespace NorvoFen.ExtendedControls.Core.General
{
    // ReSharper disable once InconsistentNaming
    public class LineUserControl : Control
    {
        protected override Padding DefaultMargin => MyTextEdit.DefMargin;

        public LineUserControl()
        {
            // Double-buffered user painting is switched on only at run time; in the designer the
            // default styles stay.
            if (!DesignModeHelper.IsDesignMode)
            {
                DoubleBuffered = true;
                SetStyle(ControlStyles.AllPaintingInWmPaint, true);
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
            get => Color.Transparent;
            set { base.BackColor = Color.Transparent; }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Size MinimumSize
        {
            // Reads ignore the value passed to the setter and always report width 10 with the
            // height from calcHeight.
            get => new Size(10, calcHeight());
            set => base.MinimumSize = value;
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Size MaximumSize
        {
            get => new Size(16384, calcHeight());
            set => base.MaximumSize = value;
        }

        private int calcHeight() =>
            HighDpiFormCalculationHelper.CalculateDpiAwareSize(this, 1, 0);

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool TabStop
        {
            get => false;
            // Any assignment writes false to the base, so tabbing never lands on the control.
            set => base.TabStop = false;
        }

        /// <summary>
        /// Background and foreground painting both fill the whole surface with the skin's separator
        /// color, so the transparent BackColor never shows through.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            clear(e.Graphics);
        }

        private void clear(Graphics g) => g.Clear(ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.SingleSeparatorLineInDialogs);

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            clear(e.Graphics);
        }
    }
}
