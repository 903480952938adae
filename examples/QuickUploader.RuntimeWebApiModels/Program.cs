using Newtonsoft.Json;
using QuickUploader.RuntimeWebApiModels;

// Writes a room request the way a client sends it (both serializers), then reads a server answer
// and shows what a missing required key does.
var request = new ExchangeCreateRoomRequestApiModel
{
    Title = args.Length > 0 ? args[0] : "Holiday photos",
    Kind = ExchangeRoomKindApiModel.Room,
    Days = 14
};
Console.WriteLine("Newtonsoft:       " + JsonConvert.SerializeObject(request));
Console.WriteLine("System.Text.Json: " + System.Text.Json.JsonSerializer.Serialize(request));

var page = JsonConvert.DeserializeObject<ExchangeRoomsResponseApiModel>(
    "{\"items\":[],\"offset\":0,\"limit\":20,\"has_more\":false,\"next_offset\":null}")!;
Console.WriteLine($"Page: {page.Items.Length} rooms, more: {page.HasMore}, next offset: {page.NextOffset?.ToString() ?? "none"}");

try
{
    JsonConvert.DeserializeObject<ExchangeRoomsResponseApiModel>("{\"items\":[],\"offset\":0}");
}
catch (JsonSerializationException x)
{
    Console.WriteLine("Refused: " + x.Message);
}
