// Stand-in for DevExpress labels and panels (LabelControl, PanelControl, GroupControl; XtraScrollableControl
// lies in DevExpress.Utils, as TablePanel stands on it): System.Windows.Forms containers and a label drawn through a view info.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.ViewInfo;

namespace DevExpress.XtraEditors
{
    public enum LabelAutoSizeMode { Default, None, Horizontal, Vertical }
    public enum LabelLineOrientation { Default, Horizontal, Vertical }

    /// <summary>Text label; AutoSizeMode sizes it to its text.</summary>
    public class LabelControl : BaseStyleControl
    {
        private LabelAutoSizeMode _autoSizeMode;

        public LabelControl()
        {
            SetStyle(ControlStyles.Selectable, false);
            TabStop = false;
            BackColor = Color.Transparent;
            Appearance.Options.UseBackColor = false;
        }

        public new LabelControlViewInfo ViewInfo => (LabelControlViewInfo)base.ViewInfo;
        protected override BaseStyleControlViewInfo CreateViewInfo() => new LabelControlViewInfo(this);
        protected override BaseControlPainter CreatePainter() => new LabelControlPainter();

        public LabelAutoSizeMode AutoSizeMode { get => _autoSizeMode; set { _autoSizeMode = value; AdjustSize(); } }
        public LabelLineOrientation LineOrientation { get; set; }
        public bool LineVisible { get; set; }
        public bool AllowHtmlString { get; set; }
        public Image Image { get; set; }
        public ImageAlignToText ImageAlignToText { get; set; }
        public ContentAlignment ImageAlign { get; set; }
        public bool UseMnemonic { get; set; } = true;
        public event HyperlinkClickEventHandler HyperlinkClick;
        protected void RaiseHyperlinkClick(HyperlinkClickEventArgs e) => HyperlinkClick?.Invoke(this, e);

        /// <summary>Sizes the label to its text for the auto-size modes that ask for it.</summary>
        protected virtual void AdjustSize()
        {
            if (!IsHandleCreated && Parent == null) { }
            var mode = _autoSizeMode == LabelAutoSizeMode.Default ? LabelAutoSizeMode.Horizontal : _autoSizeMode;
            if (mode == LabelAutoSizeMode.None) return;
            var size = GetPreferredSize(new Size(mode == LabelAutoSizeMode.Vertical ? Width : 0, 0));
            if (mode == LabelAutoSizeMode.Vertical) Height = size.Height; else Size = size;
        }

        public override Size GetPreferredSize(Size proposedSize)
        {
            using var bmp = new Bitmap(1, 1);
            using var g = Graphics.FromImage(bmp);
            var text = Appearance.Options.UseFont ? Appearance.Font : Font;
            var width = proposedSize.Width > 0 ? proposedSize.Width - Padding.Horizontal : 0;
            var measured = Size.Ceiling(g.MeasureString(string.IsNullOrEmpty(Text) ? " " : Text, text, width <= 0 ? int.MaxValue : width));
            return new Size(measured.Width + Padding.Horizontal, measured.Height + Padding.Vertical);
        }

        protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); AdjustSize(); }
        protected override void OnFontChanged(EventArgs e) { base.OnFontChanged(e); AdjustSize(); }
        protected override void OnPaddingChanged(EventArgs e) { base.OnPaddingChanged(e); AdjustSize(); }
    }


    /// <summary>Panel with a look-and-feel, an appearance and a border.</summary>
    [ToolboxItem(false)]
    public class XtraPanel : Panel, ISupportLookAndFeel
    {
        private UserLookAndFeel _lookAndFeel;
        public XtraPanel() { SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true); }
        public UserLookAndFeel LookAndFeel => _lookAndFeel ??= new ControlUserLookAndFeel(this);
        bool ISupportLookAndFeel.IgnoreChildren => false;
    }

    /// <summary>Panel whose frame (and caption, when shown) is drawn by a group painter.</summary>
    public partial class PanelControl : XtraPanel, IPanelControlOwner, ISupportInitialize
    {
        void ISupportInitialize.BeginInit() => SuspendLayout();
        void ISupportInitialize.EndInit() => ResumeLayout(true);

        private ObjectPainter _painter;
        private BorderStyles _borderStyle = BorderStyles.Default;
        private bool _showCaption;

        public PanelControl()
        {
            Appearance.Changed += (s, e) => Invalidate();
            AppearanceCaption.Changed += (s, e) => Invalidate();
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public virtual AppearanceObject AppearanceCaption { get; } = new AppearanceObject();
        /// <summary>Appearance the panel paints with, over Appearance.</summary>
        public PanelControlViewInfo ViewInfo { get; } = new PanelControlViewInfo();
        public new virtual BorderStyles BorderStyle { get => _borderStyle; set { _borderStyle = value; PerformLayout(); Invalidate(); } }
        public bool ShowCaption { get => _showCaption; set { _showCaption = value; PerformLayout(); Invalidate(); } }
        public Image CaptionImage { get; set; }
        public bool ShowCaptionImage { get; set; }
        public Locations CaptionLocation { get; set; }
        public event GroupCaptionCustomDrawEventHandler CustomDrawCaption;

        protected virtual ObjectPainter CreatePainter() => new SkinGroupObjectPainter(this, LookAndFeel.ActiveLookAndFeel);
        Color IPanelControlOwner.GetForeColor() => ForeColor;
        ObjectPainter IPanelControlOwner.CreateBorderPainter() => new SimpleBorderPainter();
        protected internal ObjectPainter Painter => _painter ??= CreatePainter();
        protected void ResetPainter() { _painter = null; Invalidate(); }

        public override Color BackColor { get => Appearance.Options.UseBackColor ? Appearance.BackColor : base.BackColor; set { Appearance.BackColor = value; base.BackColor = value; } }
        public override Color ForeColor { get => Appearance.Options.UseForeColor ? Appearance.ForeColor : base.ForeColor; set { Appearance.ForeColor = value; base.ForeColor = value; } }

        internal int BorderWidth => _borderStyle == BorderStyles.NoBorder ? 0 : 1;
        internal int CaptionHeight => ShowCaption ? (AppearanceCaption.Options.UseFont ? AppearanceCaption.Font : Font).Height + 8 : 0;

        public override Rectangle DisplayRectangle
        {
            get
            {
                var r = ClientRectangle;
                var b = BorderWidth;
                var top = b + CaptionHeight;
                return new Rectangle(r.X + b + Padding.Left, r.Y + top + Padding.Top, Math.Max(0, r.Width - 2 * b - Padding.Horizontal), Math.Max(0, r.Height - top - b - Padding.Vertical));
            }
        }

        /// <summary>Arguments the painter draws the frame and caption from.</summary>
        protected virtual GroupObjectInfoArgs CreateGroupInfo(GraphicsCache cache)
        {
            var bounds = ClientRectangle;
            var caption = ShowCaption ? new Rectangle(bounds.X, bounds.Y, bounds.Width, CaptionHeight) : Rectangle.Empty;
            var appearance = new AppearanceObject();
            appearance.Assign(ViewInfo.Appearance);
            appearance.Combine(Appearance);
            if (!appearance.Options.UseFont) appearance.Font = Font;
            if (!appearance.Options.UseForeColor) appearance.ForeColor = ForeColor;
            return new GroupObjectInfoArgs
            {
                Cache = cache, Bounds = bounds, Caption = Text, CaptionBounds = caption, ShowCaption = ShowCaption,
                AppearanceCaption = AppearanceCaption, Appearance = appearance, BorderStyle = _borderStyle,
                State = Enabled ? ObjectState.Normal : ObjectState.Disabled,
                ControlBounds = new Rectangle(bounds.X, caption.Bottom, bounds.Width, bounds.Height - caption.Height)
            };
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            using var cache = new GraphicsCache(e);
            var back = BackColor;
            if (back.A > 0) cache.FillRectangle(cache.GetSolidBrush(back), ClientRectangle);
            var info = CreateGroupInfo(cache);
            if (_borderStyle == BorderStyles.NoBorder && !ShowCaption) { base.OnPaint(e); return; }
            var args = new GroupCaptionCustomDrawEventArgs(cache, Painter, info);
            if (ShowCaption) CustomDrawCaption?.Invoke(this, args);
            if (!args.Handled) Painter.DrawObject(info);
            base.OnPaint(e);
        }

        protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); Invalidate(); }
    }

    /// <summary>Panel with a caption bar.</summary>
    public class GroupControl : PanelControl
    {
        public GroupControl() { ShowCaption = true; }
    }

    public enum Locations { Default, Top, Bottom, Left, Right }

    public delegate void GroupCaptionCustomDrawEventHandler(object sender, GroupCaptionCustomDrawEventArgs e);
    public class GroupCaptionCustomDrawEventArgs : EventArgs
    {
        public GroupCaptionCustomDrawEventArgs(GraphicsCache cache, ObjectPainter painter, GroupObjectInfoArgs info) { Cache = cache; Painter = painter; Info = info; }
        public GraphicsCache Cache { get; }
        public Graphics Graphics => Cache.Graphics;
        public ObjectPainter Painter { get; }
        public GroupObjectInfoArgs Info { get; }
        public Rectangle CaptionBounds => Info.CaptionBounds;
        public AppearanceObject Appearance => Info.AppearanceCaption;
        public bool Handled { get; set; }
    }
}

