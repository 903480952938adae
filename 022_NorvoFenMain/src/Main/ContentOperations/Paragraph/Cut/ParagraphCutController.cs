/*
 * Checks article-edit access on the first paragraph's page and edit access on every paragraph. It
 * then puts the paragraph IDs on the producer clipboard with the flag set to false, where copy
 * passes true, and marks command routing state dirty.
 */
namespace NorvoFen.Main.Main.ContentOperations.Paragraph.Cut;

using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using Clipboard;
using CommandRouting.Core;
using RuntimeBase.Collections;
using Projects;
using  AccessControl;
using PageContent.Paragraphs.Core;
using System.Linq;

internal sealed class ParagraphCutController
{
	private readonly IUpdateUI _owner;

	public ParagraphCutController(IUpdateUI owner)
	{
		_owner = owner;
	}

	public void CutParagraphs(WebParagraph[] paragraphs)
	{
		if (paragraphs.Length > 0)
		{
			WebProject webProject = paragraphs[0].WebProject;

			// All paragraphs are taken to share the first one's project, and only the first one's
			// page is checked.
			using (var ticket = webProject.AccessControlCentral.Check(PageAccessOperation.EditArticle, paragraphs[0].Page))
			{
			}

			foreach (WebParagraph paragraph in paragraphs)
			{
				using (var ticket = webProject.AccessControlCentral.Check(AccessOperation.Edit, paragraph))
				{
				}
			}
			ProducerClipboard.PutParagraphsOnClipboard(
				paragraphs.Select(
					s => s.ID).ToIntCollection(), false);
			UICommandRoutingEngine.Current.NotifyStateDirty();
		}
	}
}
