/*
 * Renders the result of an SEO check for one page as a hand-built Blazor render tree and turns its
 * fix-it buttons and info links into actions. Rendering reads only the Results parameter: while it
 * is null a loading component is shown; otherwise sections for the header, title, description,
 * contents, keywords and miscellaneous checks follow, and most status icons come from
 * GetStatusIconMarkup, where errors outrank warnings. The helper renderers wrap their output in
 * render-tree regions so they can reuse small local sequence numbers. A click calls Execute, which
 * queues the chosen action on the host's idle queue. Dialog actions then invoke MustReRunSeoCheck
 * after an OK close so the parent can refresh Results.
 */
using System.Collections.Generic;
using System.Linq;

using NorvoFen.Main.AppHost;
using NorvoFen.Main.MainMaui.Components.Base;
using NorvoFen.Main.MainMaui.Components.Pages.SeoCheck.Models;
using NorvoFen.Main.MainMaui.Components.Shared;
using NorvoFen.Main.MainMaui.MainWindow.Context;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;
using NorvoFen.Main.MainMaui.Components.Preview.InlineEditing.OnPageEditing;
using NorvoFen.Main.MainMaui.Components.Preview.InlineEditing.OnPageEditing.GeneralPurpose;
using NorvoFen.Main.MainMaui.Components.Modals;
using Blazored.Modal.Services;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace NorvoFen.Main.MainMaui.Components.Pages.SeoCheck;

public sealed class SeoCheckResultsComponent : RalvenorComponentBase
{
	#region Parameters

	/// <summary>
	/// The check result to display. While it is null, BuildRenderTree renders only the loading
	/// component. Because it returns early in that case, the helpers can dereference Results with
	/// the null-forgiving operator.
	/// </summary>
	[Parameter]
	public SeoCheckResultsModel? Results { get; set; }

	/// <summary>
	/// Invoked after a page, OpenGraph or image properties dialog closes with OK, so the parent can
	/// run the check again and supply new Results.
	/// </summary>
	[Parameter]
	public EventCallback MustReRunSeoCheck { get; set; }

	#endregion

	#region Dependency Injections

	/// <summary>
	/// Passed to the page SEO and OpenGraph property dialogs opened by Execute.
	/// </summary>
	[Inject] private MainFormContext Context { get; set; } = default!;

	#endregion

	#region Markup

	/// <summary>
	/// Bootstrap Icons markup, inserted with AddMarkupContent and therefore rendered as raw HTML.
	/// The title text becomes the hover tooltip.
	/// </summary>
	private const string ErrorIconMarkup = "<i class=\"bi bi-x-circle-fill text-danger\" title=\"Es gab Fehler\"></i>";
	private const string WarningIconMarkup = "<i class=\"bi bi-exclamation-triangle-fill text-warning\" title=\"Es gab Warnungen\"></i>";
	private const string SuccessIconMarkup = "<i class=\"bi bi-check-circle-fill text-success\" title=\"Alles in Ordnung\"></i>";
	/// <summary>
	/// Shown inside check header links. Clicking such a link runs the documentation action given to
	/// RenderCheckHeader.
	/// </summary>
	private const string InfoIconMarkup = "<i class=\"bi bi-info-circle\" title=\"Handbuchseite zum Thema öffnen\"></i>";

	#endregion

