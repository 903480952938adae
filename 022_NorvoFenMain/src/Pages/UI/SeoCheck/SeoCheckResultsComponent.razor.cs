/*
 * Renders the result of an SEO check for one page as a Blazor render tree, and turns the "fix it"
 * and documentation links into queued actions. BuildRenderTree lays out the header and the
 * sections for title, description, contents, keywords and miscellaneous checks, each drawn by a
 * Render helper inside its own region. Every clickable link goes through RenderFixItButton or
 * RenderDocumentationLink into Execute. Execute opens a properties dialog or an online help
 * command. When a dialog closes with OK, it raises MustReRunSeoCheck so the owner can recompute
 * Results and pass them back in.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Blazored.Modal.Services;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Pages.UI.SeoCheck.Models;
using NorvoFen.Main.Preview.UI.InlineEditing.OnPageEditing;
using NorvoFen.Main.Preview.UI.InlineEditing.OnPageEditing.GeneralPurpose;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Modals;
using NorvoFen.Main.UI.Shared;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;
using SweetAlert2 = CurrieTechnologies.Razor.SweetAlert2;

namespace NorvoFen.Main.Pages.UI.SeoCheck
{
	/// <summary>
	/// A component that renders the results of a SEO check.
	/// </summary>
	public sealed class SeoCheckResultsComponent : RalvenorComponentBase
	{
		/// <summary>
		/// Raw Bootstrap icon markup. It is inserted with AddMarkupContent and not encoded, so each
		/// constant must stay valid HTML. Their title attributes are the German tooltips shown to
		/// the user.
		/// </summary>
		private const string ErrorIcon = "<i class=\"bi bi-x-circle-fill text-danger\" title=\"Es gab Fehler\"></i>";
		private const string WarningIcon = "<i class=\"bi bi-exclamation-triangle-fill text-warning\" title=\"Es gab Warnungen\"></i>";
		private const string SuccessIcon = "<i class=\"bi bi-check-circle-fill text-success\" title=\"Alles in Ordnung\"></i>";
		private const string DocumentationIcon = "<i class=\"bi bi-info-circle\" title=\"Handbuchseite zum Thema öffnen\"></i>";

		/// <summary>
		/// The SEO check results to render.
		/// </summary>
		[Parameter]
		public SeoCheckResultsModel Results { get; set; }

		/// <summary>
		/// Invoked when SEO-Check must be re-run.
		/// </summary>
		[Parameter]
		public EventCallback MustReRunSeoCheck { get; set; }

		/// <summary>
		/// Only the page-level dialogs in Execute need this context. The image properties dialog is
		/// opened without it.
		/// </summary>
		[Inject]
		private MainFormContext Context { get; set; }

		#region Methods

		/// <summary>
		/// Runs a fix-it or documentation action for a link. The work is not done inside the click
		/// handler. It is wrapped in an async delegate and handed to MainHost's IdleQueueProcessor,
		/// with a description that names the action, and this method returns without waiting for
		/// it. The meaning of data depends on the action: the page id for the page dialogs, and an
		/// image source string for OpenImageProperties.
		/// </summary>
		private void Execute(IModalService modal, SeoCheckFixItAction action, object data)
		{
			MainHost.Instance.IdleQueueProcessor.AddAsync($"Execute SEO Check Fix-it-Action '{action}'.", async () =>
			{
				switch(action)
				{
					// Treated as a no-op. The render helpers already skip drawing a button for
					// None, so this case is only reached if None is passed in explicitly.
					case SeoCheckFixItAction.None:
						break;

					case SeoCheckFixItAction.OpenSeoCheck:
						MainHost.Instance.ExecuteOnlineCommand("SEO-Check");
						break;

					// The page id arrives boxed as object and is unboxed with an int cast. A null
					// falls back to id 0, and a value that is not a boxed int would throw
					// InvalidCastException inside the queued work.
					case SeoCheckFixItAction.OpenPageSeoProperties:
						var model = new OnPageEditingShowPageGooglePropertiesApiModel
						{
							Id = data == null ? 0 : (int)data
						};

						var result = await OnPageEditingScriptCommunicatonImplementation.ShowPageGoogleProperties(model, modal, Context);
						// The check is only re-run after the user confirms the dialog. Cancelling
						// leaves the current Results on screen unchanged.
						if(result.ClosedWithOK)
						{
							await MustReRunSeoCheck.InvokeAsync();
						}

						break;

					// Each documentation action only issues an online command with a fixed topic
					// name. The data argument is ignored in these cases.
					case SeoCheckFixItAction.OpenMetaOpenGraphDocumentationPage:
						MainHost.Instance.ExecuteOnlineCommand("SEO-Check-OpenGraph");
						break;

					case SeoCheckFixItAction.OpenMetaRobotsDocumentationPage:
						MainHost.Instance.ExecuteOnlineCommand("SEO-Check-Robots");
						break;

					case SeoCheckFixItAction.OpenCanonicalDocumentationPage:
						MainHost.Instance.ExecuteOnlineCommand("SEO-Check-Canonical");
						break;

					case SeoCheckFixItAction.OpenSitemapDocumentationPage:
						MainHost.Instance.ExecuteOnlineCommand("SEO-Check-Sitemap");
						break;

					case SeoCheckFixItAction.OpenPageOpenGraphProperties:
                        var model1 = new OnPageEditingShowOpenGraphPropertiesApiModel
                        {
                            Id = data == null ? 0 : (int)data
                        };

                        var result1 = await OnPageEditingScriptCommunicatonImplementation.ShowPageOpenGraphProperties(model1, modal, Context);
                        if (result1.ClosedWithOK)
                        {
                            await MustReRunSeoCheck.InvokeAsync();
                        }
                        break;

					// Here data is the ImageSrc of an image result, set in RenderContents. It must
					// be mapped back to a project image object before its properties dialog can
					// open.
					case SeoCheckFixItAction.OpenImageProperties:

						var m = data as string;
						// A null or empty source skips the lookup, so it reaches the same error
						// branch as a source the helper cannot resolve.
						var file = string.IsNullOrEmpty(m) ? null : new ImageReverseCalculationHelper(MainHost.Instance.Project).GetImageOidFromPath(m);
						if(file != null)
						{
							var model3 = new OnPageEditingShowImagePropertiesApiModel
							{
								ImageOid = file.ObjectID
							};

							var result3 = await OnPageEditingScriptCommunicatonImplementation.ShowImageProperties(model3, modal);
							if(result3.ClosedWithOK)
							{
								await MustReRunSeoCheck.InvokeAsync();
							}
						}
						else
						{
							// The alert is run through ModalRefCountGuard and targeted at the div
							// whose id is set in BuildRenderTree, so it appears inside this
							// component's element.
							await ModalRefCountGuard.GuardCallAsync(async () => await Swal.FireAsync(new SweetAlert2.SweetAlertOptions()
							{
								Title = $"Das Bild konnte nicht ermittelt werden",
								Icon = SweetAlert2.SweetAlertIcon.Error,
								ConfirmButtonText = "OK",
								CancelButtonText = string.Empty,
								ShowConfirmButton = true,
								ShowCancelButton = false,
								FocusConfirm = true,
								FocusCancel = false,
                                Target = "#" + nameof(SeoCheckResultsComponent),
							}));
						}
						break;

					default:
						// Guards against enum values that this switch does not handle. The
						// exception is thrown inside the queued delegate, not in the click
						// handler.
						throw new ArgumentOutOfRangeException(nameof(action), action, null);
				}
			});
		}

		/// <summary>
		/// Sequence numbers are fixed per source position so that Blazor's diffing can match frames
		/// between renders. The helper methods each open a region, so their own numbering starts
		/// again at 0 without clashing with the numbers used here.
		/// </summary>
		protected override void BuildRenderTree(RenderTreeBuilder builder)
		{
			builder.OpenElement(0, "div");
			// This id is what the SweetAlert in Execute uses as its target selector. Renaming the
			// class changes both ends together, because both use nameof.
			builder.AddAttribute(1, "id", nameof(SeoCheckResultsComponent));

			// A null Results means no check result is available yet, so only the loading indicator
			// is shown.
			if(Results == null)
			{
				builder.OpenComponent<Loading>(2);
				builder.CloseComponent();
			}
			else
			{
				RenderHeader(builder, 3);

				builder.OpenElement(4, "div");
				builder.AddAttribute(5, "class", "pb-3");
				builder.AddMarkupContent(6, "<h3>Titel</h3>");
				// The heading is always rendered, but a null title result leaves the section empty
				// instead of showing a status line.
				if(Results.TitleResults != null)
				{
					RenderSingleResult(
						builder,
						7,
						Results.TitleResults.HasAnyType(SeoCheckMessageType.Error),
						Results.TitleResults.HasAnyType(SeoCheckMessageType.Warning),
						Results.TitleResults.Message,
						Results.TitleResults.FixAction,
						true);
				}
				builder.CloseElement();

				builder.OpenElement(8, "div");
				builder.AddAttribute(9, "class", "pb-3");
				builder.AddMarkupContent(10, "<h3>Beschreibung</h3>");
				if(Results.DescriptionResults != null)
				{
					RenderSingleResult(
						builder,
						11,
						Results.DescriptionResults.HasAnyType(SeoCheckMessageType.Error),
						Results.DescriptionResults.HasAnyType(SeoCheckMessageType.Warning),
						Results.DescriptionResults.Message,
						Results.DescriptionResults.FixAction,
						true);
				}
				builder.CloseElement();

				// The contents section appears when a content title result exists or at least one
				// image result is present. An empty image array alone does not produce it.
				if(Results.ContentTitleResults != null || (Results.ContentImageResults != null && Results.ContentImageResults.Any()))
				{
					RenderContents(builder, 12);
				}

				// Keywords and miscellaneous sections are always rendered. They handle missing
				// data themselves, with an OK line or empty containers.
				RenderKeywords(builder, 13);
				RenderMiscellaneous(builder, 14);
			}

			builder.CloseElement();
		}

		/// <summary>
		/// Errors take precedence over warnings. For example, hasErrors = true and hasWarnings =
		/// true gives ErrorIcon, and false/false gives SuccessIcon.
		/// </summary>
		private static string GetStatusIcon(bool hasErrors, bool hasWarnings)
		{
			return hasErrors ? ErrorIcon : hasWarnings ? WarningIcon : SuccessIcon;
		}

		private void RenderHeader(RenderTreeBuilder builder, int sequence)
		{
			builder.OpenRegion(sequence);
			builder.OpenElement(0, "div");
			builder.AddAttribute(1, "class", "pb-3");

			builder.OpenElement(2, "h2");
			builder.AddAttribute(3, "class", "d-flex align-items-center gap-2");
			// The overall status icon is taken from the whole Results model. This makes it a
			// summary of all sections below it.
			builder.AddMarkupContent(4, GetStatusIcon(
				Results.HasAnyType(SeoCheckMessageType.Error),
				Results.HasAnyType(SeoCheckMessageType.Warning)));
			builder.OpenElement(5, "span");
			builder.AddMarkupContent(6, "Seite „");
			// AddContent HTML-encodes the page name, while the surrounding quote marks are static
			// markup.
			builder.AddContent(7, Results.PageName);
			builder.AddMarkupContent(8, "“");
			builder.CloseElement();
			builder.CloseElement();

			builder.AddMarkupContent(9, "\n");
			builder.OpenElement(10, "span");
			builder.AddMarkupContent(11, "Letzte Prüfung: ");
			// The "g" format gives the general short date and short time in the current culture.
			builder.AddContent(12, Results.LastCheck.ToString("g"));
			builder.CloseElement();

			builder.CloseElement();
			builder.CloseRegion();
		}

		/// <summary>
		/// Draws one status line: an icon, then the encoded message. A fix-it button is added only
		/// when withFixItButton is set, the result has errors or warnings, and the action is not
		/// None. The button always carries Results.PageId as its data, so it suits page-level
		/// results only.
		/// </summary>
		private void RenderSingleResult(
			RenderTreeBuilder builder,
			int sequence,
			bool hasErrors,
			bool hasWarnings,
			string message,
			SeoCheckFixItAction fixAction,
			bool withFixItButton)
		{
			builder.OpenRegion(sequence);
			builder.OpenElement(0, "div");
			builder.AddAttribute(1, "class", "d-flex align-items-center gap-2 zp-seo-check-result");
			builder.AddMarkupContent(2, GetStatusIcon(hasErrors, hasWarnings) + " ");
			builder.AddContent(3, message);
			if(withFixItButton && (hasErrors || hasWarnings) && fixAction != SeoCheckFixItAction.None)
			{
				RenderFixItButton(builder, 4, fixAction, Results.PageId);
			}
			builder.CloseElement();
			builder.CloseRegion();
		}

		/// <summary>
		/// The lambda captures action and data for each button. Because the callback is created
		/// with this component as its receiver, Blazor re-renders the component after the click,
		/// even though the actual work runs later on the queue.
		/// </summary>
		private void RenderFixItButton(RenderTreeBuilder builder, int sequence, SeoCheckFixItAction action, object data)
		{
			builder.OpenRegion(sequence);
			builder.OpenElement(0, "a");
			builder.AddAttribute(1, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Execute(Modal, action, data)));
			builder.AddAttribute(2, "class", "btn btn-secondary btn-sm");
			builder.AddContent(3, "Jetzt verbessern");
			builder.CloseElement();
			builder.CloseRegion();
		}

		/// <summary>
		/// Uses the same Execute path as fix-it buttons but shows only the info icon. The page id
		/// is passed along even though the documentation cases ignore it.
		/// </summary>
		private void RenderDocumentationLink(RenderTreeBuilder builder, int sequence, SeoCheckFixItAction action)
		{
			builder.OpenRegion(sequence);
			builder.OpenElement(0, "a");
			builder.AddAttribute(1, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Execute(Modal, action, Results.PageId)));
			builder.AddMarkupContent(2, DocumentationIcon);
			builder.CloseElement();
			builder.CloseRegion();
		}

		/// <summary>
		/// The content title is only listed when it has errors or warnings, and it never gets a
		/// button. The image block appears only if some image result reports an error or warning.
		/// </summary>
		private void RenderContents(RenderTreeBuilder builder, int sequence)
		{
			builder.OpenRegion(sequence);
			builder.OpenElement(0, "div");
			builder.AddAttribute(1, "class", "pb-3");
			builder.AddMarkupContent(2, "<h3>Inhalte</h3>");

			var titleResults = Results.ContentTitleResults;
			if(titleResults != null)
			{
				var hasErrors = titleResults.HasAnyType(SeoCheckMessageType.Error);
				var hasWarnings = titleResults.HasAnyType(SeoCheckMessageType.Warning);
				if(hasErrors || hasWarnings)
				{
					RenderSingleResult(builder, 3, hasErrors, hasWarnings, titleResults.Message, SeoCheckFixItAction.None, false);
				}
			}

			var imageResults = Results.ContentImageResults;
			if(imageResults != null &&
				imageResults.Any(m => m.HasAnyType(SeoCheckMessageType.Error, SeoCheckMessageType.Warning)))
			{
				builder.OpenElement(4, "div");
				builder.AddAttribute(5, "class", "d-flex flex-column gap-2 zp-seo-check-result");

				builder.OpenElement(6, "div");
				builder.AddAttribute(7, "class", "d-flex align-items-center gap-2");
				builder.AddMarkupContent(8, WarningIcon + "\nDie folgenden ");
				// The number shown in the text is the length of the whole image result array.
				builder.AddContent(9, imageResults.Length);
				builder.AddMarkupContent(10, " Bilder enthalten keinen ALT-Text:\n");
				builder.CloseElement();

				builder.AddMarkupContent(11, "\n");
				builder.OpenElement(12, "div");
				builder.AddAttribute(13, "class", "d-flex flex-column gap-2");
				// Every image result in the array is drawn with a thumbnail. The element sequence
				// numbers repeat on each loop pass, which is how Blazor expects repeated content
				// to be emitted.
				foreach(var imageResult in imageResults)
				{
					builder.OpenElement(14, "div");
					builder.AddAttribute(15, "class", "d-flex align-items-center gap-2");

					builder.OpenElement(16, "img");
					builder.AddAttribute(17, "alt", "Vorschaubild");
					builder.AddAttribute(18, "src", imageResult.ImageAbsoluteSrc);
					builder.AddAttribute(19, "class", "img-thumbnail");
					builder.AddAttribute(20, "style", "max-width: 100px; max-height: 100px;");
					builder.CloseElement();

					// The button passes ImageSrc rather than the page id. The absolute source is
					// used only for the thumbnail URL.
					if(imageResult.Result.FixAction != SeoCheckFixItAction.None)
					{
						RenderFixItButton(builder, 21, imageResult.Result.FixAction, imageResult.ImageSrc);
					}

					builder.CloseElement();
				}
				builder.CloseElement();

				builder.CloseElement();
			}

			builder.CloseElement();
			builder.CloseRegion();
		}

		private void RenderKeywords(RenderTreeBuilder builder, int sequence)
		{
			builder.OpenRegion(sequence);
			builder.OpenElement(0, "div");
			builder.AddAttribute(1, "class", "pb-3");
			builder.AddMarkupContent(2, "<h3>Keywords</h3>\n");
			builder.OpenElement(3, "div");
			builder.AddAttribute(4, "class", "d-flex flex-column gap-2");

			var keywordResults = Results.KeywordsResults;
			// When there are no keyword results, or none of them has errors or warnings, a single
			// OK line replaces the list.
			if(keywordResults != null &&
				keywordResults.Any(m => m.HasAnyType(SeoCheckMessageType.Error, SeoCheckMessageType.Warning)))
			{
				foreach(var keywordResult in keywordResults)
				{
					// Keyword entries with null Results are skipped, because RenderKeyword
					// enumerates that collection.
					if(keywordResult.Results != null)
					{
						RenderKeyword(builder, 5, keywordResult);
					}
				}
			}
			else
			{
				builder.AddMarkupContent(6, "<div class=\"d-flex align-items-center gap-2 zp-seo-check-result\">" + SuccessIcon + " OK\n</div>");
			}

			builder.CloseElement();
			builder.CloseElement();
			builder.CloseRegion();
		}

		/// <summary>
		/// One icon summarises all messages of a keyword. With a keyword text, the icon is shown
		/// once beside the quoted keyword. Without one, the same icon is repeated at the start of
		/// every message line. For example, two messages where one is an error and one is fine both
		/// get ErrorIcon when the keyword is empty.
		/// </summary>
		private void RenderKeyword(RenderTreeBuilder builder, int sequence, SeoCheckKeywordResultModel keywordResult)
		{
			var icon = GetStatusIcon(
				keywordResult.Results.Any(m => m.HasAnyType(SeoCheckMessageType.Error)),
				keywordResult.Results.Any(m => m.HasAnyType(SeoCheckMessageType.Warning)));
			var hasKeyword = !string.IsNullOrEmpty(keywordResult.Keyword);

			builder.OpenRegion(sequence);
			builder.OpenElement(0, "div");
			builder.AddAttribute(1, "class", "d-flex flex-column gap-2 zp-seo-check-result");

			if(hasKeyword)
			{
				builder.OpenElement(2, "div");
				builder.AddAttribute(3, "class", "d-flex align-items-center gap-2");
				builder.AddMarkupContent(4, icon + " „");
				builder.AddContent(5, keywordResult.Keyword);
				builder.AddMarkupContent(6, "“\n");
				builder.CloseElement();
			}

			builder.OpenElement(7, "div");
			builder.AddAttribute(8, "class", "d-flex flex-column gap-2");
			foreach(var message in keywordResult.Results)
			{
				builder.OpenElement(9, "div");
				builder.AddAttribute(10, "class", "d-flex align-items-center gap-2");
				if(!hasKeyword)
				{
					builder.AddMarkupContent(11, icon);
				}
				builder.OpenElement(12, "span");
				builder.AddContent(13, message.Message);
				builder.CloseElement();
				if(message.FixAction != SeoCheckFixItAction.None)
				{
					// The fix-it buttons for keywords act on the page, so the page id is passed
					// and not anything specific to the keyword.
					RenderFixItButton(builder, 14, message.FixAction, Results.PageId);
				}
				builder.CloseElement();
			}
			builder.CloseElement();

			builder.CloseElement();
			builder.CloseRegion();
		}

		/// <summary>
		/// Draws four blocks in a fixed order: sitemap, meta robots, Open Graph and canonical. The
		/// wrapper divs for sitemap and canonical are emitted even when their result is null, and
		/// they are left empty in that case.
		/// </summary>
		private void RenderMiscellaneous(RenderTreeBuilder builder, int sequence)
		{
			builder.OpenRegion(sequence);
			builder.OpenElement(0, "div");
			builder.AddAttribute(1, "class", "pb-3");
			builder.AddMarkupContent(2, "<h3>Sonstiges</h3>\n");
			builder.OpenElement(3, "div");
			builder.AddAttribute(4, "class", "d-flex flex-column gap-2");

			builder.OpenElement(5, "div");
			builder.AddAttribute(6, "class", "d-flex flex-column gap-2 zp-seo-check-result");
			var sitemap = Results.SitemapResults;
			if(sitemap != null)
			{
				var hasErrors = sitemap.HasAnyType(SeoCheckMessageType.Error);
				var hasWarnings = sitemap.HasAnyType(SeoCheckMessageType.Warning);

				builder.OpenElement(7, "div");
				builder.AddAttribute(8, "class", "d-flex align-items-center gap-2");
				builder.AddMarkupContent(9, GetStatusIcon(hasErrors, hasWarnings) + " Sitemap\n");
				// The documentation link for the sitemap is shown when there are no errors, or
				// when the result names an action.
				if(!hasErrors || sitemap.FixAction != SeoCheckFixItAction.None)
				{
					RenderDocumentationLink(builder, 10, sitemap.FixAction);
				}
				builder.CloseElement();

				builder.AddMarkupContent(11, "\n");
				builder.OpenElement(12, "div");
				builder.AddAttribute(13, "class", "d-flex align-items-center gap-2");
				builder.OpenElement(14, "span");
				builder.AddContent(15, sitemap.Message);
				builder.CloseElement();
				builder.CloseElement();
			}
			builder.CloseElement();

			builder.AddMarkupContent(16, "\n");
			// Meta robots messages are listed without fix-it buttons. The false flag at the end
			// controls this.
			RenderMetaResults(
				builder,
				17,
				Results.MetaRobotsResults,
				SeoCheckFixItAction.OpenMetaRobotsDocumentationPage,
				"Meta-Robots-Header",
				"Meta-Robots",
				"MetaRobots",
				false);

			builder.AddMarkupContent(18, "\n");
			// The Open Graph messages may carry fix-it buttons, such as the one that opens the
			// page's Open Graph properties.
			RenderMetaResults(
				builder,
				19,
				Results.MetaOpenGraphResults,
				SeoCheckFixItAction.OpenMetaOpenGraphDocumentationPage,
				"Social-Media-Header",
				"Social-Media-Header",
				"Social-Media-Header",
				true);

			builder.AddMarkupContent(20, "\n");
			builder.OpenElement(21, "div");
			builder.AddAttribute(22, "class", "d-flex flex-column gap-2 zp-seo-check-result");
			var canonical = Results.CanonicalResults;
			if(canonical != null)
			{
				var hasErrors = canonical.HasAnyType(SeoCheckMessageType.Error);
				var hasWarnings = canonical.HasAnyType(SeoCheckMessageType.Warning);

				builder.OpenElement(23, "div");
				builder.AddAttribute(24, "class", "d-flex align-items-center gap-2");
				builder.AddMarkupContent(25, GetStatusIcon(hasErrors, hasWarnings) + " Canonical\n");
				// Canonical always gets a documentation link, whatever its status.
				RenderDocumentationLink(builder, 26, canonical.FixAction);
				builder.CloseElement();

				builder.AddMarkupContent(27, "\n");
				builder.OpenElement(28, "div");
				builder.AddAttribute(29, "class", "d-flex align-items-center gap-2");
				builder.AddContent(30, canonical.Message);
				builder.CloseElement();
			}
			builder.CloseElement();

			builder.CloseElement();
			builder.CloseElement();
			builder.CloseRegion();
		}

		/// <summary>
		/// Draws a block for a group of detail results. The heading text is chosen by severity in
		/// the same order as the icon: errors, then warnings, then success. For example, meta
		/// robots results with only warnings get the "Meta-Robots" title with WarningIcon. A null
		/// collection leaves just the empty wrapper div.
		/// </summary>
		private void RenderMetaResults(
			RenderTreeBuilder builder,
			int sequence,
			IEnumerable<SeoCheckDetailsResultModel> results,
			SeoCheckFixItAction documentationAction,
			string errorTitle,
			string warningTitle,
			string successTitle,
			bool withFixItButtons)
		{
			builder.OpenRegion(sequence);
			builder.OpenElement(0, "div");
			builder.AddAttribute(1, "class", "d-flex flex-column gap-2 zp-seo-check-result");

			if(results != null)
			{
				// The results are enumerated up to three times: twice for the severity checks and
				// once for the list. Any collection passed in must give the same items on each
				// pass.
				var hasErrors = results.Any(m => m.HasAnyType(SeoCheckMessageType.Error));
				var hasWarnings = results.Any(m => m.HasAnyType(SeoCheckMessageType.Warning));
				var title = hasErrors ? errorTitle : hasWarnings ? warningTitle : successTitle;

				builder.OpenElement(2, "div");
				builder.AddAttribute(3, "class", "d-flex align-items-center gap-2");
				builder.AddMarkupContent(4, GetStatusIcon(hasErrors, hasWarnings) + " " + title + "\n");
				RenderDocumentationLink(builder, 5, documentationAction);
				builder.CloseElement();

				builder.AddMarkupContent(6, "\n");
				builder.OpenElement(7, "div");
				builder.AddAttribute(8, "class", "d-flex flex-column gap-2");
				foreach(var message in results)
				{
					builder.OpenElement(9, "div");
					builder.AddAttribute(10, "class", "d-flex align-items-center gap-2");
					builder.OpenElement(11, "span");
					builder.AddContent(12, message.Message);
					builder.CloseElement();
					if(withFixItButtons && message.FixAction != SeoCheckFixItAction.None)
					{
						RenderFixItButton(builder, 13, message.FixAction, Results.PageId);
					}
					builder.CloseElement();
				}
				builder.CloseElement();
			}

			builder.CloseElement();
			builder.CloseRegion();
		}

		#endregion
	}
}
