/*
 * Puts the IDs of the given paragraphs on the producer clipboard and asks command routing to
 * re-evaluate its state; an empty array does nothing.
 */
using System.Linq;

using NorvoFen.Main.AppHost;
using NorvoFen.Main.Clipboard;
using NorvoFen.Main.CommandRouting.Core;
using NorvoFen.RuntimeBase.Collections;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;

namespace NorvoFen.Main.MainMaui.ContentOperations.Paragraph.Copy
{
	internal sealed class ParagraphCopyController
	{
		public ParagraphCopyController()
		{
		}

		public void CopyParagraphs(WebParagraph[] paragraphs)
		{
			if (paragraphs.Length > 0)
			{
				// The second argument is true here, while the cut controller passes false to the
				// same call.
				ProducerClipboard.PutParagraphsOnClipboard(
					paragraphs.Select((WebParagraph s) => s.ID).ToIntCollection(), 
					true,
					null);
				UICommandRoutingEngine.Current.NotifyStateDirty();
			}
		}
	}
}
