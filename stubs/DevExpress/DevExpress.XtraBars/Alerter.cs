// Stand-in for DevExpress.XtraBars.Alerter (alert windows): AlertControl shows a small borderless form with caption, text and image at the screen corner, closes it after a delay and raises AlertClick.
using System.ComponentModel;
using DevExpress.Utils;

namespace DevExpress.XtraBars.Alerter
{
    public enum AlertFormLocation { TopLeft, TopRight, BottomLeft, BottomRight }

    /// <summary>What an alert shows: caption, text, an optional hot-tracked text and image, and a tag.</summary>
    public class AlertInfo
    {
        public AlertInfo(string caption, string text) : this(caption, text, null, null, null) { }
        public AlertInfo(string caption, string text, string hotTrackedText) : this(caption, text, hotTrackedText, null, null) { }
        public AlertInfo(string caption, string text, Image image) : this(caption, text, null, image, null) { }
        public AlertInfo(string caption, string text, string hotTrackedText, Image image) : this(caption, text, hotTrackedText, image, null) { }
        public AlertInfo(string caption, string text, string hotTrackedText, Image image, object tag)
        {
            Caption = caption;
            Text = text;
            HotTrackedText = hotTrackedText;
            Image = image;
            Tag = tag;
        }
        public string Caption { get; set; }
        public string Text { get; set; }
        public string HotTrackedText { get; set; }
        public Image Image { get; set; }
        public object Tag { get; set; }
    }

    /// <summary>What an alert form asks of the control that shows it.</summary>
    public interface IAlertControl
    {
        bool AllowHotTrack { get; }
        int AutoFormDelay { get; }
        AppearanceObject AppearanceCaption { get; }
        AppearanceObject AppearanceText { get; }
        AppearanceObject AppearanceHotTrackedText { get; }
        void RaiseAlertClick(AlertFormCore form);
        void RaiseFormClosed(AlertFormCore form);
    }

    public delegate void AlertClickEventHandler(object sender, AlertClickEventArgs e);

    public class AlertClickEventArgs : EventArgs
    {
        public AlertClickEventArgs(AlertInfo info, AlertFormCore form) { Info = info; AlertForm = form; }
        public AlertInfo Info { get; }
        public AlertFormCore AlertForm { get; }
    }

    public delegate void AlertFormClosedEventHandler(object sender, AlertFormClosedEventArgs e);

    public class AlertFormClosedEventArgs : EventArgs
    {
        public AlertFormClosedEventArgs(AlertFormCore form) { AlertForm = form; }
        public AlertFormCore AlertForm { get; }
    }

    /// <summary>Shows alert windows stacked at a corner of the screen that holds the owner form.</summary>
    [ToolboxItem(true)]
    public class AlertControl : Component, IAlertControl
    {
        private readonly List<AlertFormCore> _forms = new();

        public AlertControl() { }
        public AlertControl(IContainer container) : this() { container?.Add(this); }

        public bool AllowHotTrack { get; set; } = true;
        public int AutoFormDelay { get; set; } = 7000;
        public AlertFormLocation FormLocation { get; set; } = AlertFormLocation.BottomRight;
        public bool ShowCloseButton { get; set; } = true;
        public int FormMaxCount { get; set; }
        public AppearanceObject AppearanceCaption { get; } = new();
        public AppearanceObject AppearanceText { get; } = new();
        public AppearanceObject AppearanceHotTrackedText { get; } = new();
        public IReadOnlyList<AlertFormCore> AlertFormList => _forms;

        public event AlertClickEventHandler AlertClick;
        public event AlertFormClosedEventHandler FormClosed;

        public void Show(Form owner, string caption, string text) => Show(owner, new AlertInfo(caption, text));
        public void Show(Form owner, string caption, string text, string hotTrackedText) => Show(owner, new AlertInfo(caption, text, hotTrackedText));
        public void Show(Form owner, string caption, string text, Image image) => Show(owner, new AlertInfo(caption, text, image));
        public void Show(Form owner, string caption, string text, string hotTrackedText, Image image) => Show(owner, new AlertInfo(caption, text, hotTrackedText, image));
        public void Show(Form owner, string caption, string text, string hotTrackedText, Image image, object tag) => Show(owner, new AlertInfo(caption, text, hotTrackedText, image, tag));

        /// <summary>Creates the alert form at the next free place of the corner and shows it.</summary>
        public void Show(Form owner, AlertInfo info)
        {
            if (FormMaxCount > 0 && _forms.Count >= FormMaxCount) _forms[0].Close();
            var form = CreateAlertForm(Point.Empty, this, info);
            form.Location = calcLocation(owner, form.Size);
            _forms.Add(form);
            form.FormClosed += (s, e) => _forms.Remove(form);
            form.Show();
        }

        protected virtual AlertForm CreateAlertForm(Point location, AlertControl control, AlertInfo info) => new AlertForm(location, control, info);

        private Point calcLocation(Form owner, Size size)
        {
            var area = (owner != null ? Screen.FromControl(owner) : Screen.PrimaryScreen).WorkingArea;
            var offset = _forms.Sum(f => f.Height + 4);
            var left = FormLocation is AlertFormLocation.TopLeft or AlertFormLocation.BottomLeft;
            var top = FormLocation is AlertFormLocation.TopLeft or AlertFormLocation.TopRight;
            return new Point(left ? area.Left + 4 : area.Right - size.Width - 4, top ? area.Top + 4 + offset : area.Bottom - size.Height - 4 - offset);
        }

        void IAlertControl.RaiseAlertClick(AlertFormCore form) => AlertClick?.Invoke(this, new AlertClickEventArgs(form.Info, form));
        void IAlertControl.RaiseFormClosed(AlertFormCore form) => FormClosed?.Invoke(this, new AlertFormClosedEventArgs(form));

