// Stand-in for DevExpress list boxes (ListBoxControl, CheckedListBoxControl, ImageListBoxControl):
// items laid out by BaseListBoxViewInfo, drawn by item painters, selected by mouse and keys, with a
// scroll bar when they do not fit.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.ViewInfo;

namespace DevExpress.XtraEditors
{
    public class ListBoxDrawItemEventArgs : EventArgs
    {
        public ListBoxDrawItemEventArgs(GraphicsCache cache, AppearanceObject appearance, Rectangle bounds, object item, int index, DrawItemState state)
        { Cache = cache; Appearance = appearance; Bounds = bounds; Item = item; Index = index; State = state; }
        public GraphicsCache Cache { get; }
        public Graphics Graphics => Cache.Graphics;
        public AppearanceObject Appearance { get; }
        public Rectangle Bounds { get; }
        public object Item { get; }
        public int Index { get; }
        public DrawItemState State { get; }
        public bool Handled { get; set; }
        public void DefaultDraw() { }
    }

    public delegate void ListBoxDrawItemEventHandler(object sender, ListBoxDrawItemEventArgs e);

    public enum HighlightStyle { Default, Standard, Skinned }

    /// <summary>List of items with one selected item; draws through its view info and item painter.</summary>
    [ToolboxItem(false)]
    public class BaseListBoxControl : BaseStyleControl
    {
        private int _selectedIndex = -1;
        private int _topIndex;
        private int _itemHeight;
        private SelectionMode _selectionMode = SelectionMode.One;
        private readonly VScrollBar _scrollBar = new() { Visible = false, Dock = DockStyle.Right };
        private bool _loaded;

        public BaseListBoxControl()
        {
            BorderStyle = BorderStyles.Default;
            SetStyle(ControlStyles.Selectable, true);
            TabStop = true;
            _scrollBar.ValueChanged += (s, e) => { _topIndex = _scrollBar.Value; LayoutChanged(); };
            Controls.Add(_scrollBar);
        }

        public new BaseListBoxViewInfo ViewInfo => (BaseListBoxViewInfo)base.ViewInfo;
        protected override BaseStyleControlViewInfo CreateViewInfo() => new BaseListBoxViewInfo(this);
        protected override BaseControlPainter CreatePainter() => new BaseListBoxPainter();

        public virtual IList<object> ItemList => new List<object>();
        public int ItemCount => ItemList.Count;
        public AppearanceObject AppearanceSelected { get; } = new();
        public AppearanceObject AppearanceHighlight { get; } = new();
        public AppearanceObject AppearanceDisabled { get; } = new();
        public AppearanceObject AppearanceHovered { get; } = new();
        public bool HotTrackItems { get; set; }
        public HotTrackSelectMode HotTrackSelectMode { get; set; } = HotTrackSelectMode.SelectItemOnClick;
        public HighlightStyle HighlightedItemStyle { get; set; }
        public bool MultiColumn { get; set; }
        public bool IncrementalSearch { get; set; }
        public string DisplayMember { get; set; }
        public string ValueMember { get; set; }
        public int HotItemIndex { get; internal set; } = -1;
        public event ListBoxDrawItemEventHandler DrawItem;
        public event MeasureItemEventHandler MeasureItem;
        public event EventHandler SelectedIndexChanged;
        public event EventHandler SelectedValueChanged;

        public int ItemHeight { get => _itemHeight > 0 ? _itemHeight : Font.Height + 4; set { _itemHeight = value; LayoutChanged(); } }
        /// <summary>Each item is as high as its text needs, wrapped to the list's width.</summary>
        public bool ItemAutoHeight { get; set; }
        public SelectionMode SelectionMode { get => _selectionMode; set { _selectionMode = value; if (value == SelectionMode.None) SelectedIndex = -1; } }

