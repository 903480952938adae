namespace NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Settings;

/// <summary>The Active Directory import configurations of a project (general settings).</summary>
public sealed class ActiveDirectoryImportConfigurationList : List<ActiveDirectoryImportConfiguration>
{
    /// <summary>The configuration with this name (case-insensitive); null when there is none.</summary>
    public ActiveDirectoryImportConfiguration? GetByName(string? name) =>
        string.IsNullOrWhiteSpace(name)
            ? null
            : this.FirstOrDefault(c => string.Equals(c.Name?.Trim(), name!.Trim(), StringComparison.OrdinalIgnoreCase));
}