	/// <summary>
	/// Executes a specific SEO Check Fix-It-Action.
	/// </summary>
	/// <param name="modal">The modal service used for dialogs.</param>
	/// <param name="action">The action to execute.</param>
	/// <param name="data">The action-specific data. Pass the action-documentation for each action.</param>
	private void Execute(IModalService modal, SeoCheckFixItAction action, object? data)
	{
		// The switch does not run inline: it is wrapped in a lambda and handed to the idle queue
		// processor, labelled with the action name. Every await, dialog and exception below
		// therefore happens inside that queued work, not in the click handler.
		MainHost.Instance.IdleQueueProcessor.AddAsync($"Execute SEO Check Fix-it-Action '{action}'.", async () =>
		{
			switch(action)
			{
				// Open the page SEO properties.
				case SeoCheckFixItAction.OpenPageSeoProperties:
					// For the page actions, data must be null or a boxed int page id, because the
					// cast throws for any other type. Null becomes id 0.
					OnPageEditingShowPageGooglePropertiesApiModel showPageGooglePropertiesApiModel = new OnPageEditingShowPageGooglePropertiesApiModel {
						Id = data == null ? 0 : (int)data
					};
					OnPageEditingShowPageGooglePropertiesResultApiModel showPageGooglePropertiesResultApiModel = await
							OnPageEditingScriptCommunicatonImplementation.ShowPageGoogleProperties(showPageGooglePropertiesApiModel, modal, Context);
					// Cancelling the dialog leaves the results as they are. Only an OK close
					// triggers a re-check.
					if(!showPageGooglePropertiesResultApiModel.ClosedWithOK)
						break; // break.

					await MustReRunSeoCheck.InvokeAsync();
					break; // break.

				// Open the page OpenGraph properties.
				case SeoCheckFixItAction.OpenPageOpenGraphProperties:
					OnPageEditingShowOpenGraphPropertiesApiModel showOpenGraphPropertiesApiModel = new OnPageEditingShowOpenGraphPropertiesApiModel {
						Id = data == null ? 0 : (int)data
					};
					OnPageEditingShowOpenGraphPropertiesResultApiModel showOpenGraphPropertiesResultApiModel = await
							OnPageEditingScriptCommunicatonImplementation.ShowPageOpenGraphProperties(showOpenGraphPropertiesApiModel, modal, Context);
					if(!showOpenGraphPropertiesResultApiModel.ClosedWithOK)
						break; // break.

					await MustReRunSeoCheck.InvokeAsync();
					break; // break.

				// Open the image properties.
				case SeoCheckFixItAction.OpenImageProperties:
					// For image actions, data is the image source string passed by the image
					// list's fix button. A non-string or empty value leaves imageObject null and
					// shows the error alert.
					string? imagePath = data as string;
					WebImageAsset? imageObject = string.IsNullOrEmpty(imagePath) ? null : new ImageReverseCalculationHelper(MainHost.Instance.Project).GetImageOidFromPath(imagePath);
					if(imageObject is not null)
					{
						OnPageEditingShowImagePropertiesApiModel showImagePropertiesApiModel = new OnPageEditingShowImagePropertiesApiModel {
							ImageOid = imageObject.ObjectID
						};
						// Unlike the page dialogs, this call is synchronous and takes neither the
						// modal service nor the context.
						OnPageEditingShowImagePropertiesResultApiModel showImagePropertiesResultApiModel = OnPageEditingScriptCommunicatonImplementation.ShowImageProperties(showImagePropertiesApiModel);
						if(!showImagePropertiesResultApiModel.ClosedWithOK)
							break; // break.

						await MustReRunSeoCheck.InvokeAsync();
						break; // break.
					}
					else
					{
						// The alert runs through ModalRefCountGuard, so it is counted like any
						// other open modal while it is shown.
						await ModalRefCountGuard.GuardCallAsync(async () => await Swal.FireAsync("Das Bild konnte nicht ermittelt werden", string.Empty, CurrieTechnologies.Razor.SweetAlert2.SweetAlertIcon.Error));
					}
					break;

				// Open SEO check documentation page.
				case SeoCheckFixItAction.OpenSeoCheck:
					// The documentation cases ignore data. Each one only passes a fixed topic key
					// to the host's online command.
					MainHost.Instance.ExecuteOnlineCommand("SEO-Check");
					break; // break.

				// Open canonical documentation page.
				case SeoCheckFixItAction.OpenCanonicalDocumentationPage:
					MainHost.Instance.ExecuteOnlineCommand("SEO-Check-Canonical");
					break; // break.

				// Open Meta-OpenGraph documentation page.
				case SeoCheckFixItAction.OpenMetaOpenGraphDocumentationPage:
					MainHost.Instance.ExecuteOnlineCommand("SEO-Check-OpenGraph");
					break; // break.

				// Open Meta-Robots documentation page.
				case SeoCheckFixItAction.OpenMetaRobotsDocumentationPage:
					MainHost.Instance.ExecuteOnlineCommand("SEO-Check-Robots");
					break; // break.

				// Open Sitemap documentation page.
				case SeoCheckFixItAction.OpenSitemapDocumentationPage:
					MainHost.Instance.ExecuteOnlineCommand("SEO-Check-Sitemap");
					break; // break.

				// No action.
				case SeoCheckFixItAction.None:
					break; // break.

				// Unexpected.
				default:
					// Any enum value not handled above throws here, inside the queued work rather
					// than at the click.
					throw new ArgumentOutOfRangeException(nameof(action), action, null);
			}
		});
	}