        public int TopIndex
        {
            get => _topIndex;
            set { _topIndex = Math.Max(0, Math.Min(value, Math.Max(0, ItemCount - VisibleItemCount))); if (_scrollBar.Visible) _scrollBar.Value = Math.Min(_scrollBar.Maximum, _topIndex); LayoutChanged(); }
        }

        internal int VisibleItemCount => Math.Max(1, ClientRectangle.Height / Math.Max(1, ItemHeight));

        public int SelectedIndex
        {
            get => _selectedIndex;
            set
            {
                var v = _selectionMode == SelectionMode.None ? -1 : Math.Max(-1, Math.Min(ItemCount - 1, value));
                if (_selectedIndex == v) return;
                _selectedIndex = v;
                MakeItemVisible(v);
                OnSelectedIndexChanged();
                LayoutChanged();
            }
        }

        public object SelectedItem { get => _selectedIndex >= 0 && _selectedIndex < ItemCount ? ItemList[_selectedIndex] : null; set => SelectedIndex = ItemList.IndexOf(value); }
        public object SelectedValue { get => GetItemValue(SelectedIndex); set => SelectedIndex = Enumerable.Range(0, ItemCount).FirstOrDefault(i => Equals(GetItemValue(i), value), -1); }
        public IEnumerable<int> SelectedIndices => _selectedIndex >= 0 ? new[] { _selectedIndex } : Array.Empty<int>();
        public IList<object> SelectedItems => SelectedItem == null ? Array.Empty<object>() : new[] { SelectedItem };

        public virtual object GetItem(int index) => index >= 0 && index < ItemCount ? ItemList[index] : null;
        public virtual object GetItemValue(int index) { var item = GetItem(index); return item is ListBoxItem li ? li.Value : item; }
        /// <summary>Puts the value in place of the item at the index (and shows it anew).</summary>
        public void SetItemValue(object value, int index) { if (index < 0 || index >= ItemCount) return; if (ItemList[index] is ListBoxItem li) li.Value = value; else ItemList[index] = value; LayoutChanged(); }
        public virtual string GetItemText(int index) => Convert.ToString(GetItem(index)) ?? string.Empty;
        public int IndexFromPoint(Point p) => ViewInfo.GetItemInfoByPoint(p)?.Index ?? -1;
        public Rectangle GetItemRectangle(int index) => ViewInfo.ItemsInfo.FirstOrDefault(i => i.Index == index)?.Bounds ?? Rectangle.Empty;
        public void MakeItemVisible(int index) { if (index < 0) return; if (index < _topIndex) TopIndex = index; else if (index >= _topIndex + VisibleItemCount) TopIndex = index - VisibleItemCount + 1; }
        public void SetSelected(int index, bool value) { if (value) SelectedIndex = index; else if (SelectedIndex == index) SelectedIndex = -1; }
        public void UnSelectAll() => SelectedIndex = -1;
        public void BeginUpdate() { }
        public void EndUpdate() => OnItemsChanged();

        protected virtual void OnSelectedIndexChanged()
        {
            SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
            SelectedValueChanged?.Invoke(this, EventArgs.Empty);
        }

        protected internal virtual void OnItemsChanged()
        {
            if (_selectedIndex >= ItemCount) _selectedIndex = ItemCount - 1;
            UpdateScrollBar();
            LayoutChanged();
        }

        /// <summary>Raised once after the control is created and loaded.</summary>
        protected virtual void OnLoaded() { _loaded = true; UpdateScrollBar(); }
        protected override void OnCreateControl() { base.OnCreateControl(); if (!_loaded) OnLoaded(); }

        internal bool RaiseDrawItem(ListBoxDrawItemEventArgs e) { DrawItem?.Invoke(this, e); return e.Handled; }
        internal int RaiseMeasureItem(Graphics g, int index) { var e = new MeasureItemEventArgs(g, index, ItemHeight); MeasureItem?.Invoke(this, e); return e.ItemHeight; }

