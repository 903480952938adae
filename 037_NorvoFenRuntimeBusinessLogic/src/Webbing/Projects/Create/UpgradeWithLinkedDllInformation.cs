using NorvoFen.RuntimeBusinessLogic.Upgrading.WebProject;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Create;

/// <summary>What a caller (e.g. the creation from a template) hands to the program's upgrade of a project folder.</summary>
public sealed class UpgradeWithLinkedDllInformation
{
    public string? WebProjectBaseFolderPath { get; set; }

    public bool Force { get; set; }

    public Action<object?>? ProgressAction { get; set; }

    public WebProjectUpgradeCheckResult UpgradeCheckResult { get; set; } = new();
}
