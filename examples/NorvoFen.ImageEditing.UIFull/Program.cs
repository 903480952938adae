// Example: opens the image editing form on an image with the parameters the main program gives it
// (paths of the original and of the working copy, no stored operations yet, resize, rotate and crop
// allowed, the home tab first), picks the rotate tab and "90° right" in the form, clicks OK, and
// prints what the form stored and saved. The form is drawn to a PNG before OK. Then the crop
// control cuts a logo out of the saved image.
// Usage: NorvoFen.ImageEditing.UIFull.Example.exe <image> [working copy] [form.png]
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTrackBar;
using NorvoFen.ExtendedControls.Core.Specialized.ImageEditor.TextSelection;
using NorvoFen.ImageEditing.Core.Store;
using NorvoFen.ImageEditing.UI;
using NorvoFen.ImageEditing.UI.HeaderContainers;
using NorvoFen.ImageEditing.UI.UIImageOperations;
using NorvoFen.ImageEditing.UIFull;
using NorvoFen.ImageEditing.UIFull.Forms;
using NorvoFen.ImageEditing.UIFull.Parameters;

if (args.Length == 0)
{
    Console.WriteLine("Usage: NorvoFen.ImageEditing.UIFull.Example.exe <image> [working copy] [form.png]");
    return 2;
}

var original = Path.GetFullPath(args[0]);
var workingCopy = Path.GetFullPath(args.Length > 1 ? args[1]
    : Path.Combine(Path.GetDirectoryName(original)!, Path.GetFileNameWithoutExtension(original) + "-edited" + Path.GetExtension(original)));
var formPicture = args.Length > 2 ? Path.GetFullPath(args[2]) : Path.ChangeExtension(workingCopy, ".form.png");

DesignModeHelper.TurnOffDesignMode();

// Drives the dialog once it is shown: rotate tab, 90° to the right, picture of the form, OK.
var timer = new System.Windows.Forms.Timer { Interval = 200 };
timer.Tick += (_, _) =>
{
    var form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Name == "EditImageForm" && f.Visible);
    var header = form == null ? null : FindControl<HeaderOverviewControl>(form);
    if (header == null || header.ItemCount == 0) return;
    timer.Stop();

    var rotate = Enumerable.Range(0, header.ItemCount).First(i => header.GetHeaderItemAt(i)!.Tag is RotateUIImageOperation);
    header.SelectItemAt(rotate);
    Application.DoEvents();
    FindControl<TextTabsImageEditingControl>(form!)!.SelectedIndex = 1; // 90° to the right
    Application.DoEvents();

    using (var picture = new Bitmap(form!.ClientSize.Width, form.ClientSize.Height))
    {
        using (var g = Graphics.FromImage(picture)) Draw(form, g, Point.Empty);
        picture.Save(formPicture);
    }
    Console.WriteLine($"form: \"{form.Text}\", tabs: {string.Join(", ", Enumerable.Range(0, header.ItemCount).Select(i => header.GetHeaderItemAt(i)!.Title))}; drawn to {formPicture}");

    FindControls<MySimpleButton>(form).First(b => b.DialogResult == DialogResult.OK).PerformClick();
};
timer.Start();

try
{
    using (var image = Image.FromFile(original))
    {
        Console.WriteLine($"original: {original} ({image.Width}x{image.Height})");
    }
}
catch (Exception x) when (x is FileNotFoundException or OutOfMemoryException)
{
    Console.WriteLine($"original: {original} cannot be read ({x.GetType().Name})");
}

try
{
    var result = FullUIOperationsController.EditImage(new EditImageParameters
    {
        OriginalImageFilePath = original,
        WorkingCopyImageFilePath = workingCopy,
        StoreInformations = null,
        AllowResize = true,
        AllowRotate = true,
        AllowCrop = true,
        InitialTabPage = InitialTabPage.Home,
        Clockwise = true,
        HandleInfoLinkClick = () => Console.WriteLine("help link clicked")
    });

    if (result == null)
    {
        Console.WriteLine("cancelled, nothing saved");
        return 1;
    }

    using (var saved = Image.FromFile(result.WorkingCopyImageFilePath!))
    {
        Console.WriteLine($"stored: {StoreController.SerializeToXml(result.StoreInformations)}");
        Console.WriteLine($"saved: {result.WorkingCopyImageFilePath} ({saved.Width}x{saved.Height})");
    }

    // The crop control as the logo selection form of the main program uses it: the edited image
    // loaded at the logo size (120x80) with a zoom slider, the crop saved into a folder.
    using var cropForm = new Form { Text = "Logo", ClientSize = new Size(500, 400) };
    var crop = new ImageCropControlNew { Dock = DockStyle.Fill, Padding = new Padding(1), BackColor = Color.FromArgb(210, 210, 210) };
    var zoom = new MyZoomTrackBarControl { Dock = DockStyle.Bottom };
    cropForm.Controls.Add(crop);
    cropForm.Controls.Add(zoom);
    cropForm.Show();
    var loaded = crop.Canvas.ComfortableLoadInMemoryContentImage(result.WorkingCopyImageFilePath!, 120, 80, zoom);
    Application.DoEvents();
    var logo = crop.Canvas.SaveCroppedImage(Path.GetDirectoryName(workingCopy)!, name => "logo-" + name, false);
    using (var saved = Image.FromFile(logo))
    {
        Console.WriteLine($"crop: loaded {loaded.Width}x{loaded.Height}, zoom {zoom.Value}; saved: {logo} ({saved.Width}x{saved.Height})");
    }
    return 0;
}
catch (Exception x)
{
    Console.WriteLine($"error: {x.GetType().Name}: {x.Message}");
    return 1;
}
finally
{
    timer.Dispose();
}

// Draws a control and then its children at their places (under Mono each control paints only itself).
static void Draw(Control control, Graphics g, Point offset)
{
    if (control.Width > 0 && control.Height > 0)
    {
        using var image = new Bitmap(control.Width, control.Height);
        control.DrawToBitmap(image, new Rectangle(Point.Empty, control.Size));
        g.DrawImage(image, offset);
    }
    foreach (Control child in control.Controls.Cast<Control>().Reverse())
        if (child.Visible) Draw(child, g, new Point(offset.X + child.Left, offset.Y + child.Top));
}

static T? FindControl<T>(Control parent) where T : Control => FindControls<T>(parent).FirstOrDefault();

static System.Collections.Generic.IEnumerable<T> FindControls<T>(Control parent) where T : Control =>
    parent.Controls.OfType<T>().Concat(parent.Controls.Cast<Control>().SelectMany(FindControls<T>));
