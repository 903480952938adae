using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Deletion;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Deletion;

public static partial class ParagraphDeletionController
{
    /// <summary>
    /// Removes what moving content left empty on a page: columns without articles, then paragraphs
    /// without columns, then containers without paragraphs. Nothing for no page.
    /// </summary>
    public static void DeleteEmptyContainersAndParagraphsAndColumns(WebPage? page)
    {
        if (page == null || page.IsNew) return;
        var si = StoreInformation.All;
        foreach (var container in page.WebProject.ContainerManager.GetContainersForPage(page))
        {
            foreach (var paragraph in container.Paragraphs)
            {
                foreach (var column in paragraph.Columns)
                {
                    if (column.GetArticles().Count == 0) column.Delete(si);
                }

                CheckDeleteEmptyParagraph(paragraph, si);
            }

            if (container.Paragraphs.Count == 0) container.Delete(si);
        }
    }

    /// <summary><see cref="DeleteEmptyContainersAndParagraphsAndColumns"/> on every page of the project.</summary>
    public static void DeleteAllEmptyContainersAndParagraphsAndColumns(WebProject project)
    {
        if (project == null) throw new ArgumentNullException(nameof(project));
        foreach (var page in project.PageManager.GetAllPagesFlat().Where(p => !p.IsProjectFolder))
        {
            DeleteEmptyContainersAndParagraphsAndColumns(page);
        }
    }
}
