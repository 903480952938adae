using System.Runtime.InteropServices;

namespace NorvoFen.ExtendedControls.Core.SkinningConfiguration;

/// <summary>
/// Switching the process to high-DPI drawing (Windows): per monitor, or for the whole system.
/// </summary>
public sealed partial class ProducerSkinManagerImpl
{
    private static readonly IntPtr DpiAwarenessContextSystemAware = new(-2);
    private static readonly IntPtr DpiAwarenessContextPerMonitorAwareV2 = new(-4);

    /// <summary>
    /// Makes the process DPI aware, per monitor or system-wide. Must run before the first window
    /// is created; where the system has no such switch (older Windows, other systems) nothing
    /// happens.
    /// </summary>
    public static void SetHighDpi(bool perMonitor)
    {
        try
        {
            SetProcessDpiAwarenessContext(perMonitor ? DpiAwarenessContextPerMonitorAwareV2 : DpiAwarenessContextSystemAware);
        }
        catch (DllNotFoundException)
        {
        }
        catch (EntryPointNotFoundException)
        {
        }
    }

    [DllImport("user32.dll", SetLastError = true)]
    private static extern bool SetProcessDpiAwarenessContext(IntPtr value);
}
