using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraVerticalGrid;
using DevExpress.XtraVerticalGrid.Events;

namespace DevExpress.XtraGrid.Tests;

/// <summary>The grid and the property grid on a shown form, driven by window messages as the user drives them.</summary>
public class GridOnFormTests
{
    private const int WM_KEYDOWN = 0x0100, WM_CHAR = 0x0102, WM_LBUTTONDOWN = 0x0201, WM_LBUTTONUP = 0x0202;

    public class Item
    {
        public string Name { get; set; }
        public int Size { get; set; }
    }

    private static List<Item> Items() => new() { new Item { Name = "alpha", Size = 3 }, new Item { Name = "beta", Size = 1 }, new Item { Name = "gamma", Size = 2 } };

    private static void OnShownForm(Action<Form> test)
    {
        using var form = new Form { Width = 400, Height = 300 };
        form.Show();
        Application.DoEvents();
        try { test(form); }
        finally { form.Close(); }
    }

    private static void Send(Control control, int msg, int wParam, int lParam)
    {
        var args = new object[] { Message.Create(control.Handle, msg, (IntPtr)wParam, (IntPtr)lParam) };
        typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic)!.Invoke(control, args);
    }

    private static void Click(Control control, Point point)
    {
        int lParam = (point.Y << 16) | point.X;
        Send(control, WM_LBUTTONDOWN, 1, lParam);
        Send(control, WM_LBUTTONUP, 0, lParam);
        Application.DoEvents();
    }

    private static Point Center(Rectangle r) => new(r.X + r.Width / 2, r.Y + r.Height / 2);

    private static (GridControl grid, GridView view) ShowGrid(Form form, object dataSource)
    {
        var grid = new GridControl { Dock = DockStyle.Fill, DataSource = dataSource };
        form.Controls.Add(grid);
        grid.Refresh();
        Application.DoEvents();
        return (grid, (GridView)grid.MainView);
    }

    [Fact]
    public void BoundGridDrawsItsRowsAndClickFocusesRow()
    {
        OnShownForm(form =>
        {
            var items = Items();
            var grid = new GridControl { Dock = DockStyle.Fill };
            var view = (GridView)grid.MainView;
            var drawn = new List<string>();
            view.CustomDrawCell += (s, e) => drawn.Add(e.DisplayText);
            var focusChanges = new List<(int, int)>();
            view.FocusedRowChanged += (s, e) => focusChanges.Add((e.PrevFocusedRowHandle, e.FocusedRowHandle));
            RowCellClickEventArgs cellClick = null;
            view.RowCellClick += (s, e) => cellClick = e;
            grid.DataSource = items;
            form.Controls.Add(grid);
            grid.Refresh();
            Application.DoEvents();

            Assert.Equal(new[] { "Name", "Size" }, view.Columns.Select(c => c.FieldName));
            Assert.Contains("beta", drawn);
            Assert.Contains("2", drawn);

            Click(grid, Center(view.GetViewInfo().GetGridCellInfo(2, view.Columns["Name"]).Bounds));

            Assert.Equal(new[] { (GridControl.InvalidRowHandle, 0), (0, 2) }, focusChanges);
            Assert.Same(items[2], view.GetFocusedRow());
            Assert.Equal(2, cellClick.RowHandle);
            Assert.Equal("Name", cellClick.Column.FieldName);
            Assert.Equal(new[] { 2 }, view.GetSelectedRows());
        });
    }

    [Fact]
    public void HeaderClickSortsThroughCustomColumnSortAndReverses()
    {
        OnShownForm(form =>
        {
            var (grid, view) = ShowGrid(form, Items());
            var nameColumn = view.Columns["Name"];
            nameColumn.SortMode = ColumnSortMode.Custom;
            // Custom order: by name length, the handler compares in ascending terms.
            view.CustomColumnSort += (s, e) => { e.Result = ((Item)e.RowObject1).Name.Length.CompareTo(((Item)e.RowObject2).Name.Length); e.Handled = true; };
            var header = Center(view.GetViewInfo().ColumnsInfo.First(h => h.Column == nameColumn).Bounds);

            Click(grid, header);
            Assert.Equal(ColumnSortOrder.Ascending, nameColumn.SortOrder);
            Assert.Equal(new[] { "beta", "alpha", "gamma" }, Enumerable.Range(0, view.RowCount).Select(h => ((Item)view.GetRow(h)).Name));

            Click(grid, header);
            Assert.Equal(new[] { "alpha", "gamma", "beta" }, Enumerable.Range(0, view.RowCount).Select(h => ((Item)view.GetRow(h)).Name));
        });
    }

    [Fact]
    public void FilterStringKeepsMatchingRowsAndDownKeyMovesFocus()
    {
        OnShownForm(form =>
        {
            var (grid, view) = ShowGrid(form, Items());
            view.ActiveFilterString = "[Name] LIKE '%a%' AND [Name] LIKE 'gam%' OR [Name] LIKE '%lph%'";
            Assert.Equal(new[] { "alpha", "gamma" }, Enumerable.Range(0, view.RowCount).Select(h => ((Item)view.GetRow(h)).Name));

            view.ActiveFilterString = string.Empty;
            grid.Focus();
            Send(grid, WM_KEYDOWN, (int)Keys.Down, 0);
            Assert.Equal(1, view.FocusedRowHandle);
            Assert.Equal("beta", view.GetRowCellDisplayText(view.FocusedRowHandle, "Name"));
        });
    }

    [Fact]
    public void PropertyGridEditsValueInPlaceAndRaisesCellValueChanged()
    {
        OnShownForm(form =>
        {
            var item = new Item { Name = "alpha", Size = 3 };
            var grid = new PropertyGridControl { Dock = DockStyle.Fill, SelectedObject = item };
            form.Controls.Add(grid);
            grid.Refresh();
            Application.DoEvents();
            CellValueChangedEventArgs changed = null;
            grid.CellValueChanged += (s, e) => changed = e;

            var row = grid.GetRowByFieldName("Size");
            var valueRect = ((DevExpress.XtraVerticalGrid.ViewInfo.BaseViewInfo)typeof(VGridControlBase).GetProperty("ViewInfo", BindingFlags.Instance | BindingFlags.NonPublic)!.GetValue(grid))
                .RowsInfo.First(r => r.Row == row).ValueRect;
            Click(grid, Center(valueRect));
            var editor = (TextBox)grid.ActiveEditor;
            editor.Text = "";
            foreach (var c in "42") Send(editor, WM_CHAR, c, 0);
            Send(editor, WM_KEYDOWN, (int)Keys.Enter, 0);

            Assert.Equal(42, item.Size);
            Assert.Same(row, changed.Row);
            Assert.Equal(42, changed.Value);
            Assert.Null(grid.ActiveEditor);
        });
    }
}
