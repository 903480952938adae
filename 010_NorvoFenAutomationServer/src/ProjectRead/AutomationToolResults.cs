using System.Text.Json.Serialization;

namespace NorvoFen.AutomationServer.ProjectRead;

/// <summary>
///  Result for attribute listing.
/// </summary>
/// <param name="Metadata">Metadata.</param>
/// <param name="Project">Project.</param>
/// <param name="Scope">Scope.</param>
/// <param name="Page">Page.</param>
/// <param name="IncludeTemplateAttributes">IncludeTemplateAttributes.</param>
/// <param name="Count">Cnt.</param>
/// <param name="Attributes">Attribs.</param>
public sealed record AttributesListResult(
    [property: JsonPropertyName("metadata")]
    AutomationToolResultMetadata Metadata,
    [property: JsonPropertyName("project")]
    ProjectInfo Project,
    [property: JsonPropertyName("scope")]
    string Scope,
    [property: JsonPropertyName("page")]
    PageInfo? Page,
    [property: JsonPropertyName("include_template_attributes")]
    bool IncludeTemplateAttributes,
    [property: JsonPropertyName("count")]
    int Count,
    [property: JsonPropertyName("attributes")]
    IReadOnlyList<AttributeInfo> Attributes
);

/// <summary>
/// PageEffectiveAttributesResult.
/// </summary>
/// <param name="Metadata">Metadata.</param>
/// <param name="Project">Project.</param>
/// <param name="Page">Page.</param>
/// <param name="IncludeTemplateAttributes">Include Template Attributes.</param>
/// <param name="Count">Cnt.</param>
/// <param name="Attributes">Attribs.</param>
public sealed record PageEffectiveAttributesResult(
    [property: JsonPropertyName("metadata")]
    AutomationToolResultMetadata Metadata,
    [property: JsonPropertyName("project")]
    ProjectInfo Project,
    [property: JsonPropertyName("page")]
    PageInfo Page,
    [property: JsonPropertyName("include_template_attributes")]
    bool IncludeTemplateAttributes,
    [property: JsonPropertyName("count")]
    int Count,
    [property: JsonPropertyName("attributes")]
    IReadOnlyList<AttributeInfo> Attributes
);

/// <summary>
///  AttributeMutationResult.
/// </summary>
/// <param name="Metadata">Metadata.</param>
/// <param name="Mutation">Mutation.</param>
/// <param name="Project">Project.</param>
/// <param name="Attribute">Attribute.</param>
/// <param name="DeletedAttribute">Deleted Attribute.</param>
public sealed record AttributeMutationResult(
    [property: JsonPropertyName("metadata")]
    AutomationToolResultMetadata Metadata,
    [property: JsonPropertyName("mutation")]
    AutomationMutationInfo Mutation,
    [property: JsonPropertyName("project")]
    ProjectInfo? Project,
    [property: JsonPropertyName("attribute")]
    AttributeInfo? Attribute,
    [property: JsonPropertyName("deleted_attribute")]
    AttributeInfo? DeletedAttribute
);

/// <summary>
///  AssetMutationResult.
/// </summary>
/// <param name="Metadata">Metadata.</param>
/// <param name="Mutation">Mutation.</param>
/// <param name="Project">Project.</param>
/// <param name="Asset">Asset.</param>
/// <param name="DeletedAsset">Deleted Asset.</param>
public sealed record AssetMutationResult(
    [property: JsonPropertyName("metadata")]
    AutomationToolResultMetadata Metadata,
    [property: JsonPropertyName("mutation")]
    AutomationMutationInfo Mutation,
    [property: JsonPropertyName("project")]
    ProjectInfo? Project,
    [property: JsonPropertyName("asset")]
    AssetInfo? Asset,
    [property: JsonPropertyName("deleted_asset")]
    AssetInfo? DeletedAsset
);
