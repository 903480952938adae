/*
 * Writes a description of the attached screens, either all of them or a single one, to the trace
 * output and to LogCentral. Both public methods return at once in design mode. Each builds its
 * text with the shared doLogScreen helper, trims it and sends the same string to both sinks. For
 * each screen the text records bounds, working area, color depth and the primary flag, plus
 * effective, raw and angular DPI from GetDpi.
 */
using System.Diagnostics;
using System.Text;
using Zeta.VoyagerLibrary.Core.Logging;

namespace NorvoFen.ExtendedControls.Core.General.HighDpiHelper
{
    public static class HighDpiScreenLogger
    {
        public static void LogDpiScreenInformation()
        {
            if (DesignModeHelper.IsDesignMode)
            {
                return;
            }

            var sb = new StringBuilder();
            sb.AppendLine("HighDpiScreenLogger.LogDpiScreenInformation():");
            var screens = Screen.AllScreens;
            sb.AppendLine($"    {screens.Length} Bildschirme gefunden.");
            int i = 0;
            foreach (var screen in screens)
            {
                // The counter is incremented before the call, so screens are numbered from 1 in
                // the log.
                i++;
                doLogScreen(sb, screen, i);
                sb.AppendLine();
            }

            // Trim drops the blank line appended after the last screen.
            string text = sb.ToString().Trim();
            Trace.TraceInformation(text);
            LogCentral.SafeLogInfo(text);
        }

        public static void LogDpiScreenInformation(Screen screen, int? indent = null)
        {
            if (DesignModeHelper.IsDesignMode)
            {
                return;
            }

            var sb = new StringBuilder();
            sb.AppendLine("HighDpiScreenLogger.LogDpiScreenInformation(screen):");
            doLogScreen(sb, screen);
            string text = sb.ToString().Trim();
            // Indentation is applied only for a positive value; null or 0 leaves the text
            // unindented.
            if (indent.HasValue && indent.Value > 0)
            {
                text = Logger.IndentText(text, indent.Value);
            }
            Trace.TraceInformation(text);
            LogCentral.SafeLogInfo(text);
        }

        private static void doLogScreen(StringBuilder sb, Screen screen, int? i = null)
        {
            // Without a number the heading stays unnumbered, which is how the single-screen
            // overload calls it.
            if (i == null)
            {
                sb.AppendLine("    Bildschirm:");
            }
            else
            {
                sb.AppendLine($"    Bildschirm #{i}:");
            }

            sb.AppendLine($"        DeviceName: {screen.DeviceName}");
            sb.AppendLine($"        Bounds: {screen.Bounds}");
            sb.AppendLine($"        WorkingArea: {screen.WorkingArea}");
            sb.AppendLine($"        BitsPerPixel: {screen.BitsPerPixel}");
            sb.AppendLine($"        Primary: {screen.Primary}");

            screen.GetDpi(HighDpiType.Effective, out uint effectiveDpiX, out uint effectiveDpiY);
            // The percentage is truncated after multiplying: 120 DPI gives 125, and 100 DPI gives
            // 104.16, which is logged as 104.
            int effectiveScaleFactorX = (int)((effectiveDpiX / 96.0f) * 100);
            int effectiveScaleFactorY = (int)((effectiveDpiY / 96.0f) * 100);
            sb.AppendLine($"        Effective DPI X: {effectiveDpiX}");
            sb.AppendLine($"        Effective DPI Y: {effectiveDpiY}");

            screen.GetDpi(HighDpiType.Raw, out uint rawDpiX, out uint rawDpiY);
            sb.AppendLine($"        Raw DPI X: {rawDpiX}");
            sb.AppendLine($"        Raw DPI Y: {rawDpiY}");

            screen.GetDpi(HighDpiType.Angular, out uint angularDpiX, out uint angularDpiY);
            sb.AppendLine($"        Angular DPI X: {angularDpiX}");
            sb.AppendLine($"        Angular DPI Y: {angularDpiY}");

            sb.AppendLine($"        Scale Factor X: {effectiveScaleFactorX} %");
            sb.AppendLine($"        Scale Factor Y: {effectiveScaleFactorY} %");
        }
    }
}
