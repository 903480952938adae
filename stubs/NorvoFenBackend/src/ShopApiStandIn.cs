// Stands in for the web API of the shop on a published website (shop/api.php), which a website
// built by the product serves and which can't be had here. It answers the actions that
// NorvoFen.RuntimeBusinessLogic.Shop.RemoteWebApi.ShopBackendWebApiCaller sends (form POST with
// "action", "key" and the action's fields) from the data folder's shop/ files:
//   shop/orders.json    [ { "id": 1, "state": 0, ..., "positions": [...], "events": [...] }, ... ]
//   shop/accounts.json  [ { "id": 1, ... }, ... ]
//   shop/export.xlsx    the workbook of the data export
//   shop/api-key.txt    the key the calls must bring (without the file any key is taken)
// Order events and state changes are written back into orders.json.
using System.Text.Json;
using System.Text.Json.Nodes;

namespace NorvoFenBackend;

public static class ShopApiStandIn
{
    public const string Path = "/shop/api.php";

    private static readonly object WriteLock = new();

    public static void MapShopApi(this WebApplication app, string dataFolder)
    {
        var folder = System.IO.Path.Combine(dataFolder, "shop");
        app.MapPost(Path, async (HttpContext context) =>
        {
            var form = await context.Request.ReadFormAsync();
            string field(string name) => form[name].ToString();
            var keyFile = System.IO.Path.Combine(folder, "api-key.txt");
            if (File.Exists(keyFile) && File.ReadAllText(keyFile).Trim() != field("key"))
            {
                return fail("Ungültiger API-Schlüssel.");
            }

            lock (WriteLock)
            {
                var orders = read(System.IO.Path.Combine(folder, "orders.json"));
                JsonObject? order() => orders.OfType<JsonObject>().FirstOrDefault(o => o["id"]?.ToString() == field("id"));
                switch (field("action"))
                {
                    case "get-orders":
                        return ok(new JsonArray(orders.OfType<JsonObject>().Select(withoutLists).ToArray()));
                    case "get-order":
                        return order() is { } one
                            ? ok(new JsonObject
                            {
                                ["order"] = withoutLists(one),
                                ["positions"] = one["positions"]?.DeepClone() ?? new JsonArray(),
                                ["events"] = one["events"]?.DeepClone() ?? new JsonArray(),
                            })
                            : fail($"Die Bestellung {field("id")} wurde nicht gefunden.");
                    case "get-accounts":
                        return ok(read(System.IO.Path.Combine(folder, "accounts.json")));
                    case "get-account":
                        return read(System.IO.Path.Combine(folder, "accounts.json")).OfType<JsonObject>().FirstOrDefault(a => a["id"]?.ToString() == field("id")) is { } account
                            ? ok(account.DeepClone())
                            : fail($"Das Kundenkonto {field("id")} wurde nicht gefunden.");
                    case "add-order-event":
                    case "modify-order-state":
                        if (order() is not { } target) return fail($"Die Bestellung {field("id")} wurde nicht gefunden.");
                        if (field("action") == "modify-order-state") target["state"] = int.Parse(field("state"));
                        if (target["events"] is not JsonArray events) target["events"] = events = new JsonArray();
                        events.Add(new JsonObject
                        {
                            ["date"] = DateTime.UtcNow.ToString("o"),
                            ["user"] = field("user"),
                            ["type"] = field("action") == "modify-order-state" ? "state" : field("type"),
                            ["title"] = field("action") == "modify-order-state" ? "Status " + field("state") : field("title"),
                            ["remarks"] = field("remarks"),
                        });
                        File.WriteAllText(System.IO.Path.Combine(folder, "orders.json"), orders.ToJsonString(new JsonSerializerOptions { WriteIndented = true }));
                        return ok(null);
                    case "get-excel-export":
                        var workbook = System.IO.Path.Combine(folder, "export.xlsx");
                        return File.Exists(workbook) ? ok(Convert.ToBase64String(File.ReadAllBytes(workbook))) : fail("Es gibt keine Exportdaten.");
                    case "authenticate":
                        var token = Guid.NewGuid().ToString("N");
                        var site = $"{context.Request.Scheme}://{context.Request.Host}/shop/";
                        return ok(new JsonObject
                        {
                            ["Token"] = token,
                            ["DashboardUrl"] = site + "backend/?token=" + token,
                            ["StockManagementOverviewUrl"] = site + "backend/stock/?token=" + token,
                        });
                    default:
                        return fail($"Unbekannte Action „{field("action")}“.");
                }
            }
        });
    }

    private static JsonArray read(string file) =>
        File.Exists(file) ? JsonNode.Parse(File.ReadAllText(file)) as JsonArray ?? new JsonArray() : new JsonArray();

    private static JsonNode withoutLists(JsonObject order)
    {
        var copy = (JsonObject)order.DeepClone();
        copy.Remove("positions");
        copy.Remove("events");
        return copy;
    }

    private static IResult ok(JsonNode? result) => Results.Text(new JsonObject { ["success"] = true, ["result"] = result }.ToJsonString(), "application/json");

    private static IResult fail(string error) => Results.Text(new JsonObject { ["success"] = false, ["error"] = error }.ToJsonString(), "application/json");
}
