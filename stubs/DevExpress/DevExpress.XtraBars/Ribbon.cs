// Stand-in for the ribbon of DevExpress.XtraBars (RibbonControl, pages, groups, status bar, their view infos and calculators): a WinForms control that draws page headers and large item buttons, switches pages and raises ItemClick.
using System.Collections.ObjectModel;
using System.ComponentModel;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraBars.Ribbon.Drawing;
using DevExpress.XtraBars.Ribbon.ViewInfo;
using DevExpress.XtraBars.ViewInfo;

namespace DevExpress.XtraBars
{
    public delegate void BarItemCustomDrawEventHandler(object sender, BarItemCustomDrawEventArgs e);

    /// <summary>Raised before a ribbon item is drawn; Handled skips the default drawing.</summary>
    public class BarItemCustomDrawEventArgs : EventArgs
    {
        public BarItemCustomDrawEventArgs(GraphicsCache cache, RibbonItemViewInfo itemInfo, BarLinkState state)
        {
            Cache = cache;
            RibbonItemInfo = itemInfo;
            State = state;
        }
        public GraphicsCache Cache { get; }
        public Graphics Graphics => Cache.Graphics;
        public RibbonItemViewInfo RibbonItemInfo { get; }
        public BarLinkState State { get; }
        public Rectangle Bounds => RibbonItemInfo.Bounds;
        public bool Handled { get; set; }
    }
}

namespace DevExpress.XtraBars.Ribbon
{
    [Flags]
    public enum RibbonItemStyles { Default = 0, Large = 1, SmallWithText = 2, SmallWithoutText = 4, All = Large | SmallWithText | SmallWithoutText }
    public enum RibbonPageGroupState { Auto, Expanded, Collapsed }
    public enum RibbonControlStyle { Default, Office2007, Office2010, Office2013, MacOffice, TabletOffice, OfficeUniversal, Office2019, Office365 }
    public enum RibbonQuickAccessToolbarLocation { Default, Above, Below, Hidden }
    public enum ShowPageHeadersMode { Default, Show, ShowOnMultiplePages, Hide }

    public class RibbonPageCollection : Collection<RibbonPage>
    {
        private readonly RibbonControl _ribbon;
        internal RibbonPageCollection(RibbonControl ribbon) { _ribbon = ribbon; }
        public void AddRange(RibbonPage[] pages) { foreach (var page in pages) Add(page); }
        public RibbonPage this[string text] => this.FirstOrDefault(p => p.Text == text);
        protected override void InsertItem(int index, RibbonPage item) { base.InsertItem(index, item); item.Ribbon = _ribbon; _ribbon.OnPagesChanged(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); _ribbon.OnPagesChanged(); }
    }

    /// <summary>One tab of a ribbon: its groups of item links.</summary>
    [DesignTimeVisible(false), ToolboxItem(false)]
    public class RibbonPage : Component
    {
        private string _text = string.Empty;
        private bool _visible = true;
        public RibbonPage() { Groups = new RibbonPageGroupCollection(this); }
        public RibbonPage(string text) : this() { _text = text; }
        public RibbonControl Ribbon { get; internal set; }
        public RibbonPageGroupCollection Groups { get; }
        public string Name { get; set; }
        public object Tag { get; set; }
        public string Text { get => _text; set { _text = value ?? string.Empty; Ribbon?.Refresh(); } }
        public bool Visible { get => _visible; set { _visible = value; Ribbon?.OnPagesChanged(); } }
        public int PageIndex => Ribbon?.Pages.IndexOf(this) ?? -1;
    }

    public class RibbonPageGroupCollection : Collection<RibbonPageGroup>
    {
        private readonly RibbonPage _page;
        internal RibbonPageGroupCollection(RibbonPage page) { _page = page; }
        public void AddRange(RibbonPageGroup[] groups) { foreach (var group in groups) Add(group); }
        protected override void InsertItem(int index, RibbonPageGroup item) { base.InsertItem(index, item); item.Page = _page; _page.Ribbon?.Refresh(); }
    }

    /// <summary>A captioned group of item links on a ribbon page.</summary>
    [DesignTimeVisible(false), ToolboxItem(false)]
    public class RibbonPageGroup : Component
    {
        public RibbonPageGroup()
        {
            ItemLinks = new BarItemLinkCollection(this);
            ItemLinks.CollectionChanged += (s, e) => Page?.Ribbon?.Refresh();
        }
        public RibbonPageGroup(string text) : this() { Text = text; }
        public RibbonPage Page { get; internal set; }
        public BarItemLinkCollection ItemLinks { get; }
        public string Name { get; set; }
        public string Text { get; set; } = string.Empty;
        public object Tag { get; set; }
        public bool Visible { get; set; } = true;
        public RibbonPageGroupState State { get; set; }
        public bool ShowCaptionButton { get; set; } = true;
        public DefaultBoolean CaptionButtonVisible { get; set; }
        public bool AllowTextClipping { get; set; } = true;
        public bool AllowMinimize { get; set; } = true;
    }

