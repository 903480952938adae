namespace UseEverywhere.HighDpiHelper;

/// <summary>
/// Helper class for handling high dpi switches.
/// This class provides an easy way to gather the user choice during application/process startup to
/// determine whether or not high dpi is allowed (defaults to true).
/// </summary>
internal static class HighDpiSwitchingHelper
{
    /// <summary>
    /// A value indicating whether or not the application is allowed to use high pdi support in general (
    /// for example for non  manifested WinForms apps).
    /// </summary>
    public static bool AllowHighDpiInGeneral()
    {
        // Both a missing switch and an unknown value come back as null, so only an explicit forbid
        // turns high DPI off.
        var hd = allowHighDpi();
        if (hd == HighDpiAllowance.Forbid)
            return false;

        return true;
    }

    /// <summary>
    /// A value indicating whether or not the application is allowed to use per monitor high pdi support (
    /// for example for non manifested WinForms apps).
    /// </summary>
    public static bool AllowHighDpiPerMonitor(bool areAllScreensSameDpiAndScaling = true)
    {
        var hd = allowHighDpi();
        // A null result, meaning the switch is absent or unrecognised, passes this check as
        // allowed per monitor.
        if (hd != null && hd != HighDpiAllowance.AllowPerMonitor)
            return false;

        // Different DPI or scaling between screens turns per-monitor off even if the switch asks
        // for it.
        if (!areAllScreensSameDpiAndScaling)
            return false;

        return true;
    }

    #region Helper

    private enum HighDpiAllowance
    {
        /// <summary>
        /// Zero is the value a default HighDpiAllowance takes.
        /// </summary>
        AllowPerMonitor = 0,
        Allow,
        Forbid
    }

    /// <summary>
    /// Gets a value indicating whether or not the parameter '-highdpi' has been defined in app
    /// startup requesting to use high dpi.
    /// Defaults to 'true'.
    /// <para/>
    /// Possible values are:
    /// <list type="bullet">
    /// <item><description>By omitting this parameter high dpi support is allowed (default behaviour).</description></item>
    /// <item><description>True or allow e.g. '-highdpi=true' or '-highdpi=allow' => Allow per monitor v2 high dpi support if not manifested.</description></item>
    /// <item><description>V1 or Global e.g. '-highdpi=v1' or '-highdpi=global' => Allow global high dpi support if not manifested.</description></item>
    /// <item><description>False or forbid e.g. '-highdpi=false' or '-highdpi=forbid' => Disable high dpi support.</description></item>
    /// </list>
    /// </summary>
    private static HighDpiAllowance? allowHighDpi()
    {
        // The value is lower-cased before matching, so "-highdpi=TRUE" is the same as "true".
        var value = GetParameterValue("highdpi")?.ToLowerInvariant().Trim();
        if (string.IsNullOrEmpty(value))
            return null;

        switch (value)
        {
            case "allow":
            case "auto":
            case "true":
            case "on":
            case "v2":
            case "1":
                return HighDpiAllowance.AllowPerMonitor;

            case "v1":
            case "global":
                return HighDpiAllowance.Allow;

            case "false":
            case "forbid":
            case "disable":
            case "off":
            case "0":
                return HighDpiAllowance.Forbid;
        }

        // Any other value, e.g. "yes", is treated the same as leaving the switch out.
        return null;
    }


    /// <summary>
    /// Gets the value of a parameter.
    /// </summary>
    /// <param name="name">parameter name e.g. 'highdpi' or '-highdpi'</param>
    /// <returns>value</returns>
    private static string? GetParameterValue(string name, string? fallBack = null)
    {
        // Adding "=" makes "-highdpi" not match "-highdpiX"; the prefix test is case-sensitive,
        // and the first match wins.
        name = name.TrimEnd('=') + "=";              // force "=" at end of name
        name = "-" + name.TrimStart('-');            // force "-" at beginning of name

        var args = Environment.GetCommandLineArgs();
        // Element 0 is the executable path; it is searched too but does not start with "-".
        var arg = args.FirstOrDefault(arg => arg.StartsWith(name));

        if (string.IsNullOrEmpty(arg))
            return fallBack;

        var value = arg[name.Length..];     // get part after name
        var trimmed = TrimQuotes(value);   // remove quotes and leading or trailing spaces

        return trimmed;
    }


    /// <summary>
    /// Removes all surrounding quotes and spaces recursive on both ends.
    /// </summary>
    static string? TrimQuotes(string? text)
    {
        if (string.IsNullOrEmpty(text))
            return text;

        text = text.Trim();

        // Quotes and spaces are trimmed twice, so "' \"on\" '" ends up as "on".
        text = text.Trim('"', '\'');
        text = text.Trim();

        text = text.Trim('"', '\'');
        text = text.Trim();

        return text;
    }

    #endregion
}
