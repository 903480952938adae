/*
 * Opens ParagraphEditComponent as a custom-layout modal for the given paragraph and awaits the
 * user's choice inside ModalRefCountGuard.GuardCallAsync. It returns that ModalResult unchanged,
 * which is Ok after a successful save.
 */
using Blazored.Modal;
using Blazored.Modal.Services;
using NorvoFen.Main.UI.Modals;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;

namespace NorvoFen.Main.PageContent.UI.Paragraphs.Edit;

internal static class ParagraphEditComponentHelper
{
	public static async Task<ModalResult> ShowParagraphEditComponent(this IModalService modal, WebParagraph paragraph)
	{
		ModalResult result = await ModalRefCountGuard.GuardCallAsync(async () =>
		{
			ModalOptions modalOptions = new ModalOptions
			{
				UseCustomLayout = true,
			};

			ModalParameters parameters = new ModalParameters();
			// nameof keeps the parameter key in step with the component's Paragraph property.
			parameters.Add(nameof(ParagraphEditComponent.Paragraph), paragraph);

			IModalReference paragraphEditReference = modal.Show<ParagraphEditComponent>(string.Empty, parameters, modalOptions);
			ModalResult colLayoutResult = await paragraphEditReference.Result;
			return colLayoutResult;
		});

		return result;
	}
}
