using System.Net;
using System.Text;
using QuickUploader.WebApiAccessor;
using QuickUploader.WebApiAccessor.Models;

// Lists the rooms of an Exchange server: args are base URL and API key. Without arguments a small
// sample server is started on 127.0.0.1 and asked instead.
string baseUrl, apiKey;
HttpListener? sample = null;
if (args.Length >= 2)
{
    (baseUrl, apiKey) = (args[0], args[1]);
}
else
{
    (baseUrl, apiKey) = ("http://127.0.0.1:18733/", "sample-key");
    sample = new HttpListener();
    sample.Prefixes.Add(baseUrl);
    sample.Start();
    _ = Task.Run(async () =>
    {
        var context = await sample.GetContextAsync();
        Console.WriteLine($"[sample server] {context.Request.HttpMethod} {context.Request.Url!.PathAndQuery} key={context.Request.Headers["X-API-Key"]}");
        var body = Encoding.UTF8.GetBytes("""
            {"items":[{"id":"6f1c2d3e-0000-4000-8000-000000000001","title":"Drafts","kind":"Send","created_utc":"2026-01-01T00:00:00Z",
            "expires_utc":"2026-02-01T00:00:00Z","closed":false,"active":true,"website_url":"http://127.0.0.1/r/1",
            "reminders":{"use_defaults":true,"overrides":null,"options":{"enabled":true,"days_before_expiry":3,"notify_owner":true,"notify_guests":false,"language":"de"}}}],
            "offset":0,"limit":10,"has_more":false,"next_offset":null}
            """);
        context.Response.ContentType = "application/json";
        await context.Response.OutputStream.WriteAsync(body);
        context.Response.Close();
    });
}

var manager = new ExchangeManager(new ServerInformation { BaseUrl = baseUrl, ApiKey = apiKey, LoggingSink = new ConsoleSink() });
try
{
    var rooms = await manager.GetRooms(0, 10);
    foreach (var room in rooms.Items)
    {
        Console.WriteLine($"{room.Id}  {room.Title}  {room.Kind}  expires {room.ExpiresUtc:yyyy-MM-dd}  active={room.Active}");
    }
}
catch (Exception x)
{
    Console.WriteLine($"{x.GetType().Name}: {x.Message}");
}
sample?.Stop();

internal sealed class ConsoleSink : ISimpleLoggingSink
{
    public void LogInfo(string message) => Console.WriteLine("[info] " + message);
    public void LogWarn(string message) => Console.WriteLine("[warn] " + message);
    public void LogError(string message) => Console.WriteLine("[error] " + message);
}
