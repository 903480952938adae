// Example: a tab control whose first page holds a page tree of the DevExpress stand-in's TreeList; the
// focused page is reported as it changes. With an output path it expands the tree, focuses a page,
// switches tabs, draws the window to a PNG and closes.
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using DevExpress.XtraTab;
using DevExpress.XtraTreeList;

var form = new Form { Text = "DevExpress.XtraTreeList example", ClientSize = new Size(320, 240) };
var tabs = new XtraTabControl { Dock = DockStyle.Fill };
var pagesTab = tabs.TabPages.Add("Pages");
var settingsTab = tabs.TabPages.Add("Settings");
settingsTab.Controls.Add(new Label { Text = "Nothing to set.", Dock = DockStyle.Fill });

var tree = new TreeList { Dock = DockStyle.Fill };
tree.OptionsView.ShowColumns = false;
tree.Columns.AddVisible("Title");
var home = tree.AppendNode(new object[] { "Home" }, null, "/");
tree.AppendNode(new object[] { "About us" }, home, "/about");
var products = tree.AppendNode(new object[] { "Products" }, home, "/products");
tree.AppendNode(new object[] { "Contact" }, null, "/contact");
tree.FocusedNodeChanged += (s, e) => Console.WriteLine($"Focused: {e.Node?[0]} ({e.Node?.Tag})");
tree.AfterExpand += (s, e) => Console.WriteLine($"Expanded: {e.Node[0]}");
tabs.SelectedPageChanged += (s, e) => Console.WriteLine($"Tab: {e.PrevPage.Text} -> {e.Page.Text}");
pagesTab.Controls.Add(tree);
form.Controls.Add(tabs);

if (args.Length > 0)
{
    form.Shown += (s, e) =>
    {
        home.Expanded = true;
        tree.FocusedNode = products;
        Application.DoEvents();
        using var bitmap = new Bitmap(form.ClientSize.Width, form.ClientSize.Height);
        using (var g = Graphics.FromImage(bitmap)) Draw(form, g, Point.Empty);
        bitmap.Save(args[0], ImageFormat.Png);
        Console.WriteLine($"Rows: {string.Join(", ", tree.ViewInfo.RowsInfo.Select(r => r.Node[0]))}; drawn to {args[0]}");
        tabs.SelectedTabPage = settingsTab;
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