	/// <summary>
	/// Sequence numbers are fixed per source position, as Blazor's diffing requires. Loops reuse
	/// the same numbers for each item, and the helpers take one outer number and open a region for
	/// their own inner numbers.
	/// </summary>
	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		if(Results is null)
		{
			builder.OpenComponent<Loading>(0);
			builder.CloseComponent();
			return;
		}

		// Page header.
		builder.OpenElement(1, "div");
		builder.AddAttribute(2, "class", "pb-3");
		builder.OpenElement(3, "h2");
		builder.AddAttribute(4, "class", "d-flex align-items-center gap-2");
		// HasAnyType is asked once for errors and once for warnings. For example, a result with
		// both gets the error icon, because GetStatusIconMarkup checks errors first.
		builder.AddMarkupContent(5, GetStatusIconMarkup(Results.HasAnyType(SeoCheckMessageType.Error), Results.HasAnyType(SeoCheckMessageType.Warning)));
		builder.OpenElement(6, "span");
		builder.AddContent(7, "Seite „");
		builder.AddContent(8, Results.PageName);
		builder.AddContent(9, "“");
		builder.CloseElement();
		builder.CloseElement();
		builder.OpenElement(10, "span");
		builder.AddContent(11, "Letzte Prüfung: ");
		// "g" is the general short date and time pattern of the current culture.
		builder.AddContent(12, Results.LastCheck.ToString("g"));
		builder.CloseElement();
		builder.CloseElement();

		// Title.
		builder.OpenElement(13, "div");
		builder.AddAttribute(14, "class", "pb-3");
		builder.AddMarkupContent(15, "<h3>Titel</h3>");
		if(Results.TitleResults is not null)
		{
			// The title and description fix buttons act on the whole page, so RenderSingleResult
			// passes Results.PageId as the action data.
			RenderSingleResult(builder, 16,
				Results.TitleResults.HasAnyType(SeoCheckMessageType.Error),
				Results.TitleResults.HasAnyType(SeoCheckMessageType.Warning),
				Results.TitleResults.Message,
				Results.TitleResults.FixAction);
		}
		builder.CloseElement();

		// Description.
		builder.OpenElement(17, "div");
		builder.AddAttribute(18, "class", "pb-3");
		builder.AddMarkupContent(19, "<h3>Beschreibung</h3>");
		if(Results.DescriptionResults is not null)
		{
			RenderSingleResult(builder, 20,
				Results.DescriptionResults.HasAnyType(SeoCheckMessageType.Error),
				Results.DescriptionResults.HasAnyType(SeoCheckMessageType.Warning),
				Results.DescriptionResults.Message,
				Results.DescriptionResults.FixAction);
		}
		builder.CloseElement();

