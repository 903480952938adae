/*
 * Immutable record for one indexed, keyed item of an article widget model and its field
 * descriptions, serialized under snake_case JSON names.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace NorvoFen.AutomationServer.ProjectRead
{
    public sealed record ArticleWidgetModelItemInfo(
        [property: JsonPropertyName("index")] int Index,
        [property: JsonPropertyName("key")] string Key,
        [property: JsonPropertyName("field_count")] int FieldCount,
        [property: JsonPropertyName("fields")] IReadOnlyList<ArticleWidgetModelFieldInfo> Fields
    );
}
