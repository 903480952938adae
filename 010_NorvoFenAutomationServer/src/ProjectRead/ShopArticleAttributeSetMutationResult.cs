using System.Text.Json.Serialization;

namespace NorvoFen.AutomationServer.ProjectRead;

/// <summary>
/// JSON result for shop article attribute set mutations.
/// </summary>
public sealed record ShopArticleAttributeSetMutationResult(
  AutomationToolResultMetadata Metadata,
  AutomationMutationInfo Mutation,
  ProjectInfo Project,
  ShopStateInfo Shop,
  ShopArticleAttributeSetInfo? AttributeSet,
  ShopArticleAttributeSetInfo? DeletedAttributeSet)
{
  /// <summary>
  /// Gets result metadata.
  /// </summary>
  [JsonPropertyName("metadata")]
  public AutomationToolResultMetadata Metadata { get; init; } = Metadata;

  /// <summary>
  /// Gets mutation audit information.
  /// </summary>
  [JsonPropertyName("mutation")]
  public AutomationMutationInfo Mutation { get; init; } = Mutation;

  /// <summary>
  /// Gets optional project information.
  /// </summary>
  [JsonPropertyName("project")]
  public ProjectInfo Project { get; init; } = Project;

  /// <summary>
  /// Gets optional shop information.
  /// </summary>
  [JsonPropertyName("shop")]
  public ShopStateInfo Shop { get; init; } = Shop;

  /// <summary>
  /// Gets the created or updated attribute set.
  /// </summary>
  [JsonPropertyName("attribute_set")]
  public ShopArticleAttributeSetInfo? AttributeSet { get; init; } = AttributeSet;

  /// <summary>
  /// Gets the deleted attribute set snapshot.
  /// </summary>
  [JsonPropertyName("deleted_attribute_set")]
  public ShopArticleAttributeSetInfo? DeletedAttributeSet { get; init; } = DeletedAttributeSet;
}
