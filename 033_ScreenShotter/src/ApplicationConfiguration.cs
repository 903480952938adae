using System.Windows.Forms;

internal static class ApplicationConfiguration
{
    /// <summary>
    ///  Initializes this application's configuration, for example the look-and-feel elements like colors, fonts, etc.
    /// </summary>
    public static void Initialize()
    {
        // To customize application configuration such as set high DPI settings or default font, see https://aka.ms/applicationconfiguration.
        Application.EnableVisualStyles();
        // Must run before any window or control is created, or WinForms throws an
        // InvalidOperationException.
        Application.SetCompatibleTextRenderingDefault(false);
        // SystemAware scales by the primary monitor's DPI at startup and ignores later per-monitor
        // changes.
        Application.SetHighDpiMode(HighDpiMode.SystemAware);
    }
}
