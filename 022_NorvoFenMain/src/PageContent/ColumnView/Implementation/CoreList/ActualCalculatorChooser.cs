/*
 * Chooses the row calculator for a list item by the runtime type of its entity: article,
 * container, paragraph or paragraph column. Each calculator kind is created lazily on first
 * request and reused for every later item of that kind. The calculators' cached line metrics are
 * therefore computed once per chooser, and all of them share the same owner.
 */
namespace NorvoFen.Main.PageContent.ColumnView.Implementation.CoreList
{
    using NorvoFen.Main.App;
    using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
    using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;
    using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Core;
    using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;

    internal sealed class ActualCalculatorChooser
    {
        private readonly IActualCalculatorOwner _owner;

        public ActualCalculatorChooser(IActualCalculatorOwner owner)
        {
            _owner = owner;
        }

        /// <summary>
        /// Any other entity type throws ZpMainException, so an unhandled entity kind cannot reach
        /// drawing.
        /// </summary>
        public ActualBaseCalculator CheckGetCalculator(AreaSingleListItem item)
        {
            ActualBaseCalculator result;
            var entity = item.Entity.Entity;
            if (entity is WebArticle)
            {
                result = checkGetArticle();
            }
            else if (entity is WebContainer)
            {
                result = checkGetContainer();
            }
            else if (entity is WebParagraph)
            {
                result = checkGetParagraph();
            }
            else if (entity is WebParagraphColumn)
            {
                result = checkGetColumn();
            }
            else
            {
                throw new ZpMainException();
            }

            return result;
        }

        private ActualArticleCalculator _article;
        private ActualContainerCalculator _container;
        private ActualParagraphCalculator _paragraph;
        private ActualColumnCalculator _column;

        private ActualBaseCalculator checkGetArticle()
        {
            return _article ?? (_article = new ActualArticleCalculator(_owner));
        }

        private ActualBaseCalculator checkGetContainer()
        {
            return _container ?? (_container = new ActualContainerCalculator(_owner));
        }

        private ActualBaseCalculator checkGetParagraph()
        {
            return _paragraph ?? (_paragraph = new ActualParagraphCalculator(_owner));
        }

        private ActualBaseCalculator checkGetColumn()
        {
            return _column ?? (_column = new ActualColumnCalculator(_owner));
        }
    }
}
