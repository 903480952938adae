/*
 * One-pixel line docked to the top of its parent and coloured from the current skin's
 * FormTopHorizontalLineColor. BackColor, Text, TabStop and the size limits are overridden so their
 * getters return fixed or skin-derived values and their setters ignore the value passed in.
 * Designer or caller assignments therefore cannot change the line's colour, height or focus
 * behaviour.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core.Skinning.Interfaces;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomForm
{
    public class FormTopHorizontalLine : Panel
    {
        /// <summary>
        /// Looked up through the skin manager on every access, so the BackColor getter follows the
        /// current skin.
        /// </summary>
        private Color myColor =>
            SkinningConfiguration.ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos
                .FormTopHorizontalLineColor;

        public FormTopHorizontalLine()
        {
            // Double buffering, user painting and the colour push run only outside design mode,
            // while Dock is set in both modes.
            if (!DesignModeHelper.IsDesignMode)
            {
                DoubleBuffered = true;
                SetStyle(ControlStyles.AllPaintingInWmPaint, true);
                SetStyle(ControlStyles.ResizeRedraw, true);
                SetStyle(ControlStyles.UserPaint, true);
                SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
                // Applies the style bits set just above.
                UpdateStyles();
                // The setter ignores the assigned value, so this writes the skin colour into
                // base.BackColor.
                BackColor = this.myColor;
            }

            Dock = DockStyle.Top;
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            // After the base background paint, the whole area is cleared to the skin colour,
            // giving a solid fill.
            e.Graphics.Clear(BackColor);
        }

        [JetBrains.Annotations.UsedImplicitly]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Color BackColor
        {
            get => this.myColor;
            // The incoming value is discarded, so BackColor can only be the skin colour.
            set => base.BackColor = this.myColor;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override string Text
        {
            // Text is always empty; since it is serialized as Visible, designer code writes an
            // empty string.
            get => string.Empty;
            set => base.Text = string.Empty;
        }

        [JetBrains.Annotations.UsedImplicitly]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Size MinimumSize
        {
            // With MaximumSize (16384 x 1), height is held at exactly 1 px, and width is at least
            // 10.
            get => new Size(10, 1);
            set => base.MinimumSize = value;
        }

        [JetBrains.Annotations.UsedImplicitly]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Size MaximumSize
        {
            get => new Size(0x4000, 1);
            set => base.MaximumSize = value;
        }

        [JetBrains.Annotations.UsedImplicitly]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new bool TabStop
        {
            // Always false, so the line is skipped in Tab navigation.
            get => false;
            set => base.TabStop = false;
        }
    }
}