    /// <summary>The bar manager of a ribbon: it owns the ribbon's items.</summary>
    public class RibbonBarManager : BarManager
    {
        public RibbonBarManager(RibbonControl ribbon) { Ribbon = ribbon; }
        public RibbonControl Ribbon { get; }
    }

    public partial class RibbonQuickAccessToolbar
    {
        internal RibbonQuickAccessToolbar(RibbonControl ribbon) { ItemLinks = new BarItemLinkCollection(ribbon); }
        public BarItemLinkCollection ItemLinks { get; }
    }

    public class RibbonOptionsPageCategories { public bool ShowCaptions { get; set; } = true; }

    /// <summary>
    /// A ribbon: page headers on top, the selected page's groups of large item buttons below. A click on a header
    /// selects its page; a click on an item raises its ItemClick (drop-down items open a menu of their links).
    /// </summary>
    [ToolboxItem(true)]
    public partial class RibbonControl : Control, ISupportInitialize
    {
        private RibbonBarManager _manager;
        private RibbonViewInfo _viewInfo;
        private RibbonPage _selectedPage;
        private RibbonItemViewInfo _hotItem;
        private RibbonItemViewInfo _pressedItem;
        private VertAlignment _itemsVertAlign = VertAlignment.Center;
        private int _initCount;

        public RibbonControl()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
            Pages = new RibbonPageCollection(this);
            Toolbar = new RibbonQuickAccessToolbar(this);
            Dock = DockStyle.Top;
            Height = 130;
        }

        public RibbonBarManager Manager => _manager ??= CreateBarManager();
        public BarItems Items => Manager.Items;
        public RibbonPageCollection Pages { get; }
        public RibbonQuickAccessToolbar Toolbar { get; }
        public RibbonStatusBar StatusBar { get; set; }
        public ToolTipController ToolTipController { get; set; }
        public int MaxItemId { get => Manager.MaxItemId; set => Manager.MaxItemId = value; }
        public BarItem ExpandCollapseItem { get; set; } = new BarButtonItem { Caption = "Expand/Collapse" };
        public BarItem SearchEditItem { get; set; } = new BarEditItem();
        public string ApplicationButtonText { get; set; }
        public DefaultBoolean ShowApplicationButton { get; set; }
        public RibbonControlStyle RibbonStyle { get; set; }
        public RibbonQuickAccessToolbarLocation ToolbarLocation { get; set; }
        public ShowPageHeadersMode ShowPageHeadersMode { get; set; }
        public DefaultBoolean ShowExpandCollapseButton { get; set; }
        public bool ShowToolbarCustomizeItem { get; set; } = true;
        public bool AllowMinimizeRibbon { get; set; } = true;
        public RibbonOptionsPageCategories OptionsPageCategories { get; } = new();
        public bool AllowKeyTips { get; set; } = true;
        public int ItemAnimationLength { get; set; } = 200;
        public int PageAnimationLength { get; set; } = 200;
        public virtual VertAlignment ItemsVertAlign { get => _itemsVertAlign; set { _itemsVertAlign = value; Refresh(); } }
        public bool IsLoading => _initCount > 0;

        public event BarItemCustomDrawEventHandler CustomDrawItem;
        public event ItemClickEventHandler ItemClick { add => Manager.ItemClick += value; remove => Manager.ItemClick -= value; }
        public event EventHandler SelectedPageChanged;
        public event RibbonPageChangingEventHandler SelectedPageChanging;

