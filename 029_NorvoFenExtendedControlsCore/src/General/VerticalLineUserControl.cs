using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core.General.HighDpiHelper;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;

namespace NorvoFen.ExtendedControls.Core.General
{
    /// <summary>
    /// Vertical separator line of the dialogs: one DPI-scaled pixel wide, in the skin's separator
    /// colour (the upright counterpart of <see cref="LineUserControl"/>).
    /// </summary>
    public class VerticalLineUserControl : Control
    {
        public VerticalLineUserControl()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw | ControlStyles.UserPaint |
                     ControlStyles.OptimizedDoubleBuffer, true);
            TabStop = false;
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Size MinimumSize
        {
            get => new(calcWidth(), 10);
            set => base.MinimumSize = value;
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Size MaximumSize
        {
            get => new(calcWidth(), 16384);
            set => base.MaximumSize = value;
        }

        private int calcWidth() => HighDpiFormCalculationHelper.CalculateDpiAwareSize(this, 1, 0);

        /// <summary>The colour the line is drawn in.</summary>
        protected virtual Color GetLineColor() => DesignModeHelper.IsDesignMode
            ? SystemColors.ControlDark
            : ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.SingleSeparatorLineInDialogs;

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            e.Graphics.Clear(GetLineColor());
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.Clear(GetLineColor());
        }
    }

    /// <summary>A vertical separator line in a colour of its own (<see cref="LineColor"/>).</summary>
    public class VerticalLineColoredUserControl : VerticalLineUserControl
    {
        private Color _lineColor = SystemColors.ControlDark;

        public Color LineColor
        {
            get => _lineColor;
            set
            {
                _lineColor = value;
                Invalidate();
            }
        }

        protected override Color GetLineColor() => _lineColor;
    }
}