        private void UpdateScrollBar()
        {
            var needed = ItemCount > VisibleItemCount;
            _scrollBar.Visible = needed;
            if (!needed) { _topIndex = 0; return; }
            _scrollBar.Minimum = 0;
            _scrollBar.LargeChange = VisibleItemCount;
            _scrollBar.Maximum = ItemCount - 1;
        }

        internal int ScrollBarWidth => _scrollBar.Visible ? _scrollBar.Width : 0;

        protected override void OnResize(EventArgs e) { base.OnResize(e); UpdateScrollBar(); }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (CanFocus) Focus();
            base.OnMouseDown(e);
            if (e.Button != MouseButtons.Left) return;
            var info = ViewInfo.GetItemInfoByPoint(e.Location);
            if (info != null) SelectedIndex = info.Index;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            var index = ViewInfo.GetItemInfoByPoint(e.Location)?.Index ?? -1;
            if (HotItemIndex != index) { HotItemIndex = index; if (HotTrackItems) { if (HotTrackSelectMode != HotTrackSelectMode.SelectItemOnClick) SelectedIndex = index; Invalidate(); } }
        }

        protected override void OnMouseLeave(EventArgs e) { base.OnMouseLeave(e); HotItemIndex = -1; Invalidate(); }
        protected override void OnMouseWheel(MouseEventArgs e) { base.OnMouseWheel(e); TopIndex -= Math.Sign(e.Delta) * Math.Max(1, SystemInformation.MouseWheelScrollLines); }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.Handled) return;
            switch (e.KeyCode)
            {
                case Keys.Up: SelectedIndex = Math.Max(0, SelectedIndex - 1); e.Handled = true; break;
                case Keys.Down: SelectedIndex = Math.Min(ItemCount - 1, SelectedIndex + 1); e.Handled = true; break;
                case Keys.Home: SelectedIndex = 0; e.Handled = true; break;
                case Keys.End: SelectedIndex = ItemCount - 1; e.Handled = true; break;
                case Keys.PageUp: SelectedIndex = Math.Max(0, SelectedIndex - VisibleItemCount); e.Handled = true; break;
                case Keys.PageDown: SelectedIndex = Math.Min(ItemCount - 1, SelectedIndex + VisibleItemCount); e.Handled = true; break;
            }
        }

        protected override bool IsInputKey(Keys keyData) => keyData is Keys.Up or Keys.Down or Keys.Home or Keys.End or Keys.PageUp or Keys.PageDown || base.IsInputKey(keyData);
    }

    /// <summary>List box over Properties-less Items.</summary>
    public class ListBoxControl : BaseListBoxControl
    {
        public ListBoxControl() { Items.ListChanged += (s, e) => OnItemsChanged(); }
        public ListBoxItemCollection Items { get; } = new ListBoxItemCollection();
        /// <summary>A list the items are shown from instead of <see cref="Items"/> while it is set.</summary>
        public object DataSource { get => _dataSource; set { _dataSource = value; OnItemsChanged(); } }
        private object _dataSource;
        public override IList<object> ItemList => _dataSource is System.Collections.IEnumerable list ? list.Cast<object>().ToList() : Items;
    }

    /// <summary>List box of images with captions.</summary>
    public class ImageListBoxControl : ListBoxControl
    {
        public object ImageList { get; set; }
    }

    /// <summary>List box whose items carry check boxes; a click on the glyph or Space toggles it.</summary>
    public partial class BaseCheckedListBoxControl : BaseListBoxControl
    {
        public BaseCheckedListBoxControl() { Items.ListChanged += (s, e) => OnItemsChanged(); }
        public CheckedListBoxItemCollection Items { get; } = new CheckedListBoxItemCollection();
        public override IList<object> ItemList => Items.Cast<object>().ToList();
        public bool CheckOnClick { get; set; }
        public event DevExpress.XtraEditors.Controls.ItemCheckEventHandler ItemCheck;
        public event ItemCheckingEventHandler ItemChecking;
        public new CheckedListBoxViewInfo ViewInfo => (CheckedListBoxViewInfo)base.ViewInfo;
        protected override BaseStyleControlViewInfo CreateViewInfo() => new CheckedListBoxViewInfo(this);
        protected override BaseControlPainter CreatePainter() => new PainterCheckedListBox();

        public CheckState GetItemCheckState(int index) => Items[index].CheckState;
        public bool GetItemChecked(int index) => Items[index].Checked;
        public void SetItemChecked(int index, bool value) => SetItemCheckState(index, value ? CheckState.Checked : CheckState.Unchecked);

        public void SetItemCheckState(int index, CheckState state)
        {
            var item = Items[index];
            if (item.CheckState == state || !item.Enabled) return;
            var checking = new ItemCheckingEventArgs(index, state, item.CheckState);
            ItemChecking?.Invoke(this, checking);
            if (checking.Cancel) return;
            item.CheckState = checking.NewValue;
            ItemCheck?.Invoke(this, new DevExpress.XtraEditors.Controls.ItemCheckEventArgs(index, item.CheckState));
            Invalidate();
        }

        public void CheckAll() { for (var i = 0; i < Items.Count; i++) SetItemChecked(i, true); }
        public void UnCheckAll() { for (var i = 0; i < Items.Count; i++) SetItemChecked(i, false); }
        public IList<object> CheckedItems => Items.Where(i => i.Checked).Cast<object>().ToList();

        protected override void OnMouseDown(MouseEventArgs e)
        {
            var before = SelectedIndex;
            base.OnMouseDown(e);
            if (e.Button != MouseButtons.Left) return;
            var info = ViewInfo.GetItemInfoByPoint(e.Location);
            if (info == null) return;
            if (CheckOnClick || before == info.Index || e.X < info.Bounds.X + 20) SetItemChecked(info.Index, !GetItemChecked(info.Index));
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Space && SelectedIndex >= 0) { SetItemChecked(SelectedIndex, !GetItemChecked(SelectedIndex)); e.Handled = true; }
            base.OnKeyDown(e);
        }
    }
}