		// Contents.
		bool hasContentImages = Results.ContentImageResults is not null && Results.ContentImageResults.Any();
		if(Results.ContentTitleResults is not null || hasContentImages)
		{
			builder.OpenElement(21, "div");
			builder.AddAttribute(22, "class", "pb-3");
			builder.AddMarkupContent(23, "<h3>Inhalte</h3>");
			if(Results.ContentTitleResults is not null)
			{
				bool hasError = Results.ContentTitleResults.HasAnyType(SeoCheckMessageType.Error);
				bool hasWarning = Results.ContentTitleResults.HasAnyType(SeoCheckMessageType.Warning);
				// Unlike title and description, a content title with no error or warning shows
				// nothing. It also never gets a fix button, because the action is forced to None.
				if(hasError || hasWarning)
					RenderSingleResult(builder, 24, hasError, hasWarning, Results.ContentTitleResults.Message, SeoCheckFixItAction.None);
			}

			if(Results.ContentImageResults is not null &&
				Results.ContentImageResults.Any(m => m.HasAnyType(SeoCheckMessageType.Error, SeoCheckMessageType.Warning)))
			{
				builder.OpenElement(25, "div");
				builder.AddAttribute(26, "class", "d-flex flex-column gap-2 zp-seo-check-result");
				builder.OpenElement(27, "div");
				builder.AddAttribute(28, "class", "d-flex align-items-center gap-2");
				builder.AddMarkupContent(29, WarningIconMarkup);
				// The count and the list below cover only entries with an error or warning.
				builder.AddContent(30, $" Die folgenden {Results.ContentImageResults.Count(m => m.HasAnyType(SeoCheckMessageType.Error, SeoCheckMessageType.Warning))} Bilder enthalten keinen ALT-Text:");
				builder.CloseElement();
				builder.OpenElement(31, "div");
				builder.AddAttribute(32, "class", "d-flex flex-column gap-2");
				// Entries without an error or warning are skipped, so the rows match the count in
				// the caption above.
				foreach(SeoCheckImageResultModel imageResult in Results.ContentImageResults)
				{
					if(!imageResult.HasAnyType(SeoCheckMessageType.Error, SeoCheckMessageType.Warning))
						continue;
					builder.OpenElement(33, "div");
					builder.AddAttribute(34, "class", "d-flex align-items-center gap-2");
					builder.OpenElement(35, "img");
					builder.AddAttribute(36, "alt", "Vorschaubild");
					// The thumbnail uses the absolute source, while the fix button below passes
					// ImageSrc, which Execute resolves to an image object through the
					// reverse-calculation helper.
					builder.AddAttribute(37, "src", imageResult.ImageAbsoluteSrc);
					builder.AddAttribute(38, "class", "img-thumbnail");
					builder.AddAttribute(39, "style", "max-width: 100px; max-height: 100px;");
					builder.CloseElement();
					if(imageResult.Result.FixAction != SeoCheckFixItAction.None)
						RenderFixButton(builder, 40, imageResult.Result.FixAction, imageResult.ImageSrc);
					builder.CloseElement();
				}
				builder.CloseElement();
				builder.CloseElement();
			}
			builder.CloseElement();
		}

