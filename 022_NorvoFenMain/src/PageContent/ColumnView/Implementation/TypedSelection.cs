/*
 * Groups a selection by entity kind: containers, paragraphs, columns and articles. None of the
 * arrays is initialised, so any kind that is not set stays null.
 */
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;

namespace NorvoFen.Main.PageContent.ColumnView.Implementation
{
    public class TypedSelection
    {
        public WebContainer[] Container { get; set; }
        public WebParagraph[] Paragraphs { get; set; }
        public WebParagraphColumn[] Columns { get; set; }
        public WebArticle[] Articles { get; set; }
    }
}
