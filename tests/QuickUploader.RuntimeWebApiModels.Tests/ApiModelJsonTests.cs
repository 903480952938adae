using Newtonsoft.Json;
using QuickUploader.RuntimeWebApiModels;

namespace QuickUploader.RuntimeWebApiModels.Tests;

public class ApiModelJsonTests
{
    [Fact]
    public void Both_serializers_write_the_same_room_request()
    {
        var request = new ExchangeCreateRoomRequestApiModel
        {
            Title = "Fotos",
            Kind = ExchangeRoomKindApiModel.Request,
            Limits = new ExchangeUpdateRoomLimitsApiModel { UseDefaults = true }
        };

        var newtonsoft = JsonConvert.SerializeObject(request);
        var systemTextJson = System.Text.Json.JsonSerializer.Serialize(request);

        Assert.Equal("{\"title\":\"Fotos\",\"kind\":\"Request\",\"limits\":{\"use_defaults\":true}}", newtonsoft);
        Assert.Equal(newtonsoft, systemTextJson);
    }

    [Fact]
    public void Newtonsoft_refuses_missing_keys_and_numeric_enums()
    {
        const string reminders = "\"enabled\":true,\"days_before_expiry\":3,\"notify_owner\":true,\"notify_guests\":false";

        var read = JsonConvert.DeserializeObject<ExchangeExpiryReminderOptionsApiModel>("{" + reminders + ",\"language\":\"de\"}")!;
        Assert.Equal(3, read.DaysBeforeExpiry);

        Assert.Throws<JsonSerializationException>(() =>
            JsonConvert.DeserializeObject<ExchangeExpiryReminderOptionsApiModel>("{" + reminders + "}"));
        Assert.Throws<JsonSerializationException>(() =>
            JsonConvert.DeserializeObject<ExchangeRoomResponseApiModel>("{\"room\":{\"kind\":1}}"));
    }
}
