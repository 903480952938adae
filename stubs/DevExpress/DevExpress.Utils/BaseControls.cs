// Stand-in for the base controls of DevExpress WinForms (BaseControl, BaseStyleControl, XtraForm) and their view-info/painter pair: each is a System.Windows.Forms control that
// lays itself out in a view info and paints through a painter with System.Drawing.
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
using DevExpress.Skins.XtraForm;

namespace DevExpress.XtraEditors.Controls
{
    public enum BorderStyles { Default, NoBorder, Simple, Flat, HotFlat, UltraFlat, Style3D, Office2003 }
}

namespace DevExpress.XtraEditors
{
    /// <summary>Control with a look-and-feel, a tool tip controller and state tracking.</summary>
    [ToolboxItem(false)]
    public class BaseControl : Control, ISupportLookAndFeel
    {
        private UserLookAndFeel _lookAndFeel;

        public BaseControl()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint |
                     ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public virtual UserLookAndFeel LookAndFeel => _lookAndFeel ??= CreateLookAndFeel();
        protected virtual UserLookAndFeel CreateLookAndFeel() => new ControlUserLookAndFeel(this);
        bool ISupportLookAndFeel.IgnoreChildren => false;

        public ToolTipController ToolTipController { get; set; }
        public string ToolTip { get; set; }
        public string ToolTipTitle { get; set; }
        public SuperToolTip SuperTip { get; set; }
        public ToolTipIconType ToolTipIconType { get; set; }
        public virtual bool IsLoading => false;
        protected bool IsDesignMode => DesignMode;
        public bool IsDisposing => Disposing;

        internal bool IsMouseOver { get; private set; }
        internal bool IsMousePressed { get; private set; }

        protected override void OnMouseEnter(EventArgs e) { IsMouseOver = true; base.OnMouseEnter(e); OnStateChanged(); }
        protected override void OnMouseLeave(EventArgs e) { IsMouseOver = false; base.OnMouseLeave(e); OnStateChanged(); }
        protected override void OnMouseDown(MouseEventArgs e) { if (e.Button == MouseButtons.Left) IsMousePressed = true; base.OnMouseDown(e); OnStateChanged(); }
        protected override void OnMouseUp(MouseEventArgs e) { IsMousePressed = false; base.OnMouseUp(e); OnStateChanged(); }
        protected override void OnEnabledChanged(EventArgs e) { base.OnEnabledChanged(e); OnStateChanged(); }
        protected virtual void OnStateChanged() => Invalidate();

        /// <summary>Current state from mouse and enabled flags.</summary>
        public virtual ObjectState CalcState()
        {
            if (!Enabled) return ObjectState.Disabled;
            if (IsMousePressed && IsMouseOver) return ObjectState.Pressed;
            return IsMouseOver ? ObjectState.Hot : ObjectState.Normal;
        }

        public virtual void LayoutChanged() { if (IsHandleCreated) Invalidate(); }
        public virtual void Refresh(bool layout) { if (layout) LayoutChanged(); Refresh(); }
        /// <summary>The control's view info (layout and state), where it has one.</summary>
        public virtual BaseControlViewInfo GetViewInfo() => null;
        public static Size CalcScaledSize(Size size, SizeF factor) => new Size((int)(size.Width * factor.Width), (int)(size.Height * factor.Height));
        public float DpiScale => DevExpress.Utils.DPI.ControlDpi.Get(this) / 96f;
    }

    /// <summary>BaseControl that keeps its appearance, layout and painting in a view info and a painter.</summary>
    public class BaseStyleControl : BaseControl
    {
        private BaseStyleControlViewInfo viewInfo;
        private BaseControlPainter _painter;
        private BorderStyles _borderStyle;

