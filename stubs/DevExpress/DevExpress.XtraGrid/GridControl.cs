// Stand-in for DevExpress.XtraGrid.GridControl (DevExpress WinForms, paid): a System.Windows.Forms control that holds a data source and views, and lets its main view draw and take input;
// plus the view registrators (DevExpress.XtraGrid.Registrator) and style format conditions.
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Registrator;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.Drawing;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid
{
    public enum ColumnSortMode { Default, Value, DisplayText, Custom }
    public enum FormatConditionEnum { None, Equal, NotEqual, Between, NotBetween, Less, Greater, GreaterOrEqual, LessOrEqual, Expression }

    /// <summary>The grid: a data source shown through its main view, which lays out, draws and handles input.</summary>
    [ToolboxItem(true)]
    public class GridControl : BaseControl
    {
        public const int InvalidRowHandle = int.MinValue;
        public const int NewItemRowHandle = int.MinValue + 1;
        public const int AutoFilterRowHandle = int.MinValue + 2;

        private BaseView _mainView;
        private object _dataSource;
        private InfoCollection _availableViews;

        public GridControl()
        {
            ViewCollection = new ViewRepositoryCollection(this);
            SetStyle(ControlStyles.Selectable, true);
            TabStop = true;
        }

        /// <summary>The view that shows the data; created from the default view when none was set.</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public BaseView MainView
        {
            get
            {
                if (_mainView == null && !IsDisposed) MainView = CreateDefaultView();
                return _mainView;
            }
            set
            {
                if (ReferenceEquals(_mainView, value)) return;
                _mainView = value;
                if (value != null)
                {
                    value.SetGridControl(this);
                    if (!ViewCollection.Contains(value)) ViewCollection.Add(value);
                    value.OnDataSourceChanged();
                }
                Invalidate();
            }
        }

        public BaseView DefaultView => MainView;
        public BaseView FocusedView => MainView;
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ViewRepositoryCollection ViewCollection { get; }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public RepositoryItemCollection RepositoryItems { get; } = new();
        public object MenuManager { get; set; }
        public bool UseEmbeddedNavigator { get; set; }
        public string DataMember { get; set; }

        /// <summary>A list, an IListSource or an array; the main view reads its rows from it.</summary>
        [AttributeProvider(typeof(IListSource))]
        public object DataSource
        {
            get => _dataSource;
            set { _dataSource = value; _mainView?.OnDataSourceChanged(); }
        }

        /// <summary>The registered views, by name (filled once by RegisterAvailableViewsCore).</summary>
        public InfoCollection AvailableViews
        {
            get
            {
                if (_availableViews == null)
                {
                    _availableViews = new InfoCollection();
                    RegisterAvailableViewsCore(_availableViews);
                }
                return _availableViews;
            }
        }

        protected virtual void RegisterAvailableViewsCore(InfoCollection collection) => collection.Add(new GridInfoRegistrator());
        protected virtual BaseView CreateDefaultView() => CreateView("GridView");

        /// <summary>A new view of the registered kind with the given name, bound to this grid.</summary>
        public BaseView CreateView(string name)
        {
            var registrator = AvailableViews[name];
            if (registrator == null) throw new ArgumentException($"View '{name}' is not registered.", nameof(name));
            return registrator.CreateView(this);
        }

        internal BaseInfoRegistrator GetRegistrator(string viewName) => AvailableViews[viewName];

        public void ForceInitialize() { _ = MainView; }
        public void RefreshDataSource() => _mainView?.RefreshData();
        public void BeginUpdate() => _mainView?.BeginUpdate();
        public void EndUpdate() => _mainView?.EndUpdate();

        protected override void OnPaint(PaintEventArgs e)
        {
            using var cache = new GraphicsCache(e);
            if (MainView != null) MainView.Draw(cache, ClientRectangle);
            else cache.FillRectangle(BackColor, ClientRectangle);
            base.OnPaint(e);
        }

        protected override void OnResize(EventArgs e) { base.OnResize(e); _mainView?.LayoutChanged(); }
        protected override void OnMouseDown(MouseEventArgs e) { if (CanFocus) Focus(); base.OnMouseDown(e); _mainView?.OnMouseDown(e); }
        protected override void OnMouseUp(MouseEventArgs e) { base.OnMouseUp(e); _mainView?.OnMouseUp(e); }
        protected override void OnMouseMove(MouseEventArgs e) { base.OnMouseMove(e); _mainView?.OnMouseMove(e); }
        protected override void OnMouseLeave(EventArgs e) { base.OnMouseLeave(e); _mainView?.OnMouseLeave(e); }
        protected override void OnMouseWheel(MouseEventArgs e) { base.OnMouseWheel(e); _mainView?.OnMouseWheel(e); }
        protected override void OnClick(EventArgs e) { base.OnClick(e); _mainView?.OnClick(e); }
        protected override void OnDoubleClick(EventArgs e) { base.OnDoubleClick(e); _mainView?.OnDoubleClick(e); }
        protected override void OnKeyDown(KeyEventArgs e) { base.OnKeyDown(e); if (!e.Handled) _mainView?.OnKeyDown(e); }
        protected override void OnGotFocus(EventArgs e) { base.OnGotFocus(e); Invalidate(); }
        protected override void OnLostFocus(EventArgs e) { base.OnLostFocus(e); Invalidate(); }

        protected override bool IsInputKey(Keys keyData) =>
            (keyData & Keys.KeyCode) is Keys.Up or Keys.Down or Keys.PageUp or Keys.PageDown or Keys.Home or Keys.End || base.IsInputKey(keyData);

        protected override void Dispose(bool disposing)
        {
            if (disposing) foreach (var view in ViewCollection.ToArray()) view.Dispose();
            base.Dispose(disposing);
        }
    }

    /// <summary>The views a grid holds.</summary>
    public class ViewRepositoryCollection : Collection<BaseView>
    {
        private readonly GridControl _grid;
        public ViewRepositoryCollection(GridControl grid) { _grid = grid; }
        public void AddRange(BaseView[] views) { foreach (var view in views) if (!Contains(view)) Add(view); }

        protected override void InsertItem(int index, BaseView item)
        {
            base.InsertItem(index, item);
            item.SetGridControl(_grid);
        }
    }

    /// <summary>Colours rows or cells whose column value meets a condition.</summary>
    public class StyleFormatCondition
    {
        public StyleFormatCondition() { }
        public StyleFormatCondition(FormatConditionEnum condition, GridColumn column, object tag, object value1) { Condition = condition; Column = column; Tag = tag; Value1 = value1; }

        public AppearanceObject Appearance { get; set; } = new();
        public FormatConditionEnum Condition { get; set; }
        public GridColumn Column { get; set; }
        public object Value1 { get; set; }
        public object Value2 { get; set; }
        public bool ApplyToRow { get; set; }
        public bool Enabled { get; set; } = true;
        public object Tag { get; set; }

        /// <summary>True when the value meets the condition (values compared as IComparable where ordered).</summary>
        public bool CheckValue(object value)
        {
            if (!Enabled) return false;
            int Compare(object a, object b)
            {
                if (a == null || b == null) return a == null ? (b == null ? 0 : -1) : 1;
                if (a is IComparable c)
                {
                    try { return c.CompareTo(b.GetType() == a.GetType() ? b : Convert.ChangeType(b, a.GetType())); }
                    catch (Exception ex) when (ex is InvalidCastException or FormatException) { }
                }
                return string.CompareOrdinal(a.ToString(), b.ToString());
            }
            return Condition switch
            {
                FormatConditionEnum.Equal => Compare(value, Value1) == 0,
                FormatConditionEnum.NotEqual => Compare(value, Value1) != 0,
                FormatConditionEnum.Less => Compare(value, Value1) < 0,
                FormatConditionEnum.Greater => Compare(value, Value1) > 0,
                FormatConditionEnum.LessOrEqual => Compare(value, Value1) <= 0,
                FormatConditionEnum.GreaterOrEqual => Compare(value, Value1) >= 0,
                FormatConditionEnum.Between => Compare(value, Value1) >= 0 && Compare(value, Value2) <= 0,
                FormatConditionEnum.NotBetween => Compare(value, Value1) < 0 || Compare(value, Value2) > 0,
                _ => false
            };
        }
    }

    public class StyleFormatConditionCollection : Collection<StyleFormatCondition>
    {
        public void AddRange(StyleFormatCondition[] conditions) { foreach (var c in conditions) Add(c); }
    }
}