namespace DevExpress.XtraEditors.ViewInfo
{
    public class BaseListBoxViewInfo : BaseStyleControlViewInfo
    {
        private BaseListBoxItemPainter _itemPainter;

        public BaseListBoxViewInfo(BaseListBoxControl owner) : base(owner) { }
        public new BaseListBoxControl OwnerControl => (BaseListBoxControl)base.OwnerControl;
        public List<ItemInfo> ItemsInfo { get; } = new();

        /// <summary>One shown item: its index, bounds and state.</summary>
        public class ItemInfo : ListBoxItemObjectInfoArgs
        {
            public ItemInfo(BaseListBoxViewInfo viewInfo, object item, int index, Rectangle bounds) : base(viewInfo, item, index, bounds) { }
        }
        public BaseListBoxItemPainter ItemPainter => _itemPainter ??= CreateItemPainter();
        /// <summary>Selected items are highlighted by the skin unless HighlightedItemStyle asks for the standard colours.</summary>
        public bool IsSkinnedHighlightingEnabled => OwnerControl.HighlightedItemStyle != HighlightStyle.Standard;

        protected virtual BaseListBoxItemPainter CreateItemPainter() => new ListBoxSkinItemPainter(LookAndFeel.ActiveLookAndFeel);
        protected override void UpdatePainters() { base.UpdatePainters(); _itemPainter = null; }

        public ItemInfo GetItemInfoByPoint(Point p) => ItemsInfo.FirstOrDefault(i => i.Bounds.Contains(p));

