namespace NorvoFen.AutomationServer.ProjectRead;

/// <summary>
/// The values the user management tools share: the configuration id that stands for all Active
/// Directory configurations at once (the tools' descriptions name it 'all').
/// </summary>
internal static class UserManagementQueryService
{
    public const string SelectAllActiveDirectoryConfigurationsValue = @"all";
}
