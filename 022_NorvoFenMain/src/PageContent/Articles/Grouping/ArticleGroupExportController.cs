using System.Windows.Forms;

namespace NorvoFen.Main.PageContent.Articles.Grouping;

/// <summary>Exports the content of a page as an article group (widget), in the export wizard.</summary>
internal static class ArticleGroupExportController
{
    public static void Export(IWin32Window owner, int pageID)
    {
        using var form = new ExportArticleGroupWizardForm();
        form.Initialize(pageID);
        form.ShowDialog(owner);
    }
}