        protected override void Dispose(bool disposing)
        {
            if (disposing) foreach (var form in _forms.ToList()) form.Close();
            base.Dispose(disposing);
        }
    }

    /// <summary>The alert window: draws its view info, closes itself after the control's delay, reports clicks on its text.</summary>
    [ToolboxItem(false)]
    public class AlertFormCore : Form
    {
        private AlertViewInfo _viewInfo;
        private readonly System.Windows.Forms.Timer _closeTimer = new();
        private bool _textHot;

        public AlertFormCore(Point location, IAlertControl control, AlertInfo info)
        {
            Control = control;
            Info = info;
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            TopMost = true;
            StartPosition = FormStartPosition.Manual;
            Location = location;
            Size = new Size(320, 100);
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint, true);
            _closeTimer.Tick += (s, e) => { _closeTimer.Stop(); Close(); };
        }

        public IAlertControl Control { get; }
        public AlertInfo Info { get; }
        public AlertViewInfo ViewInfo => _viewInfo ??= CreateViewInfo();
        protected override bool ShowWithoutActivation => true;

        protected virtual AlertViewInfo CreateViewInfo() => new AlertViewInfo(this);

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            if (Control.AutoFormDelay > 0) { _closeTimer.Interval = Control.AutoFormDelay; _closeTimer.Start(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            ViewInfo.CalcViewInfo(ClientRectangle);
            ViewInfo.Draw(e.Graphics, _textHot);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            var hot = Control.AllowHotTrack && ViewInfo.TextRect.Contains(e.Location);
            if (hot == _textHot) return;
            _textHot = hot;
            Cursor = hot ? Cursors.Hand : Cursors.Default;
            Invalidate();
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (ViewInfo.CloseButtonRect.Contains(e.Location)) { Close(); return; }
            if (ViewInfo.TextRect.Contains(e.Location) || ViewInfo.CaptionRect.Contains(e.Location)) Control.RaiseAlertClick(this);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            _closeTimer.Stop();
            base.OnFormClosed(e);
            Control.RaiseFormClosed(this);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) _closeTimer.Dispose();
            base.Dispose(disposing);
        }
    }

    public class AlertForm : AlertFormCore
    {
        public AlertForm(Point location, IAlertControl control, AlertInfo info) : base(location, control, info) { }

        /// <summary>Opacity of the window, 0 (clear) to 1 (opaque).</summary>
        public float OpacityLevel { get => (float)Opacity; set => Opacity = value; }
    }

    /// <summary>Layout of an alert window: image on the left, caption above the text, close button at the top right.</summary>
    public class AlertViewInfo
    {
        private Point topElementOffset = new(0, 2);

        public AlertViewInfo(AlertFormCore form) { Owner = form; }
        public AlertFormCore Owner { get; }
        public int Indent => 8;
        public Rectangle ImageRect { get; private set; }
        public Rectangle CaptionRect { get; private set; }
        public Rectangle TextRect { get; private set; }
        public Rectangle CloseButtonRect { get; private set; }

        public virtual void CalcViewInfo(Rectangle client)
        {
            var image = Owner.Info?.Image;
            var top = client.Y + Indent + topElementOffset.Y;
            ImageRect = image == null ? Rectangle.Empty : new Rectangle(client.X + Indent, top, image.Width, image.Height);
            var left = image == null ? client.X + Indent : ImageRect.Right + Indent;
            CloseButtonRect = new Rectangle(client.Right - Indent - 12, client.Y + Indent, 12, 12);
            var captionHeight = font(Owner.Control.AppearanceCaption, true).Height + 2;
            CaptionRect = new Rectangle(left, top, CloseButtonRect.Left - 4 - left, captionHeight);
            TextRect = Rectangle.FromLTRB(left, CaptionRect.Bottom + 4, client.Right - Indent, client.Bottom - Indent);
        }

        internal void Draw(Graphics g, bool textHot)
        {
            var control = Owner.Control;
            g.Clear(SystemColors.Info);
            g.DrawRectangle(SystemPens.ControlDark, 0, 0, Owner.ClientSize.Width - 1, Owner.ClientSize.Height - 1);
            if (Owner.Info?.Image != null) g.DrawImage(Owner.Info.Image, ImageRect);
            TextRenderer.DrawText(g, Owner.Info?.Caption, font(control.AppearanceCaption, true), CaptionRect, color(control.AppearanceCaption), TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
            var textAppearance = textHot ? control.AppearanceHotTrackedText : control.AppearanceText;
            TextRenderer.DrawText(g, textHot && !string.IsNullOrEmpty(Owner.Info?.HotTrackedText) ? Owner.Info.HotTrackedText : Owner.Info?.Text, font(textAppearance, false), TextRect, color(textAppearance), TextFormatFlags.WordBreak | TextFormatFlags.NoPrefix);
            g.DrawLine(SystemPens.ControlDarkDark, CloseButtonRect.Left + 2, CloseButtonRect.Top + 2, CloseButtonRect.Right - 2, CloseButtonRect.Bottom - 2);
            g.DrawLine(SystemPens.ControlDarkDark, CloseButtonRect.Right - 2, CloseButtonRect.Top + 2, CloseButtonRect.Left + 2, CloseButtonRect.Bottom - 2);
        }

        private Font font(AppearanceObject app, bool bold) => app.Options.UseFont ? app.Font : bold ? new Font(Owner.Font, FontStyle.Bold) : Owner.Font;
        private static Color color(AppearanceObject app) => app.Options.UseForeColor ? app.ForeColor : SystemColors.InfoText;
    }
}
