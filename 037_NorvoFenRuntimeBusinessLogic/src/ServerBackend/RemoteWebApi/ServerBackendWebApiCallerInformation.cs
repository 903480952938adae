using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using Zeta.VoyagerLibrary.Core.Common.IO;

namespace NorvoFen.RuntimeBusinessLogic.ServerBackend.RemoteWebApi;

/// <summary>What a <see cref="ServerBackendWebApiCaller"/> works with.</summary>
public sealed class ServerBackendWebApiCallerInformation
{
    public Cancelable? Cancelable { get; init; }

    /// <summary>The project whose published server backend is called.</summary>
    public WebProject Project { get; init; } = null!;

    public IServerBackendWebApiCallingExecutor ServerBackendWebApiCallingExecutor { get; init; } = null!;
}
