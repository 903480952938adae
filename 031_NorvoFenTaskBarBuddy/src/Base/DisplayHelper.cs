using System;
using System.Runtime.InteropServices;

namespace NorvoFen.TaskBarBuddy.Base
{
    /// <summary>
    /// Display settings of the buddy's windows.
    /// </summary>
    public static class DisplayHelper
    {
        [DllImport("user32.dll")]
        private static extern bool SetProcessDPIAware();

        /// <summary>
        /// Lets Windows hand the real DPI to the program, so that the notifications scale themselves
        /// (Dimensions) instead of being stretched. Call before the first window is made; elsewhere than on
        /// Windows nothing is to do.
        /// </summary>
        public static void EnableDpiAwareness()
        {
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                SetProcessDPIAware();
            }
        }
    }
}