        public BaseStyleControl()
        {
            Appearance = new AppearanceObject();
            Appearance.Changed += (s, e) => LayoutChanged();
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public virtual AppearanceObject Appearance { get; }

        public virtual BorderStyles BorderStyle { get => _borderStyle; set { _borderStyle = value; LayoutChanged(); } }

        [Browsable(false)]
        public virtual BaseStyleControlViewInfo ViewInfo => viewInfo ??= CreateViewInfo();
        protected internal virtual BaseControlPainter Painter => _painter ??= CreatePainter();

        protected virtual BaseStyleControlViewInfo CreateViewInfo() => new BaseStyleControlViewInfo(this);
        public override BaseControlViewInfo GetViewInfo() => ViewInfo;
        protected virtual BaseControlPainter CreatePainter() => new BaseControlPainter();

        protected void ResetViewInfo() { viewInfo = null; _painter = null; }

        public override Color BackColor { get => Appearance.Options.UseBackColor ? Appearance.BackColor : base.BackColor; set { Appearance.BackColor = value; base.BackColor = value; } }
        public override Color ForeColor { get => Appearance.Options.UseForeColor ? Appearance.ForeColor : base.ForeColor; set { Appearance.ForeColor = value; base.ForeColor = value; } }
        public override Font Font { get => Appearance.Options.UseFont ? Appearance.Font : base.Font; set { Appearance.Font = value; base.Font = value; } }

        protected override void OnPaint(PaintEventArgs e)
        {
            using var cache = new GraphicsCache(e);
            ViewInfo.CalcViewInfo(e.Graphics, ClientRectangle);
            Painter.Draw(new ControlGraphicsInfoArgs(ViewInfo, cache, ClientRectangle));
            base.OnPaint(e);
        }

        protected override void OnResize(EventArgs e) { base.OnResize(e); LayoutChanged(); }
        protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); LayoutChanged(); }
    }

    /// <summary>Form with a look-and-feel; the border painter and border effect are asked for when the form is skinned.</summary>
    public class XtraForm : Form, ISupportLookAndFeel
    {
        private UserLookAndFeel _lookAndFeel;
        private FormPainter _formPainter;

        public XtraForm()
        {
            Appearance = new AppearanceObject();
        }

        public UserLookAndFeel LookAndFeel => _lookAndFeel ??= new ControlUserLookAndFeel(this);
        bool ISupportLookAndFeel.IgnoreChildren => false;
        public AppearanceObject Appearance { get; }
        public DefaultBoolean AllowFormSkin { get; set; } = DefaultBoolean.Default;
        public DefaultBoolean AllowMdiBar { get; set; }
        public DefaultBoolean FormBorderEffectEnabled { get; set; }
        /// <summary>Colours of the glow border effect while the form is active / inactive.</summary>
        public Color ActiveGlowColor { get; set; }
        public Color InactiveGlowColor { get; set; }
        public bool ShowMdiChildCaptionInParentTitle { get; set; }
        public Image IconOptionsImage { get; set; }
        public FormIconOptions IconOptions { get; } = new FormIconOptions();
        public string HtmlText { get; set; }

        /// <summary>Painter of the skinned caption and border, made on first use.</summary>
        protected internal FormPainter FormPainter => _formPainter ??= CreateFormBorderPainter();
        protected virtual FormPainter CreateFormBorderPainter() => new FormPainter(this, LookAndFeel);
        protected virtual FormBorderEffect GetFormBorderEffect() => FormBorderEffect.Default;
        protected virtual bool GetAllowSkin() => AllowFormSkin != DefaultBoolean.False && SkinManager.AllowFormSkins;
        public static bool SuppressDeactivation { get; set; }
        public DevExpress.Utils.DPI.DpiScaleInfo ScaleDPI => new(DevExpress.Utils.DPI.ControlDpi.Get(this));
    }

    public class FormIconOptions { public Image Image { get; set; } public Icon Icon { get; set; } public bool ShowIcon { get; set; } = true; }
    public enum FormBorderEffect { Default, None, Shadow, Glow }
}

namespace DevExpress.XtraEditors.ViewInfo
{
    /// <summary>Layout of a control: bounds, client (inside the border) and content rectangles, state,
    /// appearances and the border painter.</summary>
    public class BaseControlViewInfo
    {
        protected Rectangle fBounds, fClientRect, fContentRect;
        private readonly BaseControl _owner;
        private readonly AppearanceObject _paintAppearance = new();
        private readonly AppearanceObject _appearance = new();
        private readonly AppearanceObject _appearanceDisabled = new();
        private BorderPainter _borderPainter;

        public BaseControlViewInfo(BaseControl owner) { _owner = owner; }

