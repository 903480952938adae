// Stand-in for DevExpress.XtraEditors.SplitContainerControl: two group panels with a splitter the
// user drags; the view info places the panels and the splitter.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Skins;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors
{
    public enum SplitFixedPanel { None, Panel1, Panel2 }
    public enum SplitPanelVisibility { Both, Panel1, Panel2 }

    /// <summary>One side of a split container.</summary>
    [ToolboxItem(false)]
    public partial class SplitGroupPanel : PanelControl
    {
        public SplitGroupPanel(SplitContainerControl owner) { Owner = owner; BorderStyle = BorderStyles.NoBorder; }
        public SplitContainerControl Owner { get; }
    }

    /// <summary>The bar between the two panels; dragging it moves SplitterPosition.</summary>
    [ToolboxItem(false)]
    public class SplitContainerSplitter : Control
    {
        private int _dragOffset = -1;

        public SplitContainerSplitter(SplitContainerControl owner)
        {
            Owner = owner;
            Cursor = owner.Horizontal ? Cursors.VSplit : Cursors.HSplit;
            Painter = new SkinElementPainter();
            Info = new SkinElementInfo(CommonSkins.GetSkin(owner.LookAndFeel.ActiveLookAndFeel)[CommonSkins.SkinSplitter]);
            Helper = new SplitterHelper(owner);
        }

        public SplitContainerControl Owner { get; }
        public ObjectPainter Painter { get; }
        public ObjectInfoArgs Info { get; }
        public SplitterHelper Helper { get; }

        protected override void OnPaint(PaintEventArgs e)
        {
            using var cache = new GraphicsCache(e);
            Info.Cache = cache;
            Info.Bounds = ClientRectangle;
            Painter.DrawObject(Info);
        }

        protected override void OnMouseDown(MouseEventArgs e) { base.OnMouseDown(e); if (e.Button == MouseButtons.Left) _dragOffset = Owner.Horizontal ? e.X : e.Y; }
        protected override void OnMouseUp(MouseEventArgs e) { base.OnMouseUp(e); _dragOffset = -1; }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (_dragOffset < 0) return;
            var delta = (Owner.Horizontal ? e.X : e.Y) - _dragOffset;
            Owner.SplitterPosition += Owner.FixedPanel == SplitFixedPanel.Panel2 ? -delta : delta;
        }
    }

    /// <summary>Picks the splitter's thickness out of a size for the split direction.</summary>
    public class SplitterHelper
    {
        private readonly SplitContainerControl _owner;
        public SplitterHelper(SplitContainerControl owner) { _owner = owner; }
        public int GetSize(Size size) => _owner.Horizontal ? size.Width : size.Height;
    }

    /// <summary>Places the panels and the splitter inside the container.</summary>
    public class SplitContainerViewInfo
    {
        private SplitContainerSplitter _splitter;

        public SplitContainerViewInfo(SplitContainerControl container) { Container = container; }
        public SplitContainerControl Container { get; }
        public DevExpress.XtraEditors.ViewInfo.GraphicsInfo GInfo { get; } = new();
        public SplitContainerSplitter Splitter => _splitter ??= CreateSplitter();
        public Rectangle Panel1Bounds { get; private set; }
        public Rectangle Panel2Bounds { get; private set; }
        public Rectangle SplitterBounds { get; private set; }

        protected virtual SplitContainerSplitter CreateSplitter() => new SplitContainerSplitter(Container);
        protected virtual int GetSplitterSize() => 5;
        public int SplitterSize => GetSplitterSize();

        public virtual void CalcViewInfo(Rectangle bounds)
        {
            var c = Container;
            var size = c.PanelVisibility == SplitPanelVisibility.Both ? GetSplitterSize() : 0;
            var total = c.Horizontal ? bounds.Width : bounds.Height;
            var pos = Math.Max(0, Math.Min(total - size, c.FixedPanel == SplitFixedPanel.Panel2 ? total - size - c.SplitterPosition : c.SplitterPosition));
            if (c.PanelVisibility == SplitPanelVisibility.Both) pos = Math.Max(Math.Min(c.Panel1.MinSize, total - size), Math.Min(pos, total - size - c.Panel2.MinSize));
            if (c.PanelVisibility == SplitPanelVisibility.Panel1) pos = total;
            if (c.PanelVisibility == SplitPanelVisibility.Panel2) pos = 0;
            if (c.Horizontal)
            {
                Panel1Bounds = new Rectangle(bounds.X, bounds.Y, pos, bounds.Height);
                SplitterBounds = new Rectangle(bounds.X + pos, bounds.Y, size, bounds.Height);
                Panel2Bounds = Rectangle.FromLTRB(SplitterBounds.Right, bounds.Y, bounds.Right, bounds.Bottom);
            }
            else
            {
                Panel1Bounds = new Rectangle(bounds.X, bounds.Y, bounds.Width, pos);
                SplitterBounds = new Rectangle(bounds.X, bounds.Y + pos, bounds.Width, size);
                Panel2Bounds = Rectangle.FromLTRB(bounds.X, SplitterBounds.Bottom, bounds.Right, bounds.Bottom);
            }
        }
    }

    /// <summary>Container of two panels split horizontally (side by side) or vertically.</summary>
    public class SplitContainerControl : PanelControl
    {
        private SplitContainerViewInfo _containerInfo;
        private int _splitterPosition = 100;
        private bool _horizontal = true;
        private SplitPanelVisibility _panelVisibility;

        public SplitContainerControl()
        {
            BorderStyle = BorderStyles.NoBorder;
            Panel1 = CreatePanel();
            Panel2 = CreatePanel();
            Controls.Add(Panel1);
            Controls.Add(Panel2);
            Controls.Add(ContainerInfo.Splitter);
        }

        public SplitGroupPanel Panel1 { get; }
        public SplitGroupPanel Panel2 { get; }
        public SplitContainerViewInfo ContainerInfo => _containerInfo ??= CreateContainerInfo();
        public SplitFixedPanel FixedPanel { get; set; } = SplitFixedPanel.Panel1;
        public bool IsSplitterFixed { get; set; }
        public bool Horizontal { get => _horizontal; set { _horizontal = value; PerformLayout(); } }
        public SplitPanelVisibility PanelVisibility { get => _panelVisibility; set { _panelVisibility = value; PerformLayout(); } }
        public bool Collapsed { get; set; }
        public event EventHandler SplitterPositionChanged;
        public event EventHandler SplitterMoved;

        public int SplitterPosition
        {
            get => _splitterPosition;
            set
            {
                if (IsSplitterFixed || _splitterPosition == value) return;
                _splitterPosition = Math.Max(0, value);
                PerformLayout();
                SplitterPositionChanged?.Invoke(this, EventArgs.Empty);
                SplitterMoved?.Invoke(this, EventArgs.Empty);
            }
        }

        protected virtual SplitContainerViewInfo CreateContainerInfo() => new SplitContainerViewInfo(this);
        protected virtual SplitGroupPanel CreatePanel() => new SplitGroupPanel(this);

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            if (Panel1 == null) return;
            var info = ContainerInfo;
            info.CalcViewInfo(DisplayRectangle);
            Panel1.Bounds = info.Panel1Bounds;
            Panel2.Bounds = info.Panel2Bounds;
            info.Splitter.Bounds = info.SplitterBounds;
            Panel1.Visible = PanelVisibility != SplitPanelVisibility.Panel2;
            Panel2.Visible = PanelVisibility != SplitPanelVisibility.Panel1;
            info.Splitter.Visible = PanelVisibility == SplitPanelVisibility.Both;
        }
    }
}
