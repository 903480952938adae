/*
 * Opens the paragraph column editor as a modal and hands back its ModalResult. The extension
 * method passes the column under the component's parameter name, asks for a custom layout, and
 * runs the show-and-await inside ModalRefCountGuard.GuardCallAsync. It returns whatever that
 * guarded call returns.
 */
#nullable enable

using Blazored.Modal;
using Blazored.Modal.Services;

using DevExpress.Blazor;

using Microsoft.AspNetCore.Components.Forms;

using NorvoFen.Main.AppHost;
using NorvoFen.Main.PageContent.Articles.Common.LiveChanging;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.UI.Modals;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;

namespace NorvoFen.Main.PageContent.UI.ParagraphColumns.Edit;

internal static class ParagraphColumnEditComponentHelper
{
	public static async Task<ModalResult> ShowParagraphColumnEditComponent(
		this IModalService modal,
		WebParagraphColumn paragraphColumn)
	{
		ModalResult result = await ModalRefCountGuard.GuardCallAsync(async () =>
		{
			ModalOptions options = new()
			{
				UseCustomLayout = true,
			};

			// The key must equal the component's ParagraphColumn parameter name, or the column is
			// not bound.
			ModalParameters parameters = new()
			{
				{ "ParagraphColumn", paragraphColumn },
			};

			// The title is empty because with UseCustomLayout the component renders its own
			// layout.
			IModalReference modalReference = modal.Show<ParagraphColumnEditComponent>(string.Empty, parameters, options);
			ModalResult modalResult = await modalReference.Result;

			return modalResult;
		});

		return result;
	}
}

/// <summary>
/// Both fields start as empty strings rather than null, which the trimming in HidePopupOK relies
/// on.
/// </summary>
internal sealed class ParagraphColumnEditComponentModel
{
	public string CssClass { get; set; } = string.Empty;
	public string InlineCss { get; set; } = string.Empty;
}
