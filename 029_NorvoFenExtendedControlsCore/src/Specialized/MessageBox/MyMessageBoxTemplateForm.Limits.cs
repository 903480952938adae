using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core.General.HighDpiHelper;

namespace NorvoFen.ExtendedControls.Core.Specialized.MessageBox;

public sealed partial class MyMessageBoxTemplateForm
{
    /// <summary>Room of the icon (32 at 96 dpi) beside the text.</summary>
    private const int IconWidth96 = 32;

    /// <summary>
    /// The widest a message box grows on the control's screen: its longest text line plus the margins and
    /// the icon beside it; other dialogs that show a message keep to the same width.
    /// </summary>
    public static int GetMaximumFormWidthScaled(Control control) =>
        HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, MaxTextWidth96 + IconWidth96 + 3 * Margin96);

    /// <summary>The tallest a message box grows: the working area of the control's screen, less a margin above and below.</summary>
    public static int GetMaximumFormHeightScaled(Control control) =>
        Screen.FromControl(control).WorkingArea.Height - 2 * HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, Margin96);
}
