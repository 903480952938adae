// Stand-in for the DevExpress WinForms tab control (XtraTabControl, XtraTabPage, XtraTabPageCollection): a System.Windows.Forms control that shows one page at a time under a row of
// tab headers, switches pages on header clicks, Ctrl+Tab and SelectedTabPage(Index), and raises SelectedPageChanging (cancellable) and SelectedPageChanged.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTab.ViewInfo;

namespace DevExpress.XtraTab
{
    public enum TabHeaderLocation { Top, Bottom, Left, Right }

    public class TabPageChangedEventArgs : EventArgs
    {
        public TabPageChangedEventArgs(XtraTabPage prevPage, XtraTabPage page) { PrevPage = prevPage; Page = page; }
        public XtraTabPage PrevPage { get; }
        public XtraTabPage Page { get; }
    }

    public delegate void TabPageChangedEventHandler(object sender, TabPageChangedEventArgs e);

    public class TabPageChangingEventArgs : TabPageChangedEventArgs
    {
        public TabPageChangingEventArgs(XtraTabPage prevPage, XtraTabPage page) : base(prevPage, page) { }
        public bool Cancel { get; set; }
    }

    public delegate void TabPageChangingEventHandler(object sender, TabPageChangingEventArgs e);

    /// <summary>Appearances of a tab header and page.</summary>
    public class PageAppearance
    {
        public AppearanceObject Header { get; } = new();
        public AppearanceObject HeaderActive { get; } = new();
        public AppearanceObject HeaderHotTracked { get; } = new();
        public AppearanceObject HeaderDisabled { get; } = new();
        public AppearanceObject PageClient { get; } = new();
    }

    /// <summary>One page: a panel whose Text is the header caption.</summary>
    [ToolboxItem(false), DesignTimeVisible(false)]
    public class XtraTabPage : Panel
    {
        private bool _pageVisible = true;
        private bool _pageEnabled = true;

        public XtraTabPage() { }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public PageAppearance Appearance { get; } = new();

        [Browsable(true), EditorBrowsable(EditorBrowsableState.Always), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override string Text { get => base.Text; set { base.Text = value; TabControl?.Invalidate(); } }

        [Browsable(false)]
        public XtraTabControl TabControl => Parent as XtraTabControl;
        public bool PageVisible { get => _pageVisible; set { _pageVisible = value; TabControl?.LayoutPages(); } }
        public bool PageEnabled { get => _pageEnabled; set { _pageEnabled = value; TabControl?.Invalidate(); } }
        public string Tooltip { get; set; }
        public Image Image { get; set; }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            var color = Appearance.PageClient.Options.UseBackColor ? Appearance.PageClient.BackColor : BackColor;
            using var brush = new SolidBrush(color);
            e.Graphics.FillRectangle(brush, ClientRectangle);
        }
    }

    /// <summary>The pages of a tab control; pages created here come from CreatePage.</summary>
    public class XtraTabPageCollection : IEnumerable<XtraTabPage>
    {
        private readonly List<XtraTabPage> _pages = new();

        public XtraTabPageCollection(XtraTabControl tabControl) { TabControl = tabControl; }

        public XtraTabControl TabControl { get; }
        public int Count => _pages.Count;
        public XtraTabPage this[int index] => _pages[index];

        protected virtual XtraTabPage CreatePage() => new XtraTabPage();

        public XtraTabPage Add() => Add(string.Empty);

        public XtraTabPage Add(string text)
        {
            var page = CreatePage();
            page.Text = text;
            Add(page);
            return page;
        }

        public void Add(XtraTabPage page) => Insert(_pages.Count, page);
        public void AddRange(XtraTabPage[] pages) { foreach (var page in pages) Add(page); }

        public void Insert(int index, XtraTabPage page)
        {
            if (page == null) return;
            // A page already here (added through Controls by the designer) moves to the given place.
            if (_pages.Remove(page)) { _pages.Insert(Math.Max(0, Math.Min(index, _pages.Count)), page); TabControl.LayoutPages(); return; }
            _pages.Insert(Math.Max(0, Math.Min(index, _pages.Count)), page);
            TabControl.OnPageAdded(page);
        }

        public void Remove(XtraTabPage page)
        {
            if (page == null || !_pages.Remove(page)) return;
            TabControl.OnPageRemoved(page);
        }

        public void RemoveAt(int index) => Remove(_pages[index]);
        public void Clear() { foreach (var page in _pages.ToArray()) Remove(page); }
        public int IndexOf(XtraTabPage page) => _pages.IndexOf(page);
        public bool Contains(XtraTabPage page) => _pages.Contains(page);

