/*
 * Extends IModalService to open the page selection popup with a given list of pages and to return
 * the modal result. Showing the dialog and awaiting its result both happen inside the lambda given
 * to ModalRefCountGuard.GuardCallAsync, so that lambda completes only after the user closes the
 * dialog.
 */
namespace NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.MultiplePageSelection.Edit
{
	using System.Collections.Generic;
	using System.Threading.Tasks;

	using Content;

	using Blazored.Modal;
	using Blazored.Modal.Services;

	using NorvoFen.Main.UI.Modals;

	public static class MultiplePageSelectionEditComponentHelper
	{
		public static async Task<ModalResult> ShowMultiplePageSelectionEditComponent(this IModalService modal, IEnumerable<SelectedPageInListViewModel> pages)
		{
			ModalResult modalResult = 
				await ModalRefCountGuard.GuardCallAsync(
				                                        async () =>
				                                        {
					                                        // With UseCustomLayout, the component draws its own
					                                        // popup frame instead of the modal service's default
					                                        // layout.
					                                        ModalOptions modalOptions = new ModalOptions { UseCustomLayout = true };
					                                        ModalParameters parameters =
						                                        new ModalParameters
						                                        {
							                                        { "Pages", pages }
						                                        };

					                                        // The title stays empty because the component
					                                        // renders its own header text.
					                                        IModalReference modalReference = modal.Show<MultiplePageSelectionEditComponent>(string.Empty, parameters, modalOptions);
					                                        ModalResult result = await modalReference.Result;

					                                        return result;
				                                        });

			return modalResult;
		}
	}
}
