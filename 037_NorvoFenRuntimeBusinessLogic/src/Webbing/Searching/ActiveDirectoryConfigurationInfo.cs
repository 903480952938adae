using NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Settings;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Searching;

/// <summary>One Active Directory import configuration as a run of the import names it.</summary>
public sealed class ActiveDirectoryConfigurationInfo
{
    public ActiveDirectoryConfigurationInfo(ActiveDirectoryImportConfiguration configuration)
    {
        Configuration = configuration ?? throw new ArgumentNullException(nameof(configuration));
    }

    public ActiveDirectoryImportConfiguration Configuration { get; }

    /// <summary>The configuration's unique ID ("D" format).</summary>
    public string UniqueId => Configuration.UniqueID.ToString("D");

    public string? Name => Configuration.Name;
}
