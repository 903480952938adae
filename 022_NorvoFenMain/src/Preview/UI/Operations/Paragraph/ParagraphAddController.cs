/*
 * Turns the parameters of a preview paragraph-add request into a ParagraphAddInformation and fills
 * in the page content the request points at. PreviewParagraphAddController.Parse reads the area
 * name, context kind, ID, direction and symlink flag, then passes ID and context to
 * ContextInfoHelper.ExpandContextInfo. That method loads the named element from the current
 * project and reads the related column, paragraph and container from it. Parse copies back only
 * Column, Paragraph and Container, not Article.
 */
#nullable disable
using NorvoFen.Main.ContentOperations.Paragraph.Paste;
using NorvoFen.Main.PageContent.UI.ColumnView;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.ContentOperations.Article.Add;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.CommonInterfaces;
using Zeta.VoyagerLibrary.Core.Common;

namespace NorvoFen.Main.Preview.UI.Operations.Paragraph
{
    /// <summary>
    /// Verwaltet den Kontext einzelner Beiträge in der Vorschau.
    /// </summary>
    internal sealed class ContextInfo
    {
        /// <summary>
        /// Only the element named by the context and the objects read from it are filled; the rest
        /// stay null. For example, a Column context leaves Article null, and Area fills none of the
        /// four.
        /// </summary>
        public RuntimeBusinessLogic.Webbing.PageContent.Articles.Core.WebArticle Article { get; set; }
        public RuntimeBusinessLogic.Webbing.PageContent.Containers.Core.WebContainer Container { get; set; }
        public RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core.WebParagraph Paragraph { get; set; }
        public RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Core.WebParagraphColumn Column { get; set; }
        public int ContextID { get; set; }
        public ArticleAddContext Context { get; set; }
    }

    /// <summary>
    /// Kontextinformationen Laden.
    /// </summary>
    internal static class ContextInfoHelper
    {
        /// <summary>
        /// Expandiert die Kontextinformationen anhand des uebergebenen Kontextes.
        /// </summary>
        /// <param name="contextID">Kontext-ID, auf die die Informationen bezogen werden.</param>
        /// <param name="context">Der Bearbeitungskontext.</param>
        /// <returns>Gibt die Kontextinformationen zurueck.</returns>
        /// <remarks>
        /// Je nach Angabe des Kontexts wird der Beitrag, die Spalte oder der Bereich
        /// ermittelt und geladen.
        /// </remarks>
        public static ContextInfo ExpandContextInfo(int contextID, ArticleAddContext context)
        {
            // The project is read before the switch, so it is fetched even for Area, which loads
            // nothing.
            var project = MainHost.Instance.Project;
            var information = new ContextInfo
            {
                ContextID = contextID,
                Context = context
            };

            switch (context)
            {
                case ArticleAddContext.Article:
                    information.Article = project.ArticleManager.GetArticleByID(contextID);
                    // The null-conditional reads leave Column, Paragraph and Container null
                    // instead of throwing when no article has this ID; the same holds in the
                    // column and paragraph cases below.
                    information.Column = information.Article?.ParagraphColumn;
                    information.Paragraph = information.Article?.Paragraph;
                    information.Container = information.Article?.Container;
                    break;

                case ArticleAddContext.Column:
                    information.Column = project.ParagraphColumnManager.GetParagraphColumnByID(contextID);
                    information.Paragraph = information.Column?.Paragraph;
                    information.Container = information.Column?.Container;
                    break;

                case ArticleAddContext.Paragraph:
                    information.Paragraph = project.ParagraphManager.GetParagraphByID(contextID);
                    information.Container = information.Paragraph?.Container;
                    break;

                case ArticleAddContext.Container:
                    information.Container = project.ContainerManager.GetContainerByID(contextID);
                    break;

                // For Area nothing is loaded, so the result carries only ContextID and Context.
                case ArticleAddContext.Area:
                    break;

                default:
                    // An enum value not listed above, such as an integer cast to
                    // ArticleAddContext, throws instead of returning an empty context.
                    throw new ArgumentOutOfRangeException(nameof(context), context, null);
            }

            return information;
        }
    }

    internal static class PreviewParagraphAddController
    {
        /// <summary>
        /// With null parameters, the null-conditional indexer passes null to each converter. The
        /// second ToEnum argument is the fallback: Paragraph for Context and Bottom for Direction.
        /// </summary>
        public static ParagraphAddInformation Parse(WebPage selectedPage, StringStringDictionary parameters)
        {
            var information = new ParagraphAddInformation
            {
                Page = selectedPage,
                AreaName = parameters?["AreaName"],
                Context = ConvertHelper.ToEnum(parameters?["Context"], ArticleAddContext.Paragraph),
                ContextID = ConvertHelper.ToInt32(parameters?["ID"]),
                Direction = ConvertHelper.ToEnum(parameters?["Direction"], ArticleAddDirection.Bottom),
                AsSymlink = ConvertHelper.ToBoolean(parameters?["AsSymlink"]),
                RawParameters = parameters
            };

            // Expansion runs only after ContextID and Context are parsed, because it needs both;
            // an unlisted Context value throws from here.
            var contextInfo = ContextInfoHelper.ExpandContextInfo(information.ContextID, information.Context);
            // Article from the expanded info is not copied, so an Article context contributes only
            // that article's column, paragraph and container.
            information.Column = contextInfo.Column;
            information.Paragraph = contextInfo.Paragraph;
            information.Container = contextInfo.Container;

            return information;
        }
    }
}
