using System.Drawing;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core.Specialized.MessageBox;

namespace NorvoFen.ExtendedControls.Core.General.TextMeasurement;

/// <summary>What text to measure, in which font, for which control, within which bounds.</summary>
public sealed class MeasureTextInformation
{
    public string Text { get; set; }

    /// <summary>The control the text is shown in (its device gives the DPI).</summary>
    public Control Control { get; set; }

    /// <summary>Null: the skin's dialog font.</summary>
    public Font Font { get; set; }

    public int MaxWidth { get; set; }

    public int MaxHeight { get; set; }
}

public sealed class MeasureTextResult
{
    public MeasureTextResult(Size size)
    {
        Size = size;
    }

    /// <summary>The size the text needs, wrapped within the maximum width.</summary>
    public Size Size { get; }
}

/// <summary>
/// Measures the size a (possibly marked-up) text needs in a control, as the message boxes measure
/// theirs, so that a dialog can grow to show a long text.
/// </summary>
public static class TextMeasuringController
{
    public static MeasureTextResult MeasureText(MeasureTextInformation information)
    {
        if (information == null) throw new ArgumentNullException(nameof(information));
        return new MeasureTextResult(TextMeasurer.MeasureText(information.Control, information.Text,
            new Size(information.MaxWidth, information.MaxHeight), information.Font));
    }
}
