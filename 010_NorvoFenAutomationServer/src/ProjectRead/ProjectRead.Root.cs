/*
 * Declares immutable records that carry tool results and settings, with each property serialized
 * under the snake_case JSON key named in its JsonPropertyName attribute.
 */
using System.Text.Json.Serialization;
using ModelContextProtocol.Server;

namespace NorvoFen.AutomationServer.ProjectRead;

/// <summary>
/// Reports a change to a project folder, pairing the folder's page with its settings; none of the
/// five parts is nullable.
/// </summary>
public sealed record ProjectFolderSettingsMutationResult(
  [property: JsonPropertyName("metadata")] AutomationToolResultMetadata Metadata,
  [property: JsonPropertyName("mutation")] AutomationMutationInfo Mutation,
  [property: JsonPropertyName("project")] ProjectInfo Project,
  [property: JsonPropertyName("project_folder")] PageInfo ProjectFolder,
  [property: JsonPropertyName("settings")] ProjectFolderSettingsInfo Settings)
{
}

/// <summary>
/// Identifies the template page three ways: numeric id, object id string and name.
/// </summary>
public sealed record ProjectFolderSettingsInfo(
  [property: JsonPropertyName("language_code")] string LanguageCode,
  [property: JsonPropertyName("template_page_id")] int TemplatePageId,
  [property: JsonPropertyName("template_page_object_id")] string TemplatePageObjectId,
  [property: JsonPropertyName("template_page_name")] string TemplatePageName,
  [property: JsonPropertyName("bad_url_address")] string BadUrlAddress,
  [property: JsonPropertyName("bad_url_target")] string BadUrlTarget,
  [property: JsonPropertyName("bad_url_no_follow")] bool BadUrlNoFollow)
{
}

/// <summary>
/// ImageAsset is the only nullable member here, so an Open Graph block may carry an image id with
/// no asset details.
/// </summary>
public sealed record OpenGraphInfo(
  [property: JsonPropertyName("title")] string Title,
  [property: JsonPropertyName("description")] string Description,
  [property: JsonPropertyName("image_oid")] string ImageOid,
  [property: JsonPropertyName("owns_image")] bool OwnsImage,
  [property: JsonPropertyName("image_asset")] AssetInfo? ImageAsset)
{
}

/// <summary>
/// DeletedPage defaults to null, so callers reporting a change that deletes no page can omit it.
/// </summary>
public sealed record PageMutationResult(
  [property: JsonPropertyName("metadata")] AutomationToolResultMetadata Metadata,
  [property: JsonPropertyName("mutation")] AutomationMutationInfo Mutation,
  [property: JsonPropertyName("project")] ProjectInfo Project,
  [property: JsonPropertyName("page")] PageInfo Page,
  [property: JsonPropertyName("deleted_page")] PageInfo? DeletedPage = null)
{
}
