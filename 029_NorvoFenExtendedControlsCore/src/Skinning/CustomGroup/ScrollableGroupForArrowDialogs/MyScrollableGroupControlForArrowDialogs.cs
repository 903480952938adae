/*
 * Panel that builds three children on first need: a vertical scroll bar docked right, a bold
 * caption label and an inner scrollable working area inset by DPI-scaled margins. The outer bar
 * drives the area's AutoScrollPosition. Adding children to the area, resizing the panel, or the
 * area's own scroll bars changing all recompute the bar range and visibility and refit the area.
 * Every child lookup first calls checkCreateControls, so these lookups work before the handle
 * exists.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using NorvoFen.ExtendedControls.Core.General.HighDpiHelper;
using NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomScrollable;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomGroup.ScrollableGroupForArrowDialogs
{
    [DesignerAttribute(typeof(TestControlDesigner))]
    public class MyScrollableGroupControlForArrowDialogs : Panel
    {
        ScrollHelper _sh;

        /// <summary>
        /// Margins around the inner area, in unscaled pixels; the properties below scale each one
        /// on every read. Unscaled, a 400×300 client gives an area at (31,63) sized 339×207.
        /// </summary>
        const int leftUnscaled = 31;
        const int topUnscaled = 63;
        const int rightUnscaled = 30;
        const int bottomUnscaled = 30;

        string _text;


        int left
        {
            get { return HighDpiFormCalculationHelper.CalculateDpiAwareSize(this, leftUnscaled); }
        }

        int top
        {
            get { return HighDpiFormCalculationHelper.CalculateDpiAwareSize(this, topUnscaled); }
        }

        int right
        {
            get { return HighDpiFormCalculationHelper.CalculateDpiAwareSize(this, rightUnscaled); }
        }

        int bottom
        {
            get { return HighDpiFormCalculationHelper.CalculateDpiAwareSize(this, bottomUnscaled); }
        }


        protected override void OnHandleCreated(EventArgs e)
        {
            // The children are built here at the latest, if no earlier property access has built
            // them.
            checkCreateControls();

            base.OnHandleCreated(e);
        }

        private void checkCreateControls()
        {
            // Any existing child stops creation. If other controls are added first, the scroll
            // bar, caption and area are never built, and the getters below return null.
            if(Controls.Count > 0)
            {
                return;
            }

            // Docked right. updateExternalScroll sets its visibility and range.
            var hScrollBar1 = new VScrollBar {Dock = DockStyle.Right};
            hScrollBar1.ValueChanged += hScrollBar1_ValueChanged;
            Controls.Add(hScrollBar1);

            // The caption position (32,27) is scaled separately from the area margins.
            var caption = new MyLabelBoldControl {Left = HighDpiFormCalculationHelper.CalculateDpiAwareSize(this, 32), Top = HighDpiFormCalculationHelper.CalculateDpiAwareSize(this, 27)};
            Controls.Add(caption);


            var sc = new MyXtraScrollableHelperControl
            {
                Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Bottom,
                Left = left,
                Top = top,
                Width = ClientRectangle.Width - left - right,
                Height = ClientRectangle.Height - top - bottom
            };

            // Adding a child to the area recomputes the outer bar and then the area size. A change
            // in the area's own bars only refits the area.
            sc.ControlAdded += ScrollableControl_ControlAdded;

            sc.ScrollbarChanged += ScrollableControl_ScrollbarChanged;

            Controls.Add(sc);

            // The helper is built on the area and told not to scroll with the mouse wheel.
            _sh = new ScrollHelper(sc);
            _sh.EnableScrollOnMouseWheel(false);
           
        }


        void ScrollableControl_ScrollbarChanged(object sender, ScrollbarChangedEventArgs e)
        {
            resizeContent();
        }


        void ScrollableControl_ControlAdded(object sender, ControlEventArgs e)
        {
            updateExternalScroll();
            resizeContent();
        }


        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Localizable(true)]
        public override string Text
        {
            // Callers never get null back. The caption shows the upper-cased text, but reading
            // Text never looks at the label.
            get { return _text ?? string.Empty; }
            set
            {
                _text = value;
                // getCaption builds the children if needed, so setting Text early creates them.
                var caption = getCaption();
                if (caption != null)
                {
                    caption.Text = value?.ToUpper();
                }
            }
        }

        private VScrollBar getVScrollBar()
        {
            checkCreateControls();
            // Returns the first child of this type, or null if creation was skipped.
            return Controls.OfType<VScrollBar>().FirstOrDefault();
        }

        private MyLabelBoldControl getCaption()
        {
            checkCreateControls();
            return Controls.OfType<MyLabelBoldControl>().FirstOrDefault();
        }
        /// <summary>
        /// Content serialization lets the designer persist the controls placed inside the area.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Category("Appearance")]
        public ScrollableControl WorkingArea
        {
            get
            {
                return getScrollableControl();
            }
        }

        private MyXtraScrollableHelperControl getScrollableControl()
        {
            checkCreateControls();

            return Controls.OfType<MyXtraScrollableHelperControl>().FirstOrDefault();
        }

        private void updateExternalScroll()
        {
            var scroll = getVScrollBar();
            if (scroll  != null)
            {
                var sc = getScrollableControl();
                // Children are treated as stacked, so their heights are summed: 120 and 200 give
                // 320. Against a 207 px area, the bar gets Maximum 320 and LargeChange 207, so
                // users can reach values 0 to 114 (Maximum − LargeChange + 1).
                var sum = sc != null ? sc.Controls.Cast<Control>().Sum(ctrl => ctrl.Height) : 0;
                // Without an area the sum is 0, and comparing it with a null height is false, so
                // the bar is hidden.
                if (sum > sc?.Height)
                {
                    scroll.Minimum = 0;
                    scroll.Maximum = sum;
                    scroll.Visible = true;
                    scroll.LargeChange = sc.Height;
                }
                else
                {
                    scroll.Visible = false;
                }
            }
        }


        private void resizeContent()
        {
            var sc = getScrollableControl();
            var scroll = getVScrollBar();
            // A visible bar's width is taken off the area. With a 17 px bar, 339 becomes 322.
            var scrollWidth = scroll != null && scroll.Visible ? scroll.Width : 0;
            if (sc != null)
            {
                sc.Left = left;
                sc.Top = top;
                sc.Width = ClientRectangle.Width - left - right - scrollWidth;
                sc.Height = ClientRectangle.Height - top - bottom;
            }
        }

        void hScrollBar1_ValueChanged(object sender, EventArgs e)
        {
            var sc = getScrollableControl();
            if (sc != null)
            {
                // The bar value becomes the vertical scroll offset; the horizontal offset stays 0.
                sc.AutoScrollPosition = new Point(0, getVScrollBar()?.Value ?? 0);
            }
           
        }

        protected override void OnResize(EventArgs eventargs)
        {
            base.OnResize(eventargs);

            // The bar is updated first so resizeContent sees its new visibility.
            updateExternalScroll();
            resizeContent();
        }
    }
}
