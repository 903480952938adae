/*
 * Scrollable container that works out its own scroll bars from its visible children, their docking
 * and anchors. It reads and writes private XtraScrollableControl fields by reflection.
 * AdjustFormScrollbars is the entry point: unless bars are turned off, it calls
 * ApplyScrollbarChanges, which uses CalcScrollMargin, UpdateDisplayRectangleBounds,
 * SetVisibleScrollbars and SetDisplayRectangleSize in that order. Every adjustment ends by raising
 * ScrollbarChanged. Between BeginUpdate and EndUpdate, ForceUpdate does nothing.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using NorvoFen.ExtendedControls.Core.Skinning.CustomScrollable;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomGroup.ScrollableGroupForArrowDialogs
{
    /// <summary>
    /// Для designer
    /// </summary>
    [DesignerAttribute(typeof(WorkingAreaDesigner))]
    public class MyXtraScrollableHelperControl : MyScrollableControl
    {
        /// <summary>
        /// A single flag, not a counter, so one EndUpdate ends any number of BeginUpdate calls.
        /// </summary>
        private bool _isLock;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        internal Rectangle displayRect
        {
            get
            {
                // Reads the private field of that name. If the value is not a Rectangle, Empty is
                // returned.
                object obj = GetField("displayRect").GetValue(this);
                if (obj is Rectangle)
                {
                    return (Rectangle)obj;
                }
                return Rectangle.Empty;
            }
            set { GetField("displayRect").SetValue(this, value); }
        }


        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        internal bool hscrollVisible
        {
            get
            {
                // Wraps the base HScrollVisible so the logic below can treat it like the reflected
                // fields.
                return HScrollVisible;
            }
            set
            {
                this.HScrollVisible = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        internal Size requestedScrollMargin
        {
            get
            {
                // Same reflection pattern as displayRect, with Size.Empty as the fallback. The two
                // properties below work the same way.
                object obj = GetField("requestedScrollMargin").GetValue(this);
                if (obj is Size)
                {
                    return (Size)obj;
                }
                return Size.Empty;
            }
            set { GetField("requestedScrollMargin").SetValue(this, value); }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        internal Size scrollMargin
        {
            get
            {
                object obj = GetField("scrollMargin").GetValue(this);
                if (obj is Size)
                {
                    return (Size)obj;
                }
                return Size.Empty;
            }
            set { GetField("scrollMargin").SetValue(this, value); }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        internal Size userAutoScrollMinSize
        {
            get
            {
                object obj = GetField("userAutoScrollMinSize").GetValue(this);
                if (obj is Size)
                {
                    return (Size)obj;
                }
                return Size.Empty;
            }
            set { GetField("userAutoScrollMinSize").SetValue(this, value); }
        }


        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        internal bool vscrollVisible
        {
            get
            {
                return VScrollVisible;
            }
            set
            {
                this.VScrollVisible = value;
            }
        }

        protected override bool ApplyScrollbarChanges(Rectangle display)
        {
            // flag collects whether anything changed; flag2 means a horizontal bar is needed,
            // flag3 a vertical one.
            bool flag = false;
            bool flag2 = false;
            bool flag3 = false;
            // dockedBounds becomes the client area without bars and undockedBounds the area with
            // both bars. For each axis, the default bar size is added back or taken off depending
            // on whether that bar is shown now.
            Rectangle dockedBounds = ClientRectangle;
            Rectangle undockedBounds = dockedBounds;



            // Try subtracting off the scroll bars and see how it affects the form area.
            if (this.hscrollVisible)
            {
                dockedBounds.Height += DefaultHScrollBarHeight;
            }
            else
            {
                undockedBounds.Height -= DefaultHScrollBarHeight;
            }

            if (this.vscrollVisible)
            {
                dockedBounds.Width += DefaultVScrollBarWidth;
            }
            else
            {
                undockedBounds.Width -= DefaultVScrollBarWidth;
            }
            // The minimum display size starts as the space left when both bars take room.
            int dockMinWidth = undockedBounds.Width;
            int dockMinHeight = undockedBounds.Height;

            // Re-calc our scroll margin
            CalcScrollMargin();

            // Now apply the user setting
            if (!userAutoScrollMinSize.IsEmpty)
            {
                // A user minimum size plus the margin replaces the start values and provisionally
                // requests both bars. The checks below drop any bar whose axis fits.
                dockMinWidth = userAutoScrollMinSize.Width + scrollMargin.Width;
                dockMinHeight = userAutoScrollMinSize.Height + scrollMargin.Height;
                flag2 = true;
                flag3 = true;
            }

            // Add any scroll margin we have to the dock rect and see if it affects form area.

            UpdateDisplayRectangleBounds(display, ref flag2, ref flag3, ref dockMinWidth, ref dockMinHeight);

            // A bar is dropped when the content fits in the bar-free size on that axis.
            if (dockMinWidth <= dockedBounds.Width)
            {
                flag2 = false;
            }
            if (dockMinHeight <= dockedBounds.Height)
            {
                flag3 = false;
            }
            if (flag2)
            {
                // A needed bar takes space from the other axis. The next two checks then request
                // the other bar if the content no longer fits.
                dockedBounds.Height -= DefaultHScrollBarHeight;
            }
            if (flag3)
            {
                dockedBounds.Width -= DefaultVScrollBarWidth;
            }
            // Example: client 200×100, no bars, a 17 px bar size and one Top|Left child of 150×300
            // at (0,0). The start is 183×83, and the child sets height 300 with a vertical need.
            // Horizontal is dropped since 183 ≤ 200. The vertical bar cuts the width to 183, which
            // is not above 183, so the result is a vertical bar only and a 183×300 display.
            if (flag2 && dockMinHeight > dockedBounds.Height)
            {
                flag3 = true;
            }
            if (flag3 && dockMinWidth > dockedBounds.Width)
            {
                flag2 = true;
            }
            // An axis without a bar takes the available size, so the display fills the client on
            // that axis.
            if (!flag2)
            {
                dockMinWidth = dockedBounds.Width;
            }
            if (!flag3)
            {
                dockMinHeight = dockedBounds.Height;
            }
            // A bar is shown only if the HorizontalScroll or VerticalScroll Visible setting also
            // allows it.
            flag2 = flag2 && HorizontalScroll.Visible;
            flag3 = flag3 && VerticalScroll.Visible;
            flag |= SetVisibleScrollbars(flag2, flag3);

            // The resize counts as a change only while some bar is shown. With no bars the size is
            // still set but triggers no relayout.
            if (this.hscrollVisible || this.vscrollVisible)
            {
                flag |= SetDisplayRectangleSize(dockMinWidth, dockMinHeight);
            }
            else
            {
                SetDisplayRectangleSize(dockMinWidth, dockMinHeight);
            }
            SyncScrollbars();
            return flag;
        }

        private void CalcScrollMargin()
        {
            // Calcs the extra margin we need to add to our scroll region for docked controls.

            if (Controls.Count == 0)
            {
                // With no children, the previous margin stays as it was.
                return;
            }

            // Starts from the requested margin plus DockPadding right and bottom. Each visible
            // right-docked child adds its width and each bottom-docked child adds its height. For
            // example, a 0×0 request, padding 5 and a 20 px bottom strip give 5×25.
            scrollMargin = requestedScrollMargin;
            scrollMargin = new Size(scrollMargin.Width + DockPadding.Right, scrollMargin.Height + DockPadding.Bottom);

            for (int i = 0; i < Controls.Count; i++)
            {
                Control ctl = Controls[i];
                if (ctl != null && ctl.Visible)
                {
                    switch (ctl.Dock)
                    {
                        case DockStyle.Bottom:
                            scrollMargin = new Size(scrollMargin.Width, scrollMargin.Height + ctl.Size.Height);
                            break;
                        case DockStyle.Right:
                            scrollMargin = new Size(scrollMargin.Width + ctl.Size.Width, scrollMargin.Height);
                            break;
                    }
                }
            }
        }

        private Rectangle GetDisplayRectInternal()
        {
            // Set to the client rectangle the first time it is found empty.
            if (displayRect.IsEmpty)
            {
                displayRect = ClientRectangle;
            }
            return displayRect;
        }

        private FieldInfo GetField(string fieldName)
        {
            // Looks up non-public instance fields on XtraScrollableControl itself, so the names
            // must match that type's fields.
            return typeof(XtraScrollableControl).GetField(fieldName, BindingFlags.NonPublic | BindingFlags.Instance);
        }
        protected override bool SetDisplayRectangleSize(int width, int height)
        {
            bool troub = false;

            if (displayRect.Width != width || displayRect.Height != height)
            {
                displayRect = new Rectangle(displayRect.Location, new Size(width, height));
                troub = true;
            }

            // newX and newY are the most negative offsets allowed. They are clamped to 0 when the
            // content is smaller than the client.
            int newX = this.ClientRectangle.Width - width;
            int newY = this.ClientRectangle.Height - height;

            if (newX > 0)
            {
                newX = 0;
            }

            if (newY > 0)
            {
                newY = 0;
            }

            int num1 = displayRect.X;
            int num2 = displayRect.Y;
            // The location is pulled back so the end of the content never sits inside the client.
            // For client height 100 and content 300 the minimum Y is −200, so a Y of −250 becomes
            // −200.
            if (num1 < newX)
            {
                num1 = newX;
            }

            if (num2 < newY)
            {
                num2 = newY;
            }

            SetDisplayRectLocation(num1, num2);

            // True only when the size changed; a change of location alone returns false.
            return troub;
        }
        private bool SetVisibleScrollbars(bool horiz, bool vert)
        {
            // Nothing happens unless a bar's visibility actually changes. Hiding a bar also resets
            // that axis's offset to 0.
            bool troub = horiz != this.hscrollVisible || vert != this.vscrollVisible;

            if (troub)
            {
                int x = displayRect.X;
                int y = displayRect.Y;
                if (!horiz)
                {
                    x = 0;
                }

                if (!vert)
                {
                    y = 0;
                }

                SetDisplayRectLocation(x, y);
                this.hscrollVisible = horiz;
                this.vscrollVisible = vert;
                UpdateStyles();
            }
            return troub;
        }

        private void UpdateDisplayRectangleBounds(Rectangle display, ref bool hScrollVisible, ref bool vScrollVisible, ref int width, ref int height)
        {
            if (Controls.Count == 0)
            {
                return;
            }
            for (int i = 0; i < Controls.Count; i++)
            {
                bool flag = true;
                bool flag2 = true;
                Control control = Controls[i];
                if (control != null && control.Visible)
                {
                    // Each child starts as able to extend both axes; its docking or anchors then
                    // remove axes.
                    UpdateScrollsVisibility(ref flag, ref flag2, control);
                    if (flag || flag2)
                    {
                        // Gives the child's far edge in content coordinates. Subtracting
                        // display.X, which is zero or negative when scrolled, adds the scroll
                        // offset back, and then the margin is added. For display X −40, child X
                        // 10, width 150 and margin 0, the result is 200.
                        int num = -display.X + control.Bounds.X + control.Bounds.Width + this.scrollMargin.Width;
                        int num2 = -display.Y + control.Bounds.Y + control.Bounds.Height + this.scrollMargin.Height;
                        // The sizes only grow, to the largest extent found, and any growth
                        // requests the bar for that axis.
                        if (num > width && flag)
                        {
                            hScrollVisible = true;
                            width = num;
                        }
                        if (num2 > height && flag2)
                        {
                            vScrollVisible = true;
                            height = num2;
                        }
                    }
                }
            }
        }

        private void UpdateScrollsVisibility(ref bool hScrollVisible, ref bool vScrollVisible, Control control)
        {
            if (control == null)
            {
                return;
            }
            // A child docked Top may extend only vertically and one docked Left only horizontally.
            // Children docked Bottom, Right or Fill extend neither axis.
            switch (control.Dock)
            {
                case DockStyle.Top:
                    hScrollVisible = false;
                    return;
                case DockStyle.Bottom:
                case DockStyle.Right:
                case DockStyle.Fill:
                    hScrollVisible = false;
                    vScrollVisible = false;
                    return;
                case DockStyle.Left:
                    vScrollVisible = false;
                    return;
            }
            // Reached for DockStyle.None. An axis counts only if the child is anchored to its
            // start edge and not to its end edge, so the default Top|Left counts on both axes.
            AnchorStyles anchor = control.Anchor;
            if ((anchor & AnchorStyles.Right) == AnchorStyles.Right)
            {
                hScrollVisible = false;
            }
            if ((anchor & AnchorStyles.Left) != AnchorStyles.Left)
            {
                hScrollVisible = false;
            }
            if ((anchor & AnchorStyles.Bottom) == AnchorStyles.Bottom)
            {
                vScrollVisible = false;
            }
            if ((anchor & AnchorStyles.Top) != AnchorStyles.Top)
            {
                vScrollVisible = false;
            }
        }

        protected override void AdjustFormScrollbars(bool displayScrollbars)
        {
            bool hasChanges = false;
            // Reads the display rectangle by reflection and sets it to the client area if it is
            // empty.
            Rectangle display = GetDisplayRectInternal();
            InitScrollsRects();
            // When bars are not wanted, any bar that is shown gets hidden.
            if (!displayScrollbars && (this.hscrollVisible || this.vscrollVisible))
            {
                hasChanges = SetVisibleScrollbars(false, false);
            }
            if (!displayScrollbars)
            {
                display.Width = ClientRectangle.Width;
                display.Height = ClientRectangle.Height;
            }
            else
            {
                hasChanges |= ApplyScrollbarChanges(display);
            }
            // Layout runs only when something changed, but the non-client layout and the event run
            // on every call.
            if (hasChanges)
            {
                PerformLayout();
            }
            PerformNCAreaLayout();
            // MyScrollableGroupControlForArrowDialogs handles this event to refit its working
            // area.
            ScrollbarChanged?.Invoke(this, new ScrollbarChangedEventArgs(displayScrollbars));
        }

        public event EventHandler<ScrollbarChangedEventArgs> ScrollbarChanged;

        protected override void ForceUpdate()
        {
            // While locked, updates are skipped; EndUpdate issues a single one.
            if (_isLock)
                return;

            base.ForceUpdate();
        }

        public void BeginUpdate()
        {
            _isLock = true;
        }

        public void EndUpdate()
        {
            _isLock = false;
            ForceUpdate();
        }
    }

    /// <summary>
    /// Carries the displayScrollbars argument of the AdjustFormScrollbars call that raised the
    /// event.
    /// </summary>
    public class ScrollbarChangedEventArgs : EventArgs
    {
        public ScrollbarChangedEventArgs(bool displayScrollbars)
        {
            DisplayScrollbars = displayScrollbars;
        }
        public bool DisplayScrollbars { get; }
    }
}