        public IEnumerator<XtraTabPage> GetEnumerator() => _pages.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    [ToolboxItem(true)]
    public class XtraTabControl : BaseControl, ISupportInitialize
    {
        private XtraTabPageCollection _tabPages;
        private XtraTabPage _selectedPage;
        private XtraTabPage _pendingSelectedPage;
        private DefaultBoolean _showTabHeader = DefaultBoolean.Default;
        private BorderStyles _borderStyle = BorderStyles.Default;
        private BorderStyles _borderStylePage = BorderStyles.Default;
        private readonly List<(XtraTabPage Page, Rectangle Bounds)> _headers = new();

        private static readonly object selectedPageChanged = new(), selectedPageChanging = new();

        public XtraTabControl()
        {
            SetStyle(ControlStyles.Selectable, true);
            TabStop = true;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public XtraTabPageCollection TabPages => _tabPages ??= CreateTabCollection();
        protected virtual XtraTabPageCollection CreateTabCollection() => new XtraTabPageCollection(this);

        public PageAppearance AppearancePage { get; } = new();
        public TabHeaderLocation HeaderLocation { get; set; } = TabHeaderLocation.Top;
        public virtual DefaultBoolean ShowTabHeader { get => _showTabHeader; set { _showTabHeader = value; LayoutPages(); } }
        public virtual BorderStyles BorderStyle { get => _borderStyle; set { _borderStyle = value; LayoutPages(); } }
        public virtual BorderStyles BorderStylePage { get => _borderStylePage; set { _borderStylePage = value; LayoutPages(); } }
        protected override Size DefaultSize => new Size(300, 300);

        public event TabPageChangedEventHandler SelectedPageChanged { add => Events.AddHandler(selectedPageChanged, value); remove => Events.RemoveHandler(selectedPageChanged, value); }
        public event TabPageChangingEventHandler SelectedPageChanging { add => Events.AddHandler(selectedPageChanging, value); remove => Events.RemoveHandler(selectedPageChanging, value); }

        /// <summary>Changing the page raises SelectedPageChanging (a handler may cancel), shows the new page and raises SelectedPageChanged.</summary>
        [Browsable(false)]
        public XtraTabPage SelectedTabPage
        {
            get => _selectedPage;
            set
            {
                // A page selected before it is added (the designer's order) is selected when it joins.
                if (value != null && !TabPages.Contains(value)) { _pendingSelectedPage = value; return; }
                if (value == _selectedPage) return;
                var prev = _selectedPage;
                var changing = new ViewInfoTabPageChangingEventArgs(prev, value);
                OnSelectedPageChanging(this, changing);
                if (changing.Cancel) return;
                _selectedPage = value;
                LayoutPages();
                OnSelectedPageChanged(this, new ViewInfoTabPageChangedEventArgs(prev, value));
            }
        }

        public int SelectedTabPageIndex
        {
            get => _selectedPage == null ? -1 : TabPages.IndexOf(_selectedPage);
            set { if (value >= 0 && value < TabPages.Count) SelectedTabPage = TabPages[value]; }
        }

        protected virtual void OnSelectedPageChanging(object sender, ViewInfoTabPageChangingEventArgs e) => (Events[selectedPageChanging] as TabPageChangingEventHandler)?.Invoke(this, e);
        protected virtual void OnSelectedPageChanged(object sender, ViewInfoTabPageChangedEventArgs e) => (Events[selectedPageChanged] as TabPageChangedEventHandler)?.Invoke(this, e);

        internal void OnPageAdded(XtraTabPage page)
        {
            page.Visible = false;
            if (!Controls.Contains(page)) Controls.Add(page);
            if (_selectedPage == null || page == _pendingSelectedPage) _selectedPage = page;
            if (page == _pendingSelectedPage) _pendingSelectedPage = null;
            LayoutPages();
        }

        internal void OnPageRemoved(XtraTabPage page)
        {
            Controls.Remove(page);
            if (_selectedPage == page)
            {
                _selectedPage = null;
                SelectedTabPage = TabPages.FirstOrDefault(p => p.PageVisible);
            }
            LayoutPages();
        }

        /// <summary>Pages added by the designer through Controls join the page collection.</summary>
        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control is XtraTabPage page && !TabPages.Contains(page)) TabPages.Add(page);
        }

        private bool HeadersShown => ShowTabHeader != DefaultBoolean.False;
        private int HeaderHeight => HeadersShown ? Font.Height + 10 : 0;

