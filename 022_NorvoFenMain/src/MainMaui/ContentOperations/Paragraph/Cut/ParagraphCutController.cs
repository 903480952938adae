/*
 * Runs edit-permission checks and then places the paragraph IDs on the producer clipboard, passing
 * false where copy passes true, and marks command state dirty. The project and the page for the
 * page-level check both come from the first paragraph.
 */
using System.Linq;

using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Clipboard;
using NorvoFen.Main.CommandRouting.Core;
using NorvoFen.RuntimeBase.Collections;
using NorvoFen.RuntimeBusinessLogic.Webbing.AccessControl;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;

namespace NorvoFen.Main.MainMaui.ContentOperations.Paragraph.Cut
{
	internal sealed class ParagraphCutController
	{
		private readonly IUpdateUI _owner;

		public ParagraphCutController(IUpdateUI owner)
		{
			this._owner = owner;
		}

		public void CutParagraphs(WebParagraph[] paragraphs)
		{
			if (paragraphs.Length > 0)
			{
				var project = paragraphs[0].WebProject;
				// The using bodies are empty, so only the Check calls and their disposal run; any
				// exception they raise ends the method before the clipboard changes.
				using (project.AccessControlCentral.Check(PageAccessOperation.EditArticle, paragraphs[0].Page))
				{
				}
				// Each paragraph is checked individually for Edit, unlike the single page-level
				// check above.
				foreach (WebParagraph paragraph in paragraphs)
				{
					using (project.AccessControlCentral.Check(AccessOperation.Edit, paragraph))
					{
					}
				}
				ProducerClipboard.PutParagraphsOnClipboard(
					paragraphs.Select((WebParagraph s) => s.ID).ToIntCollection(), 
					false,
					null);
				UICommandRoutingEngine.Current.NotifyStateDirty();
			}
		}
	}
}
