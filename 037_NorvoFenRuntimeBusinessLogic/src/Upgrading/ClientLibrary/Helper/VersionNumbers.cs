using NorvoFen.RuntimeBusinessLogic.Upgrading.WebProject;

namespace NorvoFen.Upgrading.ClientLibrary.Helper;

/// <summary>The versions the upgrade compares with.</summary>
public static class VersionNumbers
{
    /// <summary>
    /// A widget made for an earlier major version than this program's is too old to be edited
    /// (a new widget is marked with it); the major version is that of <see cref="WebProjectUpgradeController.CurrentDbVersion"/>.
    /// </summary>
    public static Version WarnIfWidgetsOlderThanVersion { get; } = new(WebProjectUpgradeController.CurrentDbVersion / 100, 0);
}
