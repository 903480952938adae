/*
 * Result records for asset-category tools, pairing tool metadata and project details with category
 * data under snake_case JSON names.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace NorvoFen.AutomationServer.ProjectRead
{
    /// <summary>
    /// Count is stored separately from Categories, and this record does not require the two to
    /// match.
    /// </summary>
    public sealed record AssetCategoriesListResult(
        [property: JsonPropertyName("metadata")] AutomationToolResultMetadata Metadata,
        [property: JsonPropertyName("project")] ProjectInfo Project,
        [property: JsonPropertyName("count")] int Count,
        [property: JsonPropertyName("categories")] IReadOnlyList<AssetCategoryInfo> Categories
    );

    /// <summary>
    /// Both category fields are nullable, so one result type can report either a changed category
    /// or a deleted one.
    /// </summary>
    public sealed record AssetCategoryMutationResult(
        [property: JsonPropertyName("metadata")] AutomationToolResultMetadata Metadata,
        [property: JsonPropertyName("mutation")] AutomationMutationInfo Mutation,
        [property: JsonPropertyName("project")] ProjectInfo Project,
        [property: JsonPropertyName("category")] AssetCategoryInfo? Category,
        [property: JsonPropertyName("deleted_category")] AssetCategoryInfo? DeletedCategory
    );
}
