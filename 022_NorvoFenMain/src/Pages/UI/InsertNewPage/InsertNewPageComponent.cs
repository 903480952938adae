/*
 * Shows the insert-new-page dialog as a modal inside ModalRefCountGuard and returns the modal's
 * result once it closes; on Ok, the result's data is an InsertNewPageComponentResult.
 */
using System.Threading.Tasks;
using Blazored.Modal;
using Blazored.Modal.Services;
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.UI.Modals;

namespace NorvoFen.Main.Pages.UI.InsertNewPage
{
	/// <summary>
	/// Helper to show the popup for inserting a new page.
	/// </summary>
	public static class InsertNewPageComponentHelper
	{
		/// <summary>
		/// Show the dialog.
		/// </summary>
		public static async Task<ModalResult> ShowNewPageDialog(this IModalService modal, int parentPageId, int projectFolderId)
		{
			ModalResult result = await ModalRefCountGuard.GuardCallAsync(async () =>
			{
				ModalOptions options = new ModalOptions()
				{
					UseCustomLayout = true,
				};
				ModalParameters parameters = new ModalParameters();
				// These keys must match the component's ParentPageId and ProjectFolderId parameter
				// names, or the values will not bind.
				parameters.Add("ParentPageId", parentPageId);
				parameters.Add("ProjectFolderId", projectFolderId);

				IModalReference reference = modal.Show<InsertNewPageComponent>(string.Empty, parameters, options);
				ModalResult result = await reference.Result;
				return result;
			});
			return result;
		}
	}

	public sealed class InsertNewPageComponentResult
	{
		/// <summary>
		/// ID of the newly created page, set by the dialog when it closes with Ok.
		/// </summary>
		public int PageId { get; set; }
	}
}
