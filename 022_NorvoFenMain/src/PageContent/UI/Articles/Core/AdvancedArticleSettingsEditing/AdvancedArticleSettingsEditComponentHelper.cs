/*
 * Opens the advanced settings dialog as a Blazored modal with a custom layout and returns the
 * modal's result once the dialog closes. The article and nameRaw arguments are passed as the
 * Article and NameRaw parameters. The whole call runs inside ModalRefCountGuard.GuardCallAsync.
 */
using System;
using System.Threading.Tasks;
using Blazored.Modal;
using Blazored.Modal.Services;
using NorvoFen.Main.PageContent.UI.Articles.Core.AdvancedArticleSettingsEditing;
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.UI.Modals;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using Microsoft.AspNetCore.Components;
using NorvoFen.RuntimeBusinessLogic.Webbing.Base.WysiwygHtmlTexts;
using NorvoFen.RuntimeBusinessLogic.Webbing.Codes;

namespace NorvoFen.Main.PageContent.UI.Articles.Core.AdvancedArticleSettingsEditing
{
	public static class AdvancedArticleSettingsEditComponentHelper
	{
		public static async Task<ModalResult> ShowAdvancedArticleSettingsEditComponent(
			this IModalService modal,
			WebArticle article,
			string nameRaw = null)
		{
			return await ModalRefCountGuard.GuardCallAsync(async () =>
			{
				var modalOptions = new ModalOptions
				{
					UseCustomLayout = true,
				};

				// The keys must match the component's parameter property names for Blazored to
				// assign them.
				var parameters = new ModalParameters
				{
					{ "Article", article },
					{ "NameRaw", nameRaw },
				};

				// The title is empty because the custom layout leaves the header to the component,
				// which renders its own "Einstellungen" header.
				var modalRef = modal.Show<AdvancedArticleSettingsEditComponent>(string.Empty, parameters, modalOptions);
				var result = await modalRef.Result;

				return result;
			});
		}
	}
}
