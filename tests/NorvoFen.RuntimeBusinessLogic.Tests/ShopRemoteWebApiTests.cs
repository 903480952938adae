using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using Newtonsoft.Json.Linq;
using NorvoFen.RuntimeBase.Http;
using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;
using NorvoFen.RuntimeBusinessLogic.Shop.RemoteWebApi;
using Xunit;

namespace NorvoFen.RuntimeBusinessLogic.Tests;

/// <summary>The remote shop's web API, answered by the backend stand-in (stubs/NorvoFenBackend) from a data folder with two orders.</summary>
public sealed class ShopRemoteWebApiTests : IAsyncLifetime
{
    private readonly ProjectFixture _fixture = new();
    private Process? _server;
    private string _baseUrl = string.Empty;

    private sealed class Executor : IShopWebApiCallingExecutor
    {
        public void DoCallShopWebApi(ShopWebApiCalleeDelegate del)
        {
            using var client = new WebClientEnhanced();
            del(client);
        }
    }

    public async Task InitializeAsync()
    {
        var shopData = Directory.CreateDirectory(Path.Combine(_fixture.Root.FullName, "backend", "shop"));
        File.WriteAllText(Path.Combine(shopData.FullName, "orders.json"),
            """[ { "id": 1, "state": 0, "customer": "Anna", "positions": [ { "article": "Hemd", "quantity": 2 } ], "events": [] }, { "id": 2, "state": 1, "customer": "Bernd" } ]""");
        File.WriteAllText(Path.Combine(shopData.FullName, "api-key.txt"), "richtig");

        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        var port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        _baseUrl = $"http://127.0.0.1:{port}";
        var output = new DirectoryInfo(AppContext.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar));
        var server = Path.GetFullPath(Path.Combine(output.FullName, "..", "..", "..", "..", "..", "stubs", "NorvoFenBackend", "bin", output.Parent!.Name, "net10.0", "NorvoFenBackend.dll"));
        _server = Process.Start(new ProcessStartInfo("dotnet", $"\"{server}\" \"{shopData.Parent!.FullName}\" --url {_baseUrl}")
        {
            UseShellExecute = false,
            RedirectStandardOutput = true,
            RedirectStandardError = true,
        })!;
        _server.OutputDataReceived += (_, _) => { };
        _server.ErrorDataReceived += (_, _) => { };
        _server.BeginOutputReadLine();
        _server.BeginErrorReadLine();
        for (var start = DateTime.UtcNow; ; await Task.Delay(100))
        {
            try
            {
                using var client = new TcpClient();
                await client.ConnectAsync(IPAddress.Loopback, port);
                return;
            }
            catch (SocketException) when (DateTime.UtcNow - start < TimeSpan.FromSeconds(30) && !_server.HasExited)
            {
            }
        }
    }

    public Task DisposeAsync()
    {
        if (_server is { HasExited: false })
        {
            _server.Kill();
            _server.WaitForExit(5000);
        }

        _server?.Dispose();
        _fixture.Dispose();
        return Task.CompletedTask;
    }

    private ShopBackendWebApiCaller caller(ShopContext shop) => new(new ShopBackendWebApiCallerInformation
    {
        Project = shop,
        ShopWebApiCallingExecutor = new Executor(),
        FetchFrom = ShopBackendWebApiCallerFetchSource.CustomUrl,
        CustomUrlToFetchFrom = _baseUrl,
    });

    [Fact]
    public void OrdersAreReadAndAStateChangeIsKeptAsAnEvent()
    {
        using var project = _fixture.Open();
        var shop = project.CreateShopContext();
        project.SettingsDynamic.PersistValue("shop-api-key", "richtig");
        var api = caller(shop);

        var orders = JArray.Parse(api.GetOrders().OrdersJson);
        Assert.Equal(new[] { "Anna", "Bernd" }, orders.Select(o => (string)o["customer"]!));
        Assert.Null(orders[0]["positions"]);

        api.ModifyOrderState(1, 3, "tester", "versandt");
        var order = api.GetOrder(1);
        Assert.Equal(3, (int)JObject.Parse(order.OrderJson)["state"]!);
        Assert.Equal(2, (int)JArray.Parse(order.PositionsJson)[0]["quantity"]!);
        Assert.Equal("versandt", (string)JArray.Parse(order.EventsJson).Single()["remarks"]!);
    }

    [Fact]
    public void TheShopRefusesAWrongKeyAndAnOrderThatIsGone()
    {
        using var project = _fixture.Open();
        var shop = project.CreateShopContext();
        new ShopSettingsController(shop).GenerateNewServerApiKey();
        var refused = Assert.Throws<InvalidOperationException>(() => caller(shop).GetOrders());
        Assert.Contains("API-Schlüssel", refused.Message);
        Assert.Contains("\"success\":false", (string)refused.Data["resultJson"]!);

        project.SettingsDynamic.PersistValue("shop-api-key", "richtig");
        Assert.Throws<InvalidOperationException>(() => caller(shop).GetOrder(99));
    }

    [Fact]
    public void TheLiveSourceCallsTheShopOfThePublishedAddress()
    {
        using var project = _fixture.Open();
        var shop = project.CreateShopContext();
        project.SettingsDynamic.PersistValue("shop-api-key", "richtig");
        var live = new ShopBackendWebApiCaller(new ShopBackendWebApiCallerInformation { Project = shop, ShopWebApiCallingExecutor = new Executor(), FetchFrom = ShopBackendWebApiCallerFetchSource.LiveWebServer });
        Assert.Throws<InvalidOperationException>(() => live.GetBaseUrl());

        project.SettingsPublishing.PublishingServer.Domain = "www.example.com";
        Assert.Equal("https://www.example.com/", live.GetBaseUrl());
        project.SettingsGeneral.WwwAddress = _baseUrl;
        Assert.Equal(2, JArray.Parse(live.GetOrders().OrdersJson).Count);
    }
}
