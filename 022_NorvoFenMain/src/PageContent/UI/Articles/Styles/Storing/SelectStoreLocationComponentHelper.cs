/*
 * Opens the store-location modal as an extension on IModalService and returns the chosen scope, or
 * null if the user did not confirm. The call runs inside ModalRefCountGuard.GuardCallAsync.
 */
namespace NorvoFen.Main.PageContent.UI.Articles.Styles.Storing
{
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Blazored.Modal;
using Blazored.Modal.Services;
using NorvoFen.Main.PageContent.Articles.Styles;
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.UI.Modals;
using NorvoFen.RuntimeBusinessLogic.Layouts.Scopes;

public static class SelectStoreLocationComponentHelper
{
	public static async Task<SelectStoreLocationComponentResult?> ShowSelectStoreLocationComponent(
		this IModalService modal,
		FolderScope initialScope,
		IEnumerable<FolderScope>? allowedScopes = null)
	{
		ModalResult modalResult = await ModalRefCountGuard.GuardCallAsync(async () =>
		{
			// Die aufrufende Stelle gibt den aktuellen Ablageort vor. Welche Ablageorte
			// ueberhaupt sichtbar sind, entscheiden die zentralen Scope-Regeln, damit
			// alle Auswahlpfade dieselbe Logik verwenden.
			var modalOptions = new ModalOptions()
			{
				UseCustomLayout = true
			};
			var parameters = new ModalParameters();
			parameters.Add(nameof(SelectStoreLocationComponent.Information),
				new SelectStoreLocationComponentInformation
				{
					InitialScope = initialScope,
					AllowedScopes = (allowedScopes ?? ScopeAllowanceHelper.GetAllowedStoreScopes()).ToArray()
				});
			IModalReference modalReference = modal.Show<SelectStoreLocationComponent>(string.Empty,
				parameters, modalOptions);
			return await modalReference.Result;
		});
		// A cancel from the button, the popup close or disposal arrives here as unconfirmed.
		if (!modalResult.Confirmed)
		{
			return null;
		}
		return modalResult.GetData<SelectStoreLocationComponentResult>();
	}
}
}
