/*
 * Holds one template tag with its two ordering values, serialized under snake_case JSON keys.
 */
using System.Text.Json.Serialization;

namespace NorvoFen.AutomationServer.ProjectRead;

public sealed record ProjectTemplateTagInfo(
    [property: JsonPropertyName("tag")]
    string Tag,
    [property: JsonPropertyName("order_position")]
    int OrderPosition,
    [property: JsonPropertyName("running_index")]
    int RunningIndex);
