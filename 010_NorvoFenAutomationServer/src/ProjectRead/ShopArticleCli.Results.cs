/*
 * Defines an immutable record holding one language code with a price and a non-reduced price,
 * serialized under snake_case JSON keys.
 */
using System.Text.Json.Serialization;

namespace NorvoFen.AutomationServer.ProjectRead;

public sealed record ShopArticleVariantLanguageInfo(
    [property: JsonPropertyName("language_code")] string LanguageCode,
    [property: JsonPropertyName("price")] decimal Price,
    [property: JsonPropertyName("non_reduced_price")] decimal NonReducedPrice);
