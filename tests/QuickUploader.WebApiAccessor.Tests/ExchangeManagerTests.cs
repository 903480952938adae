using System;
using System.Net;
using System.Threading.Tasks;
using QuickUploader.RuntimeWebApiModels;
using QuickUploader.WebApiAccessor.Models;

namespace QuickUploader.WebApiAccessor.Tests;

public class ExchangeManagerTests
{
    private const string Room = """
        {"id":"6f1c2d3e-0000-4000-8000-000000000001","title":"Drafts","kind":"Send",
         "created_utc":"2026-01-01T00:00:00Z","expires_utc":"2026-02-01T00:00:00Z","closed":false,"active":true,
         "website_url":"http://127.0.0.1/r/1",
         "reminders":{"use_defaults":true,"overrides":null,
                      "options":{"enabled":true,"days_before_expiry":3,"notify_owner":true,"notify_guests":false,"language":"de"}}}
        """;

    private static ExchangeManager Manager(LoopbackServer server, string apiKey = "key-1") =>
        new(new ServerInformation { BaseUrl = server.BaseUrl + "/", ApiKey = apiKey });

    [Fact]
    public async Task GetRooms_asks_for_the_page_and_reads_the_rooms()
    {
        using var server = new LoopbackServer(200, "{\"items\":[" + Room + "],\"offset\":50,\"limit\":50,\"has_more\":false,\"next_offset\":null}");

        var page = await Manager(server).GetRooms(50, 50);

        Assert.Equal("GET /v1.0/exchange/rooms?offset=50&limit=50", server.Method + " " + server.PathAndQuery);
        Assert.Equal("key-1", server.ApiKey);
        Assert.Equal("Drafts", Assert.Single(page.Items).Title);
        Assert.Null(page.NextOffset);
    }

    [Fact]
    public async Task CreateRoom_posts_the_request_as_json()
    {
        using var server = new LoopbackServer(201, "{\"room\":" + Room + "}");

        var created = await Manager(server).CreateRoom(new ExchangeCreateRoomRequestApiModel { Title = "Drafts", Kind = ExchangeRoomKindApiModel.Send, Days = 7 });

        Assert.Equal("POST /v1.0/exchange/rooms", server.Method + " " + server.PathAndQuery);
        Assert.Equal("{\"title\":\"Drafts\",\"kind\":\"Send\",\"days\":7}", server.RequestBody);
        Assert.Equal(ExchangeRoomKindApiModel.Send, created.Room.Kind);
    }

    [Fact]
    public async Task Server_error_becomes_ExchangeApiException_with_its_code_and_message()
    {
        using var server = new LoopbackServer(404, "{\"code\":17,\"message\":\"Room not found\"}");

        var x = await Assert.ThrowsAsync<ExchangeApiException>(() => Manager(server).GetRoom(Guid.Parse("6f1c2d3e-0000-4000-8000-000000000001")));

        Assert.Equal(HttpStatusCode.NotFound, x.StatusCode);
        Assert.Equal(17, x.ErrorCode);
        Assert.Equal("Room not found", x.ServerMessage);
    }

    [Fact]
    public async Task Invalid_requests_are_refused_before_sending()
    {
        using var server = new LoopbackServer(200, "{}");
        var limits = new ExchangeUpdateRoomLimitsApiModel { UseDefaults = true, Options = new ExchangeRoomLimitOptionsApiModel { MaximumFileSizeMB = 1, MaximumRoomSizeMB = 2, MaximumMembers = 3 } };

        Assert.Throws<ArgumentException>(() => { _ = Manager(server).SetRoomLimits(Guid.NewGuid(), limits); });
        Assert.Throws<ArgumentException>(() => { _ = Manager(server).GetRoomLimits(Guid.Empty); });
        await Assert.ThrowsAsync<InvalidOperationException>(() => Manager(server, apiKey: " ").GetConfiguration());
        Assert.Equal("", server.Method);
    }
}
