namespace NorvoFen.AutomationServer.ProjectRead;

/// <summary>
/// Read-only projection of one shop category language.
/// </summary>
/// <param name="LanguageCode">Language code.</param>
/// <param name="Name">Category name.</param>
/// <param name="Description">Category description.</param>
/// <param name="ArticleListTemplate">Article-list template.</param>
/// <param name="ArticleDetailsTemplate">Article-details template.</param>
/// <param name="SeoName">SEO name.</param>
/// <param name="SeoDescription">SEO description.</param>
public sealed record ShopCategoryLanguageInfo(
	[property: System.Text.Json.Serialization.JsonPropertyName("language_code")] string? LanguageCode,
	[property: System.Text.Json.Serialization.JsonPropertyName("name")] string? Name,
	[property: System.Text.Json.Serialization.JsonPropertyName("description")] string? Description,
	[property: System.Text.Json.Serialization.JsonPropertyName("article_list_template")] string? ArticleListTemplate,
	[property: System.Text.Json.Serialization.JsonPropertyName("article_details_template")] string? ArticleDetailsTemplate,
	[property: System.Text.Json.Serialization.JsonPropertyName("seo_name")] string? SeoName,
	[property: System.Text.Json.Serialization.JsonPropertyName("seo_description")] string? SeoDescription);

/// <summary>
/// Structured result for the shop/category read tool.
/// </summary>
/// <param name="Metadata">Tool result metadata.</param>
/// <param name="Project">Loaded project information.</param>
/// <param name="Shop">Shop and category state.</param>
public sealed record ShopSummaryResult(
	[property: System.Text.Json.Serialization.JsonPropertyName("metadata")] AutomationToolResultMetadata Metadata,
	[property: System.Text.Json.Serialization.JsonPropertyName("project")] ProjectInfo Project,
	[property: System.Text.Json.Serialization.JsonPropertyName("shop")] ShopStateInfo Shop);

/// <summary>
/// Structured result for an automation mutation that changes shop/category availability state.
/// </summary>
/// <param name="Metadata">Tool result metadata.</param>
/// <param name="Mutation">Mutation-result metadata.</param>
/// <param name="Project">Loaded project information.</param>
/// <param name="Shop">Updated shop and category state.</param>
public sealed record ShopEnabledMutationResult(
	[property: System.Text.Json.Serialization.JsonPropertyName("metadata")] AutomationToolResultMetadata Metadata,
	[property: System.Text.Json.Serialization.JsonPropertyName("mutation")] AutomationMutationInfo Mutation,
	[property: System.Text.Json.Serialization.JsonPropertyName("project")] ProjectInfo Project,
	[property: System.Text.Json.Serialization.JsonPropertyName("shop")] ShopStateInfo Shop);