        /// <summary>The page whose groups show; setting it raises SelectedPageChanging and SelectedPageChanged.</summary>
        public RibbonPage SelectedPage
        {
            get => _selectedPage ?? Pages.FirstOrDefault(p => p.Visible);
            set
            {
                if (value == _selectedPage) return;
                var e = new RibbonPageChangingEventArgs(value);
                SelectedPageChanging?.Invoke(this, e);
                if (e.Cancel) return;
                _selectedPage = value;
                Refresh();
                SelectedPageChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public RibbonViewInfo ViewInfo => _viewInfo ??= CreateViewInfo();

        protected virtual RibbonBarManager CreateBarManager() => new RibbonBarManager(this);
        protected virtual RibbonViewInfo CreateViewInfo() => new RibbonViewInfo(this);

        public void BeginInit() { _initCount++; Manager.BeginInit(); }
        public void EndInit() { _initCount--; Manager.EndInit(); Refresh(); }

        internal void OnPagesChanged()
        {
            if (_selectedPage != null && (!Pages.Contains(_selectedPage) || !_selectedPage.Visible)) _selectedPage = null;
            Refresh();
        }

        public override void Refresh()
        {
            if (IsLoading) return;
            ViewInfo.IsReady = false;
            Invalidate();
        }

        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            if (Manager.Form == null && Parent != null) Manager.Form = Parent;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            using var cache = new GraphicsCache(e);
            ViewInfo.EnsureCalculated(cache, ClientRectangle);
            e.Graphics.Clear(BackColor);
            ViewInfo.Header.Draw(cache);
            foreach (var group in ViewInfo.Panel.Groups) group.Draw(cache, this);
        }

        internal void RaiseCustomDrawItem(BarItemCustomDrawEventArgs e) => CustomDrawItem?.Invoke(this, e);
        internal BarLinkState GetLinkState(RibbonItemViewInfo item)
        {
            var state = !item.Enabled ? BarLinkState.Disabled : item == _pressedItem ? BarLinkState.Pressed : item == _hotItem ? BarLinkState.Highlighted : BarLinkState.Normal;
            if (item.Item is BarCheckItemLink check && check.Item.Checked) state |= BarLinkState.Checked;
            return state;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            var hot = ViewInfo.Panel.HitTest(e.Location);
            if (hot == _hotItem) return;
            _hotItem = hot;
            Manager.SelectionInfo.HighlightedLink = hot?.Item as BarItemLink;
            Invalidate();
        }

        protected override void OnMouseLeave(EventArgs e) { base.OnMouseLeave(e); _hotItem = null; Invalidate(); }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button != MouseButtons.Left) return;
            var page = ViewInfo.Header.HitTest(e.Location);
            if (page != null) { SelectedPage = page; return; }
            _pressedItem = ViewInfo.Panel.HitTest(e.Location);
            if (_pressedItem != null && !_pressedItem.Enabled) _pressedItem = null;
            Invalidate();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            var pressed = _pressedItem;
            _pressedItem = null;
            Invalidate();
            if (pressed == null || ViewInfo.Panel.HitTest(e.Location) != pressed) return;
            clickItem(pressed);
        }

        /// <summary>Clicks an item as a mouse click does: containers open their links in a menu under the item.</summary>
        private void clickItem(RibbonItemViewInfo info)
        {
            var link = (BarItemLink)info.Item;
            if (link.Item is BarCustomContainerItem container)
            {
                container.OnPopup();
                var menu = new ContextMenuStrip();
                BarMenuBuilder.Fill(menu.Items, container.ItemLinks, container);
                menu.Closed += (s, e) => container.OnCloseUp();
                Manager.RegisterOpenMenu(menu);
                menu.Show(this, new Point(info.Bounds.Left, info.Bounds.Bottom));
                return;
            }
            if (link.Item is BarButtonItem button && button.ActAsDropDown && button.DropDownControl != null)
            {
                button.DropDownControl.ShowPopup(Manager, PointToScreen(new Point(info.Bounds.Left, info.Bounds.Bottom)));
                return;
            }
            link.PerformClick();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) _manager?.Dispose();
            base.Dispose(disposing);
        }
    }

    public delegate void RibbonPageChangingEventHandler(object sender, RibbonPageChangingEventArgs e);

    public class RibbonPageChangingEventArgs : CancelEventArgs
    {
        public RibbonPageChangingEventArgs(RibbonPage page) { Page = page; }
        public RibbonPage Page { get; }
    }

    /// <summary>A status bar of item links under a ribbon form; a click on an item raises its ItemClick.</summary>
    [ToolboxItem(true)]
    public class RibbonStatusBar : Control
    {
        private RibbonStatusBarViewInfo _viewInfo;
        private RibbonItemViewInfo _pressedItem;

        public RibbonStatusBar()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
            ItemLinks = new BarItemLinkCollection(this);
            ItemLinks.CollectionChanged += (s, e) => Refresh();
            Dock = DockStyle.Bottom;
            Height = 24;
        }

        public RibbonControl Ribbon { get; set; }
        public BarItemLinkCollection ItemLinks { get; }
        public ToolTipController ToolTipController { get; set; }
        public RibbonStatusBarViewInfo ViewInfo => _viewInfo ??= CreateViewInfo();

        protected virtual RibbonStatusBarViewInfo CreateViewInfo() => new RibbonStatusBarViewInfo(this);

        public override void Refresh()
        {
            ViewInfo.IsReady = false;
            base.Refresh();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            using var cache = new GraphicsCache(e);
            ViewInfo.EnsureCalculated(cache, ClientRectangle);
            e.Graphics.Clear(BackColor);
            foreach (var item in ViewInfo.Items) ViewInfo.ItemCalculator.DrawItem(cache, item);
        }

        protected override void OnResize(EventArgs e) { base.OnResize(e); ViewInfo.IsReady = false; }

        protected override void OnMouseDown(MouseEventArgs e) { base.OnMouseDown(e); _pressedItem = ViewInfo.HitTest(e.Location); }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            var pressed = _pressedItem;
            _pressedItem = null;
            if (pressed != null && pressed.Enabled && ViewInfo.HitTest(e.Location) == pressed) ((BarItemLink)pressed.Item).PerformClick();
        }
    }

    /// <summary>A form that hosts a ribbon and a status bar.</summary>
    public class RibbonForm : DevExpress.XtraEditors.XtraForm
    {
        public RibbonControl Ribbon { get; set; }
        public RibbonStatusBar StatusBar { get; set; }
    }
}

