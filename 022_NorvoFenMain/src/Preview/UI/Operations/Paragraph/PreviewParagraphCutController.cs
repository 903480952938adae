/*
 * Cuts a single paragraph picked in the preview, and holds the paragraph existence check that the
 * delete controller also uses. CutParagraph rejects any context other than Paragraph, looks up the
 * paragraph by ContextID and passes it to ParagraphCutController as a one-element array, with the
 * UI owner from the constructor.
 */
using System;
using NorvoFen.CommonInterfaces;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.Main.App;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.ContentOperations.Article.Add;
using NorvoFen.Main.ContentOperations.Paragraph.Cut;
using NorvoFen.Main.ContentOperations.Paragraph.Paste;
using NorvoFen.Main.Properties;
using NorvoFen.RuntimeBase.Model;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;

namespace NorvoFen.Main.Preview.UI.Operations.Paragraph;

internal sealed class PreviewParagraphCutController
{
    /// <summary>
    /// UI owner from the constructor, passed to each ParagraphCutController.
    /// </summary>
    private readonly IUpdateUI updateUI;

    public PreviewParagraphCutController(IUpdateUI owner)
    {
        updateUI = owner;
    }

    public void CutParagraph(ParagraphAddInformation information)
    {
        if (information.Context != ArticleAddContext.Paragraph)
        {
            throw new ArgumentOutOfRangeException("Context", information.Context, "Unerwarteter Kontext beim Paragraph-Ausschneiden.");
        }

        // Id muss im ContextID stehen, ansonsten kann nichts verschoben werden.
        var webProject = MainHost.Instance.Project;
        // A lookup that finds nothing ends in the not-found exception below.
        WebParagraph paragraph = webProject.ParagraphManager.GetParagraphByID(information.ContextID);

        CheckParagraphExists(information.ContextID, paragraph);

        if (paragraph == null)
        {
            throw new ZpMainException(string.Format(Resources.ParagraphNotFound, information.ContextID));
        }

        // Open controller to cut the paragraph.
        var controller = new ParagraphCutController(updateUI);
        controller.CutParagraphs(new[] { paragraph });
    }

    /// <summary>
    /// Throws ZpMainException with the ID in the ParagraphNotFound text when IsNullOrEmpty reports
    /// the paragraph as null or empty.
    /// </summary>
    internal static void CheckParagraphExists(int paragraphID, WebParagraph paragraph)
    {
        if (paragraph.IsNullOrEmpty())
        {
            throw new ZpMainException(string.Format(Resources.ParagraphNotFound, paragraphID));
        }
    }
}
