using System;
using System.Drawing;
using System.Windows.Forms;
using TellaRa.Colors;
using TellaRa.ColorSelectionNewControlsWithAlpha.ColorAreaAndSliders.Frontend;
using TellaRa.ColorSelectionNewControlsWithAlpha.FullFeaturedColorSelectControl.Frontend;
using TellaRa.ColorSelectionNewControlsWithAlpha.Swatches.Frontend;

public class ColorSelectionTests
{
    private sealed class Surface : ColorSelectSurfaceControl
    {
        public void Click(int x, int y)
        {
            OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
            OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
        }
    }

    private sealed class Swatches : SwatchesControl
    {
        public void Click(int x, int y) => OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
    }

    private sealed class Scheme : IColorScheme
    {
        public Color[] Colors { get; set; } = [];
        public void AddColor(Color color, int maxColors) => Colors = [.. Colors, color];
    }

    private static (Surface surface, Func<HslColor> changed) newSurface()
    {
        var surface = new Surface { Size = new Size(300, 240), SelectedColor = Color.Black };
        Color? last = null;
        surface.SelectedColorChanged += (_, _) => last = surface.SelectedColor;
        return (surface, () => HslColor.FromColor(last!.Value));
    }

    [Fact]
    public void ClickOnColorArea_PicksHueAndSaturationAtHalfLightness()
    {
        var (surface, changed) = newSurface();
        // The area starts after a small padding; 100/50 px into a 200x200 area: hue 180, saturation 75.
        int p = PaddingOf(surface);
        surface.Click(p + 100, p + 50);

        var hsl = changed();
        Assert.InRange(hsl.PreciseHue, 177, 183);
        Assert.InRange(hsl.PreciseSaturation, 72, 78);
        Assert.InRange(hsl.PreciseLight, 49, 51);
        Assert.Equal(255, hsl.Alpha);
    }

    [Fact]
    public void ClickOnSliders_SetsLightnessAndAlpha()
    {
        var (surface, changed) = newSurface();
        int p = PaddingOf(surface);
        surface.SelectedColor = new HslColor(120, 100, 50, 255).ToColor();

        surface.Click(p + 200 + 10 + 15, p + 50); // lightness slider, a quarter down
        Assert.InRange(changed().PreciseLight, 74, 76);
        Assert.InRange(changed().PreciseHue, 118, 122);

        surface.Click(p + 200 + 10 + 30 + 10 + 15, p + 100); // alpha slider, half way
        Assert.InRange(changed().Alpha, 126, 129);

        surface.SetAllowAlpha(false);
        surface.Click(p + 200 + 10 + 30 + 10 + 15, p + 190);
        Assert.InRange(changed().Alpha, 126, 129);
    }

    [Fact]
    public void HexTextEntry_SetsSelectedColor()
    {
        using var editor = new CustomColorEditorUserControl();
        var raised = 0;
        editor.SelectedColorChanged += (_, _) => raised++;

        var htmlTextBox = (Control)typeof(CustomColorEditorUserControl)
            .GetField("htmlTextBox", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)!
            .GetValue(editor);
        htmlTextBox.Text = "#00FF00";

        Assert.Equal(Color.FromArgb(255, 0, 255, 0).ToArgb(), editor.SelectedColor.ToArgb());
        Assert.True(raised > 0);
    }

    [Fact]
    public void ClickOnSwatch_SelectsItsColor()
    {
        var swatches = new Swatches { Size = new Size(113, 121) };
        swatches.SetColorScheme(() => new Scheme { Colors = [Color.Red, Color.Blue] });
        Color? picked = null;
        swatches.SelectedColorChanged += (_, _) => picked = swatches.SelectedColor;

        swatches.Click(25, 5);

        Assert.Equal(Color.Blue, picked);
    }

    private static int PaddingOf(Control c) =>
        TellaRa.ColorSelectionNewControlsWithAlpha.ColorAreaAndSliders.BackendDimensions.DimensionInfos.ScaleForDpi(c).ControlPadding;
}