		// Keywords.
		builder.OpenElement(41, "div");
		builder.AddAttribute(42, "class", "pb-3");
		builder.AddMarkupContent(43, "<h3>Keywords</h3>");
		builder.OpenElement(44, "div");
		builder.AddAttribute(45, "class", "d-flex flex-column gap-2");
		// The list is shown only if some entry has an error or warning message. Otherwise a single OK
		// line replaces it.
		if(Results.KeywordsResults is not null &&
			Results.KeywordsResults.Any(m => m.HasAnyType(SeoCheckMessageType.Error, SeoCheckMessageType.Warning)))
		{
			foreach(SeoCheckKeywordResultModel keywordResult in Results.KeywordsResults)
			{
				// Entries with a null Results list are skipped, so RenderKeywordResult can
				// enumerate keywordResult.Results without a null check.
				if(keywordResult.Results is null)
					continue;

				// The icon for a keyword is derived from all of its messages. For example, one
				// warning and one plain message give the warning icon.
				string iconMarkup = GetStatusIconMarkup(
					keywordResult.Results.Any(m => m.HasAnyType(SeoCheckMessageType.Error)),
					keywordResult.Results.Any(m => m.HasAnyType(SeoCheckMessageType.Warning)));
				RenderKeywordResult(builder, 46, keywordResult, iconMarkup);
			}
		}
		else
		{
			builder.AddMarkupContent(47, "<div class=\"d-flex align-items-center gap-2 zp-seo-check-result\">" + SuccessIconMarkup + " OK</div>");
		}
		builder.CloseElement();
		builder.CloseElement();

		// Miscellaneous.
		builder.OpenElement(48, "div");
		builder.AddAttribute(49, "class", "pb-3");
		builder.AddMarkupContent(50, "<h3>Sonstiges</h3>");
		builder.OpenElement(51, "div");
		builder.AddAttribute(52, "class", "d-flex flex-column gap-2");

		// Sitemap.
		builder.OpenElement(53, "div");
		builder.AddAttribute(54, "class", "d-flex flex-column gap-2 zp-seo-check-result");
		if(Results.SitemapResults is not null)
		{
			bool hasError = Results.SitemapResults.HasAnyType(SeoCheckMessageType.Error);
			bool hasWarning = Results.SitemapResults.HasAnyType(SeoCheckMessageType.Warning);
			// The info link is hidden only when there is an error and no fix action. With no
			// error, the link runs FixAction even when that action is None, which Execute handles
			// by doing nothing.
			bool showLink = !hasError || Results.SitemapResults.FixAction != SeoCheckFixItAction.None;
			// A null link class means no class attribute on the link. The other headers pass an
			// empty string, which yields an empty class attribute.
			RenderCheckHeader(builder, 55, GetStatusIconMarkup(hasError, hasWarning), "Sitemap", showLink, Results.SitemapResults.FixAction, null);
			builder.OpenElement(56, "div");
			builder.AddAttribute(57, "class", "d-flex align-items-center gap-2");
			builder.OpenElement(58, "span");
			builder.AddContent(59, Results.SitemapResults.Message);
			builder.CloseElement();
			builder.CloseElement();
		}
		builder.CloseElement();

		// Meta robots.
		builder.OpenElement(60, "div");
		builder.AddAttribute(61, "class", "d-flex flex-column gap-2 zp-seo-check-result");
		if(Results.MetaRobotsResults is not null)
		{
			bool hasError = Results.MetaRobotsResults.Any(m => m.HasAnyType(SeoCheckMessageType.Error));
			// The warning check runs only when there is no error, so at most one of the two flags
			// is true. The label also changes with the status: an error gives
			// "Meta-Robots-Header", a warning "Meta-Robots", and no issue "MetaRobots".
			bool hasWarning = !hasError && Results.MetaRobotsResults.Any(m => m.HasAnyType(SeoCheckMessageType.Warning));
			string label = hasError ? "Meta-Robots-Header" : hasWarning ? "Meta-Robots" : "MetaRobots";
			RenderCheckHeader(builder, 62, GetStatusIconMarkup(hasError, hasWarning), label, true, SeoCheckFixItAction.OpenMetaRobotsDocumentationPage, string.Empty);
			// Meta-robots details are listed without fix buttons, whereas the OpenGraph details
			// below get them.
			RenderDetailsList(builder, 63, Results.MetaRobotsResults, false);
		}
		builder.CloseElement();

