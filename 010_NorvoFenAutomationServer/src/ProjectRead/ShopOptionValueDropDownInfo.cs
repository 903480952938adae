/*
 * Immutable key and value pair that serializes to JSON under the lowercase names "key" and
 * "value".
 */
namespace NorvoFen.AutomationServer.ProjectRead;

using System.Text.Json.Serialization;

public sealed record ShopOptionValueDropDownInfo(
    [property: JsonPropertyName("key")]
    string Key,

    [property: JsonPropertyName("value")]
    string Value);
