// Example: the image editor's controls on a form; loads an image (or draws one), rotates it 90°
// through the rotate panel, applies, and prints the stored operations and the replayed result.
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.Specialized.ImageEditor.TextSelection;
using NorvoFen.ImageEditing.Core.Store;
using NorvoFen.ImageEditing.UI;
using NorvoFen.ImageEditing.UI.Canvas;
using NorvoFen.ImageEditing.UI.HeaderContainers;
using NorvoFen.ImageEditing.UI.HeaderEditControls.Base;
using NorvoFen.ImageEditing.UI.UIImageOperations;

DesignModeHelper.TurnOffDesignMode();
var image = args.Length > 0 ? new Bitmap(args[0]) : new Bitmap(120, 80);
if (args.Length == 0)
{
    image.SetResolution(96, 96);
    using var g = Graphics.FromImage(image);
    g.Clear(Color.SteelBlue);
}

using var form = new Form { Text = "Image editing", Size = new Size(800, 600) };
var header = new HeaderOverviewControl { Dock = DockStyle.Top };
var editContainer = new HeaderEditContainerControl { Dock = DockStyle.Top, Height = 120 };
var canvas = new ImageCanvasControl { Dock = DockStyle.Fill };
form.Controls.AddRange(new Control[] { canvas, editContainer, header });

var controller = new UIControlsController();
controller.Connect(header, editContainer, canvas);
controller.Initialize(new UIControlsControllerParameters { AllowResize = true, AllowRotate = true });
form.Show();
Application.DoEvents();
controller.SetImages((Image)image.Clone(), image, false, true);

// Opens the rotate panel as a click on its tab does.
var rotate = Enumerable.Range(0, header.ItemCount).Select(i => header.GetHeaderItemAt(i)!.Tag)
                       .OfType<RotateUIImageOperation>().First();
editContainer.InitializeEditing(new HeaderEditInitialInformation { UIController = controller, UIImageOperation = rotate }, false);
Application.DoEvents();
FindControl<TextTabsImageEditingControl>(form).SelectedIndex = 1;
controller.ApplyEditing();

var stored = controller.StoreController.GetAllStoredImageOperations();
using var result = controller.StoreController.ReplayStoredImageOperations(image, false);
System.Console.WriteLine($"tabs: {string.Join(", ", Enumerable.Range(0, header.ItemCount).Select(i => header.GetHeaderItemAt(i)!.Title))}");
System.Console.WriteLine($"stored: {StoreController.SerializeToXml(stored)}");
System.Console.WriteLine($"image {image.Width}x{image.Height} -> {result.Width}x{result.Height}");

static T FindControl<T>(Control parent) where T : Control =>
    parent.Controls.OfType<T>().FirstOrDefault() ??
    parent.Controls.Cast<Control>().Select(FindControl<T>).FirstOrDefault(c => c != null);
