/*
 * Opens the export-article-group dialog as a custom-layout modal and passes it the project and
 * page id, with parameter names taken via nameof so they follow the component's property names.
 * The call runs inside ModalRefCountGuard.GuardCallAsync and waits for the modal to close. It
 * returns the component's result only when the modal was confirmed, otherwise null.
 */
using Blazored.Modal;
using Blazored.Modal.Services;

using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.UI.Modals;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.Main.Developer.ExportArticleGroup
{
	public static class ExportArticleGroupComponentHelper
	{
		public static async Task<ExportArticleGroupComponentResult?> ShowExportArticleGroupComponent(this IModalService modal, WebProject webProject, int pageId)
		{
			var result = await ModalRefCountGuard.GuardCallAsync(async () =>
			{
				var options = new ModalOptions
				{
					UseCustomLayout = true
				};

				var parameters = new ModalParameters();
				parameters.Add(nameof(ExportArticleGroupComponent.WebProject), webProject);
				parameters.Add(nameof(ExportArticleGroupComponent.PageId), pageId);

				var modalReference = modal.Show<ExportArticleGroupComponent>(string.Empty, parameters, options);
				var modalResult = await modalReference.Result;
				return modalResult;
			});

			return result.Confirmed
				? result.GetData<ExportArticleGroupComponentResult>()
				: null;
		}
	}
}
