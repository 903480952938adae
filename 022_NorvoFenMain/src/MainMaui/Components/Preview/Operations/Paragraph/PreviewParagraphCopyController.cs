/*
 * Copies one paragraph, chosen by a preview request, through the shared paragraph copy controller.
 * The request must have Paragraph context. Its ID is looked up in the project and checked through
 * the cut controller's existence helper before the copy starts. The owner passed to the
 * constructor is not kept.
 */
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.Main.MainMaui.ContentOperations.Article.Add;
using NorvoFen.Main.MainMaui.ContentOperations.Paragraph.Copy;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.Main.AppHost;

namespace NorvoFen.Main.MainMaui.Components.Preview.Operations.Paragraph;

internal sealed class PreviewParagraphCopyController
{
    public PreviewParagraphCopyController(IUpdateUI owner)
    {
    }

    public void CopyParagraph(NorvoFen.Main.MainMaui.ContentOperations.Paragraph.Paste.ParagraphAddInformation information)
    {
        // Column, container and other contexts throw here, before any lookup is made.
        if (information.Context != ArticleAddContext.Paragraph)
        {
            throw new ArgumentOutOfRangeException(nameof(information.Context), information.Context, "Unerwarteter Kontext beim Paragraph-Kopieren.");
        }

        WebProject webProject = MainHost.Instance.Project;
        var paragraph = webProject.ParagraphManager.GetParagraphByID(information.ContextID);
        // Throws a ZpMainException when the lookup returned nothing, so the copy never receives a
        // missing paragraph.
        PreviewParagraphCutController.CheckParagraphExists(information.ContextID, paragraph);

        ParagraphCopyController copyController = new();
        // The single paragraph is wrapped in a one-element collection for the multi-paragraph API.
        copyController.CopyParagraphs([paragraph]);
    }
}
