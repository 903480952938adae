/*
 * Adds an extension on IModalService that opens TimePlanningComponent for an article in a
 * custom-layout modal. It returns the modal's result once the modal closes, with the whole call
 * wrapped in ModalRefCountGuard.GuardCallAsync.
 */
#nullable disable
using Blazored.Modal;
using Blazored.Modal.Services;
using NorvoFen.Main.UI.Modals;

namespace NorvoFen.Main.Preview.UI.TimePlanning
{
	public static class TimePlanningComponentHelper
	{
		public static async Task<ModalResult> EditTimePlanningNotificationComponent(this IModalService modal, int articleId)
		{
			ModalResult result = await ModalRefCountGuard.GuardCallAsync(async () =>
			{
				var options = new ModalOptions
				{
					UseCustomLayout = true
				};

				// The key must match the component's ArticleId parameter name, which nameof keeps
				// in step.
				var parameters = new ModalParameters
				{
					{ nameof(TimePlanningComponent.ArticleId), articleId },
				};
				var owner = modal.Show<TimePlanningComponent>(String.Empty, parameters, options);
				// Completes when the component closes with Ok after Store or Delete, or with a
				// cancel result otherwise.
				var returnCode = await owner.Result;
				return returnCode;
			});
			return result;
		}
	}
}
