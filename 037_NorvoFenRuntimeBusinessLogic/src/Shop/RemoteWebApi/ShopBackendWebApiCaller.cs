using System.Collections.Specialized;
using System.Globalization;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.RemoteWebApiModels;

namespace NorvoFen.RuntimeBusinessLogic.Shop.RemoteWebApi;

/// <summary>
/// Client of the web API of the shop on a website (its orders, customer accounts, backend
/// session and data export). Each call is a form POST to <c>&lt;website&gt;/shop/api.php</c>
/// with the fields "action" and "key" (the shop's server API key) and the action's own fields;
/// the answer is JSON: <c>{ "success": true, "result": ... }</c> or
/// <c>{ "success": false, "error": "..." }</c>, which throws with the answer in Data["resultJson"].
/// </summary>
public class ShopBackendWebApiCaller
{
    public const string ApiPath = @"shop/api.php";

    private readonly ShopBackendWebApiCallerInformation _information;

    public ShopBackendWebApiCaller(ShopBackendWebApiCallerInformation information)
    {
        _information = information ?? throw new ArgumentNullException(nameof(information));
        if (information.Project == null) throw new ArgumentException("Der Shop fehlt.", nameof(information));
        if (information.ShopWebApiCallingExecutor == null) throw new ArgumentException("Der Ausführer der Web-API-Aufrufe fehlt.", nameof(information));
    }

    /// <summary>The address of the website whose shop is called.</summary>
    public string GetBaseUrl()
    {
        // The shop's api.php runs under PHP: in the preview that is the Apache server's address.
        var project = _information.Project.Project;
        var preview = _information.LocalWebServerEnvironment as Preview.IPreviewOutputWebServerEnvironment ?? project.Context?.PreviewOutputWebServerEnvironment;
        var url = _information.FetchFrom switch
        {
            ShopBackendWebApiCallerFetchSource.CustomUrl => _information.CustomUrlToFetchFrom,
            ShopBackendWebApiCallerFetchSource.LiveWebServer => project.SettingsGeneral.BeautifiedWwwAddress ?? withScheme(project.SettingsPublishing.PublishingServer?.Domain),
            ShopBackendWebApiCallerFetchSource.InternalPreviewWebServer => preview?.ApacheInternalPreviewBaseFullAbsoluteUrl,
            ShopBackendWebApiCallerFetchSource.ExternalPreviewWebServer => preview?.ApacheExternalPreviewBaseFullAbsoluteUrl,
            _ => null,
        };

        if (string.IsNullOrWhiteSpace(url) || !Uri.TryCreate(url!.Trim(), UriKind.Absolute, out _))
        {
            throw new InvalidOperationException($"Für die Quelle „{_information.FetchFrom}“ ist keine gültige Adresse des Shops bekannt.");
        }

        return url.Trim().TrimEnd('/') + "/";
    }

    public ShopRemoteWebApiAuthenticationModel? Authenticate() =>
        call("authenticate").ToObject<ShopRemoteWebApiAuthenticationModel>();

    public ShopBackendOrdersResult GetOrders() => new(json(call("get-orders")));

    public ShopBackendOrderResult GetOrder(int orderId)
    {
        var result = call("get-order", ("id", number(orderId)));
        return new ShopBackendOrderResult(json(result["order"]), json(result["positions"]), json(result["events"]));
    }

    public ShopBackendAccountsResult GetAccounts() => new(json(call("get-accounts")));

    public ShopBackendAccountResult GetAccount(int accountId) => new(json(call("get-account", ("id", number(accountId)))));

    public string AddOrderEvent(int orderId, string? user, string? type, string? title, string? remarks) =>
        json(call("add-order-event", ("id", number(orderId)), ("user", user), ("type", type), ("title", title), ("remarks", remarks)));

    public string ModifyOrderState(int orderId, int state, string? user, string? remarks) =>
        json(call("modify-order-state", ("id", number(orderId)), ("state", number(state)), ("user", user), ("remarks", remarks)));

    /// <summary>The shop's orders and customers as an Excel workbook (sent as Base64).</summary>
    public ShopBackendExcelExportResult GetExcelExport()
    {
        var content = call("get-excel-export").Value<string>();
        return new ShopBackendExcelExportResult(string.IsNullOrEmpty(content) ? null : Convert.FromBase64String(content));
    }

    private JToken call(string action, params (string Name, string? Value)[] fields)
    {
        _information.Cancelable?.CheckThrowCancel();
        var form = new NameValueCollection
        {
            ["action"] = action,
            ["key"] = new ShopSettingsController(_information.Project).ServerApiKey ?? string.Empty,
        };
        foreach (var (name, value) in fields) form[name] = value ?? string.Empty;

        var address = new Uri(new Uri(GetBaseUrl()), ApiPath);
        string? answer = null;
        _information.ShopWebApiCallingExecutor.DoCallShopWebApi(client =>
        {
            client.Encoding = Encoding.UTF8;
            answer = Encoding.UTF8.GetString(client.UploadValues(address, "POST", form));
        });

        JObject response;
        try
        {
            response = JObject.Parse(answer ?? string.Empty);
        }
        catch (JsonException x)
        {
            throw withAnswer(new InvalidOperationException($"Die Shop-Web-API hat auf „{action}“ kein gültiges JSON geantwortet.", x), answer);
        }

        if (response.Value<bool?>("success") != true)
        {
            throw withAnswer(new InvalidOperationException(response.Value<string>("error") ?? $"Die Shop-Web-API hat „{action}“ abgelehnt."), answer);
        }

        return response["result"] ?? JValue.CreateNull();
    }

    private static Exception withAnswer(Exception x, string? answer)
    {
        x.Data["resultJson"] = answer;
        return x;
    }

    private static string? withScheme(string? domain) =>
        string.IsNullOrWhiteSpace(domain) ? null : domain!.Contains("://") ? domain.Trim() : @"https://" + domain.Trim();

    private static string number(int value) => value.ToString(CultureInfo.InvariantCulture);

    private static string json(JToken? token) => token == null || token.Type == JTokenType.Null ? "null" : token.ToString(Formatting.None);
}

