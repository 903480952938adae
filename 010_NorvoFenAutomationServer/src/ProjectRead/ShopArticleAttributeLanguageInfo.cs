using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace NorvoFen.AutomationServer.ProjectRead;

/// <summary>
/// Compact localized article attribute value.
/// </summary>
public sealed record ShopArticleAttributeLanguageInfo(
  string? LanguageCode,
  string? Name,
  string? SelectListValues,
  IReadOnlyList<string> SelectValues)
{
  /// <summary>
  /// Gets the language code.
  /// </summary>
  [JsonPropertyName("language_code")]
  public string? LanguageCode { get; init; } = LanguageCode;

  /// <summary>
  /// Gets the localized attribute name.
  /// </summary>
  [JsonPropertyName("name")]
  public string? Name { get; init; } = Name;

  /// <summary>
  /// Gets the semicolon separated value list, if stored.
  /// </summary>
  [JsonPropertyName("select_list_values")]
  public string? SelectListValues { get; init; } = SelectListValues;

  /// <summary>
  /// Gets individual select values.
  /// </summary>
  [JsonPropertyName("select_values")]
  public IReadOnlyList<string> SelectValues { get; init; } = SelectValues;
}
