namespace NorvoFen.RuntimeBusinessLogic.Upgrading.WebProject;

/// <summary>Whether and how a project folder must be upgraded before the current version works with it.</summary>
public sealed class WebProjectUpgradeCheckResult
{
    public string? ProjectBasePath { get; set; }

    public string? ProjectName { get; set; }

    /// <summary>The project's database version (<see cref="WebProjectUpgradeController.CurrentDbVersion"/> style; 0: none recorded).</summary>
    public int DbVersion { get; set; }

    public bool NeedUpgrade { get; set; }

    /// <summary>The upgrade may be done here (false: the project is of a newer version than this program).</summary>
    public bool AllowUpgrade { get; set; }

    /// <summary>The project is of an earlier major version (<see cref="MajorUpgradeFromVersion"/>).</summary>
    public bool IsMajorVersionUpgrade { get; set; }

    public int MajorUpgradeFromVersion { get; set; }

    /// <summary>The project is in the format before the project database (only the external upgrade module converts it).</summary>
    public bool NeedLegacyConverter { get; set; }

    /// <summary>The user should confirm before the upgrade (a major upgrade: the project can't go back).</summary>
    public bool ShouldAskConfirm { get; set; }

    public bool ConfirmationWasHandled { get; set; }
}