namespace DevExpress.XtraEditors.ViewInfo
{
    public class PanelControlViewInfo
    {
        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }

    public class LabelControlViewInfo : BaseStyleControlViewInfo
    {
        private LabelControlObjectPainter labelPainter;

        public LabelControlViewInfo(BaseStyleControl owner) : base(owner) { }
        public new LabelControl OwnerControl => (LabelControl)base.OwnerControl;
        public LabelControlObjectPainter LabelPainter => labelPainter ??= CreateLabelPainter();
        public Rectangle TextRect { get; private set; }
        public string DisplayText => OwnerControl.Text;

        protected virtual LabelControlObjectPainter CreateLabelPainter() => new LabelControlSkinObjectPainter(LookAndFeel.ActiveLookAndFeel);
        protected override void UpdatePainters() { base.UpdatePainters(); labelPainter = null; }
        protected override BorderStyles OwnerBorderStyle => OwnerControl.BorderStyle == BorderStyles.Default ? BorderStyles.NoBorder : OwnerControl.BorderStyle;

        public override void CalcViewInfo(Graphics g, Rectangle bounds)
        {
            base.CalcViewInfo(g, bounds);
            var p = OwnerControl.Padding;
            TextRect = new Rectangle(fContentRect.X + p.Left, fContentRect.Y + p.Top, Math.Max(0, fContentRect.Width - p.Horizontal), Math.Max(0, fContentRect.Height - p.Vertical));
        }

        public override void UpdatePaintAppearance()
        {
            base.UpdatePaintAppearance();
            if (!OwnerControl.Appearance.Options.UseBackColor) PaintAppearance.BackColor = Color.Transparent;
        }
    }

}

namespace DevExpress.XtraEditors.Drawing
{
    public class LabelInfoArgs : StyleObjectInfoArgs
    {
        public LabelInfoArgs(LabelControlViewInfo viewInfo) { ViewInfo = viewInfo; Appearance = viewInfo.PaintAppearance; Bounds = viewInfo.TextRect; }
        public LabelControlViewInfo ViewInfo { get; }
        public AppearanceObject PaintAppearance => ViewInfo.PaintAppearance;
        public string Text => ViewInfo.DisplayText;
        public Rectangle TextRect => ViewInfo.TextRect;
    }

    /// <summary>Draws a label's text (plain, or with HTML tags stripped).</summary>
    public class LabelControlObjectPainter : ObjectPainter
    {
        public override void DrawObject(ObjectInfoArgs e)
        {
            var le = (LabelInfoArgs)e;
            if (le.ViewInfo.OwnerControl.AllowHtmlString) DrawHtmlString(le); else DrawSimpleString(le);
        }

        protected virtual void DrawSimpleString(LabelInfoArgs le) => DrawText(le, le.Text);

        protected virtual void DrawHtmlString(LabelInfoArgs le) =>
            DrawText(le, System.Text.RegularExpressions.Regex.Replace(le.Text ?? string.Empty, "<[^>]+>", string.Empty));

        private static void DrawText(LabelInfoArgs le, string text)
        {
            using var format = le.PaintAppearance.GetStringFormat();
            if (le.PaintAppearance.TextOptions.VAlignment == VertAlignment.Default) format.LineAlignment = StringAlignment.Near;
            if (le.PaintAppearance.TextOptions.WordWrap == WordWrap.Default) format.FormatFlags &= ~StringFormatFlags.NoWrap;
            format.HotkeyPrefix = le.ViewInfo.OwnerControl.UseMnemonic ? System.Drawing.Text.HotkeyPrefix.Show : System.Drawing.Text.HotkeyPrefix.None;
            le.Cache.DrawString(text, le.PaintAppearance.GetFont(), le.Cache.GetSolidBrush(le.PaintAppearance.GetForeColor()), le.TextRect, format);
        }
    }

    public class LabelControlSkinObjectPainter : LabelControlObjectPainter
    {
        public LabelControlSkinObjectPainter(ISkinProvider provider) { Provider = provider; }
        public ISkinProvider Provider { get; }
    }

    public class LabelControlPainter : BaseControlPainter
    {
        protected override void DrawBackground(ControlGraphicsInfoArgs info)
        {
            if (info.ViewInfo is LabelControlViewInfo vi && vi.PaintAppearance.BackColor.A > 0) base.DrawBackground(info);
        }

        protected override void DrawContent(ControlGraphicsInfoArgs info)
        {
            if (info.ViewInfo is not LabelControlViewInfo vi) return;
            vi.LabelPainter.DrawObject(new LabelInfoArgs(vi) { Cache = info.Cache, State = vi.State });
        }
    }

}
