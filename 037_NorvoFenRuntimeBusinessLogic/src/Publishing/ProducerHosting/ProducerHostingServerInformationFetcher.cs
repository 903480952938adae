using NorvoFen.CommonInterfaces;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using TordaLor.ClientRuntime;
using ZetaAsync;

namespace NorvoFen.RuntimeBusinessLogic.Publishing.ProducerHosting;

/// <summary>
/// Asks the maker's hosting service for the public address of the website under a sub-domain and keeps it as the
/// project's www address. A failure is logged (the address stays) and gives false.
/// </summary>
public sealed class ProducerHostingServerInformationFetcher
{
    private readonly WebProject _project;

    public ProducerHostingServerInformationFetcher(WebProject project)
    {
        _project = project ?? throw new ArgumentNullException(nameof(project));
    }

    public async Task<bool> FetchAndStoreAsync(string subdomain)
    {
        try
        {
            var engine = ProducerHostingSubdomainValidationController.CreateEngine(_project.SettingsPublishing.PublishingServer?.ProducerHostingSettings);
            var result = await engine.GetServerInformationAsync(new HostingServerInformationInformation { DesiredSubdomain = subdomain }).ConfigureAwait(false);
            if (string.IsNullOrWhiteSpace(result?.PublicRootUrl)) return false;

            _project.SettingsGeneral.WwwAddress = result!.PublicRootUrl.Trim();
            _project.SettingsGeneral.Store();
            return true;
        }
        catch (Exception x)
        {
            LogAndTraceHelper.LogWarn($"Die Serverdaten der Subdomain „{subdomain}“ konnten nicht geholt werden: {x.Message}");
            return false;
        }
    }

    /// <summary><see cref="FetchAndStoreAsync"/>, on a worker thread or on this one.</summary>
    public void FetchAsynchronously(AsynchronousMode mode, string subdomain)
    {
        if (mode == AsynchronousMode.Synchronous) FetchAndStoreAsync(subdomain).GetAwaiter().GetResult();
        else Task.Run(() => FetchAndStoreAsync(subdomain));
    }
}
