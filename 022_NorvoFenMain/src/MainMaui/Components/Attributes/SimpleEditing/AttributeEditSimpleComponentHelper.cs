/*
 * An extension on IModalService opens AttributeEditSimpleComponent in a custom layout with the
 * given information. It guards the call with ModalRefCountGuard.GuardCallAsync and returns the
 * ModalResult when the popup closes, which after a submit is Ok with the component's result
 * object.
 */
#region Using directives

using Blazored.Modal;
using Blazored.Modal.Services;

using NorvoFen.Main.MainMaui.Components.Helper;
using NorvoFen.Main.MainMaui.Components.Modals;

#endregion

namespace NorvoFen.Main.MainMaui.Components.Attributes.SimpleEditing;

public static class AttributeEditSimpleComponentHelper {
	public static async Task<ModalResult> ShowAttributeEditSimpleComponent(
		this IModalService modal,
		AttributeEditSimpleComponentInformation information) {
		return await ModalRefCountGuard.GuardCallAsync(
			async () => {
				ModalOptions modalOptions = new() {
					UseCustomLayout = true,
				};
				// The key must equal the component's Information property name, or the parameter
				// is not set.
				ModalParameters modalParameters = new() {
					{ "Information", information },
				};

				IModalReference modalRef = modal.Show<AttributeEditSimpleComponent>(string.Empty, modalParameters, modalOptions);
				ModalResult modalResult = await modalRef.Result;
				return modalResult;
			});
	}

}
