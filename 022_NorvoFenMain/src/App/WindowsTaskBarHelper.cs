/*
 * Sets the process's explicit AppUserModelID through shell32, which Windows uses to group taskbar
 * buttons; null or empty IDs are skipped without a call.
 */
using System;
using System.Runtime.InteropServices;

namespace NorvoFen.Main.App;

public static class WindowsTaskBarHelper
{
    [DllImport("SHELL32.DLL", EntryPoint = "SetCurrentProcessExplicitAppUserModelID")]
    private static extern void SetCurrentProcessExplicitAppUserModelID([MarshalAs(UnmanagedType.LPWStr)] string appID);

    public static void SetWindowsVistaTaskBarID(string appID)
    {
        if (!String.IsNullOrEmpty(appID))
        {
            SetCurrentProcessExplicitAppUserModelID(appID);
        }
    }
}
