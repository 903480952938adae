/*
 * Cuts one paragraph, chosen by a preview request, through the shared paragraph cut controller,
 * passing on the UI owner given at construction. It also supplies the static existence check used
 * by the copy and delete preview controllers. That check turns a failed lookup into a
 * ZpMainException whose message is the ParagraphNotFound resource formatted with the requested ID.
 */
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.Main.App;
using NorvoFen.Main.MainMaui.ContentOperations.Article.Add;
using NorvoFen.Main.MainMaui.ContentOperations.Paragraph.Cut;
using NorvoFen.RuntimeBase.Model;
using NorvoFen.RuntimeBusinessLogic.Webbing.AccessControl;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.Main.AppHost;

namespace NorvoFen.Main.MainMaui.Components.Preview.Operations.Paragraph;

internal sealed class PreviewParagraphCutController
{
    private IUpdateUI _owner;

    public PreviewParagraphCutController(IUpdateUI owner)
    {
        _owner = owner;
    }

    public void CutParagraph(NorvoFen.Main.MainMaui.ContentOperations.Paragraph.Paste.ParagraphAddInformation information)
    {
        // Only Paragraph context is accepted; any other value throws ArgumentOutOfRangeException
        // before the project is touched.
        if (information.Context != ArticleAddContext.Paragraph)
        {
            throw new ArgumentOutOfRangeException(nameof(information.Context), information.Context, "Unerwarteter Kontext beim Paragraph-Ausschneiden.");
        }

        WebProject webProject = MainHost.Instance.Project;
        WebParagraph paragraph = webProject.ParagraphManager.GetParagraphByID(information.ContextID);
        CheckParagraphExists(information.ContextID, paragraph);
        if (paragraph == null)
        {
            throw new ZpMainException(string.Format(Properties.Resources.ParagraphNotFound, information.ContextID));
        }

        // The owner is handed on so the cut controller can refresh the same UI element.
        ParagraphCutController cutController = new(_owner);
        cutController.CutParagraphs([paragraph]);
    }

    /// <summary>
    /// Throws when IsNullOrEmpty reports true for the paragraph. Example: ID 42 with no match gives
    /// the ParagraphNotFound message formatted with 42.
    /// </summary>
    internal static void CheckParagraphExists(int paragraphID, WebParagraph? paragraph)
    {
        if (paragraph.IsNullOrEmpty())
        {
            throw new ZpMainException(string.Format(Properties.Resources.ParagraphNotFound, paragraphID));
        }
    }
}
