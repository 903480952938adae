using System.Drawing;
using System.Windows.Forms;

namespace TellaRa.ColorSelectionNewControlsWithAlpha.FullFeaturedColorSelectControl.ColorPicker;

/// <summary>
/// Picks a colour from the screen: shows a snapshot of the screen full size; a left click takes the
/// pixel under the pointer and closes with OK, Esc closes with Cancel.
/// </summary>
public class ColorPickerForm : Form
{
   private readonly Bitmap _screen;

   public ColorPickerForm()
   {
      Rectangle bounds = SystemInformation.VirtualScreen;
      _screen = new Bitmap(bounds.Width, bounds.Height);
      using (Graphics g = Graphics.FromImage(_screen))
      {
         g.CopyFromScreen(bounds.Location, Point.Empty, bounds.Size);
      }

      FormBorderStyle = FormBorderStyle.None;
      StartPosition = FormStartPosition.Manual;
      Bounds = bounds;
      ShowInTaskbar = false;
      KeyPreview = true;
      Cursor = Cursors.Cross;
      BackgroundImage = _screen;
   }

   public Color SelectedColor { get; private set; } = Color.Empty;

   internal void PickAt(Point location)
   {
      SelectedColor = _screen.GetPixel(location.X, location.Y);
      DialogResult = DialogResult.OK;
   }

   protected override void OnMouseClick(MouseEventArgs e)
   {
      base.OnMouseClick(e);
      if (e.Button == MouseButtons.Left) PickAt(e.Location);
   }

   protected override void OnKeyDown(KeyEventArgs e)
   {
      base.OnKeyDown(e);
      if (e.KeyCode == Keys.Escape) DialogResult = DialogResult.Cancel;
   }

   protected override void Dispose(bool disposing)
   {
      if (disposing) _screen.Dispose();
      base.Dispose(disposing);
   }
}