        public virtual BaseControl OwnerControl => _owner;
        public Rectangle Bounds { get => fBounds; set => fBounds = value; }
        public Rectangle ClientRect => fClientRect;
        public Rectangle ContentRect => fContentRect;
        public virtual ObjectState State { get; set; }
        public bool IsReady { get; set; }
        public virtual AppearanceObject PaintAppearance => _paintAppearance;
        public virtual AppearanceObject Appearance => _appearance;
        public virtual AppearanceObject AppearanceDisabled => _appearanceDisabled;
        public UserLookAndFeel LookAndFeel => OwnerControl?.LookAndFeel ?? UserLookAndFeel.Default;
        public GraphicsInfo GInfo { get; } = new GraphicsInfo();
        public virtual bool DefaultAllowDrawFocusRect => true;
        public virtual bool AllowDrawFocusRect => DefaultAllowDrawFocusRect && (OwnerControl?.Focused ?? false);
        public int FocusRectThin => 1;
        public virtual bool AllowAnimation => false;
        public bool IsRightToLeft => OwnerControl?.RightToLeft == RightToLeft.Yes;
        public BorderPainter BorderPainter => _borderPainter ??= GetBorderPainter();
        public Rectangle BorderRect => fBounds;
        public BorderObjectInfoArgs BorderInfo { get; private set; }

        /// <summary>The appearance and border style the owner sets.</summary>
        protected virtual AppearanceObject OwnerAppearance => null;
        protected virtual BorderStyles OwnerBorderStyle => BorderStyles.NoBorder;

        /// <summary>Computes the rectangles and the state for the given bounds.</summary>
        public virtual void CalcViewInfo(Graphics g, Rectangle bounds)
        {
            fBounds = bounds;
            State = OwnerControl?.CalcState() ?? ObjectState.Normal;
            UpdatePaintAppearance();
            CalcClientRect(bounds);
            CalcContentRect(fClientRect);
            IsReady = true;
        }

        public virtual void CalcViewInfo(Graphics g) => CalcViewInfo(g, OwnerControl?.ClientRectangle ?? fBounds);
        public virtual void CalcViewInfo() => CalcViewInfo(null);

        protected virtual void CalcClientRect(Rectangle bounds)
        {
            BorderInfo = new BorderObjectInfoArgs(null, PaintAppearance, bounds, CalcBorderState());
            fClientRect = BorderPainter.GetObjectClientRectangle(BorderInfo);
        }

        protected virtual void CalcContentRect(Rectangle bounds) => fContentRect = bounds;

        public virtual void UpdatePaintAppearance()
        {
            var paint = PaintAppearance;
            paint.Reset();
            if (OwnerAppearance != null) paint.Assign(OwnerAppearance);
            paint.Combine(Appearance);
            if (State.HasFlag(ObjectState.Disabled))
                paint.ForeColor = AppearanceDisabled.Options.UseForeColor ? AppearanceDisabled.ForeColor : SystemColors.GrayText;
            var owner = OwnerControl;
            if (owner == null) return;
            if (!paint.Options.UseFont) paint.Font = owner.Font;
            if (!paint.Options.UseForeColor) paint.ForeColor = owner.ForeColor;
            if (!paint.Options.UseBackColor) paint.BackColor = owner.BackColor;
        }

        protected internal virtual void UpdatePainters() { _borderPainter = null; }
        public virtual void Reset() { IsReady = false; }
        public void ResetPainters() => UpdatePainters();
        public virtual ObjectState CalcBorderState() => State;

        protected virtual BorderPainter GetBorderPainter() => GetBorderPainterCore();

        protected virtual BorderPainter GetBorderPainterCore() => OwnerBorderStyle switch
        {
            BorderStyles.NoBorder => new EmptyBorderPainter(),
            BorderStyles.Default => GetDefaultBorderPainter(),
            _ => new SimpleBorderPainter()
        };

        protected virtual BorderPainter GetDefaultBorderPainter() => GetDefaultSkinBorderPainter(LookAndFeel.ActiveLookAndFeel);
        protected virtual BorderPainter GetDefaultSkinBorderPainter(ISkinProvider provider) => new SkinTextBorderPainter(provider);

        public virtual Size CalcBestFit(Graphics g) => fBounds.Size;
        public virtual BaseControlHitInfo CalcHitInfo(Point p) => new BaseControlHitInfo(p, fBounds.Contains(p));
    }

