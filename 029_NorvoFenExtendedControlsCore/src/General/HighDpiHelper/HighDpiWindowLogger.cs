/*
 * Writes a form's name, caption, size, client area, position and scaling settings to the trace
 * output and to LogCentral as one block of text. The device DPI is listed next to the two DX scale
 * values and the factor from DpiScaleFactor, so the different sources can be compared in the log.
 * Nothing is logged in design mode, and with a positive indent the text is passed through
 * Logger.IndentText.
 */
using System.Diagnostics;
using System.Text;
using Zeta.VoyagerLibrary.Core.Logging;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;

namespace NorvoFen.ExtendedControls.Core.General.HighDpiHelper
{
    public static class HighDpiWindowLogger
    {
        public static void LogWindowInformation(MyXtraForm form, int? indent = null)
        {
            if (DesignModeHelper.IsDesignMode)
            {
                return;
            }

            var sb = new StringBuilder();
            sb.AppendLine("HighDpiWindowLogger.LogWindowInformation(form):");
            sb.AppendLine("    Fenster:");
            sb.AppendLine($"        Name: {form.Name}");
            sb.AppendLine($"        Text: {form.Text}");
            sb.AppendLine($"        Size: {form.Size}");
            sb.AppendLine($"        ClientSize: {form.ClientSize}");
            sb.AppendLine($"        Bounds: {form.Bounds}");
            sb.AppendLine($"        ClientBounds: {form.ClientRectangle}");
            sb.AppendLine($"        Location: {form.Location}");
            // ClientRectangle is in client coordinates, so this location is 0,0 and is not the
            // form's screen position.
            sb.AppendLine($"        ClientLocation: {form.ClientRectangle.Location}");
            sb.AppendLine($"        AutoScaleMode: {form.AutoScaleMode}");
            sb.AppendLine($"        DeviceDpi: {form.GetDeviceDpi()}");
            sb.AppendLine($"        DX ScaleDpi ScaleDpi: {form.GetScaleDPI_ScaleDpi()}");
            sb.AppendLine($"        DX ScaleDpi ScaleFactor: {form.GetScaleDPI_ScaleFactor()}");
            sb.AppendLine($"        Eigener ScaleFactor: {form.DpiScaleFactor()}");
            string text = sb.ToString().Trim();
            if (indent.HasValue && indent.Value > 0)
            {
                text = Logger.IndentText(text, indent.Value);
            }
            Trace.TraceInformation(text);
            LogCentral.SafeLogInfo(text);
        }
    }
}
