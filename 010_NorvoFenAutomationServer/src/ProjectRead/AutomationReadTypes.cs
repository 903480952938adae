/*
 * Declares immutable result records for the project-read automation tools, with every property
 * mapped to a snake_case JSON name through JsonPropertyName so the wire format does not follow C#
 * property names. PagePermissionInfo carries one permission entry in several forms: a raw integer
 * value, a list of names and separate boolean flags. It also records both the page that holds the
 * entry and the page that was requested.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace NorvoFen.AutomationServer.ProjectRead;

// ============================================================
// Result types
// ============================================================

public sealed record PagePermissionInfo(
    [property: JsonPropertyName("id")]
    int Id,
    [property: JsonPropertyName("page_id")]
    int PageId,
    [property: JsonPropertyName("page_title_or_name")]
    string? PageTitleOrName,
    [property: JsonPropertyName("requested_page_id")]
    int RequestedPageId,
    [property: JsonPropertyName("is_local_to_requested_page")]
    bool IsLocalToRequestedPage,
    [property: JsonPropertyName("is_inherited")]
    bool IsInherited,
    [property: JsonPropertyName("user_group_id")]
    int UserGroupId,
    [property: JsonPropertyName("user_group_name")]
    string? UserGroupName,
    [property: JsonPropertyName("user_group_category_name")]
    string? UserGroupCategoryName,
    [property: JsonPropertyName("permission_value")]
    int PermissionValue,
    [property: JsonPropertyName("permission_names")]
    IReadOnlyList<string> PermissionNames,
    [property: JsonPropertyName("can_read")]
    bool CanRead,
    [property: JsonPropertyName("can_edit_page")]
    bool CanEditPage,
    [property: JsonPropertyName("can_edit_articles")]
    bool CanEditArticles,
    [property: JsonPropertyName("can_add_sub_pages")]
    bool CanAddSubPages,
    [property: JsonPropertyName("is_audience")]
    bool IsAudience,
    [property: JsonPropertyName("entail")]
    bool Entail);

/// <summary>
/// Composes other result records into a single JSON object, with a "smoke" section beside the
/// project and page it concerns. It also carries a background-job alternative and a list of
/// warnings. Renaming any JsonPropertyName changes the output that clients parse.
/// </summary>
public sealed record PreviewSmokeResult(
    [property: JsonPropertyName("metadata")]
    AutomationToolResultMetadata Metadata,
    [property: JsonPropertyName("project")]
    ProjectInfo Project,
    [property: JsonPropertyName("page")]
    PageInfo Page,
    [property: JsonPropertyName("smoke")]
    PreviewSmokeInfo Smoke,
    [property: JsonPropertyName("background_job_alternative")]
    AutomationBackgroundJobAlternativeInfo BackgroundJobAlternative,
    [property: JsonPropertyName("warnings")]
    IReadOnlyList<string> Warnings);
