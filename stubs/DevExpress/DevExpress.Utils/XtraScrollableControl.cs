// Stand-in for DevExpress.XtraEditors.XtraScrollableControl (in the DevExpress.Utils assembly, where the
// layout panels stand on it): a WinForms ScrollableControl that keeps its own display rectangle and
// scroll bar visibility, with mouse-wheel scrolling that can be switched off.
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;

namespace DevExpress.XtraEditors
{
    /// <summary>Panel that scrolls its content; keeps its own display rectangle and scroll bar visibility.</summary>
    public class XtraScrollableControl : ScrollableControl, ISupportLookAndFeel
    {
        private UserLookAndFeel _lookAndFeel;
        private Rectangle displayRect;
        private Size requestedScrollMargin;
        private Size scrollMargin;
        private Size userAutoScrollMinSize;

        protected bool HScrollVisible { get => HScroll; set => HScroll = value; }
        protected bool VScrollVisible { get => VScroll; set => VScroll = value; }
        protected int DefaultHScrollBarHeight => SystemInformation.HorizontalScrollBarHeight;
        protected int DefaultVScrollBarWidth => SystemInformation.VerticalScrollBarWidth;

        /// <summary>Shows the scroll bars the display size needs; returns true when anything changed.</summary>
        protected virtual bool ApplyScrollbarChanges(Rectangle display)
        {
            var client = ClientRectangle;
            var needV = display.Height > client.Height;
            var needH = display.Width > client.Width - (needV ? DefaultVScrollBarWidth : 0);
            if (needH && !needV) needV = display.Height > client.Height - DefaultHScrollBarHeight;
            var changed = needH != HScrollVisible || needV != VScrollVisible;
            HScrollVisible = needH; VScrollVisible = needV;
            changed |= SetDisplayRectangleSize(Math.Max(display.Width, client.Width), Math.Max(display.Height, client.Height));
            return changed;
        }

        /// <summary>Sets the size of the scrolled area and keeps its offset within range.</summary>
        protected virtual bool SetDisplayRectangleSize(int width, int height)
        {
            var changed = displayRect.Width != width || displayRect.Height != height;
            displayRect = new Rectangle(displayRect.Location, new Size(width, height));
            var minX = Math.Min(0, ClientRectangle.Width - width);
            var minY = Math.Min(0, ClientRectangle.Height - height);
            SetDisplayRectLocation(Math.Max(displayRect.X, minX), Math.Max(displayRect.Y, minY));
            return changed;
        }

        protected virtual void ForceUpdate() { AdjustFormScrollbars(AutoScroll); Invalidate(true); }

        /// <summary>Brings range, page and position of the shown scroll bars in line with the display rectangle.</summary>
        protected void SyncScrollbars()
        {
            if (!IsHandleCreated) return;
            var client = ClientRectangle;
            if (HScrollVisible) syncScrollbar(HorizontalScroll, displayRect.Width, client.Width, -displayRect.X);
            if (VScrollVisible) syncScrollbar(VerticalScroll, displayRect.Height, client.Height, -displayRect.Y);
        }

        private static void syncScrollbar(ScrollProperties scroll, int displaySize, int clientSize, int offset)
        {
            scroll.Minimum = 0;
            scroll.Maximum = Math.Max(0, displaySize - 1);
            scroll.LargeChange = Math.Max(1, clientSize);
            scroll.SmallChange = 5;
            scroll.Value = Math.Max(0, Math.Min(offset, Math.Max(0, displaySize - clientSize)));
        }
        internal bool MouseWheelScrollEnabled { get; set; } = true;
        protected override void OnMouseWheel(MouseEventArgs e) { if (MouseWheelScrollEnabled) base.OnMouseWheel(e); }
        protected void InitScrollsRects() { }
        protected void PerformNCAreaLayout() => Invalidate();
        public XtraScrollableControl() { AutoScroll = true; Appearance = new AppearanceObject(); }
        public UserLookAndFeel LookAndFeel => _lookAndFeel ??= new ControlUserLookAndFeel(this);
        bool ISupportLookAndFeel.IgnoreChildren => false;
        public AppearanceObject Appearance { get; }
        public bool FireScrollEventOnMouseWheel { get; set; }
        public bool AlwaysScrollActiveControlIntoView { get; set; } = true;
        public new event XtraScrollEventHandler Scroll;
        protected override void OnScroll(ScrollEventArgs se) { base.OnScroll(se); Scroll?.Invoke(this, new XtraScrollEventArgs(se)); }
    }

    /// <summary>Scrolling options of a scrollable control (mouse wheel on/off).</summary>
    public class ScrollHelper
    {
        private readonly XtraScrollableControl _control;
        public ScrollHelper(XtraScrollableControl control) { _control = control; }
        public void EnableScrollOnMouseWheel(bool enable) => _control.MouseWheelScrollEnabled = enable;
    }

    public delegate void XtraScrollEventHandler(object sender, XtraScrollEventArgs e);
    public class XtraScrollEventArgs : EventArgs
    {
        public XtraScrollEventArgs(ScrollEventArgs e) { Type = e.Type; NewValue = e.NewValue; OldValue = e.OldValue; ScrollOrientation = e.ScrollOrientation; }
        public ScrollEventType Type { get; }
        public int NewValue { get; }
        public int OldValue { get; }
        public ScrollOrientation ScrollOrientation { get; }
    }
}
