/*
 * Collects the check findings for one page, together with the page text that was checked, and lets
 * callers ask whether any finding has one of the given message types. The page-level HasAnyType
 * walks each single result and each result array, and hands each item to a per-model overload that
 * compares the types. A null model, result or array counts as no match.
 */
using System;
using System.Linq;

namespace NorvoFen.Main.Pages.UI.SeoCheck.Models
{
	public sealed class SeoCheckResultsModel
	{
		/// <summary>
		/// Set to local time when the model is built, so a new model is stamped even if nobody
		/// assigns it.
		/// </summary>
		public DateTime LastCheck { get; set; } = DateTime.Now;
		public int PageId { get; set; }
		public string PageName { get; set; }
		public string PageTitle { get; set; }
		public string PageTitleOrName { get; set; }

		public string Url { get; set; }

		public string Title { get; set; }
		public string Description { get; set; }

		public string MetaOgTitle { get; set; }
		public string MetaOgDescription { get; set; }

		public string BodyText { get; set; }

		public string[] Keywords { get; set; }

		/// <summary>
		/// HasAnyType reads a null value in these fields as no match, not as an error.
		/// </summary>
		public SeoCheckDetailsResultModel TitleResults { get; set; }
		public SeoCheckDetailsResultModel DescriptionResults { get; set; }

		public SeoCheckDetailsResultModel ContentTitleResults { get; set; }
		public SeoCheckImageResultModel[] ContentImageResults { get; set; }
		public SeoCheckKeywordResultModel[] KeywordsResults { get; set; }

		public SeoCheckDetailsResultModel CanonicalResults { get; set; }

		public SeoCheckDetailsResultModel[] MetaOpenGraphResults { get; set; }

		public SeoCheckDetailsResultModel[] MetaRobotsResults { get; set; }

		public SeoCheckDetailsResultModel SitemapResults { get; set; }
	}

	public static class SeoCheckResultsModelExtensions
	{
		/// <summary>
		/// Checks the areas in the written order and stops at the first match, so a match in
		/// TitleResults returns true without reading the arrays. The ?? false turns a null array
		/// into no match.
		/// </summary>
		public static bool HasAnyType(this SeoCheckResultsModel model, SeoCheckMessageType type, params SeoCheckMessageType[] additionalTypes) =>
			model != null &&
			(
				HasAnyType(model.TitleResults, type, additionalTypes) ||
				HasAnyType(model.ContentTitleResults, type, additionalTypes) ||
				HasAnyType(model.DescriptionResults, type, additionalTypes) ||
				(model.KeywordsResults?.Any(x => HasAnyType(x, type, additionalTypes)) ?? false) ||
				(model.ContentImageResults?.Any(x => HasAnyType(x, type, additionalTypes)) ?? false) ||
				HasAnyType(model.CanonicalResults, type, additionalTypes) ||
				(model.MetaOpenGraphResults?.Any(x => HasAnyType(x, type, additionalTypes)) ?? false) ||
				(model.MetaRobotsResults?.Any(x => HasAnyType(x, type, additionalTypes)) ?? false) ||
				HasAnyType(model.SitemapResults, type, additionalTypes)
			);

		/// <summary>
		/// Union adds type to additionalTypes and drops duplicates. The result is true if any
		/// finding in Results has one of those types, and false if Results is null or empty.
		/// </summary>
		public static bool HasAnyType(this SeoCheckKeywordResultModel model, SeoCheckMessageType type, params SeoCheckMessageType[] additionalTypes) =>
			model != null && additionalTypes.Union([type]).Any(t => (model.Results?.Any(mr => mr.Type == t) ?? false));

		/// <summary>
		/// When Result is null, Result?.Type is null and never equals a type, so such an image
		/// never matches.
		/// </summary>
		public static bool HasAnyType(this SeoCheckImageResultModel model, SeoCheckMessageType type, params SeoCheckMessageType[] additionalTypes) =>
			model != null && additionalTypes.Union([type]).Any(t => (model.Result?.Type == t));

		public static bool HasAnyType(this SeoCheckDetailsResultModel model, SeoCheckMessageType type, params SeoCheckMessageType[] additionalTypes) =>
			model != null && additionalTypes.Union([type]).Any(t => (model.Type == t));
	}
}
