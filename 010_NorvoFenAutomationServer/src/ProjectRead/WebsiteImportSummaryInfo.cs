/*
 * Declares two immutable records that serialize to JSON under fixed snake_case names, one
 * summarizing a finished website import and one reporting import progress per stage.
 */
namespace NorvoFen.AutomationServer.ProjectRead
{
  using System;
  using System.Text.Json.Serialization;

  /// <summary>
  /// DurationMs is stored as its own value; this record does not compute it from StartedUtc and
  /// FinishedUtc.
  /// </summary>
  public sealed record WebsiteImportSummaryInfo(
		[property: JsonPropertyName("imported_project_created")]
		bool ImportedProjectCreated,
		[property: JsonPropertyName("template_download_changed")]
		bool TemplateDownloadChanged,
		[property: JsonPropertyName("page_count")]
		int PageCount,
		[property: JsonPropertyName("article_count")]
		int ArticleCount,
		[property: JsonPropertyName("image_asset_count")]
		int ImageAssetCount,
		[property: JsonPropertyName("file_asset_count")]
		int FileAssetCount,
		[property: JsonPropertyName("started_utc")]
		DateTime StartedUtc,
		[property: JsonPropertyName("finished_utc")]
		DateTime FinishedUtc,
		[property: JsonPropertyName("duration_ms")]
		long DurationMs);

	/// <summary>
	/// Stage and OfStage are unchecked ints, so a value such as 2 of 5 is simply whatever the
	/// sender sets.
	/// </summary>
	public sealed record WebsiteImportProgressMessageInfo(
		[property: JsonPropertyName("stage")]
		int Stage,
		[property: JsonPropertyName("of_stage")]
		int OfStage,
		[property: JsonPropertyName("stage_text")]
		string StageText,
		[property: JsonPropertyName("progress_text")]
		string ProgressText,
		[property: JsonPropertyName("footer_text")]
		string FooterText,
		[property: JsonPropertyName("reported_utc")]
		DateTime ReportedUtc);
}