namespace DevExpress.XtraBars.Ribbon.ViewInfo
{
    using DevExpress.XtraBars.Ribbon;

    public class GlyphInfo
    {
        public GlyphInfo(Image glyph) { Glyph = glyph; }
        public Image Glyph { get; set; }
    }

    /// <summary>Layout of one item link in a ribbon group or status bar.</summary>
    public class RibbonItemViewInfo
    {
        public RibbonItemViewInfo(BaseRibbonViewInfo viewInfo, object item) { ViewInfo = viewInfo; Item = item; }
        public BaseRibbonViewInfo ViewInfo { get; }
        public object Item { get; }
        public BarItemLink Link => Item as BarItemLink;
        public Rectangle Bounds { get; set; }
        public Rectangle GlyphBounds { get; set; }
        public Rectangle CaptionBounds { get; set; }
        public Rectangle ArrowBounds { get; set; }
        public GlyphInfo Glyph { get; set; }
        public bool Enabled => Link?.Enabled ?? true;
        public string Text => Link?.Caption ?? string.Empty;
        public ObjectState CalcState() => !Enabled ? ObjectState.Disabled : ObjectState.Normal;
    }

    public class RibbonButtonItemViewInfo : RibbonItemViewInfo
    {
        public RibbonButtonItemViewInfo(BaseRibbonViewInfo viewInfo, object item) : base(viewInfo, item) { }
    }

    public class RibbonDropDownItemViewInfo : RibbonButtonItemViewInfo
    {
        public RibbonDropDownItemViewInfo(BaseRibbonViewInfo viewInfo, object item) : base(viewInfo, item) { }
    }

    public class RibbonCheckItemViewInfo : RibbonButtonItemViewInfo
    {
        public RibbonCheckItemViewInfo(BaseRibbonViewInfo viewInfo, object item) : base(viewInfo, item) { }
    }

    /// <summary>The appearances a ribbon view info paints with.</summary>
    public class RibbonViewInfoAppearances
    {
        public AppearanceObject PageHeader { get; } = new();
        public AppearanceObject Item { get; } = new();
        public AppearanceObject PageGroupCaption { get; } = new();
    }

    /// <summary>What ribbon view infos share: the owner control, the item calculator and paint appearances.</summary>
    public abstract class BaseRibbonViewInfo
    {
        private RibbonItemViewInfoCalculator _calculator;
        protected BaseRibbonViewInfo(Control ownerControl) { OwnerControl = ownerControl; }
        public Control OwnerControl { get; }
        public Rectangle Bounds { get; protected set; }
        public bool IsReady { get; set; }
        public Size ButtonArrowSize => new(7, 4);
        public RibbonViewInfoAppearances PaintAppearance { get; } = new();
        public RibbonItemViewInfoCalculator ItemCalculator => _calculator ??= CreateItemCalculator();
        protected virtual RibbonItemViewInfoCalculator CreateItemCalculator() => new RibbonItemViewInfoCalculator(this);
        public abstract void CalcViewInfo(GraphicsCache cache, Rectangle bounds);

        public void EnsureCalculated(GraphicsCache cache, Rectangle bounds)
        {
            if (IsReady && bounds == Bounds) return;
            Bounds = bounds;
            CalcViewInfo(cache, bounds);
            IsReady = true;
        }

        /// <summary>The view info of a link: drop-down for container items, check for check items, else a button.</summary>
        public virtual RibbonItemViewInfo CreateItemViewInfo(BarItemLink link) => link.Item switch
        {
            BarCustomContainerItem => new RibbonDropDownItemViewInfo(this, link),
            BarButtonItem b when b.ButtonStyle == BarButtonStyle.DropDown || b.ActAsDropDown => new RibbonDropDownItemViewInfo(this, link),
            BarCheckItem => new RibbonCheckItemViewInfo(this, link),
            _ => new RibbonButtonItemViewInfo(this, link),
        };
    }

