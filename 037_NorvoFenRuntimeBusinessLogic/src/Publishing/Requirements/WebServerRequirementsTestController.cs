using System.Net.Http;
using Newtonsoft.Json.Linq;
using NorvoFen.RuntimeBusinessLogic.Publishing.Testing;
using NorvoFen.RuntimeBusinessLogic.Webbing.PublishingSettings;
using SyvaZa.Runtime.Main;
using SyvaZa.Runtime.Protocols.Base;
using Zeta.VoyagerLibrary.Core.Common.IO;

namespace NorvoFen.RuntimeBusinessLogic.Publishing.Requirements;

/// <summary>
/// Tests what the web server of a publishing target offers: uploads a small PHP probe through an opened engine
/// into the server folder, requests it under the website's address, reads its JSON answer and removes it again.
/// A failure is kept in <see cref="WebServerAvailableCapabilities.Error"/>; a cancel is thrown.
/// </summary>
public sealed class WebServerRequirementsTestController
{
    public const string ProbeFileNamePrefix = @"zp-requirements-test-";

    /// <summary>The PHP extensions the published website's scripts (shop, forms) use.</summary>
    public static readonly string[] RequiredPhpExtensions = { @"json", @"mbstring", @"gd", @"curl", @"openssl" };

    internal const string ProbeScript = @"<?php
header('Content-Type: application/json');
$ext = array();
foreach (array(EXTENSIONS) as $e) { $ext[$e] = extension_loaded($e); }
echo json_encode(array(
  'php' => PHP_VERSION,
  'extensions' => $ext,
  'writable' => is_writable(__DIR__),
  'modRewrite' => function_exists('apache_get_modules') ? in_array('mod_rewrite', apache_get_modules()) : null,
));
";

    private readonly WebPublishingServer _server;
    private readonly IWwwAddressHolder? _wwwAddressHolder;
    private readonly IWebRequestAbstractor? _webRequestAbstractor;

    public WebServerRequirementsTestController(WebPublishingServer server, IWwwAddressHolder? wwwAddressHolder, IWebRequestAbstractor? webRequestAbstractor)
    {
        _server = server ?? throw new ArgumentNullException(nameof(server));
        _wwwAddressHolder = wwwAddressHolder;
        _webRequestAbstractor = webRequestAbstractor;
    }

    public WebServerAvailableCapabilities Test(string? serverFolder, BasePublishingEngine? engine, Cancelable? cancelable = null) =>
        Task.Run(() => TestAsync(serverFolder, engine, cancelable)).GetAwaiter().GetResult();

    public async Task<WebServerAvailableCapabilities> TestAsync(string? serverFolder, BasePublishingEngine? engine, Cancelable? cancelable, CancellationToken cancellationToken = default)
    {
        var result = new WebServerAvailableCapabilities();
        try
        {
            var www = _wwwAddressHolder?.WwwAddress;
            if (string.IsNullOrWhiteSpace(www)) throw new InvalidOperationException("Für den Test der Server-Anforderungen fehlt die Adresse der Website.");
            if (engine == null) throw new InvalidOperationException("Für diese Art des Veröffentlichens kann der Server nicht getestet werden.");

            var fileName = ProbeFileNamePrefix + Guid.NewGuid().ToString("N") + ".php";
            var localFile = Path.Combine(Path.GetTempPath(), fileName);
            File.WriteAllText(localFile, ProbeScript.Replace("EXTENSIONS", string.Join(", ", RequiredPhpExtensions.Select(e => $"'{e}'"))));
            var remoteFolder = PublishEngineManager.combineRemote(serverFolder ?? _server.ServerFolder, null);
            try
            {
                var send = new SendFileInformation();
                send.Files.Add(new SingleSendFileInformation { LocalFilePath = localFile, RemoteFolderPath = remoteFolder, RemoteRelativeFilePathForSorting = fileName });
                await engine.SendFileAsync(send, cancellationToken).ConfigureAwait(false);
                checkCancel(cancelable, cancellationToken);

                var url = www!.TrimEnd('/') + "/" + fileName;
                var answer = await fetchAsync(url, cancellationToken).ConfigureAwait(false)
                             ?? throw new InvalidOperationException($"Die Testdatei ist unter „{url}“ nicht zu erreichen.");
                Fill(result, answer);
            }
            finally
            {
                var remove = new RemoveFileInformation();
                remove.RemoteFilePaths.Add(remoteFolder.TrimEnd('/') + "/" + fileName);
                try
                {
                    await engine.RemoveFileAsync(remove, CancellationToken.None).ConfigureAwait(false);
                }
                catch (Exception)
                {
                    // The probe could not be removed; the test's outcome stands.
                }

                File.Delete(localFile);
            }
        }
        catch (OperationCanceledException)
        {
            throw;
        }
        catch (Exception x)
        {
            result.Error = x;
        }

        return result;
    }

    /// <summary>Reads the probe's answer: JSON when PHP ran; anything else (e.g. the script's own text) means no PHP.</summary>
    internal static void Fill(WebServerAvailableCapabilities result, string answer)
    {
        JObject json;
        try
        {
            json = JObject.Parse(answer);
        }
        catch (Newtonsoft.Json.JsonException)
        {
            result.HasPhp = false;
            return;
        }

        result.HasPhp = true;
        result.PhpVersion = (string?)json["php"];
        foreach (var extension in RequiredPhpExtensions)
        {
            result.PhpExtensions[extension] = (bool?)json["extensions"]?[extension] ?? false;
        }

        result.CanWriteFiles = (bool?)json["writable"] ?? false;
        result.HasModRewrite = json["modRewrite"] is JValue { Type: JTokenType.Boolean } v ? (bool)v : null;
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
