namespace NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Settings;

/// <summary>The Active Directory import configurations of a project (general settings).</summary>
public sealed partial class ActiveDirectoryImportConfigurationCollection : List<ActiveDirectoryImportConfiguration>
{
    /// <summary>The configuration with this name (case-insensitive); null when there is none.</summary>
    public ActiveDirectoryImportConfiguration? GetByName(string? name) =>
        string.IsNullOrWhiteSpace(name)
            ? null
            : this.FirstOrDefault(c => string.Equals(c.Name?.Trim(), name!.Trim(), StringComparison.OrdinalIgnoreCase));

    /// <summary>The configuration with this unique ID; null when there is none.</summary>
    public ActiveDirectoryImportConfiguration? GetByUniqueID(Guid uniqueID) => this.FirstOrDefault(c => c.UniqueID == uniqueID);

    /// <summary>A new configuration (with a new unique ID) that belongs to this list; add it to store it.</summary>
    public ActiveDirectoryImportConfiguration FactoryNewConfiguration() => new() { Owner = this };

    /// <summary>Hands each configuration its list (after reading).</summary>
    internal void AssignOwners()
    {
        foreach (var configuration in this) configuration.Owner = this;
    }
}
