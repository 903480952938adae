// Stand-in for DevExpress.Utils.ToolTipController and super tips: shows a control's tool tip text
// through a System.Windows.Forms.ToolTip, with DevExpress-style appearances and delays.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils.Drawing;

namespace DevExpress.Utils
{
    public enum ToolTipIconType { None, Application, Asterisk, Error, Exclamation, Hand, Information, Question, Warning, WindLogo }
    public enum ToolTipType { Default, Standard, SuperTip, Flyout }
    public enum ToolTipLocation { Default, BottomLeft, BottomCenter, BottomRight, TopLeft, TopCenter, TopRight, LeftTop, LeftCenter, LeftBottom, RightTop, RightCenter, RightBottom }

    public class ToolTipItem { public string Text { get; set; } public Image Image { get; set; } public AppearanceObject Appearance { get; } = new(); public DefaultBoolean AllowHtmlText { get; set; } }
    public class ToolTipTitleItem : ToolTipItem { }
    public class ToolTipSeparatorItem : ToolTipItem { }

    public class SuperToolTip
    {
        public List<ToolTipItem> Items { get; } = new();
        public int MaxWidth { get; set; }
        public DefaultBoolean AllowHtmlText { get; set; }
        public override string ToString() => string.Join(Environment.NewLine, Items.Select(i => i.Text).Where(t => !string.IsNullOrEmpty(t)));
    }

    public class ToolTipControllerShowEventArgs : EventArgs
    {
        public string ToolTip { get; set; }
        public string Title { get; set; }
        public SuperToolTip SuperTip { get; set; }
        public ToolTipLocation ToolTipLocation { get; set; }
        public ToolTipType ToolTipType { get; set; }
        public ToolTipIconType IconType { get; set; }
        public object SelectedObject { get; set; }
        public Control SelectedControl { get; set; }
        public bool AllowHtmlText { get; set; }
        public bool Show { get; set; } = true;
    }

    public enum ToolTipStyle { Default, Windows7, Office2003 }

    /// <summary>Shows tool tips for controls with the configured delays.</summary>
    public partial class ToolTipController : Component
    {
        private readonly System.Windows.Forms.ToolTip _toolTip = new();

        public ToolTipController() { }
        public ToolTipController(IContainer container) { container?.Add(this); }

        public static ToolTipController DefaultController { get; } = new ToolTipController();

        public AppearanceObject Appearance { get; } = new();
        public AppearanceObject AppearanceTitle { get; } = new();
        public AppearanceObject Style { get; } = new();
        public ToolTipStyle ToolTipStyle { get; set; }
        public int AutoPopDelay { get => _toolTip.AutoPopDelay; set => _toolTip.AutoPopDelay = value; }
        public int InitialDelay { get => _toolTip.InitialDelay; set => _toolTip.InitialDelay = value; }
        public int ReshowDelay { get => _toolTip.ReshowDelay; set => _toolTip.ReshowDelay = value; }
        public bool Active { get => _toolTip.Active; set => _toolTip.Active = value; }
        public bool AllowHtmlText { get; set; }
        public bool Rounded { get; set; }
        public bool ShowBeak { get; set; }
        public ToolTipType ToolTipType { get; set; }
        public ToolTipLocation ToolTipLocation { get; set; }
        public int KeepWhileHovered { get; set; }
        /// <summary>Whether a click on the control hides the shown hint (unless False).</summary>
        public DefaultBoolean CloseOnClick { get; set; } = DefaultBoolean.Default;
        public event EventHandler<ToolTipControllerShowEventArgs> BeforeShow;

        /// <summary>The control the current hint is shown for.</summary>
        protected Control ActiveControl { get; private set; }
        /// <summary>Kind of the current hint: SuperTip when it shows a super tool tip.</summary>
        protected ToolTipType CurrentToolTipType { get; private set; }
        /// <summary>The super tool tip of the current hint, or null.</summary>
        protected SuperToolTip SuperTooltip { get; private set; }

        public void SetToolTip(Control control, string text) => _toolTip.SetToolTip(control, text);
        /// <summary>The title above the control's hint; a control without a text shows the title as its hint.</summary>
        public void SetTitle(Control control, string title)
        {
            if (string.IsNullOrEmpty(_toolTip.GetToolTip(control))) { _toolTip.SetToolTip(control, title); return; }
            control.MouseEnter += (s, e) => _toolTip.ToolTipTitle = title;
            control.MouseLeave += (s, e) => _toolTip.ToolTipTitle = string.Empty;
        }
        public void SetSuperTip(Control control, SuperToolTip tip) => _toolTip.SetToolTip(control, tip?.ToString());
        public string GetToolTip(Control control) => _toolTip.GetToolTip(control);

