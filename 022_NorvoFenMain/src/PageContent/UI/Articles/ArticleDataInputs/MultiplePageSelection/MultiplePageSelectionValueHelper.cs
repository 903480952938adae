/*
 * Converts between the page list used by the editor and the flat string values kept in a
 * StringObjectDictionary under keys prefixed with the field definition name. ReadPages prefers the
 * EnhancedPages value, whose entries carry a deep flag, and falls back to the plain Pages list. It
 * resolves each ID through the project's page manager and drops IDs that don't give a page.
 * WritePages stores the same pages in three parallel formats and then recomputes the Filter value
 * from the updated dictionary.
 */
namespace NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.MultiplePageSelection
{
	using System;
	using System.Collections.Generic;
	using System.Globalization;
	using System.Linq;

	using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.MultiplePageSelection.Edit.Content;

	using CommonInterfaces;

	using Zeta.VoyagerLibrary.Core.Common;

	using RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Core;
	using RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;
	using RuntimeBusinessLogic.Webbing.Misc;
	using RuntimeBusinessLogic.Webbing.Pages;

	using RuntimeBase.Model;

	internal static class MultiplePageSelectionValueHelper
	{
		/// <summary>
		/// A null dictionary gives an empty list; a null field definition name means the keys have
		/// no prefix.
		/// </summary>
		public static List<SelectedPageInListViewModel> ReadPages(StringObjectDictionary valuesToReadFrom, string? fieldDefinitionName)
		{
			if (valuesToReadFrom == null)
			{
				return new List<SelectedPageInListViewModel>();
			}

			string safeName = fieldDefinitionName ?? string.Empty;

			// Both values are split on semicolons, and empty entries are filtered out below, so an
			// empty stored string yields no pages.
			string[] pages = ConvertHelper.ToString(valuesToReadFrom[safeName + "Pages"], string.Empty)?.Split(';') ?? [];

			string[] pagesWithDeep =
				ConvertHelper.ToString(valuesToReadFrom[safeName + "EnhancedPages"], string.Empty)?.Split(';') ?? [];

			List<(int PageId, bool Deep)> pageIds = new List<(int PageId, bool Deep)>();
			// EnhancedPages wins whenever it has any non-empty entry; only otherwise is Pages
			// read, and those pages get Deep false.
			if (pagesWithDeep.Any(id => !string.IsNullOrEmpty(id)))
			{
				foreach (string idAndDeep in pagesWithDeep.Where(id => !string.IsNullOrEmpty(id)))
				{
					// Each enhanced entry has the form ID~flag, e.g. "42~1" splits into "42" and
					// "1"; an entry without a tilde, such as "42", gets Deep false.
					string[] splitted = idAndDeep.Split('~');
					pageIds.Add((ConvertHelper.ToInt32(splitted[0]), (splitted.Length > 1) && ConvertHelper.ToBoolean(splitted[1])));
				}
			}
			else
			{
				pageIds.AddRange(pages.Where(id => !string.IsNullOrEmpty(id)).Select(id => (ConvertHelper.ToInt32(id), false)));
			}

			List<SelectedPageInListViewModel> viewModelPages = new List<SelectedPageInListViewModel>();

			foreach ((int pageId, bool deep) in pageIds)
			{
				// IDs that give no page, or an empty one, are skipped, so the result can be
				// shorter than the stored list.
				WebPage? page = AppHost.MainHost.Instance.Project.PageManager.GetPageByID(pageId);
				if ((page != null) && !EmptyHelper.IsNullOrEmpty(page))
				{
					viewModelPages.Add(new SelectedPageInListViewModel
					                   {
						                   Page = page,
						                   Deep = deep
					                   });
				}
			}

			return viewModelPages;
		}

		public static void WritePages(
			StringObjectDictionary valuesToWriteTo,
			string? fieldDefinitionName,
			WebStyleFieldDefinitionMultiplePageSelection fieldDefinition, IEnumerable<SelectedPageInListViewModel>? pages)
		{
			string safeName = fieldDefinitionName ?? string.Empty;

			// Entries without a page are dropped first, so all three strings list the same pages
			// in the same order.
			List<SelectedPageInListViewModel> pageViewModels = pages?.Where(page => page.Page != null)
			                                                          .ToList() ?? [];

			string pageValue = string.Join(";", pageViewModels.Select(page => page.Page!.ID.ToString(CultureInfo.InvariantCulture)));
			// For example, page 5 with Deep true and page 9 with Deep false give Pages "5;9" and
			// EnhancedPages "5~1;9~0".
			string pageEnhancedValue = string.Join(";",
			                                       pageViewModels.Select(page => $"{page.Page!.ID}~{(page.Deep ? 1 : 0)}"));
			string pageObjectIDValue = string.Join(";",
			                                       pageViewModels.Select(page =>
			                                                                 WebHelper.BuildObjectIDString(page.Page!.ObjectID,
				                                                                 ObjectType.Page)));

			valuesToWriteTo[safeName + "Pages"] = pageValue;
			valuesToWriteTo[safeName + "EnhancedPages"] = pageEnhancedValue;
			valuesToWriteTo[safeName + "PageObjectIDs"] = pageObjectIDValue;

			// The calculator is built over the dictionary only after the three page values have
			// been written to it.
			WebArticleOverviewFilterCalculator filterCalculator = new WebArticleOverviewFilterCalculator(AppHost.MainHost.Instance.Project,
			                                                                                             fieldDefinition,
			                                                                                             valuesToWriteTo);

			filterCalculator.ResetExtendedFieldDefinitions();
			// The computed filter is stored under the prefixed Filter key, next to the page values
			// it was built from.
			valuesToWriteTo[safeName + "Filter"] = filterCalculator.GetSqlFilterCode(null);
		}
	}
}