    /// <summary>Layout of a whole ribbon: the page header strip and the panel of the selected page.</summary>
    public class RibbonViewInfo : BaseRibbonViewInfo
    {
        private RibbonPageHeaderViewInfo _header;
        private RibbonPanelViewInfo _panel;

        public RibbonViewInfo(RibbonControl ribbon) : base(ribbon)
        {
            Ribbon = ribbon;
            var appearances = ribbon.Manager.Controller.AppearancesRibbon;
            PaintAppearance.PageHeader.Assign(appearances.PageHeader);
            PaintAppearance.Item.Assign(appearances.Item);
            PaintAppearance.PageGroupCaption.Assign(appearances.PageGroupCaption);
        }
        public RibbonControl Ribbon { get; }
        public RibbonPageHeaderViewInfo Header => _header ??= CreateHeaderInfo();
        public RibbonPanelViewInfo Panel => _panel ??= CreatePanelInfo();

        protected virtual RibbonPageHeaderViewInfo CreateHeaderInfo() => new RibbonPageHeaderViewInfo(this);
        protected virtual RibbonPanelViewInfo CreatePanelInfo() => new RibbonPanelViewInfo(this);

        public override void CalcViewInfo(GraphicsCache cache, Rectangle bounds)
        {
            var headerHeight = Ribbon.Font.Height + 12;
            Header.CalcViewInfo(cache, new Rectangle(bounds.X, bounds.Y, bounds.Width, headerHeight));
            Panel.CalcViewInfo(cache, Rectangle.FromLTRB(bounds.Left, bounds.Top + headerHeight, bounds.Right, bounds.Bottom));
        }
    }

    /// <summary>Layout of the page headers (one tab per visible page) and of items shown in the header strip.</summary>
    public class RibbonPageHeaderViewInfo
    {
        private RibbonHeaderPainter _painter;
        private readonly List<(RibbonPage Page, Rectangle Bounds)> _pageBounds = new();

        public RibbonPageHeaderViewInfo(RibbonViewInfo viewInfo) { ViewInfo = viewInfo; }
        public RibbonViewInfo ViewInfo { get; }
        public Rectangle Bounds { get; private set; }
        public List<RibbonItemViewInfo> PageHeaderItems { get; } = new();
        public RibbonHeaderPainter Painter => _painter ??= CreateHeaderPainter();

        protected virtual RibbonHeaderPainter CreateHeaderPainter() => new RibbonHeaderPainter();

        public virtual void CalcViewInfo(GraphicsCache cache, Rectangle bounds)
        {
            Bounds = bounds;
            _pageBounds.Clear();
            var font = ViewInfo.PaintAppearance.PageHeader.Options.UseFont ? ViewInfo.PaintAppearance.PageHeader.Font : ViewInfo.OwnerControl.Font;
            var x = bounds.X + 4;
            foreach (var page in ViewInfo.Ribbon.Pages.Where(p => p.Visible))
            {
                var width = TextRenderer.MeasureText(page.Text, font).Width + 16;
                _pageBounds.Add((page, new Rectangle(x, bounds.Y + 2, width, bounds.Height - 2)));
                x += width + 2;
            }
            PageHeaderItems.Clear();
            CalcHeaderItemsLayout(Rectangle.FromLTRB(x, bounds.Top, bounds.Right, bounds.Bottom));
        }

        protected virtual void CalcHeaderItemsLayout(Rectangle rect) { }

        public RibbonPage HitTest(Point p) => _pageBounds.FirstOrDefault(b => b.Bounds.Contains(p)).Page;

        public void Draw(GraphicsCache cache)
        {
            var selected = ViewInfo.Ribbon.SelectedPage;
            foreach (var (page, bounds) in _pageBounds) Painter.DrawPageHeader(cache, ViewInfo, page, bounds, page == selected);
            foreach (var item in PageHeaderItems) ViewInfo.ItemCalculator.DrawItem(cache, item);
        }
    }

    /// <summary>Layout of the selected page: its groups side by side.</summary>
    public class RibbonPanelViewInfo
    {
        public RibbonPanelViewInfo(RibbonViewInfo viewInfo) { ViewInfo = viewInfo; }
        public RibbonViewInfo ViewInfo { get; }
        public Rectangle Bounds { get; private set; }
        public List<RibbonPageGroupViewInfo> Groups { get; } = new();

