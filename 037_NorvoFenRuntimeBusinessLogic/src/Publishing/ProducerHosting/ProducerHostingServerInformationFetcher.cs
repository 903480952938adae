using NorvoFen.CommonInterfaces;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using ZetaAsync;

namespace NorvoFen.RuntimeBusinessLogic.Publishing.ProducerHosting;

/// <summary>
/// Stand-in for the fetch of the server details of a sub-domain from the maker's hosting service, which is not part of
/// this build: nothing is fetched or stored, the call is logged and gives false.
/// </summary>
public sealed class ProducerHostingServerInformationFetcher
{
    private readonly WebProject _project;

    public ProducerHostingServerInformationFetcher(WebProject project)
    {
        _project = project ?? throw new ArgumentNullException(nameof(project));
    }

    public Task<bool> FetchAndStoreAsync(string subdomain)
    {
        LogAndTraceHelper.LogInfo($"Die Serverdaten der Subdomain „{subdomain}“ von Projekt '{_project.BaseFolderPath}' können ohne den Hosting-Dienst nicht geholt werden.");
        return Task.FromResult(false);
    }

    /// <summary><see cref="FetchAndStoreAsync"/>, on a worker thread or on this one.</summary>
    public void FetchAsynchronously(AsynchronousMode mode, string subdomain)
    {
        if (mode == AsynchronousMode.Synchronous) FetchAndStoreAsync(subdomain).GetAwaiter().GetResult();
        else Task.Run(() => FetchAndStoreAsync(subdomain));
    }
}
