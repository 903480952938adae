/*
 * Holds the result of one backend session request as an immutable record whose properties
 * serialize under the snake_case names set in each attribute.
 */
using System.Text.Json.Serialization;

namespace NorvoFen.AutomationServer.ProjectRead;

/// <summary>
/// The property: target puts each JsonPropertyName on the generated property, where
/// System.Text.Json looks for serialized names, rather than on the constructor parameter.
/// </summary>
public sealed record ShopRemoteBackendSessionInfo(
	[property: JsonPropertyName("dashboard_url")] string DashboardUrl,
	[property: JsonPropertyName("stock_management_overview_url")] string StockManagementOverviewUrl,
	[property: JsonPropertyName("token_received")] bool TokenReceived,
	[property: JsonPropertyName("urls_contain_token")] bool UrlsContainToken,
	[property: JsonPropertyName("fetch_source")] string FetchSource,
	[property: JsonPropertyName("custom_base_url")] string CustomBaseUrl,
	[property: JsonPropertyName("started_utc")] DateTime StartedUtc,
	[property: JsonPropertyName("finished_utc")] DateTime FinishedUtc);