        protected virtual RibbonPageGroupViewInfo CreateGroupViewInfo(RibbonPageGroup group) => new RibbonPageGroupViewInfo(ViewInfo, group);
        protected virtual int CalcPanelHeight() => 96;

        public virtual void CalcViewInfo(GraphicsCache cache, Rectangle bounds)
        {
            Bounds = new Rectangle(bounds.X, bounds.Y, bounds.Width, CalcPanelHeight());
            Groups.Clear();
            var page = ViewInfo.Ribbon.SelectedPage;
            if (page == null) return;
            var x = Bounds.X + 4;
            foreach (var group in page.Groups.Where(g => g.Visible))
            {
                var info = CreateGroupViewInfo(group);
                info.CalcItems(cache);
                var width = info.CalcBestWidth();
                info.CalcViewInfo(new Rectangle(x, Bounds.Y + 2, width, Bounds.Height - 4));
                Groups.Add(info);
                x = info.Bounds.Right + 4;
            }
        }

        public RibbonItemViewInfo HitTest(Point p) => Groups.SelectMany(g => g.Items).FirstOrDefault(i => i.Bounds.Contains(p));
    }

    /// <summary>Layout of one group: its large item buttons left to right and its caption below.</summary>
    public class RibbonPageGroupViewInfo
    {
        private GraphicsCache _cache;

        public RibbonPageGroupViewInfo(RibbonViewInfo viewInfo, RibbonPageGroup group) { ViewInfo = viewInfo; PageGroup = group; }
        public RibbonViewInfo ViewInfo { get; }
        public RibbonPageGroup PageGroup { get; }
        public Rectangle Bounds { get; private set; }
        public Rectangle CaptionBounds { get; private set; }
        public List<RibbonItemViewInfo> Items { get; } = new();

        internal void CalcItems(GraphicsCache cache)
        {
            _cache = cache;
            Items.Clear();
            foreach (var link in PageGroup.ItemLinks.Where(l => l.CanVisible)) Items.Add(ViewInfo.CreateItemViewInfo(link));
        }

        internal int CalcBestWidth()
        {
            var calc = ViewInfo.ItemCalculator;
            var width = Items.Sum(i => calc.CalcLargeButtonSize(_cache, i).Width + 2) + 6;
            return Math.Max(width, TextRenderer.MeasureText(PageGroup.Text, ViewInfo.OwnerControl.Font).Width + 12);
        }

        /// <summary>Places the items in the bounds, top aligned or centred as the ribbon's ItemsVertAlign says.</summary>
        public virtual void CalcViewInfo(Rectangle bounds)
        {
            Bounds = bounds;
            var captionHeight = ViewInfo.OwnerControl.Font.Height + 4;
            CaptionBounds = new Rectangle(bounds.X, bounds.Bottom - captionHeight, bounds.Width, captionHeight);
            var calc = ViewInfo.ItemCalculator;
            var height = Math.Min(calc.CalcLargeButtonHeight(_cache), bounds.Height - captionHeight);
            var top = ViewInfo.Ribbon.ItemsVertAlign == VertAlignment.Top ? bounds.Y + 2 : bounds.Y + Math.Max(2, (bounds.Height - captionHeight - height) / 2);
            var x = bounds.X + 3;
            foreach (var item in Items)
            {
                var size = calc.CalcLargeButtonSize(_cache, item);
                item.Bounds = new Rectangle(x, top, size.Width, height);
                calc.CalcLargeButtonViewInfo(_cache, item);
                x += size.Width + 2;
            }
        }

        protected virtual GroupObjectInfoArgs SetupDrawArgs() => new GroupObjectInfoArgs { Bounds = Bounds, CaptionBounds = CaptionBounds, ShowCaption = true };

