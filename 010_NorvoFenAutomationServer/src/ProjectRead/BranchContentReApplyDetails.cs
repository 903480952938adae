using System.Text.Json.Serialization;
using NorvoFen.RuntimeBusinessLogic.Webbing.Publishing;

namespace NorvoFen.AutomationServer.ProjectRead;

/// <summary>
/// The re-apply as the tool method zp_project_branch_content_reapply reports it: the package, the
/// safety backup, the counts before and after (the core's summary), the user management afterwards
/// and the keyword refresh that ran before.
/// </summary>
public sealed partial record BranchContentReApplyResult
{
    public BranchContentReApplyResult(
        AutomationToolResultMetadata metadata,
        AutomationMutationInfo mutation,
        ProjectInfo project,
        BranchContentPackageInfo package,
        ProjectBackupInfo? backup,
        ProjectBranchReApplyInfo summary,
        UserManagementImportCountsInfo userManagement,
        ProjectCleanupPrepareInfo cleanup)
        : this(metadata, mutation, backup!, package, null!, project, null!, cleanup)
    {
        Summary = summary;
        UserManagement = userManagement;
    }

    [JsonPropertyName("summary")] public ProjectBranchReApplyInfo? Summary { get; init; }
    [JsonPropertyName("user_management")] public UserManagementImportCountsInfo? UserManagement { get; init; }
}

public sealed partial class ProjectReadService
{
    /// <summary>The program that runs the re-apply action (the automation server itself).</summary>
    private static object? GetNativeApp() => System.Reflection.Assembly.GetEntryAssembly();
}
