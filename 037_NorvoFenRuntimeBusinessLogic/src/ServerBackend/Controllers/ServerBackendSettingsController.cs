using System.Security.Cryptography;
using NorvoFen.RuntimeBusinessLogic.FolderStorages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.RuntimeBusinessLogic.ServerBackend.Controllers;

/// <summary>
/// The settings of a project's server backend (the server part published with the website, from
/// the ServerBackendFiles folder): the key with which it accepts the program's calls.
/// </summary>
public sealed class ServerBackendSettingsController
{
    public const string ServerApiKeySettingName = @"server-api-key";

    private readonly WebProject _project;

    public ServerBackendSettingsController(WebProject project, IGlobalFolderEnvironment? environment = null)
    {
        _project = project ?? throw new ArgumentNullException(nameof(project));
        Environment = environment ?? project.Context?.GlobalFolderEnvironment;
    }

    public IGlobalFolderEnvironment? Environment { get; }

    public string? ServerApiKey => _project.SettingsDynamic.RetrieveValue(ServerApiKeySettingName, null)?.ToString();

    /// <summary>A new random key; the server backend accepts only calls with it after the next publish.</summary>
    public string GenerateNewServerApiKey()
    {
        _project.CheckThrowCanStoreSettings();
        var bytes = new byte[24];
        using (var random = RandomNumberGenerator.Create()) random.GetBytes(bytes);
        var key = string.Concat(bytes.Select(b => b.ToString("x2")));
        _project.SettingsDynamic.PersistValue(ServerApiKeySettingName, key);
        _project.SettingsDynamic.Flush();
        return key;
    }
}