        public void ShowHint(ToolTipControllerShowEventArgs args, Control control, Point location)
        {
            BeforeShow?.Invoke(this, args);
            if (!args.Show) return;
            if (ActiveControl != null) ActiveControl.MouseDown -= activeControl_MouseDown;
            ActiveControl = control;
            SuperTooltip = args.SuperTip;
            CurrentToolTipType = args.ToolTipType == ToolTipType.Default && args.SuperTip != null ? ToolTipType.SuperTip : args.ToolTipType;
            control.MouseDown += activeControl_MouseDown;
            _toolTip.ToolTipTitle = args.Title ?? string.Empty;
            _toolTip.Show(args.ToolTip ?? args.SuperTip?.ToString() ?? string.Empty, control, control.PointToClient(location));
        }

        /// <summary>Shows the text at a point of the screen, over the active form.</summary>
        public void ShowHint(string text, Point screenLocation)
        {
            var form = Form.ActiveForm ?? Application.OpenForms.Cast<Form>().FirstOrDefault();
            if (form != null) ShowHint(new ToolTipControllerShowEventArgs { ToolTip = text }, form, screenLocation);
        }

        /// <summary>Shows the text beside the control, on the side the location names.</summary>
        public void ShowHint(string text, Control control, ToolTipLocation location)
        {
            var bounds = control.RectangleToScreen(control.ClientRectangle);
            var point = location switch
            {
                ToolTipLocation.RightTop or ToolTipLocation.RightCenter or ToolTipLocation.RightBottom => new Point(bounds.Right, location == ToolTipLocation.RightTop ? bounds.Top : location == ToolTipLocation.RightBottom ? bounds.Bottom : bounds.Top + bounds.Height / 2),
                ToolTipLocation.LeftTop or ToolTipLocation.LeftCenter or ToolTipLocation.LeftBottom => new Point(bounds.Left, bounds.Top + bounds.Height / 2),
                ToolTipLocation.TopLeft or ToolTipLocation.TopCenter or ToolTipLocation.TopRight => new Point(bounds.Left + bounds.Width / 2, bounds.Top),
                _ => new Point(bounds.Left + bounds.Width / 2, bounds.Bottom)
            };
            ShowHint(new ToolTipControllerShowEventArgs { ToolTip = text, ToolTipLocation = location }, control, point);
        }
        public void HideHint() { foreach (Form f in Application.OpenForms) _toolTip.Hide(f); }

        private void activeControl_MouseDown(object sender, MouseEventArgs e)
        {
            if (CloseOnClick == DefaultBoolean.False) return;
            _toolTip.Hide((Control)sender);
        }

        protected virtual ToolTipViewInfoBase CreateViewInfo() => new DevExpress.Utils.ToolTip.ViewInfo.ToolTipViewInfo(this);

        protected virtual void DrawString(GraphicsCache cache, string text, AppearanceObject appearance, Rectangle bounds) =>
            appearance.DrawString(cache, text, bounds);

        protected override void Dispose(bool disposing) { if (disposing) _toolTip.Dispose(); base.Dispose(disposing); }
    }

    public class ToolTipViewInfoBase
    {
        public ToolTipViewInfoBase() { }
        public ToolTipViewInfoBase(ToolTipController controller) { Controller = controller; }
        public ToolTipController Controller { get; }
        protected virtual Size CalcToolTipSize() => Size.Empty;
        protected virtual Size CalcTextSize(string text, AppearanceObject appearance)
        {
            using var bmp = new Bitmap(1, 1);
            using var g = Graphics.FromImage(bmp);
            return Size.Ceiling(appearance.CalcTextSize(g, text, 0));
        }
    }
}

namespace DevExpress.Utils.ToolTip.ViewInfo
{
    public class ToolTipViewInfo : ToolTipViewInfoBase
    {
        public ToolTipViewInfo() { }
        public ToolTipViewInfo(ToolTipController controller) : base(controller) { }
    }

    public class ToolTipViewInfoSuperTip : ToolTipViewInfoBase
    {
        public ToolTipViewInfoSuperTip(ToolTipController controller) : base(controller) { }
        public ToolTipViewInfoSuperTip(SuperToolTip superTip) { SuperTip = superTip; }
        public SuperToolTip SuperTip { get; }
    }
}
