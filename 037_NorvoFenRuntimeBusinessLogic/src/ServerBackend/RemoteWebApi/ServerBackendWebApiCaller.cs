using System.Collections.Specialized;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using NorvoFen.RuntimeBusinessLogic.ServerBackend.Controllers;
using NorvoFen.RuntimeBusinessLogic.ServerBackend.RemoteWebApiModels;

namespace NorvoFen.RuntimeBusinessLogic.ServerBackend.RemoteWebApi;

/// <summary>
/// Client of the web API of the server backend published with a project's website. Like the
/// shop's web API, each call is a form POST to <c>&lt;website&gt;/server/api.php</c> with the fields
/// "action" and "key" (the project's server API key); the answer is JSON:
/// <c>{ "success": true, "result": ... }</c> or <c>{ "success": false, "error": "..." }</c>.
/// </summary>
public sealed class ServerBackendWebApiCaller
{
    public const string ApiPath = @"server/api.php";

    private readonly ServerBackendWebApiCallerInformation _information;

    public ServerBackendWebApiCaller(ServerBackendWebApiCallerInformation information)
    {
        _information = information ?? throw new ArgumentNullException(nameof(information));
        if (information.Project == null) throw new ArgumentException("Das Projekt fehlt.", nameof(information));
        if (information.ServerBackendWebApiCallingExecutor == null) throw new ArgumentException("Der Ausführer der Web-API-Aufrufe fehlt.", nameof(information));
    }

    /// <summary>The address of the published website.</summary>
    public string GetBaseUrl()
    {
        var project = _information.Project;
        var url = project.SettingsGeneral.BeautifiedWwwAddress ?? withScheme(project.SettingsPublishing.PublishingServer?.Domain);
        if (string.IsNullOrWhiteSpace(url) || !Uri.TryCreate(url!.Trim(), UriKind.Absolute, out _))
        {
            throw new InvalidOperationException("Für das Projekt ist keine gültige Adresse der veröffentlichten Website bekannt.");
        }

        return url.Trim().TrimEnd('/') + "/";
    }

    /// <summary>Signs in; the answer holds the addresses to open in the browser.</summary>
    public ServerBackendRemoteWebApiAuthenticationResultModel? Authenticate() =>
        call("authenticate").ToObject<ServerBackendRemoteWebApiAuthenticationResultModel>();

    private JToken call(string action)
    {
        _information.Cancelable?.CheckThrowCancel();
        var form = new NameValueCollection
        {
            ["action"] = action,
            ["key"] = new ServerBackendSettingsController(_information.Project).ServerApiKey ?? string.Empty,
        };

        var address = new Uri(new Uri(GetBaseUrl()), ApiPath);
        string? answer = null;
        _information.ServerBackendWebApiCallingExecutor.DoCallServerBackendWebApi(client =>
        {
            client.Encoding = Encoding.UTF8;
            answer = Encoding.UTF8.GetString(client.UploadValues(address, "POST", form));
        });
        _information.Cancelable?.CheckThrowCancel();

        JObject response;
        try
        {
            response = JObject.Parse(answer ?? string.Empty);
        }
        catch (JsonException x)
        {
            throw new InvalidOperationException($"Die Server-Web-API hat auf „{action}“ kein gültiges JSON geantwortet.", x);
        }

        if (response.Value<bool?>("success") != true)
        {
            throw new InvalidOperationException(response.Value<string>("error") ?? $"Die Server-Web-API hat „{action}“ abgelehnt.");
        }

        return response["result"] ?? JValue.CreateNull();
    }

    private static string? withScheme(string? domain) =>
        string.IsNullOrWhiteSpace(domain) ? null : domain!.Contains("://") ? domain.Trim() : @"https://" + domain.Trim();
}
