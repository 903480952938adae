/*
 * Copies a single paragraph chosen in the preview. It first checks that the request addresses a
 * paragraph, then loads the paragraph from the current project by ID.
 * PreviewParagraphCutController.CheckParagraphExists then vets the lookup, and the paragraph goes
 * to ParagraphCopyController as a one-element array.
 */
#nullable disable
using NorvoFen.Main.ContentOperations.Paragraph.Copy;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.ContentOperations.Paragraph.Paste;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;
using NorvoFen.Main.ContentOperations.Article.Add;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;

namespace NorvoFen.Main.Preview.UI.Operations.Paragraph
{
    internal sealed class PreviewParagraphCopyController
    {
        public PreviewParagraphCopyController(IUpdateUI owner)
        {
            
        }

        public void CopyParagraph(ParagraphAddInformation information)
        {
            // Any other context, such as Article or Column, is rejected before any lookup takes
            // place.
            if (information.Context != ArticleAddContext.Paragraph)
                throw new ArgumentOutOfRangeException(nameof(information.Context), information.Context, "Unerwarteter Kontext beim Paragraph-Kopieren.");

            var project = MainHost.Instance.Project;
            var paragraph = project.ParagraphManager.GetParagraphByID(information.ContextID);
            PreviewParagraphCutController.CheckParagraphExists(information.ContextID, paragraph);

            new ParagraphCopyController().CopyParagraphs(new[] { paragraph });
        }
    }
}
