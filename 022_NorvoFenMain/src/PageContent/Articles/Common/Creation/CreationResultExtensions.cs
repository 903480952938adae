/*
 * Picks the control used to measure a creation result: the dedicated measurement control, else the
 * main control, else null.
 */
using System.Windows.Forms;

namespace NorvoFen.Main.PageContent.Articles.Common.Creation;

public static class CreationResultExtensions
{
    public static Control? GetControlForSizeMeasurement(this SingleControlCreationResult? result)
    {
        return result?.ControlForSizeMeasurement ?? result?.Control;
    }
}