    public class BaseControlHitInfo
    {
        public BaseControlHitInfo(Point point, bool inControl) { HitPoint = point; InControl = inControl; }
        public Point HitPoint { get; }
        public bool InControl { get; }
    }

    public class GraphicsInfo
    {
        /// <summary>Shared measuring graphics (AddGraphics(null) before, ReleaseGraphics after).</summary>
        public static GraphicsInfo Default { get; } = new GraphicsInfo();

        private Bitmap _bmp;
        public Graphics Graphics { get; private set; }
        private GraphicsCache _cache, _idleCache;

        /// <summary>The cache over the added graphics; outside AddGraphics/ReleaseGraphics one over a
        /// measuring graphics, for the brushes, pens and fonts a control takes from it in its OnPaint.</summary>
        public GraphicsCache Cache
        {
            get => _cache ?? (_idleCache ??= new GraphicsCache(Graphics.FromImage(_bmp ??= new Bitmap(1, 1))));
            private set => _cache = value;
        }

        public Graphics AddGraphics(Graphics graphics)
        {
            if (graphics == null) { _bmp ??= new Bitmap(1, 1); graphics = Graphics.FromImage(_bmp); }
            Graphics = graphics;
            Cache = new GraphicsCache(graphics);
            return graphics;
        }

        public void ReleaseGraphics() { Cache?.Dispose(); Cache = null; Graphics = null; }
    }

    /// <summary>View info of a BaseStyleControl: its appearance and border style decide.</summary>
    public class BaseStyleControlViewInfo : BaseControlViewInfo
    {
        public BaseStyleControlViewInfo(BaseStyleControl owner) : base(owner) { }

        public new BaseStyleControl OwnerControl => (BaseStyleControl)base.OwnerControl;
        protected override AppearanceObject OwnerAppearance => OwnerControl?.Appearance;
        protected override BorderStyles OwnerBorderStyle => OwnerControl?.BorderStyle ?? BorderStyles.NoBorder;
    }
}

namespace DevExpress.XtraEditors.Drawing
{
    /// <summary>Paints a control from its view info: background, border, content.</summary>
    public class BaseControlPainter
    {
        public virtual void Draw(ControlGraphicsInfoArgs info)
        {
            DrawBackground(info);
            DrawBorder(info);
            DrawContent(info);
        }

        protected virtual void DrawBackground(ControlGraphicsInfoArgs info)
        {
            if (info.ViewInfo is BaseControlViewInfo vi) vi.PaintAppearance.FillRectangle(info.Cache, vi.Bounds);
        }

        protected virtual void DrawBorder(ControlGraphicsInfoArgs info)
        {
            if (info.ViewInfo is not BaseControlViewInfo vi || vi.BorderInfo == null) return;
            vi.BorderInfo.Cache = info.Cache;
            vi.BorderPainter.DrawObject(vi.BorderInfo);
        }

        protected virtual void DrawContent(ControlGraphicsInfoArgs info) { }
        protected virtual void DrawFocusRect(ControlGraphicsInfoArgs info) { }
    }

    public class BaseStyleControlPainter : BaseControlPainter { }

}

namespace DevExpress.Skins.XtraForm
{
    /// <summary>Paints a skinned form's caption and border; here the system frame is kept.</summary>
    public class FormPainter
    {
        public FormPainter(Control owner, ISkinProvider provider) { Owner = owner; Provider = provider; }
        public Control Owner { get; }
        public ISkinProvider Provider { get; }
        public virtual void DrawCaption(GraphicsCache cache, Rectangle bounds) { }
        protected virtual void DrawText(GraphicsCache cache) { }
        protected virtual void DrawIcon(GraphicsCache cache) { }
        protected virtual void DrawBackground(GraphicsCache cache) { }
        public string Text => Owner.Text;
        public Rectangle CaptionBounds => new Rectangle(0, 0, Owner.Width, SystemInformation.CaptionHeight);
        public Rectangle TextBounds => Rectangle.Inflate(CaptionBounds, -24, 0);
        public bool IsWindowActive => Form.ActiveForm == Owner.FindForm();
        protected virtual AppearanceObject GetDefaultAppearance() => new AppearanceObject { Font = SystemFonts.CaptionFont, ForeColor = SystemColors.ActiveCaptionText };
    }
}
