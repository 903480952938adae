// Application.SetHighDpiMode and HighDpiMode, which ApplicationConfiguration calls, came with
// WinForms on .NET Core 3; on .NET Framework they are added here. On Windows the process is made
// DPI aware through user32; Mono's WinForms has no DPI modes and reports false.

using System;
using System.Runtime.InteropServices;

namespace System.Windows.Forms;

#if NETFRAMEWORK
internal enum HighDpiMode
{
    DpiUnaware,
    SystemAware,
    PerMonitor,
    PerMonitorV2,
    DpiUnawareGdiScaled
}

internal static class ApplicationHighDpiModeExtensions
{
    [DllImport("user32.dll")]
    private static extern bool SetProcessDPIAware();

    extension(Application)
    {
        public static bool SetHighDpiMode(HighDpiMode highDpiMode)
        {
            if (Environment.OSVersion.Platform != PlatformID.Win32NT || Type.GetType("Mono.Runtime") != null)
                return false;
            return highDpiMode == HighDpiMode.DpiUnaware || SetProcessDPIAware();
        }
    }
}
#endif
