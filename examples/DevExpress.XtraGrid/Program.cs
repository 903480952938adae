// Example: a grid of pages bound to a list, and a property grid (in a layout control) that shows the focused page;
// with an output path it focuses the second row, draws the form to a PNG and closes.
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;
using DevExpress.XtraVerticalGrid;

var pages = new List<Page> { new() { Title = "Home", Visits = 120 }, new() { Title = "About", Visits = 45 }, new() { Title = "Contact", Visits = 12 } };
var form = new Form { Text = "DevExpress.XtraGrid example", ClientSize = new Size(520, 260) };
var grid = new GridControl { Dock = DockStyle.Fill, DataSource = pages };
var view = (GridView)grid.MainView;
var layout = new LayoutControl { Dock = DockStyle.Right, Width = 220 };
layout.OptionsView.EnableTransparentBackColor = true;
var properties = new PropertyGridControl { Dock = DockStyle.Fill, SelectedObject = pages[0] };
layout.Controls.Add(properties);
form.Controls.Add(grid);
form.Controls.Add(layout);
view.FocusedRowChanged += (s, e) =>
{
    properties.SelectedObject = view.GetRow(e.FocusedRowHandle);
    Console.WriteLine($"Focused row {e.PrevFocusedRowHandle} -> {e.FocusedRowHandle}: {((Page)view.GetRow(e.FocusedRowHandle))?.Title}");
};
properties.CellValueChanged += (s, e) => { view.RefreshData(); Console.WriteLine($"Changed {e.Row.Properties.FieldName} to {e.Value}"); };

if (args.Length > 0)
{
    form.Shown += (s, e) =>
    {
        Application.DoEvents();
        view.FocusedRowHandle = 1;
        Application.DoEvents();
        using var bitmap = new Bitmap(form.ClientSize.Width, form.ClientSize.Height);
        using (var g = Graphics.FromImage(bitmap)) Draw(form, g, Point.Empty);
        bitmap.Save(args[0], ImageFormat.Png);
        Console.WriteLine($"{view.RowCount} rows, {view.Columns.Count} columns; drawn to {args[0]}");
        form.Close();
    };
}
Application.Run(form);

// Draws a control and then its children at their places (each control paints itself).
static void Draw(Control control, Graphics g, Point offset)
{
    if (control is not Form && control.Width > 0 && control.Height > 0)
    {
        using var image = new Bitmap(control.Width, control.Height);
        control.DrawToBitmap(image, new Rectangle(Point.Empty, control.Size));
        g.DrawImage(image, offset);
    }
    foreach (Control child in control.Controls.Cast<Control>().Reverse())
        if (child.Visible) Draw(child, g, new Point(offset.X + child.Left, offset.Y + child.Top));
}

public class Page
{
    public string Title { get; set; }
    public int Visits { get; set; }
}
