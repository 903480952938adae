// Stand-in for DevExpress.XtraEditors.ViewInfo: the layout of each editor (content, mask box,
// buttons, check glyph and caption) computed from its repository item and control bounds.
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors.ViewInfo
{
    /// <summary>View info of an editor; owner and appearance come from the repository item.</summary>
    public class BaseEditViewInfo : BaseControlViewInfo
    {
        public BaseEditViewInfo(RepositoryItem item) : base(null) { Item = item; }

        public RepositoryItem Item { get; }
        public BaseEdit OwnerEdit => Item.OwnerEdit;
        public override BaseControl OwnerControl => Item.OwnerEdit;
        public object EditValue => OwnerEdit?.EditValue;
        public virtual string DisplayText => OwnerEdit?.DisplayText ?? string.Empty;
        protected override AppearanceObject OwnerAppearance => Item.Appearance;
        protected override BorderStyles OwnerBorderStyle => Item.BorderStyle;
        public bool Focused => OwnerEdit?.Focused ?? false;

        public override void UpdatePaintAppearance()
        {
            base.UpdatePaintAppearance();
            if (Focused && Item.AppearanceFocused.Options.UseBackColor) PaintAppearance.BackColor = Item.AppearanceFocused.BackColor;
            if (Item.ReadOnly && Item.AppearanceReadOnly.Options.UseBackColor) PaintAppearance.BackColor = Item.AppearanceReadOnly.BackColor;
        }

        /// <summary>What of the editor lies at a point: a button, the text area or nothing.</summary>
        public new virtual EditHitInfo CalcHitInfo(Point p)
        {
            if (!fBounds.Contains(p)) return new EditHitInfo(p, false, EditHitTest.None);
            return new EditHitInfo(p, true, fContentRect.Contains(p) ? EditHitTest.Text : EditHitTest.None);
        }
    }

    public enum EditHitTest { None, Text, Button }

    public class EditHitInfo : BaseControlHitInfo
    {
        public EditHitInfo(Point point, bool inControl, EditHitTest hitTest) : base(point, inControl) { HitTest = hitTest; }
        public EditHitTest HitTest { get; }
    }

    /// <summary>Text editor layout: the mask box sits in the content rectangle, vertically centred.</summary>
    public class TextEditViewInfo : BaseEditViewInfo
    {
        public TextEditViewInfo(RepositoryItem item) : base(item) { }
        public new RepositoryItemTextEdit Item => (RepositoryItemTextEdit)base.Item;
        public new TextEdit OwnerEdit => base.OwnerEdit as TextEdit;
        public Rectangle MaskBoxRect { get; protected set; }

        protected override void CalcContentRect(Rectangle bounds)
        {
            base.CalcContentRect(bounds);
            var rect = Rectangle.Empty;
            MaskBoxRect = CalcMaskBoxRect(fContentRect, ref rect);
        }

        /// <summary>Rectangle of the mask box inside the content; rect receives the text area.</summary>
        protected virtual Rectangle CalcMaskBoxRect(Rectangle content, ref Rectangle rect)
        {
            rect = content;
            var r = Rectangle.Inflate(content, -2, 0);
            var h = PaintAppearance.GetFont().Height;
            if (OwnerEdit?.MaskBox.Multiline == true || h >= r.Height) return Rectangle.Inflate(content, -2, -1);
            return new Rectangle(r.X, r.Y + (r.Height - h) / 2, Math.Max(0, r.Width), h);
        }
    }

    /// <summary>Button editor layout: buttons on the right (or left), text in the rest.</summary>
    public class ButtonEditViewInfo : TextEditViewInfo
    {
        private EditorButtonPainter _buttonPainter;

        public ButtonEditViewInfo(RepositoryItem item) : base(item) { }
        public new RepositoryItemButtonEdit Item => (RepositoryItemButtonEdit)base.Item;
        public List<EditorButtonObjectInfoArgs> ButtonInfos { get; } = new();
        public List<EditorButtonObjectInfoArgs> LeftButtons => ButtonInfos.Where(b => b.Button.IsLeft).ToList();
        public List<EditorButtonObjectInfoArgs> RightButtons => ButtonInfos.Where(b => !b.Button.IsLeft).ToList();
        public EditorButtonPainter EditorButtonPainter => _buttonPainter ??= CreateButtonPainter();
        public Size ButtonArrowSize => new Size(7, 4);

        protected virtual EditorButtonPainter CreateButtonPainter() => new SkinEditorButtonPainter(LookAndFeel.ActiveLookAndFeel);
        public virtual ObjectPainter GetButtonPainter(EditorButtonObjectInfoArgs e) => EditorButtonPainter;
        protected override void UpdatePainters() { _buttonPainter = null; base.UpdatePainters(); }

        protected override void CalcContentRect(Rectangle bounds)
        {
            ButtonInfos.Clear();
            var area = bounds;
            foreach (var button in Item.Buttons.Where(b => b.Visible))
            {
                var width = button.Width > 0 ? button.Width : Math.Max(16, area.Height);
                Rectangle r;
                if (button.IsLeft) { r = new Rectangle(area.X, area.Y, width, area.Height); area.X += width; area.Width -= width; }
                else { r = new Rectangle(area.Right - width, area.Y, width, area.Height); area.Width -= width; }
                var info = CreateButtonInfo(button, r);
                ButtonInfos.Add(info);
                CalcButtonState(info, ButtonInfos.Count - 1);
            }
            base.CalcContentRect(area);
        }

        protected virtual EditorButtonObjectInfoArgs CreateButtonInfo(EditorButton button, Rectangle bounds) =>
            new EditorButtonObjectInfoArgs(button, PaintAppearance) { Bounds = bounds };

        /// <summary>Sets the button's state from the mouse; returns true when it changed.</summary>
        protected virtual bool CalcButtonState(EditorButtonObjectInfoArgs info, int index)
        {
            var button = info.Button;
            var hot = OwnerControl != null && OwnerControl.IsHandleCreated && info.Bounds.Contains(OwnerControl.PointToClient(Control.MousePosition));
            var state = !button.Enabled || State.HasFlag(ObjectState.Disabled) ? ObjectState.Disabled : hot ? (Control.MouseButtons == MouseButtons.Left ? ObjectState.Pressed : ObjectState.Hot) : ObjectState.Normal;
            var changed = info.State != state;
            info.State = state;
            return changed;
        }

        public EditorButtonObjectInfoArgs ButtonInfoByPoint(Point p) => ButtonInfos.FirstOrDefault(b => b.Bounds.Contains(p));

        public override EditHitInfo CalcHitInfo(Point p) =>
            ButtonInfoByPoint(p) != null ? new EditHitInfo(p, true, EditHitTest.Button) : base.CalcHitInfo(p);
    }

    public class PopupBaseEditViewInfo : ButtonEditViewInfo { public PopupBaseEditViewInfo(RepositoryItem item) : base(item) { } }
    public class ComboBoxViewInfo : PopupBaseEditViewInfo { public ComboBoxViewInfo(RepositoryItem item) : base(item) { } }
    public class DateEditViewInfo : PopupBaseEditViewInfo { public DateEditViewInfo(RepositoryItem item) : base(item) { } }
    public class PopupContainerEditViewInfo : PopupBaseEditViewInfo { public PopupContainerEditViewInfo(RepositoryItem item) : base(item) { } }
    public class BaseSpinEditViewInfo : ButtonEditViewInfo { public BaseSpinEditViewInfo(RepositoryItem item) : base(item) { } }
    public class HyperLinkEditViewInfo : ButtonEditViewInfo
    {
        public HyperLinkEditViewInfo(RepositoryItem item) : base(item) { }
        public virtual int HorzImageIndent => 2;
        public virtual int VertImageIndent => 0;
    }

    /// <summary>Token editor layout: rows of tokens inside the content margin.</summary>
    public class TokenEditViewInfo : TextEditViewInfo
    {
        public TokenEditViewInfo(RepositoryItem item) : base(item) { }
        protected virtual int ItemContentMargin => 2;
        protected virtual int MinimumTokenToBorderDistanceToAddBottomRow => 4;
        protected virtual int ContentRectMargin => 1;
        protected virtual bool AllowScrolling() => VisibleRowCount > 1;
        public int VisibleRowCount => Math.Max(1, (Item as RepositoryItemTokenEdit)?.MaxExpandLines ?? 1);
        protected virtual int CalcMinHeightCore(Graphics g) => PaintAppearance.GetFont().Height + 2 * (ContentRectMargin + ItemContentMargin);
        public int CalcMinHeight(Graphics g) => CalcMinHeightCore(g);

        protected override void CalcContentRect(Rectangle bounds) => base.CalcContentRect(Rectangle.Inflate(bounds, -ContentRectMargin, -ContentRectMargin));
    }
    public class MemoEditViewInfo : TextEditViewInfo { public MemoEditViewInfo(RepositoryItem item) : base(item) { } }

    /// <summary>Check editor layout: the check object (glyph + caption) fills the content rectangle.</summary>
    public class CheckEditViewInfo : BaseEditViewInfo
    {
        private BaseCheckObjectPainter _checkPainter;

        public CheckEditViewInfo(RepositoryItem item) : base(item) { }
        public new RepositoryItemCheckEdit Item => (RepositoryItemCheckEdit)base.Item;
        public BaseCheckObjectInfoArgs CheckInfo { get; private set; }
        public BaseCheckObjectPainter CheckPainter => _checkPainter ??= CreateCheckPainter();
        public CheckState CheckState => OwnerEdit is CheckEdit c ? c.CheckState : Item.GetStateByValue(EditValue);

        protected virtual BaseCheckObjectInfoArgs CreateCheckArgs() => new BaseCheckObjectInfoArgs(PaintAppearance);
        protected virtual BaseCheckObjectPainter CreateCheckPainter() => new SkinCheckObjectPainter(LookAndFeel.ActiveLookAndFeel);
        protected override void UpdatePainters() { _checkPainter = null; base.UpdatePainters(); }

        public override void CalcViewInfo(Graphics g, Rectangle bounds)
        {
            CheckInfo = CreateCheckArgs();
            base.CalcViewInfo(g, bounds);
            CheckInfo.Appearance = PaintAppearance;
            CheckInfo.Bounds = fContentRect;
            CheckInfo.Caption = Item.Caption;
            CheckInfo.CheckState = CheckState;
            CheckInfo.State = State;
            CheckInfo.GlyphAlignment = Item.GlyphAlignment;
            CheckInfo.FocusRect = AllowDrawFocusRect ? fContentRect : Rectangle.Empty;
        }

        public override bool DefaultAllowDrawFocusRect => true;
    }

    /// <summary>Progress layout: the filled part for the current position.</summary>
    public class ProgressBarViewInfo : BaseEditViewInfo
    {
        public ProgressBarViewInfo(RepositoryItem item) : base(item) { }
        public new RepositoryItemBaseProgressBar Item => (RepositoryItemBaseProgressBar)base.Item;
        public Rectangle ProgressBounds { get; protected set; }
        public float Percent { get; protected set; }

        protected override void CalcContentRect(Rectangle bounds)
        {
            base.CalcContentRect(bounds);
            if (base.Item is RepositoryItemProgressBar p)
            {
                var range = Math.Max(1, p.Maximum - p.Minimum);
                Percent = Math.Max(0, Math.Min(1, (Convert.ToInt32(EditValue ?? 0) - p.Minimum) / (float)range));
                ProgressBounds = new Rectangle(fContentRect.X, fContentRect.Y, (int)(fContentRect.Width * Percent), fContentRect.Height);
            }
        }
    }

    public class MarqueeProgressBarViewInfo : ProgressBarViewInfo
    {
        public MarqueeProgressBarViewInfo(RepositoryItem item) : base(item) { }

        protected override void CalcContentRect(Rectangle bounds)
        {
            base.CalcContentRect(bounds);
            if (base.Item is RepositoryItemMarqueeProgressBar m && OwnerEdit is MarqueeProgressBarControl c)
                ProgressBounds = Rectangle.Intersect(fContentRect, new Rectangle(fContentRect.X + c.MarqueePosition - m.MarqueeWidth, fContentRect.Y, m.MarqueeWidth, fContentRect.Height));
        }
    }

    public class TrackBarViewInfo : BaseEditViewInfo
    {
        public TrackBarViewInfo(RepositoryItem item) : base(item) { }
        public Rectangle TrackLineRect { get; private set; }
        public Rectangle ThumbBounds { get; private set; }

        protected override void CalcContentRect(Rectangle bounds)
        {
            base.CalcContentRect(bounds);
            TrackLineRect = new Rectangle(bounds.X + 4, bounds.Y + bounds.Height / 2 - 2, Math.Max(0, bounds.Width - 8), 4);
            if (Item is RepositoryItemTrackBar t)
            {
                var range = Math.Max(1, t.Maximum - t.Minimum);
                var x = TrackLineRect.X + (int)((Convert.ToInt32(EditValue ?? 0) - t.Minimum) * (double)TrackLineRect.Width / range);
                ThumbBounds = new Rectangle(x - 5, bounds.Y + bounds.Height / 2 - 8, 10, 16);
            }
        }
    }
}
