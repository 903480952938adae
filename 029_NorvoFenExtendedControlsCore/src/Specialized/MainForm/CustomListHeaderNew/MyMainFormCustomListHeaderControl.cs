/*
 * Draws a fixed-height, skin-coloured list header whose text is shown in upper case, vertically
 * centred, with an ellipsis when too long, above a one-pixel bottom border. Font, ForeColor and
 * BackColor always return the current skin's values, whatever is assigned. MinimumSize and
 * MaximumSize pin the height while the width stretches. Painting clears to the skin background,
 * draws the text inside the padding through a DPI font helper, then draws the border line.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.HighDpiHelper;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;

namespace NorvoFen.ExtendedControls.Core.Specialized.MainForm.CustomListHeaderNew
{
    public class MyMainFormCustomListHeaderControl : Panel
    {
        /// <summary>
        /// A fixed pixel height; unlike the layout designer bar, it is not scaled for DPI in this
        /// class.
        /// </summary>
        private const int myHeight = 32;

        public MyMainFormCustomListHeaderControl()
        {
            if (!DesignModeHelper.IsDesignMode)
            {
                // In design mode the custom paint styles and skin values are not applied.
                DoubleBuffered = true;
                SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
                SetStyle(ControlStyles.UserPaint, true);
                SetStyle(ControlStyles.AllPaintingInWmPaint, true);
                SetStyle(ControlStyles.ResizeRedraw, true);
                UpdateStyles();

                Font = myFont;
                ForeColor = myForeColor;
                BackColor = myBackColor;
            }
        }

        /// <summary>
        /// Read on each access, so a skin change shows up at the next paint without reassigning
        /// properties.
        /// </summary>
        private Font myFont => ProducerSkinManager.Instance.CurrentSkin.MainFormTreeListAppearanceInfos.F8ListHeaderFont;
        private Color myForeColor => ProducerSkinManager.Instance.CurrentSkin.MainFormTreeListAppearanceInfos.F8ListHeaderForegroundColor;
        private Color myBackColor => ProducerSkinManager.Instance.CurrentSkin.MainFormTreeListAppearanceInfos.F8ListHeaderBackgroundColor;
        private Color myLineColor => ProducerSkinManager.Instance.CurrentSkin.MainFormTreeListAppearanceInfos.F8ListHeaderBorderColor;

        /// <summary>Default left padding for the header text</summary>
        protected override Padding DefaultPadding => new Padding(8, 0, 0, 0);

        /// <summary>Restore size setting during the load of the form</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override Size MinimumSize
        {
            // Width may range from 20 to 16384 while the height stays at 32, so layout cannot
            // resize the header vertically.
            get => new(20, myHeight);
            set => base.MinimumSize = new(20, myHeight);
        }

        /// <summary>Restore size setting during the load of the form</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override Size MaximumSize
        {
            get => new(16384, myHeight);
            set => base.MaximumSize = new(16384, myHeight);
        }

        /// <summary>Restore text setting during the load of the form</summary>
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override string Text
        {
            get => base.Text;
            set
            {
                // Stored upper-cased with invariant culture, so the getter returns the upper-case
                // form. The value must not be null, because ToUpperInvariant is called on it
                // directly. Refresh repaints at once.
                base.Text = value.ToUpperInvariant();
                Refresh();
            }
        }

        /// <summary>Restore font setting during the load of the form</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override Font Font
        {
            get => myFont;
            set => base.Font = myFont;
        }

        /// <summary>Restore forecolor setting during the load of the form</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override Color ForeColor
        {
            get => myForeColor;
            set => base.ForeColor = myForeColor;
        }

        /// <summary>Restore backcolor setting during the load of the form</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override Color BackColor
        {
            get => myBackColor;
            set => base.BackColor = myBackColor;
        }

        /// <summary>Background painting</summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // Distinction between transparent and opaque mode painting (when no content is enough then background colour is needed)
            base.OnPaintBackground(e);

            // A transparent BackColor leaves the base background as it is instead of clearing.
            if (BackColor != Color.Transparent) {
                e.Graphics.Clear(BackColor);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // Clears again with BackColor; under AllPaintingInWmPaint this pass covers the whole
            // surface anyway.
            e.Graphics.Clear(BackColor);

            if (!string.IsNullOrEmpty(Text)) {
                Rectangle r = ClientRectangle;
                // Shrinks the client area by the padding; with the default padding (8,0,0,0) the
                // text starts 8 pixels from the left.
                Rectangle f = new(r.Left + Padding.Left, r.Top + Padding.Top, r.Width - Padding.Horizontal, r.Height - Padding.Vertical);
                int fontHeight = Font.Height;
                // Centres one text line vertically with integer division. For a padded height of
                // 32 and a font height of 15, the top offset is (32 - 15) / 2 = 8.
                Rectangle ft = new(f.Left, f.Top + ((f.Height - fontHeight) / 2), f.Width, fontHeight);
                using StringFormat sf = new() { Trimming = StringTrimming.EllipsisCharacter };
                using HighDpiFontFixerHolder highDpiFontFixerHolder = HighDpiTools.CreateFontHighDpiFixerHolder(Font, e.Graphics, this);
                // The text is drawn with the font from the DPI helper holder, which is disposed
                // with the StringFormat at the end of the block. EllipsisCharacter trims text that
                // overflows the width.
                e.Graphics.DrawString(Text, highDpiFontFixerHolder.Font, ProducerSkinManager.Instance.GetUntranslatedBrush(ForeColor), ft, sf);
            }

            Pen p = ProducerSkinManager.Instance.GetUntranslatedPen(myLineColor, 1f);

            // The bottom - 1 row keeps the border inside the client area; for a height of 32 it
            // lies at y 31.
            e.Graphics.DrawLine(p, ClientRectangle.Left, ClientRectangle.Bottom - 1, ClientRectangle.Right, ClientRectangle.Bottom - 1);
        }
    }
}