		// Social media headers.
		builder.OpenElement(64, "div");
		builder.AddAttribute(65, "class", "d-flex flex-column gap-2 zp-seo-check-result");
		if(Results.MetaOpenGraphResults is not null)
		{
			bool hasError = Results.MetaOpenGraphResults.Any(m => m.HasAnyType(SeoCheckMessageType.Error));
			bool hasWarning = !hasError && Results.MetaOpenGraphResults.Any(m => m.HasAnyType(SeoCheckMessageType.Warning));
			RenderCheckHeader(builder, 66, GetStatusIconMarkup(hasError, hasWarning), "Social-Media-Header", true, SeoCheckFixItAction.OpenMetaOpenGraphDocumentationPage, string.Empty);
			RenderDetailsList(builder, 67, Results.MetaOpenGraphResults, true);
		}
		builder.CloseElement();

		// Canonical.
		builder.OpenElement(68, "div");
		builder.AddAttribute(69, "class", "d-flex flex-column gap-2 zp-seo-check-result");
		if(Results.CanonicalResults is not null)
		{
			bool hasError = Results.CanonicalResults.HasAnyType(SeoCheckMessageType.Error);
			bool hasWarning = Results.CanonicalResults.HasAnyType(SeoCheckMessageType.Warning);
			// The link is always shown and runs the canonical result's own FixAction, with PageId
			// as data.
			RenderCheckHeader(builder, 70, GetStatusIconMarkup(hasError, hasWarning), "Canonical", true, Results.CanonicalResults.FixAction, string.Empty);
			builder.OpenElement(71, "div");
			builder.AddAttribute(72, "class", "d-flex align-items-center gap-2");
			builder.AddContent(73, Results.CanonicalResults.Message);
			builder.CloseElement();
		}
		builder.CloseElement();

