/*
 * Draws a fixed-height info bar whose colors, font and height are read once from the current
 * skin's symlink info bar appearance. It shows its own Text or, if that is blank, a default notice
 * chosen by AttachedType. The Size, Height, MinimumSize, MaximumSize and Padding overrides pin the
 * height to the skin-derived value whatever callers assign. Initialize should run once the control
 * sits on a form: for an element that is neither a symlink nor a target article, it schedules
 * removal of the bar and shrinks the form by the bar's height when the form loads.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;
using NorvoFen.Main.PageContent.Articles.Helper;

namespace NorvoFen.Main.PageContent.Symlink
{
    public class SymlinkInfoControl : Control
    {
        public enum ElementType
        {
            Container,
            Paragraph,
            Column,
            Article
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ElementType AttachedType { get; set; } = ElementType.Article;

        private readonly int _myHeight;
        private readonly Color _myForeColor;
        private readonly Color _myBackColor;
        private readonly Color _myLineColor;
        private readonly Font _myFont;
        private bool _isInitialized;
        private bool _wantHide;

        public SymlinkInfoControl()
        {
            // Custom double-buffered painting is enabled only at run time, so the designer keeps
            // default painting.
            if (!DesignModeHelper.IsDesignMode)
            {
                DoubleBuffered = true;
                SetStyle(ControlStyles.AllPaintingInWmPaint, true);
                SetStyle(ControlStyles.ResizeRedraw, true);
                SetStyle(ControlStyles.UserPaint, true);
                SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
                SetStyle(ControlStyles.StandardClick, true);
                UpdateStyles();
            }
            var skin = ProducerSkinManager.Instance.CurrentSkin.TopDialogSymlinkInfoBarAppearanceInfos;
            // Height is the font height plus 16 padding pixels plus 1 for the bottom line; a
            // 13-pixel font gives 30.
            _myHeight = skin.Font.Height + 16 + 1;
            _myForeColor = skin.TextColor;
            _myBackColor = skin.BackgroundColor;
            _myLineColor = skin.LineColor;
            _myFont = skin.Font;
            // White only matters for the transparency check in OnPaintBackground; the visible fill
            // is always the skin background color.
            BackColor = Color.White;
            Height = _myHeight;
            Cursor = Cursors.Default;
            TabStop = false;
        }

        public void Initialize(bool isSymlinkOrTargetArticle)
        {
            // Marked initialized whatever the argument, so IsInitialized only tells that the
            // decision was made.
            _isInitialized = true;
            if (!isSymlinkOrTargetArticle)
            {
                // FindForm returns null if the control is not yet on a form; then no handler is
                // registered, yet WantHide still reports true.
                hideMyself();
                _wantHide = true;
            }
            else
            {
                _wantHide = false;
            }
        }

        public bool IsInitialized => _isInitialized;
        public bool WantHide => _wantHide;

        private void hideMyself()
        {
            var parentForm = FindForm();
            if (parentForm is DevExpressXtraFormBase form)
            {
                // Removal and resizing wait for the form's Load event; DidAdjustHeight keeps the
                // height from being reduced twice if the handler runs again.
                form.Load += (_, _) =>
                {
                    Parent?.Controls.Remove(this);

                    // A form whose restored placement moved it keeps its restored bounds, so the
                    // bar is removed but the form is not resized or recentred.
                    var didMoveForm = form is ArticleEditFormBase articleEditForm && articleEditForm.RestoreResult is { DidMoveForm: true };
                    if (!didMoveForm && !DidAdjustHeight)
                    {
                        // The minimum is lowered first so the smaller Height is not clamped by it;
                        // with minimum 400, a bar height of 30 and form height 500, they become
                        // 370 and 470.
                        if (form.MinimumSize.Height > 0)
                            form.MinimumSize = form.MinimumSize with { Height = form.MinimumSize.Height - Height };
                        form.Height -= Height;
                        DidAdjustHeight = true;
                        
                        // A top-level modeless form with no owner or parent centers on the screen;
                        // any other form centers on its parent.
                        if (form is { TopLevel: true, Modal: false } && form.Owner is null && form.ParentForm is null)
                            form.PublicCenterToScreen();
                        else
                            form.PublicCenterToParent();
                    }
                };
            }
        }

        /// <summary>
        /// Public so a caller can set it beforehand to suppress the form resize.
        /// </summary>
        public bool DidAdjustHeight { get; set; }

        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            _ = DesignModeHelper.IsDesignMode;
        }

        public new Size Size
        {
            // The height component is always replaced, so only the width can change.
            get => base.Size with { Height = _myHeight };
            set => base.Size = value with { Height = _myHeight };
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new int Height
        {
            get => _myHeight;
            // The assigned value is ignored and the fixed height is reapplied.
            set => base.Height = _myHeight;
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Size MaximumSize
        {
            // Width may grow up to 4096 but not below the 340 minimum below.
            get => new Size(4096, _myHeight);
            set => base.MaximumSize = new Size(4096, _myHeight);
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Size MinimumSize
        {
            get => new Size(340, _myHeight);
            set => base.MinimumSize = new Size(340, _myHeight);
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new Padding Padding
        {
            // Padding is always empty, since layout is done by the fixed insets in OnPaint.
            get => Padding.Empty;
            set => base.Padding = Padding.Empty;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            // Repaints on every move and on leave so the bar redraws as the pointer crosses it.
            Invalidate();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            Invalidate();
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);

            // Filled with the skin background unless BackColor was made transparent.
            if (BackColor != Color.Transparent)
            {
                e.Graphics.Clear(_myBackColor);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // The designer gets a solid placeholder instead of skinned content.
            if (DesignModeHelper.IsDesignMode)
            {
                e.Graphics.Clear(Color.DeepSkyBlue);
                return;
            }

            e.Graphics.Clear(_myBackColor);
            using (var p = new Pen(_myLineColor))
            {
                var rc = ClientRectangle;
                // Shrinking by one makes Bottom the last pixel row inside the client area; with
                // height 30 the line is drawn at y 29.
                rc.Width--;
                rc.Height--;
                e.Graphics.DrawLine(p, new Point(rc.Left, rc.Bottom), new Point(rc.Right, rc.Bottom));
            }

            var rectangle = ClientRectangle;
            // Text is centered vertically in the 4-pixel inset area: height 30 gives 22, a
            // 13-pixel font gives offset 4, so Y becomes 8.
            rectangle.Inflate(-4, -4);
            // Whitespace-only Text counts as empty and falls back to the per-type notice.
            var text = String.IsNullOrWhiteSpace(Text) ? getText() : Text.Trim();
            var font = _myFont;
            var verticalOffset = (rectangle.Height - font.Height) / 2;
            rectangle = rectangle with { Y = rectangle.Y + verticalOffset, Height = rectangle.Height - verticalOffset };
            TextRenderer.DrawText(e.Graphics, text, font, rectangle, _myForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis | TextFormatFlags.PreserveGraphicsClipping | TextFormatFlags.NoPadding);
        }

        private string getText()
        {
            // Each of the four ElementType values has its own notice; any other value throws.
            return AttachedType switch
            {
                ElementType.Container => "Verknüpfter Container. Änderungen wirken sich auf alle anderen damit verknüpften Container aus",
                ElementType.Paragraph => "Verknüpfte Reihe. Änderungen wirken sich auf alle anderen damit verknüpften Reihen aus",
                ElementType.Column => "Verknüpfte Spalte. Änderungen wirken sich auf alle anderen damit verknüpften Spalten aus",
                ElementType.Article => "Verknüpfter Artikel. Änderungen wirken sich auf alle anderen damit verknüpften Artikel aus",
                _ => throw new ArgumentOutOfRangeException()
            };
        }

        private bool isHover => ClientRectangle.Contains(PointToClient(Control.MousePosition));
    }
}
