namespace NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles.StyleCompatibilityAdapters;

/// <summary>How the editors treat widget styles made for older program versions.</summary>
public static class WidgetStyleCompatibilityConfiguration
{
    /// <summary>
    /// An article editor refuses a widget whose least program version is below
    /// <see cref="Upgrading.ClientLibrary.Helper.VersionNumbers.WarnIfWidgetsOlderThanVersion"/> (on unless switched off).
    /// </summary>
    public static bool ShouldCheckWidgetVersionTooOld { get; set; } = true;
}
