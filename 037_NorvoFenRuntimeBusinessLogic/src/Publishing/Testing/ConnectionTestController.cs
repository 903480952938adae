using System.Net.Http;
using NorvoFen.RuntimeBusinessLogic.Webbing.PublishingSettings;
using SyvaZa.Runtime.Main;
using Zeta.VoyagerLibrary.Core.Common.IO;

namespace NorvoFen.RuntimeBusinessLogic.Publishing.Testing;

/// <summary>
/// Tests a publishing target: connects with its login, writes a small test file into its folder and
/// removes it again. Unless only a quick test is asked for and when the website's address is known,
/// the test file is also fetched from that address, which proves that the folder is the website's.
/// A failure is kept in <see cref="FailedError"/> (not thrown); a cancel is thrown.
/// </summary>
public sealed class ConnectionTestController
{
    public const string TestFileNamePrefix = @"zp-connection-test-";

    private readonly IPhpCheckEnvironment? _environment;
    private readonly WebPublishingServer _server;
    private readonly IWwwAddressHolder? _wwwAddressHolder;
    private readonly IWebRequestAbstractor? _webRequestAbstractor;

    public ConnectionTestController(IPhpCheckEnvironment? environment, WebPublishingServer server, IWwwAddressHolder? wwwAddressHolder, IWebRequestAbstractor? webRequestAbstractor)
    {
        _environment = environment;
        _server = server ?? throw new ArgumentNullException(nameof(server));
        _wwwAddressHolder = wwwAddressHolder;
        _webRequestAbstractor = webRequestAbstractor;
    }

    /// <summary>The error of the last test; null when it succeeded.</summary>
    public Exception? FailedError { get; private set; }

    /// <summary>True when the last test also found the test file under the website's address.</summary>
    public bool WasWwwAddressVerified { get; private set; }

    public void Test(Cancelable? cancelable, bool quickTestOnly, bool useInternalTriggerLogger) =>
        Task.Run(() => TestAsync(cancelable, quickTestOnly, useInternalTriggerLogger)).GetAwaiter().GetResult();

    public async Task TestAsync(Cancelable? cancelable, bool quickTestOnly, bool useInternalTriggerLogger, CancellationToken cancellationToken = default)
    {
        FailedError = null;
        WasWwwAddressVerified = false;
        try
        {
            await using var engine = PublishingEngineFactory.Create(_server, null);
            await engine.OpenAsync(new OpenInformation(), cancellationToken).ConfigureAwait(false);
            checkCancel(cancelable, cancellationToken);

            var fileName = TestFileNamePrefix + Guid.NewGuid().ToString("N") + ".txt";
            var content = "NorvoFen " + Guid.NewGuid().ToString("N");
            var localFile = Path.Combine(Path.GetTempPath(), fileName);
            File.WriteAllText(localFile, content);
            var remoteFolder = PublishEngineManager.combineRemote(_server.ServerFolder, null);
            var remoteFile = remoteFolder.TrimEnd('/') + "/" + fileName;
            try
            {
                var send = new SendFileInformation();
                send.Files.Add(new SingleSendFileInformation { LocalFilePath = localFile, RemoteFolderPath = remoteFolder, RemoteRelativeFilePathForSorting = fileName });
                await engine.SendFileAsync(send, cancellationToken).ConfigureAwait(false);
                checkCancel(cancelable, cancellationToken);

                var www = _wwwAddressHolder?.WwwAddress;
                if (!quickTestOnly && !string.IsNullOrWhiteSpace(www))
                {
                    var url = www!.TrimEnd('/') + "/" + fileName;
                    if (_environment != null) url = _environment.HighLevelExpandParameters(url);
                    var fetched = await fetchAsync(url, cancellationToken).ConfigureAwait(false);
                    if (fetched?.Trim() != content)
                    {
                        throw new InvalidOperationException($"Die Testdatei wurde hochgeladen, ist aber unter „{url}“ nicht zu finden. Passen Ordner und Adresse der Website zusammen?");
                    }

                    WasWwwAddressVerified = true;
                }
            }
            finally
            {
                var remove = new RemoveFileInformation();
                remove.RemoteFilePaths.Add(remoteFile);
                try
                {
                    await engine.RemoveFileAsync(remove, CancellationToken.None).ConfigureAwait(false);
                }
                catch (Exception) when (FailedError == null)
                {
                    // The test file could not be removed; the test itself decides the outcome.
                }

                File.Delete(localFile);
            }

            await engine.CloseAsync(new CloseInformation(), cancellationToken).ConfigureAwait(false);
        }
        catch (OperationCanceledException)
        {
            throw;
        }
        catch (Exception x)
        {
            FailedError = x;
        }
    }

    private async Task<string?> fetchAsync(string url, CancellationToken cancellationToken)
    {
        string? result = null;
        async Task get()
        {
            using var handler = new HttpClientHandler();
            if (_webRequestAbstractor?.WebProxy is { } proxy)
            {
                handler.Proxy = proxy;
                handler.UseProxy = true;
            }

            using var client = new HttpClient(handler) { Timeout = TimeSpan.FromSeconds(30) };
            using var response = await client.GetAsync(url, cancellationToken).ConfigureAwait(false);
            result = response.IsSuccessStatusCode ? await response.Content.ReadAsStringAsync().ConfigureAwait(false) : null;
        }

        if (_webRequestAbstractor == null)
        {
            await get().ConfigureAwait(false);
        }
        else
        {
            Task? running = null;
            _webRequestAbstractor.DoProxyProtect(() => running = get());
            if (running != null) await running.ConfigureAwait(false);
        }

        return result;
    }

    private static void checkCancel(Cancelable? cancelable, CancellationToken cancellationToken)
    {
        cancellationToken.ThrowIfCancellationRequested();
        if (cancelable?.WantCancel() == true) throw new OperationCanceledException();
    }
}
