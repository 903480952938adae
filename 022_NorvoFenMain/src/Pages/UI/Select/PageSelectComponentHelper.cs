/*
 * Extension on IModalService that opens PageSelectComponent as a custom-layout modal, passes
 * whether the child-page switch is shown, and awaits the closing ModalResult inside
 * ModalRefCountGuard.GuardCallAsync. On OK, the result's data is the PageSelectComponentResult.
 */
using System.Threading.Tasks;
using Blazored.Modal;
using Blazored.Modal.Services;
using NorvoFen.Main.UI.Modals;

namespace NorvoFen.Main.Pages.UI.Select;

public static class PageSelectComponentHelper
{
	public static async Task<ModalResult> ShowPageSelectComponent(
		this IModalService modal,
		bool allowIncludeChildPages = true)
	{
		var result = await ModalRefCountGuard.GuardCallAsync(async () =>
		{
			var options = new ModalOptions { UseCustomLayout = true };

			var parameters = new ModalParameters();
			parameters.Add("AllowIncludeChildPages", allowIncludeChildPages);

			IModalReference popup = modal.Show<PageSelectComponent>(string.Empty, parameters, options);
			var modalResult = await popup.Result;
			return modalResult;
		});
		return result;
	}
}