		// Closes the inner flex list and then the Miscellaneous section opened at sequence 48 and
		// 51.
		builder.CloseElement();
		builder.CloseElement();
	}

	/// <summary>
	/// Error takes precedence over warning. For example, (true, true) returns the error icon,
	/// (false, true) the warning icon, and (false, false) the success icon.
	/// </summary>
	private static string GetStatusIconMarkup(bool hasError, bool hasWarning)
	{
		if(hasError)
			return ErrorIconMarkup;

		return hasWarning ? WarningIconMarkup : SuccessIconMarkup;
	}

	/// <summary>
	/// The fix button appears only when there is an error or warning and the action is not None. A
	/// passing result never shows one, even if it carries an action.
	/// </summary>
	private void RenderSingleResult(RenderTreeBuilder builder, int sequence, bool hasError, bool hasWarning, string? message, SeoCheckFixItAction fixAction)
	{
		builder.OpenRegion(sequence);
		builder.OpenElement(0, "div");
		builder.AddAttribute(1, "class", "d-flex align-items-center gap-2 zp-seo-check-result");
		// A space is appended to the icon markup so the icon and the message text do not run
		// together.
		builder.AddMarkupContent(2, GetStatusIconMarkup(hasError, hasWarning) + " ");
		builder.AddContent(3, message);
		if((hasError || hasWarning) && fixAction != SeoCheckFixItAction.None)
			RenderFixButton(builder, 4, fixAction, Results!.PageId);
		builder.CloseElement();
		builder.CloseRegion();
	}

	/// <summary>
	/// With a keyword, one header row carries the icon and the message rows follow without one.
	/// Without a keyword, that header row is omitted and the icon moves onto every message row. For
	/// example, an empty keyword with two messages renders two rows, each with its own icon.
	/// </summary>
	private void RenderKeywordResult(RenderTreeBuilder builder, int sequence, SeoCheckKeywordResultModel keywordResult, string iconMarkup)
	{
		bool hasKeyword = !string.IsNullOrEmpty(keywordResult.Keyword);

		builder.OpenRegion(sequence);
		builder.OpenElement(0, "div");
		builder.AddAttribute(1, "class", "d-flex flex-column gap-2 zp-seo-check-result");
		if(hasKeyword)
		{
			builder.OpenElement(2, "div");
			builder.AddAttribute(3, "class", "d-flex align-items-center gap-2");
			builder.AddMarkupContent(4, iconMarkup);
			builder.AddContent(5, $" „{keywordResult.Keyword}“");
			builder.CloseElement();
		}
		builder.OpenElement(6, "div");
		builder.AddAttribute(7, "class", "d-flex flex-column gap-2");
		foreach(SeoCheckDetailsResultModel message in keywordResult.Results)
		{
			builder.OpenElement(8, "div");
			builder.AddAttribute(9, "class", "d-flex align-items-center gap-2");
			if(!hasKeyword)
				builder.AddMarkupContent(10, iconMarkup);
			builder.OpenElement(11, "span");
			builder.AddContent(12, message.Message);
			builder.CloseElement();
			if(message.FixAction != SeoCheckFixItAction.None)
				RenderFixButton(builder, 13, message.FixAction, Results!.PageId);
			builder.CloseElement();
		}
		builder.CloseElement();
		builder.CloseElement();
		builder.CloseRegion();
	}

	/// <summary>
	/// Renders a status icon, a label and, optionally, an info link whose click runs
	/// documentationAction through Execute with the page id as data.
	/// </summary>
	private void RenderCheckHeader(RenderTreeBuilder builder, int sequence, string iconMarkup, string label, bool showDocumentationLink, SeoCheckFixItAction documentationAction, string? linkCssClass)
	{
		builder.OpenRegion(sequence);
		builder.OpenElement(0, "div");
		builder.AddAttribute(1, "class", "d-flex align-items-center gap-2");
		builder.AddMarkupContent(2, iconMarkup);
		builder.AddContent(3, " " + label);
		if(showDocumentationLink)
		{
			// The link has no href. Its only behaviour comes from the onclick callback.
			builder.OpenElement(4, "a");
			builder.AddAttribute(5, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Execute(Modal, documentationAction, Results!.PageId)));
			if(linkCssClass is not null)
				builder.AddAttribute(6, "class", linkCssClass);
			builder.AddMarkupContent(7, InfoIconMarkup);
			builder.CloseElement();
		}
		builder.CloseElement();
		builder.CloseRegion();
	}

	/// <summary>
	/// Each detail becomes one row with its message. withFixButtons controls whether rows whose
	/// FixAction is not None also get a fix button bound to the page id.
	/// </summary>
	private void RenderDetailsList(RenderTreeBuilder builder, int sequence, IEnumerable<SeoCheckDetailsResultModel> details, bool withFixButtons)
	{
		builder.OpenRegion(sequence);
		builder.OpenElement(0, "div");
		builder.AddAttribute(1, "class", "d-flex flex-column gap-2");
		foreach(SeoCheckDetailsResultModel message in details)
		{
			builder.OpenElement(2, "div");
			builder.AddAttribute(3, "class", "d-flex align-items-center gap-2");
			builder.OpenElement(4, "span");
			builder.AddContent(5, message.Message);
			builder.CloseElement();
			if(withFixButtons && message.FixAction != SeoCheckFixItAction.None)
				RenderFixButton(builder, 6, message.FixAction, Results!.PageId);
			builder.CloseElement();
		}
		builder.CloseElement();
		builder.CloseRegion();
	}

	/// <summary>
	/// The lambda captures fixAction and data for this button, so every rendered button keeps its
	/// own values. Clicking calls Execute, which only queues the work and returns.
	/// </summary>
	private void RenderFixButton(RenderTreeBuilder builder, int sequence, SeoCheckFixItAction fixAction, object? data)
	{
		builder.OpenRegion(sequence);
		builder.OpenElement(0, "a");
		builder.AddAttribute(1, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Execute(Modal, fixAction, data)));
		builder.AddAttribute(2, "class", "btn btn-secondary btn-sm");
		builder.AddContent(3, "Jetzt verbessern");
		builder.CloseElement();
		builder.CloseRegion();
	}
}
