/*
 * Carries the pages back to the caller as the payload of the OK modal result.
 */
namespace NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.MultiplePageSelection.Edit
{
	using System.Collections.Generic;

	using Content;

	public sealed class MultiplePageSelectionEditComponentResult
	{
		public List<SelectedPageInListViewModel> Pages { get; set; } = new List<SelectedPageInListViewModel>();
	}
}
