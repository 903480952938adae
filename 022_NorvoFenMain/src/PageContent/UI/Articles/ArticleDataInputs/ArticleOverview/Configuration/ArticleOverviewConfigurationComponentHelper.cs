/*
 * Adds an IModalService extension that opens the article overview configuration popup as a
 * custom-layout modal and returns its ModalResult once it closes. The call runs inside
 * ModalRefCountGuard.GuardCallAsync.
 */
using System.Threading.Tasks;
using Blazored.Modal;
using Blazored.Modal.Services;
using NorvoFen.Main.PageContent.UI.Articles.Common.CombinedInformation;
using NorvoFen.Main.UI.Modals;

namespace NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.ArticleOverview.Configuration;

public static class ArticleOverviewConfigurationComponentHelper
{
	public static Task<ModalResult> ShowArticleOverviewConfigurationComponent(
		this IModalService modal,
		ArticleSurfaceEditorModel model,
		FieldCreationAndExchangeCombinedInformation info)
	{
		return ModalRefCountGuard.GuardCallAsync(
			async () =>
			{
				var options = new ModalOptions
				{
					UseCustomLayout = true,
				};

				// These keys must match the component's [Parameter] property names, Model and
				// Info, because the modal sets parameters by name.
				var parameters = new ModalParameters
				{
					{ "Model", model },
					{ "Info", info },
				};

				var modalRef = modal.Show<ArticleOverviewConfigurationComponent>(string.Empty, parameters, options);
				var result = await modalRef.Result;
				return result;
			});
	}
}