namespace DevExpress.XtraGrid.Registrator
{
    /// <summary>Describes one kind of view: its name and how to create the view, its view info and its painter.</summary>
    public abstract class BaseInfoRegistrator
    {
        public abstract string ViewName { get; }
        public abstract BaseView CreateView(GridControl grid);
        public abstract BaseViewInfo CreateViewInfo(BaseView view);
        public abstract BaseViewPainter CreatePainter(BaseView view);
    }

    /// <summary>The standard grid view.</summary>
    public class GridInfoRegistrator : BaseInfoRegistrator
    {
        public override string ViewName => "GridView";
        public override BaseView CreateView(GridControl grid) => new GridView(grid);
        public override BaseViewInfo CreateViewInfo(BaseView view) => new GridViewInfo((GridView)view);
        public override BaseViewPainter CreatePainter(BaseView view) => new GridPainter((GridView)view);
    }

    /// <summary>Registered views, found by view name.</summary>
    public class InfoCollection : Collection<BaseInfoRegistrator>
    {
        public BaseInfoRegistrator this[string viewName] => this.LastOrDefault(r => r.ViewName == viewName);
    }
}

namespace DevExpress.XtraGrid.Views.Layout { internal static class NamespaceMarker { } }
namespace DevExpress.XtraGrid.Views.Layout.ViewInfo { internal static class NamespaceMarker { } }
namespace DevExpress.XtraGrid.Menu { internal static class NamespaceMarker { } }