        internal void Draw(GraphicsCache cache, RibbonControl ribbon)
        {
            var args = SetupDrawArgs();
            cache.Graphics.DrawRectangle(SystemPens.ControlLight, Bounds.X, Bounds.Y, Bounds.Width - 1, Bounds.Height - 1);
            if (args.ShowCaption)
                cache.DrawString(PageGroup.Text, ViewInfo.OwnerControl.Font, SystemColors.GrayText, CaptionBounds, new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center });
            foreach (var item in Items)
            {
                var e = new BarItemCustomDrawEventArgs(cache, item, ribbon.GetLinkState(item));
                ribbon.RaiseCustomDrawItem(e);
                if (!e.Handled) ViewInfo.ItemCalculator.DrawItem(cache, item, e.State);
            }
        }
    }

    public class RibbonStatusBarViewInfo : BaseRibbonViewInfo
    {
        public RibbonStatusBarViewInfo(RibbonStatusBar statusBar) : base(statusBar) { StatusBar = statusBar; }
        public RibbonStatusBar StatusBar { get; }
        public List<RibbonItemViewInfo> Items { get; } = new();
        protected override RibbonItemViewInfoCalculator CreateItemCalculator() => new RibbonItemStatusBarViewInfoCalculator(this);

        /// <summary>Places the items left to right, each as wide as its caption.</summary>
        public override void CalcViewInfo(GraphicsCache cache, Rectangle bounds)
        {
            Items.Clear();
            var x = bounds.X + 4;
            foreach (var link in StatusBar.ItemLinks.Where(l => l.CanVisible))
            {
                var item = CreateItemViewInfo(link);
                var width = TextRenderer.MeasureText(item.Text, ItemCalculator.GetFont(item)).Width + 12;
                if (link.BeginGroup) x += 8;
                item.Bounds = new Rectangle(x, bounds.Y, width, bounds.Height);
                item.CaptionBounds = item.Bounds;
                Items.Add(item);
                x += width;
            }
        }

        public RibbonItemViewInfo HitTest(Point p) => Items.FirstOrDefault(i => i.Bounds.Contains(p));
    }

    /// <summary>Sizes, lays out and draws ribbon items: large buttons with the glyph above the caption and an arrow for drop-downs.</summary>
    public class RibbonItemViewInfoCalculator
    {
        public RibbonItemViewInfoCalculator(BaseRibbonViewInfo viewInfo) { ViewInfo = viewInfo; }
        public BaseRibbonViewInfo ViewInfo { get; }
        protected virtual int ArrowIndent => 3;
        protected virtual int LargeGlyphSize => 32;

        internal Font GetFont(RibbonItemViewInfo item)
        {
            var app = item.Link?.Item.ItemAppearance.Normal;
            return app != null && app.Options.UseFont ? app.Font : ViewInfo.OwnerControl.Font;
        }

        public virtual int CalcLargeButtonHeight(GraphicsCache cache) => LargeGlyphSize + 2 * ViewInfo.OwnerControl.Font.Height + 10;

        public Size CalcLargeButtonSize(GraphicsCache cache, RibbonItemViewInfo item) => CalcLargeButtonSizeCore(cache, item, item is RibbonDropDownItemViewInfo);

        protected virtual Size CalcLargeButtonSizeCore(GraphicsCache graphics, RibbonItemViewInfo item, bool drawArrow)
        {
            var text = TextRenderer.MeasureText(item.Text, GetFont(item));
            var width = text.Width + (drawArrow ? ArrowIndent + ViewInfo.ButtonArrowSize.Width : 0);
            return new Size(Math.Max(LargeGlyphSize + 8, width + 8), CalcLargeButtonHeight(graphics));
        }

        protected virtual GlyphInfo GetLargeGlyphInfo(RibbonItemViewInfo item, ObjectState state) =>
            new(item.Link?.Item.ImageOptions.GetImage(new Size(LargeGlyphSize, LargeGlyphSize)));

        /// <summary>Glyph centred on top, caption below it, arrow after the caption for drop-downs.</summary>
        public virtual void CalcLargeButtonViewInfo(GraphicsCache cache, RibbonItemViewInfo item)
        {
            var b = item.Bounds;
            item.Glyph = GetLargeGlyphInfo(item, item.CalcState());
            item.GlyphBounds = new Rectangle(b.X + (b.Width - LargeGlyphSize) / 2, b.Y + 4, LargeGlyphSize, LargeGlyphSize);
            var textArea = Rectangle.FromLTRB(b.Left + 2, item.GlyphBounds.Bottom + 2, b.Right - 2, b.Bottom - 2);
            var withArrow = item is RibbonDropDownItemViewInfo;
            item.CaptionBounds = LayoutButtonText(cache, textArea, item, item.Text, withArrow);
            item.ArrowBounds = withArrow ? LayoutArrow(textArea, item, item.CaptionBounds) : Rectangle.Empty;
        }

        protected virtual Rectangle LayoutButtonText(GraphicsCache cache, Rectangle bounds, RibbonItemViewInfo item, string text, bool withArrow)
        {
            var size = TextRenderer.MeasureText(text, GetFont(item));
            var width = Math.Min(bounds.Width - (withArrow ? ArrowIndent + ViewInfo.ButtonArrowSize.Width : 0), size.Width);
            return new Rectangle(bounds.X + (bounds.Width - width - (withArrow ? ArrowIndent + ViewInfo.ButtonArrowSize.Width : 0)) / 2, bounds.Y, width, size.Height);
        }

        protected virtual Rectangle LayoutArrow(Rectangle bounds, RibbonItemViewInfo item, Rectangle textBounds) =>
            new(textBounds.Right + ArrowIndent, textBounds.Y + (textBounds.Height - ViewInfo.ButtonArrowSize.Height) / 2, ViewInfo.ButtonArrowSize.Width, ViewInfo.ButtonArrowSize.Height);

        public void DrawItem(GraphicsCache cache, RibbonItemViewInfo item) => DrawItem(cache, item, BarLinkState.Normal);

        /// <summary>Background for the state, glyph, then caption (with arrow).</summary>
        public virtual void DrawItem(GraphicsCache cache, RibbonItemViewInfo item, BarLinkState state)
        {
            if (state.HasFlag(BarLinkState.Pressed) || state.HasFlag(BarLinkState.Checked)) cache.Graphics.FillRectangle(SystemBrushes.ControlDark, item.Bounds);
            else if (state.HasFlag(BarLinkState.Highlighted)) cache.Graphics.FillRectangle(SystemBrushes.ControlLight, item.Bounds);
            var glyph = item.Glyph?.Glyph;
            if (glyph != null && !item.GlyphBounds.IsEmpty) cache.DrawImage(glyph, item.GlyphBounds);
            DrawCaptionWithArrow(cache, item, true);
        }

        protected virtual void DrawCaptionWithArrow(GraphicsCache cache, RibbonItemViewInfo item, bool drawText)
        {
            if (!drawText) return;
            DrawCaptionWithArrow(cache, item, item.CaptionBounds, item.Text, item is RibbonDropDownItemViewInfo);
        }

        protected virtual void DrawCaptionWithArrow(GraphicsCache cache, RibbonItemViewInfo item, Rectangle bounds, string text, bool withArrow)
        {
            var app = item.Link?.Item.ItemAppearance.GetAppearance(item.Enabled ? BarLinkState.Normal : BarLinkState.Disabled);
            var color = app != null && app.Options.UseForeColor ? app.ForeColor : item.Enabled ? SystemColors.ControlText : SystemColors.GrayText;
            TextRenderer.DrawText(cache.Graphics, text, GetFont(item), bounds, color, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPrefix);
            if (withArrow && !item.ArrowBounds.IsEmpty) DrawArrow(cache, item, item.ArrowBounds, color, true);
        }

        /// <summary>A small down-pointing triangle filling the bounds.</summary>
        protected virtual void DrawArrow(GraphicsCache cache, RibbonItemViewInfo item, Rectangle bounds, Color foreColor, bool allowColorize)
        {
            var points = new[] { new Point(bounds.Left, bounds.Top), new Point(bounds.Right, bounds.Top), new Point(bounds.Left + bounds.Width / 2, bounds.Bottom) };
            cache.Graphics.FillPolygon(cache.GetSolidBrush(foreColor), points);
        }
    }

    public class RibbonItemStatusBarViewInfoCalculator : RibbonItemViewInfoCalculator
    {
        public RibbonItemStatusBarViewInfoCalculator(BaseRibbonViewInfo viewInfo) : base(viewInfo) { }
    }
}

