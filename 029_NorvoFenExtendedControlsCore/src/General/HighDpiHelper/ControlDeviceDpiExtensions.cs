using System.Runtime.CompilerServices;

namespace NorvoFen.ExtendedControls.Core.General.HighDpiHelper
{
    /// <summary>
    /// The DPI of a control. WinForms runtimes without Control.DeviceDpi (Mono) get the DPI of the
    /// control's graphics instead, or 96 before the control has a handle.
    /// </summary>
    internal static class ControlDeviceDpiExtensions
    {
        private static bool _deviceDpiMissing;

        public static int GetDeviceDpi(this Control control)
        {
            if (!_deviceDpiMissing)
            {
                try
                {
                    return deviceDpi(control);
                }
                catch (MissingMethodException)
                {
                    _deviceDpiMissing = true;
                }
            }

            if (!control.IsHandleCreated)
            {
                return 96;
            }

            using var g = control.CreateGraphics();
            return (int)Math.Round(g.DpiX);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static int deviceDpi(Control control) => control.DeviceDpi;
    }
}
