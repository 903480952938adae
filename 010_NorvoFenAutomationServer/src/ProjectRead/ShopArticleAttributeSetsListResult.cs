using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace NorvoFen.AutomationServer.ProjectRead;

/// <summary>
/// Compact JSON result for listing article attribute sets.
/// </summary>
public sealed record ShopArticleAttributeSetsListResult(
  AutomationToolResultMetadata Metadata,
  ProjectInfo Project,
  ShopStateInfo Shop,
  int Count,
  IReadOnlyList<ShopArticleAttributeSetInfo> AttributeSets)
{
  /// <summary>
  /// Gets result metadata.
  /// </summary>
  [JsonPropertyName("metadata")]
  public AutomationToolResultMetadata Metadata { get; init; } = Metadata;

  /// <summary>
  /// Gets the optional project information.
  /// </summary>
  [JsonPropertyName("project")]
  public ProjectInfo Project { get; init; } = Project;

  /// <summary>
  /// Gets the optional shop information.
  /// </summary>
  [JsonPropertyName("shop")]
  public ShopStateInfo Shop { get; init; } = Shop;

  /// <summary>
  /// Gets attribute set count.
  /// </summary>
  [JsonPropertyName("count")]
  public int Count { get; init; } = Count;

  /// <summary>
  /// Gets returned attribute sets.
  /// </summary>
  [JsonPropertyName("attribute_sets")]
  public IReadOnlyList<ShopArticleAttributeSetInfo> AttributeSets { get; init; } = AttributeSets;
}
