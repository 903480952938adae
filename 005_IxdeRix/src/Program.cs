/*
 * Starts the application. It writes a separator and a start line with the process bitness to the
 * log, sets up WinForms rendering and runs MainForm, whose background work ends the process with
 * its own exit code.
 */
using System;
using System.Windows.Forms;

namespace IxdeRix
{
    internal static class Program
    {
        [STAThread]
        static int Main()
        {
            int bitness = (Environment.Is64BitProcess) ? 64 : 32;

            // Log ignores empty text, so a single space is used to get blank-looking separator
            // lines between runs in the appended log.
            QuickLogger.Log(" ");
            QuickLogger.Log(" ");
            QuickLogger.Log(" ");
            QuickLogger.Log("-------------------------");

            QuickLogger.Log($"Starting Ralvenor Producer Setup Taskbar Buddy Quitter ({bitness} bit).");
            QuickLogger.Log(typeof(Program).Assembly.Location);
            Application.EnableVisualStyles();
            Application.SetHighDpiMode(HighDpiMode.SystemAware);
            Application.SetCompatibleTextRenderingDefault(false);
            Application.ApplicationExit += (e, i) =>
            {
                QuickLogger.Log($"Finished Ralvenor Producer Setup Taskbar Buddy Quitter ({bitness} bit).");
            };
            Application.Run(new MainForm());
            return 0;
        }
    }
}
