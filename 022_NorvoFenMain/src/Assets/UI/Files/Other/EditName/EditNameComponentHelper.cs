/*
 * Extension helpers that open EditNameComponent as a custom-layout modal, pass its parameters by
 * property name and await its result inside ModalRefCountGuard.GuardCallAsync.
 */
using System.Threading.Tasks;
using Blazored.Modal;
using Blazored.Modal.Services;
using NorvoFen.Main.UI.Modals;
using NorvoFen.Main.UI.Helper;

namespace NorvoFen.Main.Assets.UI.Files.Other.EditName;
public static class EditNameComponentHelper
{
	public static async Task<EditNameComponentResult?> ShowAssetManagementEditNameComponentIntelli(this IModalService modal, bool isNew, int categoryId, string[] forbidden, string? alternativeName = null)
	{
		var r = await ShowAssetManagementEditNameComponent(modal, isNew, categoryId, forbidden, alternativeName);
		// A confirmed modal yields the component's EditNameComponentResult and any cancellation
		// becomes null, so callers only need a null check.
		return r.Confirmed ? r.GetData<EditNameComponentResult>() : null;
	}

	private static async Task<ModalResult> ShowAssetManagementEditNameComponent(this IModalService modal, bool isNew, int categoryId, string[] forbidden, string? alternativeName = null)
	{
		var result = await ModalRefCountGuard.GuardCallAsync(async () =>
		{
			var modalOptions = new ModalOptions
			{
				UseCustomLayout = true
			};

			// The keys use nameof, so they stay in step with the component's parameter properties.
			var modalParameters = new ModalParameters()
				.Add(nameof(EditNameComponent.IsNew), isNew)
				.Add(nameof(EditNameComponent.CategoryId), categoryId)
				.Add(nameof(EditNameComponent.Forbidden), forbidden)
				.Add(nameof(EditNameComponent.AlternativeName), alternativeName)
				;

			var modalRef = modal.Show<EditNameComponent>(string.Empty, modalParameters, modalOptions);
			var r = await modalRef.Result;
			return r;
		});

		return result;
	}
}
