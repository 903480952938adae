/*
 * Puts the IDs of the given paragraphs on the producer clipboard with the flag set to true, then
 * marks command routing state dirty. An empty array does nothing.
 */
namespace NorvoFen.Main.Main.ContentOperations.Paragraph.Copy;

using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using Clipboard;
using CommandRouting.Core;
using RuntimeBase.Collections;
using PageContent.Paragraphs.Core;
using System.Linq;

internal sealed class ParagraphCopyController
{
	private readonly IUpdateUI _owner;

	public ParagraphCopyController(IUpdateUI owner)
	{
		_owner = owner;
	}

	public void CopyParagraphs(WebParagraph[] paragraphs)
	{
		if (paragraphs.Length > 0)
		{
			ProducerClipboard.PutParagraphsOnClipboard(
				paragraphs.Select(
					s => s.ID).ToIntCollection(), true);
			UICommandRoutingEngine.Current.NotifyStateDirty();
		}
	}
}
