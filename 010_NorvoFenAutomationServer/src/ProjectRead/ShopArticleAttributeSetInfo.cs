using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace NorvoFen.AutomationServer.ProjectRead;

/// <summary>
/// Compact article attribute set snapshot.
/// </summary>
public sealed record ShopArticleAttributeSetInfo(
  int Id,
  string Name,
  int ArticleCount,
  IReadOnlyList<ShopArticleAttributeInfo> Attributes)
{
  /// <summary>
  /// Gets the attribute set id.
  /// </summary>
  [JsonPropertyName("id")]
  public int Id { get; init; } = Id;

  /// <summary>
  /// Gets the attribute set name.
  /// </summary>
  [JsonPropertyName("name")]
  public string Name { get; init; } = Name;

  /// <summary>
  /// Gets the number of articles assigned to the attribute set.
  /// </summary>
  [JsonPropertyName("article_count")]
  public int ArticleCount { get; init; } = ArticleCount;

  /// <summary>
  /// Gets attributes in the attribute set.
  /// </summary>
  [JsonPropertyName("attributes")]
  public IReadOnlyList<ShopArticleAttributeInfo> Attributes { get; init; } = Attributes;
}