namespace DevExpress.XtraBars.Ribbon.Drawing
{
    using DevExpress.XtraBars.Ribbon;
    using DevExpress.XtraBars.Ribbon.ViewInfo;

    /// <summary>Draws a page header tab; the selected one raised with a frame.</summary>
    public class RibbonHeaderPainter
    {
        public virtual void DrawPageHeader(GraphicsCache cache, RibbonViewInfo viewInfo, RibbonPage page, Rectangle bounds, bool selected)
        {
            var app = viewInfo.PaintAppearance.PageHeader;
            var font = app.Options.UseFont ? app.Font : viewInfo.OwnerControl.Font;
            var color = app.Options.UseForeColor ? app.ForeColor : SystemColors.ControlText;
            if (selected)
            {
                cache.Graphics.FillRectangle(SystemBrushes.ControlLightLight, bounds);
                cache.Graphics.DrawRectangle(SystemPens.ControlDark, bounds.X, bounds.Y, bounds.Width - 1, bounds.Height);
            }
            TextRenderer.DrawText(cache.Graphics, page.Text, font, bounds, color, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPrefix);
        }
    }
}

namespace DevExpress.XtraBars.Ribbon.Handler { internal static class NamespaceMarker { } }
namespace DevExpress.XtraBars.Ribbon.Painters { internal static class NamespaceMarker { } }
namespace DevExpress.XtraWaitForm { internal static class NamespaceMarker { } }
namespace DevExpress.XtraBars.Docking { internal static class NamespaceMarker { } }
namespace DevExpress.XtraBars.Docking2010 { internal static class NamespaceMarker { } }
