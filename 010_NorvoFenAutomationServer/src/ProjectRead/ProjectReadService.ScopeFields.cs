using ModelContextProtocol;

namespace NorvoFen.AutomationServer.ProjectRead;

/// <summary>
/// The values that the scope classes of the long-running tool methods (ProjectReadService.LongRunningOperationScopes/.KindConstantsAndEnums)
/// carry from the call into their steps: the requested configuration, the progress sink and the
/// request's token, and the folder environment of a linked upgrade.
/// </summary>
public sealed partial class ProjectReadService
{
    private sealed partial class ActiveDirectoryImportRunScope
    {
        public string configurationUniqueId = string.Empty;
        public IProgress<ProgressNotificationValue>? progress;
        public CancellationToken cancellationToken;
    }

    private sealed partial class LinkedProjectUpgradeScope
    {
        public AutomationFolderEnvironment environment = null!;
        public ProgressContext progressContext;
    }
}
