using Newtonsoft.Json;

namespace ScreenConfigurationReader.Config;

/// <summary>
/// Simple serializable carrier class containing all monitors & screen configuration.
/// </summary>
internal sealed class ScreenConfiguration
{
    /// <summary>
    /// Containing all monitors and their configuration. Only monitors that actually
    /// are part of the desktop will be returned (e.g. no mirroring screens).
    /// </summary>
    public SingleScreenConfiguration[] Screens { get; set; } = [];

    /// <summary>
    /// Whether or not the screens (monitors) are using different DPI's,
    /// e.g. one monitor is using 100% (96 DPI) and the other 150% (144 DPI).
    /// </summary>
    public bool AreMonitorsDifferentDpi { get; set; } = false;
}

/// <summary>
/// Simple serializable carrier class containing detailed monitor configuration for the display server.
/// </summary>
internal sealed class SingleScreenConfiguration
{
    /// <summary>
    /// Index of the monitor, starting at 0.
    /// </summary>
    public int Index { get; set; } = 0;

    /// <summary>
    /// Monitor's device name (e.g. DTL2470M, DEL41D0))
    /// </summary>
    public string? DeviceName { get; set; } = null;

    #region Bounds

    /// <summary>
    /// Value of x from '<see cref="System.Windows.Forms.Screen.Bounds" />'
    /// </summary>
    public int BoundsX { get; set; } = 0;

    /// <summary>
    /// Value of y from '<see cref="System.Windows.Forms.Screen.Bounds" />'
    /// </summary>
    public int BoundsY { get; set; } = 0;

    /// <summary>
    /// Value of width from '<see cref="System.Windows.Forms.Screen.Bounds" />'
    /// </summary>
    public int BoundsWidth { get; set; } = 0;

    /// <summary>
    /// Value of height from '<see cref="System.Windows.Forms.Screen.Bounds" />'
    /// </summary>
    public int BoundsHeight { get; set; } = 0;

    #endregion

    #region Working Area

    /// <summary>
    /// Value of x from '<see cref="System.Windows.Forms.Screen.WorkingArea" />'
    /// </summary>
    public int WorkingAreaX { get; set; } = 0;

    /// <summary>
    /// Value of y from '<see cref="System.Windows.Forms.Screen.WorkingArea" />'
    /// </summary>
    public int WorkingAreaY { get; set; } = 0;

    /// <summary>
    /// Value of width from '<see cref="System.Windows.Forms.Screen.WorkingArea" />'
    /// </summary>
    public int WorkingAreaWidth { get; set; } = 0;

    /// <summary>
    /// Value of height from '<see cref="System.Windows.Forms.Screen.WorkingArea" />'
    /// </summary>
    public int WorkingAreaHeight { get; set; } = 0;

    #endregion

    #region Misc

    /// <summary>
    /// '<see cref="System.Windows.Forms.Screen.BitsPerPixel" />'
    /// </summary>
    public int BitsPerPixel { get; set; } = 0;

    /// <summary>
    /// '<see cref="System.Windows.Forms.Screen.Primary" />'
    /// </summary>
    public bool Primary { get; set; } = false;

    #endregion

    #region DPI

    /// <summary>
    /// The effective DPI of '<see cref="System.Windows.Forms.Screen.Bounds" />"', X axis
    /// </summary>
    public uint EffectiveDpiX { get; set; } = 0;

    /// <summary>
    /// The effective DPI of '<see cref="System.Windows.Forms.Screen.Bounds" />"', Y axis
    /// </summary>
    public uint EffectiveDpiY { get; set; } = 0;

    /// <summary>
    /// The raw DPI of '<see cref="System.Windows.Forms.Screen.Bounds" />"', X axis
    /// </summary>
    public uint RawDpiX { get; set; } = 0;

    /// <summary>
    /// The raw DPI of '<see cref="System.Windows.Forms.Screen.Bounds" />"', Y axis
    /// </summary>
    public uint RawDpiY { get; set; } = 0;

    /// <summary>
    /// The angular DPI of '<see cref="System.Windows.Forms.Screen.Bounds" />"', X axis
    /// </summary>
    public uint AngularDpiX { get; set; } = 0;

    /// <summary>
    /// The angular DPI of '<see cref="System.Windows.Forms.Screen.Bounds" />"', Y axis
    /// </summary>
    public uint AngularDpiY { get; set; } = 0;

    /// <summary>
    /// Scale factor, X axis
    /// </summary>
    public int ScaleFactorPercentageX { get; set; } = 0;

    /// <summary>
    /// Scale factor, Y axis
    /// </summary>
    public int ScaleFactorPercentageY { get; set; } = 0;

    #endregion
}


internal static class ScreenConfigurationExtensions
{
    #region Json

    public const string ExeName = "scr-cfg-rdr.exe";

    /// <summary>
    /// Returns null for null or empty input instead of calling the deserializer.
    /// </summary>
    public static ScreenConfiguration? FromJson(string raw) => string.IsNullOrEmpty(raw) ? null : JsonConvert.DeserializeObject<ScreenConfiguration>(raw);

    #endregion

    /// <summary>
    /// Whether or not the screens (monitors) are using different DPI.
    /// e.g. one screen/monitor is using 100% (96 DPI) and the other 150% (144 DPI).
    /// </summary>
    public static bool AreMonitorsDifferentDpi(this ScreenConfiguration screenConfiguration)
    {
        // Guards a null receiver, which an extension method can be called with.
        if (screenConfiguration == null)
            return false;

        // With fewer than two screens there is nothing to compare, so this is false.
        if (screenConfiguration.Screens.Length < 2)
            return false;

        uint lastEffectiveDpiX = 0;
        int lastScaleFactorPercentageX = 0;

        foreach (var singleScreenConfiguration in screenConfiguration.Screens)
        {
            // A screen with DPI 0 resets the comparison: for 96, 0, 144 the 144 is compared with 0
            // and no difference is reported.
            if (lastEffectiveDpiX != 0 && lastEffectiveDpiX != singleScreenConfiguration.EffectiveDpiX)
                return true;

            // Scale is checked apart from DPI, so equal DPI with 100% against 150% still counts as
            // different.
            if (lastScaleFactorPercentageX != 0 && lastScaleFactorPercentageX != singleScreenConfiguration.ScaleFactorPercentageX)
                return true;

            lastEffectiveDpiX = singleScreenConfiguration.EffectiveDpiX;
            lastScaleFactorPercentageX = singleScreenConfiguration.ScaleFactorPercentageX;
        }

        return false;
    }
}
