// Example: selects the light skin of DevExpress.UserSkins (LorvoTro) and shows a dialog built from the
// DevExpress stand-in's editors; with an output path it draws the dialog to a PNG and closes.
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.UserSkins;
using DevExpress.Utils.Layout;
using DevExpress.XtraEditors;

var skins = new LorvoTro();
Console.WriteLine($"Skins: {skins.SkinInfo1[0]} ({skins.SkinInfo1[1]}*), {skins.SkinInfo2[0]} ({skins.SkinInfo2[1]}*)");
UserLookAndFeel.Default.SetSkinStyle(skins.SkinInfo1[0]);

var form = new XtraForm { Text = "DevExpress.UserSkins example", ClientSize = new Size(360, 250) };
var group = new GroupControl { Text = "Website", Dock = DockStyle.Fill };
var table = new TablePanel { Dock = DockStyle.Fill };
table.Columns.AddRange(new[] { new TablePanelColumn(TablePanelEntityStyle.Absolute, 90), new TablePanelColumn(TablePanelEntityStyle.Relative, 100) });
table.Rows.AddRange(new[] { new TablePanelRow(TablePanelEntityStyle.Absolute, 30), new TablePanelRow(TablePanelEntityStyle.Absolute, 30), new TablePanelRow(TablePanelEntityStyle.Relative, 100), new TablePanelRow(TablePanelEntityStyle.Absolute, 34) });
var label = new LabelControl { Text = "Name:", Anchor = AnchorStyles.Left };
var name = new TextEdit { Anchor = AnchorStyles.Left | AnchorStyles.Right, Text = "My website" };
var publish = new CheckEdit { Text = "Publish after saving", Anchor = AnchorStyles.Left | AnchorStyles.Right, Checked = true };
var pages = new ListBoxControl { Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top | AnchorStyles.Bottom };
pages.Items.AddRange(new object[] { "Home", "About", "Contact" });
pages.SelectedIndex = 1;
var ok = new SimpleButton { Text = "OK", DialogResult = DialogResult.OK, Anchor = AnchorStyles.Right };
foreach (var (control, row, column) in new (Control, int, int)[] { (label, 0, 0), (name, 0, 1), (publish, 1, 1), (pages, 2, 1), (ok, 3, 1) })
{
    table.Controls.Add(control);
    table.SetRow(control, row);
    table.SetColumn(control, column);
}
group.Controls.Add(table);
form.Controls.Add(group);
form.AcceptButton = ok;
ok.Click += (s, e) => Console.WriteLine($"OK: name={name.EditValue}, publish={publish.Checked}, page={pages.SelectedItem}");

if (args.Length > 0)
{
    form.Shown += (s, e) =>
    {
        Application.DoEvents();
        using var bitmap = new Bitmap(form.ClientSize.Width, form.ClientSize.Height);
        using (var g = Graphics.FromImage(bitmap)) Draw(form, g, Point.Empty);
        bitmap.Save(args[0], ImageFormat.Png);
        Console.WriteLine($"Skin {UserLookAndFeel.Default.ActiveSkinName}; drawn to {args[0]}");
        ok.PerformClick();
    };
}
Console.WriteLine($"Dialog result: {form.ShowDialog()}");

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