        /// <summary>The area the selected page fills: the client area below the headers, inside the padding.</summary>
        public Rectangle PageBounds
        {
            get
            {
                var r = ClientRectangle;
                r.Y += HeaderHeight;
                r.Height -= HeaderHeight;
                if (BorderStylePage != BorderStyles.NoBorder) r.Inflate(-1, -1);
                return new Rectangle(r.X + Padding.Left, r.Y + Padding.Top, Math.Max(0, r.Width - Padding.Horizontal), Math.Max(0, r.Height - Padding.Vertical));
            }
        }

        internal void LayoutPages()
        {
            var bounds = PageBounds;
            foreach (var page in TabPages)
            {
                bool selected = page == _selectedPage && page.PageVisible;
                if (selected) page.Bounds = bounds;
                page.Visible = selected;
            }
            Invalidate();
        }

        protected override void OnLayout(LayoutEventArgs e) { base.OnLayout(e); LayoutPages(); }
        protected override void OnResize(EventArgs e) { base.OnResize(e); LayoutPages(); }
        protected override void OnPaddingChanged(EventArgs e) { base.OnPaddingChanged(e); LayoutPages(); }

        /// <summary>Lays out one header per visible page, left to right, as wide as its caption.</summary>
        private void CalcHeaders(Graphics g)
        {
            _headers.Clear();
            if (!HeadersShown) return;
            int x = 2;
            foreach (var page in TabPages.Where(p => p.PageVisible))
            {
                int width = (int)Math.Ceiling(g.MeasureString(page.Text ?? string.Empty, AppearancePage.Header.Options.UseFont ? AppearancePage.Header.Font : Font).Width) + 16;
                _headers.Add((page, new Rectangle(x, 2, width, HeaderHeight - 2)));
                x += width;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            using var cache = new GraphicsCache(e);
            cache.FillRectangle(BackColor, ClientRectangle);
            CalcHeaders(e.Graphics);
            var font = AppearancePage.Header.Options.UseFont ? AppearancePage.Header.Font : Font;
            foreach (var (page, bounds) in _headers)
            {
                bool active = page == _selectedPage;
                var back = active ? SystemColors.Window : SystemColors.Control;
                cache.FillRectangle(back, active ? new Rectangle(bounds.X, bounds.Y - 2, bounds.Width, bounds.Height + 3) : bounds);
                cache.DrawRectangle(cache.GetPen(SystemColors.ControlDark), new Rectangle(bounds.X, active ? bounds.Y - 2 : bounds.Y, bounds.Width - 1, active ? bounds.Height + 2 : bounds.Height));
                var fore = !page.PageEnabled ? SystemColors.GrayText : AppearancePage.Header.Options.UseForeColor ? AppearancePage.Header.ForeColor : ForeColor;
                TextRenderer.DrawText(e.Graphics, page.Text, font, bounds, fore, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
            }
            if (BorderStylePage != BorderStyles.NoBorder && HeadersShown)
                cache.DrawRectangle(cache.GetPen(SystemColors.ControlDark), new Rectangle(0, HeaderHeight, Width - 1, Height - HeaderHeight - 1));
            base.OnPaint(e);
        }

        /// <summary>A click on a header selects its page.</summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button != MouseButtons.Left) return;
            using (var g = CreateGraphics()) CalcHeaders(g);
            var hit = _headers.FirstOrDefault(h => h.Bounds.Contains(e.Location));
            if (hit.Page != null && hit.Page.PageEnabled)
            {
                SelectedTabPage = hit.Page;
                if (TabStop && CanFocus) Focus();
            }
        }

        protected override bool IsInputKey(Keys keyData) => keyData is (Keys.Control | Keys.Tab) or (Keys.Control | Keys.Shift | Keys.Tab) || base.IsInputKey(keyData);

        /// <summary>Ctrl+Tab selects the next page, Ctrl+Shift+Tab the previous one, unless a handler suppressed the key.</summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.Handled || !e.Control || e.KeyCode != Keys.Tab || TabPages.Count == 0) return;
            int step = e.Shift ? -1 : 1;
            SelectedTabPageIndex = (SelectedTabPageIndex + step + TabPages.Count) % TabPages.Count;
            e.Handled = true;
        }

        public void BeginInit() => SuspendLayout();
        public void EndInit() { ResumeLayout(false); LayoutPages(); }
    }
}

namespace DevExpress.XtraTab.ViewInfo
{
    public class ViewInfoTabPageChangedEventArgs : TabPageChangedEventArgs
    {
        public ViewInfoTabPageChangedEventArgs(XtraTabPage prevPage, XtraTabPage page) : base(prevPage, page) { }
    }

    public class ViewInfoTabPageChangingEventArgs : TabPageChangingEventArgs
    {
        public ViewInfoTabPageChangingEventArgs(XtraTabPage prevPage, XtraTabPage page) : base(prevPage, page) { }
    }
}
