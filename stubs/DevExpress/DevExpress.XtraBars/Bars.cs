// Stand-in for DevExpress.XtraBars (bar manager, bars, bar items and links, popup menus): items are components, bars and menus show as WinForms tool strips that raise ItemClick.
using System.Collections.ObjectModel;
using System.ComponentModel;
using DevExpress.Utils;
using DevExpress.XtraBars.Styles;
using DevExpress.XtraBars.Utils;
using DevExpress.XtraBars.ViewInfo;
using DevExpress.XtraEditors.Repository;
using StateAppearances = DevExpress.XtraBars.StateManagement.StateAppearances;

namespace DevExpress.XtraBars
{
    public enum AnimationType { Default, System, None, Fade, Slide, Unfold, Random }
    public enum BarItemVisibility { Always, Never, OnlyInCustomizing, OnlyInRuntime }
    public enum BarDockStyle { None, Left, Top, Right, Bottom, Standalone }
    public enum BarButtonStyle { Default, Check, DropDown, CheckDropDown }
    public enum BarItemPaintStyle { Standard, Caption, CaptionInMenu, CaptionGlyph }

    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item, BarItemLink link) { Item = item; Link = link; }
        public BarItem Item { get; }
        public BarItemLink Link { get; }
    }

    public delegate void HighlightedLinkChangedEventHandler(object sender, HighlightedLinkChangedEventArgs e);

    public class HighlightedLinkChangedEventArgs : EventArgs
    {
        public HighlightedLinkChangedEventArgs(BarItemLink link, BarItemLink prevLink) { Link = link; PrevLink = prevLink; }
        public BarItemLink Link { get; }
        public BarItemLink PrevLink { get; }
    }

    /// <summary>A keyboard shortcut of a bar item.</summary>
    public class BarShortcut
    {
        public static readonly BarShortcut Empty = new(Keys.None);
        public BarShortcut(Keys key) { Key = key; }
        public BarShortcut(Keys key1, Keys key2) { Key = key1 | key2; }
        public Keys Key { get; }
        public bool IsExist => Key != Keys.None;
        public override string ToString() => IsExist ? new KeysConverter().ConvertToString(Key) : string.Empty;
    }

    /// <summary>The items a manager or ribbon owns; adding one hands it the manager.</summary>
    public class BarItems : Collection<BarItem>
    {
        private readonly BarManager _manager;
        public BarItems(BarManager manager) { _manager = manager; }
        public void AddRange(BarItem[] items) { foreach (var item in items) Add(item); }
        protected override void InsertItem(int index, BarItem item)
        {
            base.InsertItem(index, item);
            item.Manager = _manager;
            if (_manager != null && item.Id < 0) item.Id = _manager.GetNewItemId();
        }
        public BarItem this[string name] => this.FirstOrDefault(i => i.Name == name);
    }

    public class Bars : Collection<Bar>
    {
        private readonly BarManager _manager;
        public Bars(BarManager manager) { _manager = manager; }
        public void AddRange(Bar[] bars) { foreach (var bar in bars) Add(bar); }
        protected override void InsertItem(int index, Bar bar)
        {
            base.InsertItem(index, bar);
            bar.Manager = _manager;
            _manager.UpdateDockControls();
        }
        public Bar this[string name] => this.FirstOrDefault(b => b.BarName == name);
    }

    public class BarDockControls : Collection<BarDockControl>
    {
        private readonly BarManager _manager;
        public BarDockControls(BarManager manager) { _manager = manager; }
        protected override void InsertItem(int index, BarDockControl item) { base.InsertItem(index, item); item.Manager = _manager; }
    }

    /// <summary>Links to items, in the order they show; raises CollectionChanged on every change.</summary>
    public class BarItemLinkCollection : Collection<BarItemLink>
    {
        internal BarItemLinkCollection(object owner) { Owner = owner; }
        public object Owner { get; }
        public event CollectionChangeEventHandler CollectionChanged;

        public BarItemLink Add(BarItem item) => Add(item, false);
        public BarItemLink Add(BarItem item, bool beginGroup)
        {
            var link = item.CreateLink(this);
            link.BeginGroup = beginGroup;
            Add(link);
            return link;
        }
        public void AddRange(BarItem[] items) { foreach (var item in items) Add(item); }
        public void Remove(BarItem item) { foreach (var link in this.Where(l => l.Item == item).ToList()) Remove(link); }

        protected override void InsertItem(int index, BarItemLink item) { base.InsertItem(index, item); item.Links = this; item.Item.AddLink(item); Raise(CollectionChangeAction.Add, item); }
        protected override void RemoveItem(int index) { var link = this[index]; base.RemoveItem(index); link.Item.RemoveLink(link); Raise(CollectionChangeAction.Remove, link); }
        protected override void ClearItems() { foreach (var link in this) link.Item.RemoveLink(link); base.ClearItems(); Raise(CollectionChangeAction.Refresh, null); }
        private void Raise(CollectionChangeAction action, object element) => CollectionChanged?.Invoke(this, new CollectionChangeEventArgs(action, element));
    }

    /// <summary>How a designer file lists the links of a bar or menu.</summary>
    public class LinkPersistInfo
    {
        public LinkPersistInfo(BarItem item) { Item = item; }
        public LinkPersistInfo(BarItem item, bool beginGroup) { Item = item; BeginGroup = beginGroup; }
        public BarItem Item { get; }
        public bool BeginGroup { get; set; }
    }

    public class LinksInfo : List<LinkPersistInfo>
    {
        private readonly BarItemLinkCollection _links;
        internal LinksInfo(BarItemLinkCollection links) { _links = links; }
        public new void AddRange(IEnumerable<LinkPersistInfo> infos) { foreach (var info in infos) Add(info); }
        public new void Add(LinkPersistInfo info) { base.Add(info); _links.Add(info.Item, info.BeginGroup); }
    }

    /// <summary>Holds the bars, items and menus of a form and raises ItemClick for all of them.</summary>
    [ProvideProperty("PopupContextMenu", typeof(Control))]
    public partial class BarManager : Component, ISupportInitialize, IExtenderProvider, IAppearanceOwner
    {
        private Control _form;
        private int _initCount;
        private int _maxItemId;
        private BarSelectionInfo _selectionInfo;
        private BarManagerHelpers _helpers;
        private BarAndDockingController _controller;
        private readonly Dictionary<Control, PopupMenu> _contextMenus = new();

        public BarManager() { Items = new BarItems(this); Bars = new Bars(this); DockControls = new BarDockControls(this); }
        public BarManager(IContainer container) : this() { container?.Add(this); }

        public BarItems Items { get; }
        public Bars Bars { get; }
        public BarDockControls DockControls { get; }
        public int MaxItemId { get => _maxItemId; set => _maxItemId = value; }
        public bool ShowFullMenus { get; set; }
        public AnimationType MenuAnimationType { get; set; }
        public bool AllowGlyphSkinning { get; set; }
        public bool AllowCustomization { get; set; } = true;
        public bool AllowQuickCustomization { get; set; } = true;
        public bool ShowScreenTipsInMenus { get; set; }
        public Bar MainMenu { get; set; }
        public Bar StatusBar { get; set; }
        public object Images { get; set; }
        public object LargeImages { get; set; }
        public ToolTipController ToolTipController { get; set; }
        public virtual bool IsLoading => _initCount > 0;
        public BarAndDockingController Controller { get => _controller ?? BarAndDockingController.Default; set => _controller = value; }
        public BarAndDockingController GetController() => Controller;

        public Control Form
        {
            get => _form;
            set
            {
                _form = value;
                if (_form != null && !IsLoading) OnLoaded();
            }
        }

        public event ItemClickEventHandler ItemClick;
        public event ItemClickEventHandler ItemPress;
        public event HighlightedLinkChangedEventHandler HighlightedLinkChanged;

        public BarSelectionInfo SelectionInfo => _selectionInfo ??= CreateSelectionInfo();
        protected virtual BarSelectionInfo CreateSelectionInfo() => new BarSelectionInfo(this);
        protected virtual BarManagerHelpers Helper => _helpers ??= CreateHelpers();
        internal BarManagerHelpers InternalHelper => Helper;
        protected virtual BarManagerHelpers CreateHelpers() => new BarManagerHelpers(this);
        protected virtual BarManagerPaintStyle PaintStyle => Controller.PaintStyle;
        internal BarManagerPaintStyle InternalPaintStyle => PaintStyle;

        public void BeginInit() => _initCount++;
        public void EndInit()
        {
            if (--_initCount == 0) OnLoaded();
        }

        /// <summary>Runs once the designer code is done: puts the bars into the dock controls.</summary>
        protected virtual void OnLoaded() => UpdateDockControls();

        internal int GetNewItemId() => _maxItemId++;

        internal void UpdateDockControls()
        {
            if (IsLoading) return;
            foreach (var bar in Bars) bar.UpdateControl();
        }

        internal BarDockControl GetDockControl(BarDockStyle dock)
        {
            var style = dock switch { BarDockStyle.Bottom => DockStyle.Bottom, BarDockStyle.Left => DockStyle.Left, BarDockStyle.Right => DockStyle.Right, _ => DockStyle.Top };
            var result = DockControls.FirstOrDefault(d => d.Dock == style);
            if (result == null && _form != null)
            {
                result = new BarDockControl { Dock = style };
                DockControls.Add(result);
                _form.Controls.Add(result);
            }
            return result;
        }

        internal void RaiseItemClick(ItemClickEventArgs e) => ItemClick?.Invoke(this, e);
        internal void RaiseItemPress(ItemClickEventArgs e) => ItemPress?.Invoke(this, e);
        internal void RaiseHighlightedLinkChanged(BarItemLink link, BarItemLink prev) => HighlightedLinkChanged?.Invoke(this, new HighlightedLinkChangedEventArgs(link, prev));

        bool IExtenderProvider.CanExtend(object extendee) => extendee is Control && extendee is not System.Windows.Forms.Form;
        bool IAppearanceOwner.IsLoading => IsLoading;

        public PopupMenu GetPopupContextMenu(Control control) => _contextMenus.TryGetValue(control, out var menu) ? menu : null;

        /// <summary>Shows the menu when the control is right-clicked.</summary>
        public void SetPopupContextMenu(Control control, PopupMenu menu)
        {
            if (control == null) return;
            if (_contextMenus.ContainsKey(control)) control.MouseUp -= contextControlMouseUp;
            if (menu == null) { _contextMenus.Remove(control); return; }
            _contextMenus[control] = menu;
            control.MouseUp += contextControlMouseUp;
        }

        private void contextControlMouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right && sender is Control c && _contextMenus.TryGetValue(c, out var menu))
                menu.ShowPopup(c.PointToScreen(e.Location));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) foreach (var bar in Bars) bar.Dispose();
            base.Dispose(disposing);
        }
    }

    /// <summary>The area at one edge of a form where bars dock.</summary>
    [ToolboxItem(false)]
    public class BarDockControl : Control
    {
        public BarDockControl() { SetStyle(ControlStyles.Selectable, false); }
        public BarManager Manager { get; set; }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            e.Control.SizeChanged += childSizeChanged;
            e.Control.VisibleChanged += childSizeChanged;
            fitToContent();
        }

        protected override void OnControlRemoved(ControlEventArgs e)
        {
            base.OnControlRemoved(e);
            e.Control.SizeChanged -= childSizeChanged;
            e.Control.VisibleChanged -= childSizeChanged;
            fitToContent();
        }

        private void childSizeChanged(object sender, EventArgs e) => fitToContent();

        private void fitToContent()
        {
            var vertical = Dock == DockStyle.Left || Dock == DockStyle.Right;
            var extent = Controls.Cast<Control>().Where(c => c.Visible).Sum(c => vertical ? c.Width : c.Height);
            if (vertical) Width = extent; else Height = extent;
            Parent?.PerformLayout();
        }
    }

    public class BarOptions
    {
        public bool DrawDragBorder { get; set; } = true;
        public bool UseWholeRow { get; set; }
        public bool AllowQuickCustomization { get; set; } = true;
        public bool DrawBorder { get; set; } = true;
        public bool MultiLine { get; set; }
        public bool AllowRename { get; set; }
    }

    /// <summary>A toolbar: its links show as buttons in a tool strip in the manager's dock control.</summary>
    public class Bar : Component, IAppearanceOwner
    {
        private BarManager _manager;
        private StateAppearances barAppearance;
        private ToolStrip _control;
        private bool _visible = true;
        private BarDockStyle _dockStyle = BarDockStyle.Top;

        public Bar()
        {
            ItemLinks = new BarItemLinkCollection(this);
            ItemLinks.CollectionChanged += (s, e) => OnItemLinksCollectionChanged(s, e);
            LinksPersistInfo = new LinksInfo(ItemLinks);
            barAppearance = new StateAppearances(this);
        }

        public Bar(BarManager manager) : this() { manager?.Bars.Add(this); }
        public Bar(BarManager manager, string name) : this(manager) { BarName = name; Text = name; }

        public BarManager Manager { get => _manager; set => _manager = value; }
        public string BarName { get; set; }
        public string Text { get; set; }
        public int DockCol { get; set; }
        public int DockRow { get; set; }
        public Point FloatLocation { get; set; }
        public BarOptions OptionsBar { get; } = new();
        public AppearanceObject Appearance { get; } = new();
        public StateAppearances BarAppearance => barAppearance;
        public BarItemLinkCollection ItemLinks { get; }
        public LinksInfo LinksPersistInfo { get; }
        public bool Visible { get => _visible; set { _visible = value; UpdateControl(); } }
        public BarDockStyle DockStyle { get => _dockStyle; set { _dockStyle = value; UpdateControl(); } }
        bool IAppearanceOwner.IsLoading => _manager?.IsLoading ?? false;

        public BarItemLink AddItem(BarItem item) => ItemLinks.Add(item);
        public void AddItems(BarItem[] items) => ItemLinks.AddRange(items);

        protected virtual void OnItemLinksCollectionChanged(object sender, CollectionChangeEventArgs e) => UpdateControl();

        internal void UpdateControl()
        {
            if (_manager == null || _manager.IsLoading || _manager.Form == null) return;
            var dock = _manager.GetDockControl(_dockStyle);
            if (_control == null)
            {
                _control = new ToolStrip { GripStyle = ToolStripGripStyle.Hidden, Dock = System.Windows.Forms.DockStyle.Top, Text = Text };
                if (_dockStyle == BarDockStyle.Left || _dockStyle == BarDockStyle.Right) { _control.Dock = System.Windows.Forms.DockStyle.Left; _control.LayoutStyle = ToolStripLayoutStyle.VerticalStackWithOverflow; }
            }
            _control.Font = Appearance.Options.UseFont ? Appearance.Font : _control.Font;
            BarMenuBuilder.Fill(_control.Items, ItemLinks, this);
            _control.Visible = _visible;
            if (dock != null && _control.Parent != dock) dock.Controls.Add(_control);
        }

        /// <summary>The tool strip the bar shows as (null before the manager is loaded on a form).</summary>
        public ToolStrip Control => _control;

        protected override void Dispose(bool disposing)
        {
            if (disposing) _control?.Dispose();
            base.Dispose(disposing);
        }
    }

    public class BarItemImageOptions : DevExpress.XtraEditors.Controls.ImageOptions
    {
        public Image LargeImage { get; set; }
        public int LargeImageIndex { get; set; } = -1;
        public bool HasImage => Image != null || SvgImage != null || LargeImage != null;

        /// <summary>The item's picture at the requested size: the SVG image rendered, else the closest bitmap scaled.</summary>
        public Image GetImage(Size size)
        {
            if (SvgImage != null) return SvgImage.Render(size);
            var source = size.Width > 16 && LargeImage != null ? LargeImage : Image ?? LargeImage;
            if (source == null || source.Size == size) return source;
            return new Bitmap(source, size);
        }
    }

    /// <summary>A command shown by every link to it; raises ItemClick when a link is clicked.</summary>
    [DesignTimeVisible(false), ToolboxItem(false)]
    public partial class BarItem : Component, IAppearanceOwner
    {
        private BarItemAppearances appearance;
        private string _caption = string.Empty;
        private bool _enabled = true;
        private BarItemVisibility _visibility;
        private readonly List<BarItemLink> _links = new();

        public BarItem() { appearance = new BarItemAppearances(this); }

        public BarManager Manager { get; set; }
        public int Id { get; set; } = -1;
        public string Name { get; set; }
        public object Tag { get; set; }
        public string Hint { get; set; }
        public string Description { get; set; }
        public SuperToolTip SuperTip { get; set; }
        public BarShortcut ItemShortcut { get; set; } = BarShortcut.Empty;
        public BarItemImageOptions ImageOptions { get; } = new();
        public Image Glyph { get => ImageOptions.Image; set => ImageOptions.Image = value; }
        public Image LargeGlyph { get => ImageOptions.LargeImage; set => ImageOptions.LargeImage = value; }
        public int ImageIndex { get => ImageOptions.ImageIndex; set => ImageOptions.ImageIndex = value; }
        public DevExpress.XtraBars.Ribbon.RibbonItemStyles RibbonStyle { get; set; } = DevExpress.XtraBars.Ribbon.RibbonItemStyles.All;
        public BarItemPaintStyle PaintStyle { get; set; }
        public DefaultBoolean AllowGlyphSkinning { get; set; } = DefaultBoolean.Default;
        public BarItemAppearances ItemAppearance => appearance;
        public AppearanceObject Appearance => appearance.Normal;
        public AppearanceObject AppearanceDisabled => appearance.Disabled;
        public IReadOnlyList<BarItemLink> Links => _links;
        public string ShortcutKeyDisplayString { get; set; }
        public BarItemLink Link => _links.FirstOrDefault();
        bool IAppearanceOwner.IsLoading => Manager?.IsLoading ?? false;

        public virtual string Caption { get => _caption; set { _caption = value ?? string.Empty; OnItemChanged(); } }
        public bool Enabled { get => _enabled; set { _enabled = value; OnItemChanged(); } }
        public BarItemVisibility Visibility { get => _visibility; set { _visibility = value; OnItemChanged(); } }

        public event ItemClickEventHandler ItemClick;
        public event ItemClickEventHandler ItemPress;
        public event ItemClickEventHandler ItemDoubleClick;

        internal void AddLink(BarItemLink link) { if (!_links.Contains(link)) _links.Add(link); }
        internal void RemoveLink(BarItemLink link) => _links.Remove(link);

        protected internal virtual BarItemLink CreateLink(BarItemLinkCollection links) => new BarItemLink(this);

        /// <summary>Clicks the item through its first link, as a click on the link does.</summary>
        public virtual void PerformClick() => OnClick(Link);

        /// <summary>A click on a link: raises the item's ItemPress and ItemClick, then the manager's.</summary>
        protected internal virtual void OnClick(BarItemLink link)
        {
            if (!Enabled) return;
            var e = new ItemClickEventArgs(this, link);
            ItemPress?.Invoke(this, e);
            Manager?.RaiseItemPress(e);
            ItemClick?.Invoke(this, e);
            Manager?.RaiseItemClick(e);
        }

        protected internal void OnDoubleClick(BarItemLink link) => ItemDoubleClick?.Invoke(this, new ItemClickEventArgs(this, link));

        /// <summary>Redraws every bar, ribbon and status bar that shows a link to the item.</summary>
        protected virtual void OnItemChanged()
        {
            foreach (var link in _links.ToList())
            {
                switch (link.Links?.Owner)
                {
                    case Bar bar: bar.UpdateControl(); break;
                    case DevExpress.XtraBars.Ribbon.RibbonPageGroup group: group.Page?.Ribbon?.Refresh(); break;
                    case DevExpress.XtraBars.Ribbon.RibbonStatusBar statusBar: statusBar.Refresh(); break;
                }
            }
        }
        public void Refresh() => OnItemChanged();
    }

    public class BarButtonItem : BarItem
    {
        public BarButtonItem() { }
        public BarButtonItem(BarManager manager, string caption) { Caption = caption; manager?.Items.Add(this); }
        public BarButtonStyle ButtonStyle { get; set; }
        public bool Down { get; set; }
        public bool AllowAllUp { get; set; }
        public int GroupIndex { get; set; }
        public PopupMenu DropDownControl { get; set; }
        public bool ActAsDropDown { get; set; }
        public bool DropDownEnabled { get; set; } = true;
        protected internal override BarItemLink CreateLink(BarItemLinkCollection links) => new BarButtonItemLink(this);
    }

    public class BarButtonItemLink : BarItemLink
    {
        public BarButtonItemLink(BarButtonItem item) : base(item) { }
        public new BarButtonItem Item => (BarButtonItem)base.Item;
    }

    /// <summary>A button that toggles Checked on every click.</summary>
    public class BarCheckItem : BarItem
    {
        private bool _checked;
        public BarCheckItem() { }
        public BarCheckItem(BarManager manager, bool check) { Checked = check; manager?.Items.Add(this); }
        public int GroupIndex { get; set; }
        public BarCheckStyles CheckStyle { get; set; }
        public CheckBoxVisibility CheckBoxVisibility { get; set; }

        public bool Checked
        {
            get => _checked;
            set
            {
                if (_checked == value) return;
                _checked = value;
                if (value && GroupIndex > 0 && Manager != null)
                    foreach (var other in Manager.Items.OfType<BarCheckItem>().Where(i => i != this && i.GroupIndex == GroupIndex)) other.Checked = false;
                OnItemChanged();
                CheckedChanged?.Invoke(this, new ItemClickEventArgs(this, Link));
            }
        }

        public event ItemClickEventHandler CheckedChanged;

        protected internal override void OnClick(BarItemLink link)
        {
            if (!Enabled) return;
            Checked = GroupIndex > 0 ? true : !Checked;
            base.OnClick(link);
        }

        protected internal override BarItemLink CreateLink(BarItemLinkCollection links) => new BarCheckItemLink(this);
    }

    public enum BarCheckStyles { Standard, Radio }
    public enum CheckBoxVisibility { None, BeforeText, AfterText }

    public class BarCheckItemLink : BarItemLink
    {
        public BarCheckItemLink(BarCheckItem item) : base(item) { }
        public new BarCheckItem Item => (BarCheckItem)base.Item;
    }

    public class BarStaticItem : BarItem
    {
        public StringAlignment TextAlignment { get; set; }
        public bool AutoSize { get; set; } = true;
        public int Width { get; set; }
        public int LeftIndent { get; set; }
        public int RightIndent { get; set; }
    }

    public class BarHeaderItem : BarItem { }

    /// <summary>An item that holds an editor of a repository item; its value is EditValue.</summary>
    public class BarEditItem : BarItem
    {
        private object _editValue;
        public RepositoryItem Edit { get; set; }
        public int EditWidth { get; set; } = 100;
        public int EditHeight { get; set; }
        public object EditValue
        {
            get => _editValue;
            set { if (Equals(_editValue, value)) return; _editValue = value; OnItemChanged(); EditValueChanged?.Invoke(this, EventArgs.Empty); }
        }
        public event EventHandler EditValueChanged;
        public event EventHandler ShownEditor;
        public event EventHandler HiddenEditor;
    }

    /// <summary>An item whose links open a list of further links.</summary>
    public partial class BarCustomContainerItem : BarItem
    {
        public BarCustomContainerItem()
        {
            ItemLinks = new BarItemLinkCollection(this);
            LinksPersistInfo = new LinksInfo(ItemLinks);
        }

        public BarItemLinkCollection ItemLinks { get; }
        public LinksInfo LinksPersistInfo { get; }
        public MenuDrawMode MenuDrawMode { get; set; }
        public event EventHandler Popup;
        public event EventHandler CloseUp;

        public BarItemLink AddItem(BarItem item) => ItemLinks.Add(item);
        public void AddItems(BarItem[] items) => ItemLinks.AddRange(items);

        protected internal virtual void OnPopup() { GetItemData?.Invoke(this, EventArgs.Empty); Popup?.Invoke(this, EventArgs.Empty); }
        protected internal virtual void OnCloseUp() => CloseUp?.Invoke(this, EventArgs.Empty);
        protected internal override BarItemLink CreateLink(BarItemLinkCollection links) => new BarCustomContainerItemLink(this);
    }

    public enum MenuDrawMode { Default, LargeImagesText, SmallImagesText, LargeImagesTextDescription }

    public class BarSubItem : BarCustomContainerItem
    {
        public BarSubItem() { }
        public BarSubItem(BarManager manager, string caption) { Caption = caption; manager?.Items.Add(this); }
        protected internal override BarItemLink CreateLink(BarItemLinkCollection links) => new BarSubItemLink(this);
    }

    public class BarLinkContainerItem : BarCustomContainerItem
    {
        protected internal override BarItemLink CreateLink(BarItemLinkCollection links) => new BarLinkContainerItemLink(this);
    }

    /// <summary>One place an item shows in a bar, menu or ribbon group.</summary>
    public class BarItemLink
    {
        private string _caption;
        private bool _visible = true;

        public BarItemLink(BarItem item) { Item = item; }
        public BarItem Item { get; }
        public BarItemLinkCollection Links { get; internal set; }
        public BarManager Manager => Item.Manager;
        public bool BeginGroup { get; set; }
        public string Caption { get => _caption ?? Item.Caption; set => _caption = value; }
        public string DisplayCaption => Caption;
        public bool Visible { get => _visible; set => _visible = value; }
        public bool CanVisible => _visible && (Item.Visibility == BarItemVisibility.Always || Item.Visibility == BarItemVisibility.OnlyInRuntime);
        public bool Enabled => Item.Enabled;
        public object Data { get; set; }
        public BarItemLinkCollection OwnerCollection => Links;
        /// <summary>The container item whose links hold this link (null in bars, menus and ribbon groups).</summary>
        public BarItem OwnerItem => Links?.Owner as BarItem;
        internal ToolStripItem Host { get; set; }

        public void Focus() { }
        public virtual void PerformClick() => Item.OnClick(this);
    }

    public class BarCustomContainerItemLink : BarItemLink
    {
        public BarCustomContainerItemLink(BarCustomContainerItem item) : base(item) { }
        public new BarCustomContainerItem Item => (BarCustomContainerItem)base.Item;

        /// <summary>The links of the item that show now.</summary>
        public IEnumerable<BarItemLink> VisibleLinks => Item.ItemLinks.Where(l => l.CanVisible).ToList();
    }

    public class BarSubItemLink : BarCustomContainerItemLink
    {
        public BarSubItemLink(BarSubItem item) : base(item) { }
        public new BarSubItem Item => (BarSubItem)base.Item;
        public void OpenMenu() => (Host as ToolStripDropDownItem)?.ShowDropDown();
        public void CloseMenu() => (Host as ToolStripDropDownItem)?.HideDropDown();
    }

    public class BarLinkContainerItemLink : BarCustomContainerItemLink
    {
        public BarLinkContainerItemLink(BarLinkContainerItem item) : base(item) { }
    }

    /// <summary>Appearances of a bar item for each link state; checked and pressed states use Pressed.</summary>
    public class BarItemAppearances : StateAppearances
    {
        public BarItemAppearances(IAppearanceOwner owner) : base(owner) { }
    }

    /// <summary>A context menu: its links show in a tool strip drop-down at the given point.</summary>
    [ToolboxItem(true)]
    public partial class PopupMenu : Component, IAppearanceOwner, ISupportInitialize
    {
        private BarManager _manager;
        private ContextMenuStrip _strip;

        public PopupMenu() { ItemLinks = new BarItemLinkCollection(this); LinksPersistInfo = new LinksInfo(ItemLinks); }
        public PopupMenu(BarManager manager) : this() { _manager = manager; }
        public PopupMenu(IContainer container) : this() { container?.Add(this); }

        public BarManager Manager { get => _manager; set => _manager = value; }
        public BarItemLinkCollection ItemLinks { get; }
        public LinksInfo LinksPersistInfo { get; }
        public string Name { get; set; }
        public string MenuCaption { get; set; }
        public bool ShowCaption { get; set; }
        public MenuDrawMode MenuDrawMode { get; set; }
        public bool Visible => _strip?.Visible ?? false;
        public object Activator { get; private set; }
        bool IAppearanceOwner.IsLoading => false;

        public event CancelEventHandler BeforePopup;
        public event EventHandler Popup;
        public event EventHandler CloseUp;

        public BarItemLink AddItem(BarItem item) => ItemLinks.Add(item);
        public void AddItems(BarItem[] items) => ItemLinks.AddRange(items);
        public void ClearLinks() => ItemLinks.Clear();
        public void BeginInit() { }
        public void EndInit() { }

        protected virtual void OnBeforePopup(CancelEventArgs e) => BeforePopup?.Invoke(this, e);

        public void ShowPopup(Point point) => ShowPopup(_manager, point);
        public void ShowPopup(Point point, object activator) { Activator = activator; ShowPopup(_manager, point); }

        /// <summary>Asks BeforePopup, then shows the links at the screen point; a click on a link raises its ItemClick.</summary>
        public void ShowPopup(BarManager manager, Point point)
        {
            if (manager != null) _manager = manager;
            var e = new CancelEventArgs();
            OnBeforePopup(e);
            if (e.Cancel) return;
            _strip ??= createStrip();
            BarMenuBuilder.Fill(_strip.Items, ItemLinks, this);
            Popup?.Invoke(this, EventArgs.Empty);
            _manager?.RegisterOpenMenu(_strip);
            _strip.Show(point);
        }

        public void HidePopup() => _strip?.Close();

        /// <summary>The drop-down the menu shows in (null before the first popup).</summary>
        public ToolStripDropDown Control => _strip;

        private ContextMenuStrip createStrip()
        {
            var strip = new ContextMenuStrip();
            strip.Closed += (s, e) => CloseUp?.Invoke(this, EventArgs.Empty);
            return strip;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) _strip?.Dispose();
            base.Dispose(disposing);
        }
    }

    /// <summary>Turns links into tool strip items that click their bar items.</summary>
    internal static class BarMenuBuilder
    {
        public static void Fill(ToolStripItemCollection target, IEnumerable<BarItemLink> links, object owner)
        {
            target.Clear();
            foreach (var link in links)
            {
                if (!link.CanVisible) continue;
                if (link.BeginGroup && target.Count > 0) target.Add(new ToolStripSeparator());
                target.Add(create(link, owner));
            }
        }

        private static ToolStripItem create(BarItemLink link, object owner)
        {
            var item = link.Item;
            var inMenu = owner is PopupMenu || owner is BarCustomContainerItem;
            ToolStripItem result;
            if (item is BarCustomContainerItem container)
            {
                ToolStripDropDownItem drop = inMenu ? new ToolStripMenuItem() : new ToolStripDropDownButton();
                drop.DropDownOpening += (s, e) =>
                {
                    container.OnPopup();
                    Fill(drop.DropDownItems, container.ItemLinks, container);
                };
                drop.DropDownClosed += (s, e) => container.OnCloseUp();
                drop.DropDownItems.Add(new ToolStripMenuItem());
                result = drop;
            }
            else if (item is BarStaticItem || item is BarHeaderItem)
            {
                result = new ToolStripLabel();
            }
            else
            {
                result = inMenu ? new ToolStripMenuItem() : new ToolStripButton();
                result.Click += (s, e) => link.PerformClick();
                if (item is BarCheckItem check)
                {
                    if (result is ToolStripMenuItem mi) mi.Checked = check.Checked;
                    else ((ToolStripButton)result).Checked = check.Checked;
                }
                if (result is ToolStripMenuItem menuItem && item.ShowItemShortcut != DefaultBoolean.False) menuItem.ShortcutKeyDisplayString = string.IsNullOrEmpty(item.ShortcutKeyDisplayString) ? item.ItemShortcut.ToString() : item.ShortcutKeyDisplayString;
            }
            result.Text = link.Caption;
            result.Name = item.Name;
            result.Enabled = item.Enabled;
            result.Tag = link;
            result.ToolTipText = item.Hint;
            result.MouseEnter += (s, e) => { if (item.Manager != null) item.Manager.SelectionInfo.HighlightedLink = link; };
            link.Host = result;
            var image = item.ImageOptions.GetImage(new Size(16, 16));
            if (image != null) result.Image = image;
            applyAppearance(result, link, owner as Bar);
            return result;
        }

        /// <summary>Colour and font of the link's state: the item's own appearance first, then the bar's.</summary>
        private static void applyAppearance(ToolStripItem target, BarItemLink link, Bar bar)
        {
            var state = !link.Enabled ? BarLinkState.Disabled : link.Item is BarCheckItem { Checked: true } ? BarLinkState.Checked : BarLinkState.Normal;
            var own = link.Item.ItemAppearance.GetAppearance(state);
            var shared = bar?.BarAppearance.GetAppearance(state);
            if (own.Options.UseForeColor) target.ForeColor = own.ForeColor;
            else if (shared != null && shared.Options.UseForeColor) target.ForeColor = shared.ForeColor;
            if (own.Options.UseFont) target.Font = own.Font;
            else if (shared != null && shared.Options.UseFont) target.Font = shared.Font;
        }
    }

    /// <summary>Paint style, appearances and properties shared by the bars and ribbons of an application.</summary>
    public class BarAndDockingController : Component
    {
        private string _paintStyleName = "Skin";
        public BarAndDockingController() { PaintStyles = new BarManagerPaintStyleCollection(this); }
        public BarAndDockingController(IContainer container) : this() { container?.Add(this); }

        public static BarAndDockingController Default { get; } = new();
        public BarManagerPaintStyleCollection PaintStyles { get; }
        public string PaintStyleName { get => _paintStyleName; set => _paintStyleName = value; }
        public BarManagerPaintStyle PaintStyle => PaintStyles[_paintStyleName] ?? PaintStyles.DefaultStyle;
        public BarManagerAppearances AppearancesBar { get; } = new();
        public RibbonAppearances AppearancesRibbon { get; } = new();
        public BackstageViewAppearances AppearancesBackstageView { get; } = new();
        public BarManagerProperties PropertiesBar { get; } = new();
        public RibbonProperties PropertiesRibbon { get; } = new();
        public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel => DevExpress.LookAndFeel.UserLookAndFeel.Default;
    }

    /// <summary>The application's bar and docking controller, which every manager without its own uses.</summary>
    public class DefaultBarAndDockingController : Component
    {
        public DefaultBarAndDockingController() { }
        public DefaultBarAndDockingController(IContainer container) : this() { container?.Add(this); }
        public BarAndDockingController Controller => BarAndDockingController.Default;
    }

    public class BarManagerProperties { public bool ScaleEditors { get; set; } public bool AllowLinkLighting { get; set; } = true; }
    public class RibbonProperties { public bool ScaleEditors { get; set; } }

    public class SubMenuAppearances
    {
        public StateAppearances AppearanceMenu { get; } = new();
        public AppearanceObject Menu { get; } = new();
        public AppearanceObject MenuBar { get; } = new();
        public AppearanceObject MenuCaption { get; } = new();
        public AppearanceObject SideStrip { get; } = new();
        public AppearanceObject SideStripNonRecent { get; } = new();
    }

    public class BarManagerAppearances
    {
        public Font ItemsFont { get; set; }
        public SubMenuAppearances SubMenu { get; } = new();
        public AppearanceObject Bar { get; } = new();
        public AppearanceObject MainMenu { get; } = new();
        public AppearanceObject StatusBar { get; } = new();
        public AppearanceObject Dock { get; } = new();
    }

    public class RibbonAppearances
    {
        public AppearanceObject PageHeader { get; } = new();
        public AppearanceObject PageHeaderSelected { get; } = new();
        public AppearanceObject PageHeaderHovered { get; } = new();
        public AppearanceObject PageGroupCaption { get; } = new();
        public AppearanceObject Item { get; } = new();
        public AppearanceObject ItemHovered { get; } = new();
        public AppearanceObject ItemDisabled { get; } = new();
        public AppearanceObject ItemPressed { get; } = new();
    }

    public class BackstageViewAppearances { public AppearanceObject Button { get; } = new(); }

    /// <summary>A panel that opens as a drop-down under a point or a bar item.</summary>
    [ToolboxItem(true)]
    public class PopupControlContainer : DevExpress.XtraEditors.PanelControl
    {
        private ToolStripDropDown _dropDown;
        private DevExpress.XtraBars.Controls.PopupContainerBarControl _subControl;

        public PopupControlContainer() { Visible = false; }
        public BarManager Manager { get; set; }
        public Control Ribbon { get; set; }
        public bool ShowCloseButton { get; set; }
        public bool ShowSizeGrip { get; set; }
        public bool CloseOnOuterMouseClick { get; set; } = true;
        public event EventHandler Popup;
        public event EventHandler CloseUp;

        protected DevExpress.XtraBars.Controls.PopupContainerBarControl SubControl => _subControl;

        protected virtual DevExpress.Utils.Drawing.GroupObjectInfoArgs CreateViewInfo() => new();
        protected override DevExpress.Utils.Drawing.GroupObjectInfoArgs CreateGroupInfo(DevExpress.Utils.Drawing.GraphicsCache cache)
        {
            var info = CreateViewInfo();
            var baseInfo = base.CreateGroupInfo(cache);
            info.Assign(baseInfo);
            info.ShowCaption = baseInfo.ShowCaption;
            info.CaptionBounds = baseInfo.CaptionBounds;
            return info;
        }

        /// <summary>Shows the panel in a drop-down at the screen point.</summary>
        public void ShowPopup(Point point)
        {
            if (_dropDown == null)
            {
                _subControl = new DevExpress.XtraBars.Controls.PopupContainerBarControl(this);
                _dropDown = new ToolStripDropDown { Padding = Padding.Empty, AutoClose = CloseOnOuterMouseClick };
                _dropDown.Items.Add(new ToolStripControlHost(_subControl) { Margin = Padding.Empty, Padding = Padding.Empty, AutoSize = false, Size = Size });
                _dropDown.Closed += (s, e) => CloseUp?.Invoke(this, EventArgs.Empty);
            }
            Visible = true;
            Popup?.Invoke(this, EventArgs.Empty);
            _dropDown.Show(point);
        }

        public void ShowPopup(BarManager manager, Point point) { Manager = manager; ShowPopup(point); }
        public void HidePopup() => _dropDown?.Close();
    }
}

namespace DevExpress.XtraBars.StateManagement
{
    internal static class NamespaceMarker { }
}