        public override void CalcViewInfo(Graphics g, Rectangle bounds)
        {
            base.CalcViewInfo(g, bounds);
            ItemsInfo.Clear();
            var owner = OwnerControl;
            var area = fContentRect;
            area.Width -= owner.ScrollBarWidth;
            var y = area.Y;
            for (var index = owner.TopIndex; index < owner.ItemCount && y < area.Bottom; index++)
            {
                var height = g == null ? owner.ItemHeight : owner.RaiseMeasureItem(g, index);
                if (g != null && owner.ItemAutoHeight)
                    height = Math.Max(height, TextRenderer.MeasureText(g, owner.GetItemText(index), owner.Font, new Size(Math.Max(1, area.Width - 4), 0), TextFormatFlags.WordBreak).Height + 4);
                var info = new ItemInfo(this, owner.GetItem(index), index, new Rectangle(area.X, y, area.Width, height))
                {
                    Text = owner.GetItemText(index),
                    ItemState = CalcItemState(index),
                    State = index == owner.HotItemIndex ? ObjectState.Hot : ObjectState.Normal
                };
                info.TextRect = Rectangle.Inflate(info.Bounds, -2, 0);
                info.PaintAppearance = CalcItemAppearance(info);
                CalcItemInfo(info);
                ItemsInfo.Add(info);
                y += height;
            }
        }

        protected virtual void CalcItemInfo(ListBoxItemObjectInfoArgs info) { }

        protected virtual DrawItemState CalcItemState(int index)
        {
            var state = DrawItemState.None;
            if (index == OwnerControl.SelectedIndex) state |= DrawItemState.Selected | (OwnerControl.Focused ? DrawItemState.Focus : DrawItemState.None);
            if (!OwnerControl.Enabled) state |= DrawItemState.Disabled;
            if (index == OwnerControl.HotItemIndex && OwnerControl.HotTrackItems) state |= DrawItemState.HotLight;
            return state;
        }

        protected virtual AppearanceObject CalcItemAppearance(ListBoxItemObjectInfoArgs info)
        {
            var a = new AppearanceObject();
            a.Assign(PaintAppearance);
            if (info.ItemState.HasFlag(DrawItemState.Selected))
            {
                var selected = OwnerControl.Focused ? OwnerControl.AppearanceSelected : OwnerControl.AppearanceHighlight;
                a.BackColor = selected.Options.UseBackColor ? selected.BackColor : SystemColors.Highlight;
                a.ForeColor = selected.Options.UseForeColor ? selected.ForeColor : SystemColors.HighlightText;
            }
            else if (info.ItemState.HasFlag(DrawItemState.HotLight) && OwnerControl.AppearanceHovered.Options.UseBackColor)
                a.BackColor = OwnerControl.AppearanceHovered.BackColor;
            if (info.ItemState.HasFlag(DrawItemState.Disabled)) a.ForeColor = SystemColors.GrayText;
            return a;
        }
    }

    public class CheckedListBoxViewInfo : BaseListBoxViewInfo
    {
        public CheckedListBoxViewInfo(BaseCheckedListBoxControl owner) : base(owner) { }
        public new BaseCheckedListBoxControl OwnerControl => (BaseCheckedListBoxControl)base.OwnerControl;
        protected override BaseListBoxItemPainter CreateItemPainter() => new CheckedListBoxItemPainter();
        protected override void CalcItemInfo(ListBoxItemObjectInfoArgs info)
        {
            info.CheckState = OwnerControl.Items[info.Index].CheckState;
            info.TextRect = Rectangle.FromLTRB(info.Bounds.X + 20, info.Bounds.Y, info.Bounds.Right - 2, info.Bounds.Bottom);
        }
    }
}

namespace DevExpress.XtraEditors.Drawing
{
    /// <summary>One laid-out item of a list box.</summary>
    public class ListBoxItemObjectInfoArgs : StyleObjectInfoArgs
    {
        public ListBoxItemObjectInfoArgs(BaseListBoxViewInfo viewInfo, object item, int index, Rectangle bounds)
        {
            ViewInfo = viewInfo; Item = item; Index = index; Bounds = bounds; PaintAppearance = new AppearanceObject();
        }
        public BaseListBoxViewInfo ViewInfo { get; }
        public object Item { get; }
        public int Index { get; }
        public AppearanceObject PaintAppearance { get; set; }
        public DrawItemState ItemState { get; set; }
        public string Text { get; set; }
        public Rectangle TextRect { get; set; }
        public CheckState CheckState { get; set; }
    }

