// Example: the layout designer's strip of layouts in the light design (or "dark" as first argument);
// with an output path as second argument it selects the second layout, draws the strip to a PNG and closes.
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;
using NorvoFen.ExtendedControls.Core.Specialized.LayoutDesigner.CombinedLargeLayoutSelection.Configuration;
using NorvoFen.ExtendedControls.Core.Specialized.LayoutDesigner.CombinedLargeLayoutSelection.Frontend;
using Zeta.VoyagerLibrary.Core.Tools.Storage;

DesignModeHelper.TurnOffDesignMode();
var skinType = args.Length > 0 && args[0] == "dark" ? ProducerSkinType.Dark : ProducerSkinType.Light;
ProducerSkinManager.Instance.Initialize(new PersistentInMemoryPairStorage(), skinType, false, false);
Console.WriteLine($"Design: {ProducerSkinManager.Instance.CurrentSkin.InternalNameShort}");

var form = new Form { Text = "Layouts", ClientSize = new Size(640, 200) };
var strip = new CombinedLargeLayoutSelectionControl { Dock = DockStyle.Top };
form.Controls.Add(strip);
strip.SelectedLayoutChanged += (_, e) => Console.WriteLine($"Selected layout {e.Index}: {e.LayoutInfo?.Text}");

// Names only: the previews are scaled into the skin's layout frame image.
string[] names = ["Classic", "Modern", "Blog", "Shop"];
strip.AddLayouts(names.Select((n, i) => new BaseLayoutInfo { UniqueID = i + 1, Text = n }).ToArray(), true);

if (args.Length > 1)
{
    form.Shown += (_, _) =>
    {
        strip.SelectLayoutByUniqueID(2, false);
        using var bitmap = new Bitmap(strip.Width, strip.Height);
        strip.Controls[0].DrawToBitmap(bitmap, new Rectangle(Point.Empty, strip.Controls[0].Size));
        bitmap.Save(args[1], ImageFormat.Png);
        Console.WriteLine($"Saved {args[1]}, selected index {strip.SelectedIndex} of {strip.ElementCount}");
        form.Close();
    };
}

Application.Run(form);
