// Example: a form with a ribbon (two pages), a status bar, a toolbar, a context menu and alert windows from the
// DevExpress.XtraBars stand-in; every click is printed. With an output path it selects the second page, clicks
// a few items, draws the form to a PNG and closes.
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Alerter;
using DevExpress.XtraBars.Ribbon;

var form = new Form { Text = "DevExpress.XtraBars example", ClientSize = new Size(520, 320) };
var ribbon = new RibbonControl();
var newPage = new BarButtonItem { Caption = "New page" };
var publish = new BarButtonItem { Caption = "Publish" };
var preview = new BarCheckItem { Caption = "Preview" };
var export = new BarSubItem { Caption = "Export" };
var exportZip = new BarButtonItem { Caption = "As ZIP" };
ribbon.Items.AddRange(new BarItem[] { newPage, publish, preview, export, exportZip });
export.AddItem(exportZip);
var home = new RibbonPage("Home");
var website = new RibbonPageGroup("Website");
website.ItemLinks.AddRange(new BarItem[] { newPage, publish, preview });
home.Groups.Add(website);
var tools = new RibbonPage("Tools");
var files = new RibbonPageGroup("Files");
files.ItemLinks.Add(export);
tools.Groups.Add(files);
ribbon.Pages.AddRange(new[] { home, tools });

var statusBar = new RibbonStatusBar { Ribbon = ribbon };
var status = new BarStaticItem { Caption = "Ready" };
ribbon.Items.Add(status);
statusBar.ItemLinks.Add(status);

var panel = new Panel { Dock = DockStyle.Fill, BackColor = SystemColors.Window };
var menu = new PopupMenu(ribbon.Manager);
var rename = new BarButtonItem(ribbon.Manager, "Rename");
var delete = new BarButtonItem(ribbon.Manager, "Delete");
menu.AddItems(new BarItem[] { rename, delete });
ribbon.Manager.SetPopupContextMenu(panel, menu);

var bar = new Bar(ribbon.Manager, "Edit");
var undo = new BarButtonItem(ribbon.Manager, "Undo");
bar.AddItem(undo);

form.Controls.Add(panel);
form.Controls.Add(statusBar);
form.Controls.Add(ribbon);

var alerts = new AlertControl { AutoFormDelay = 2000 };
alerts.AlertClick += (s, e) => Console.WriteLine($"Alert clicked: {e.Info.Caption}");
ribbon.ItemClick += (s, e) =>
{
    Console.WriteLine($"ItemClick: {e.Item.Caption}");
    status.Caption = e.Item.Caption + " clicked";
};
publish.ItemClick += (s, e) => alerts.Show(form, "Publishing", "The website is being published.");
preview.CheckedChanged += (s, e) => Console.WriteLine($"Preview checked: {preview.Checked}");
ribbon.SelectedPageChanged += (s, e) => Console.WriteLine($"Selected page: {ribbon.SelectedPage.Text}");

if (args.Length > 0)
{
    form.Shown += (s, e) =>
    {
        Application.DoEvents();
        publish.PerformClick();
        preview.PerformClick();
        undo.PerformClick();
        ribbon.SelectedPage = tools;
        exportZip.PerformClick();
        Application.DoEvents();
        using var bitmap = new Bitmap(form.ClientSize.Width, form.ClientSize.Height);
        using (var g = Graphics.FromImage(bitmap)) Draw(form, g, Point.Empty);
        bitmap.Save(args[0], ImageFormat.Png);
        Console.WriteLine($"Alerts open: {alerts.AlertFormList.Count}; drawn to {args[0]}");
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
    foreach (Control child in control.Controls)
        if (child.Visible) Draw(child, g, new Point(offset.X + child.Left, offset.Y + child.Top));
}
