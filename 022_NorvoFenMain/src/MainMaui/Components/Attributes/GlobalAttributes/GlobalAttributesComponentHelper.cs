/*
 * An extension on IModalService opens GlobalAttributesComponent with no parameters and a custom
 * layout, runs the call through ModalRefCountGuard.GuardCallAsync, and returns the ModalResult
 * once the component closes.
 */
#region Using directives

using Blazored.Modal;
using Blazored.Modal.Services;

using NorvoFen.Main.MainMaui.Components.Helper;
using NorvoFen.Main.MainMaui.Components.Modals;

#endregion

namespace NorvoFen.Main.MainMaui.Components.Attributes.GlobalAttributes;

public static class GlobalAttributesComponentHelper {
	public static async Task<ModalResult> ShowGlobalAttributesComponent(
		this IModalService modal) {
		return await ModalRefCountGuard.GuardCallAsync(
			async () => {
				// UseCustomLayout keeps Blazored from drawing its own frame, since the component
				// renders its own popup.
				ModalOptions modalOptions = new() {
					UseCustomLayout = true,
				};
				ModalParameters modalParameters = new() {
				};

				IModalReference modalRef = modal.Show<GlobalAttributesComponent>(string.Empty, modalParameters, modalOptions);
				ModalResult modalResult = await modalRef.Result;
				return modalResult;
			});
	}

}
