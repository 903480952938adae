/*
 * Holds the list of pages being edited; the popup's EditContext is built over this object.
 */
namespace NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.MultiplePageSelection.Edit
{
	using System.Collections.Generic;

	using Content;

	public sealed class MultiplePageSelectionEditComponentModel
	{
		public List<SelectedPageInListViewModel> Pages { get; set; } = new List<SelectedPageInListViewModel>();
	}
}