    /// <summary>Draws one list item: bar (background) then text.</summary>
    public class BaseListBoxItemPainter : ObjectPainter
    {
        public override void DrawObject(ObjectInfoArgs e)
        {
            var ee = (ListBoxItemObjectInfoArgs)e;
            DrawItemBar(ee);
            DrawItemText(ee);
            if (ee.ItemState.HasFlag(DrawItemState.Focus)) DrawItemFocus(ee);
        }

        protected virtual void DrawItemBar(ListBoxItemObjectInfoArgs e) => DrawItemBarCore(e);

        /// <summary>Fills the item's background for selected items or a set back colour.</summary>
        protected virtual void DrawItemBarCore(ListBoxItemObjectInfoArgs e)
        {
            if (e.ItemState.HasFlag(DrawItemState.Selected) || e.PaintAppearance.Options.UseBackColor) e.PaintAppearance.FillRectangle(e.Cache, e.Bounds);
        }

        protected virtual void DrawItemText(ListBoxItemObjectInfoArgs e)
        {
            using var format = e.PaintAppearance.GetStringFormat();
            e.Cache.DrawString(e.Text, e.PaintAppearance.GetFont(), e.Cache.GetSolidBrush(e.PaintAppearance.GetForeColor()), e.TextRect, format);
        }

        protected virtual void DrawItemFocus(ListBoxItemObjectInfoArgs e) => e.Paint.DrawFocusRectangle(e.Graphics, e.Bounds, e.PaintAppearance.GetForeColor(), Color.Empty);
    }

    public class ListBoxItemPainter : BaseListBoxItemPainter { }

    public class ListBoxSkinItemPainter : ListBoxItemPainter
    {
        public ListBoxSkinItemPainter() { }
        public ListBoxSkinItemPainter(ISkinProvider provider) { Provider = provider; }
        public ISkinProvider Provider { get; }
    }

    public class CheckedListBoxItemPainter : ListBoxItemPainter
    {
        private readonly BaseCheckObjectPainter _check = new();
        protected override void DrawItemText(ListBoxItemObjectInfoArgs e)
        {
            var glyph = new Rectangle(e.Bounds.X + 3, e.Bounds.Y, 14, e.Bounds.Height);
            _check.DrawObject(new BaseCheckObjectInfoArgs(e.PaintAppearance) { Cache = e.Cache, Bounds = glyph, CheckState = e.CheckState, State = e.State });
            base.DrawItemText(e);
        }
    }

    /// <summary>Draws the list: background, border, then each item (DrawItem may draw it instead).</summary>
    public class BaseListBoxPainter : BaseControlPainter
    {
        protected override void DrawBackground(ControlGraphicsInfoArgs info)
        {
            if (info.ViewInfo is not BaseListBoxViewInfo vi) return;
            var back = vi.PaintAppearance.GetBackColor();
            info.Cache.FillRectangle(info.Cache.GetSolidBrush(back.IsEmpty || back.A == 0 ? SystemColors.Window : back), vi.Bounds);
        }

        protected override void DrawContent(ControlGraphicsInfoArgs info)
        {
            if (info.ViewInfo is not BaseListBoxViewInfo vi) return;
            foreach (var item in vi.ItemsInfo)
            {
                item.Cache = info.Cache;
                var e = new ListBoxDrawItemEventArgs(info.Cache, item.PaintAppearance, item.Bounds, item.Item, item.Index, item.ItemState);
                if (vi.OwnerControl.RaiseDrawItem(e)) continue;
                vi.ItemPainter.DrawObject(item);
            }
        }
    }

    public class PainterCheckedListBox : BaseListBoxPainter { }
}
