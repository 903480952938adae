/*
 * Holds a list of rows, each an array of cells.
 */
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.TabularData;

namespace NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.TabularData.Main {
    public sealed class TabularDataCompositeData {
        /// <summary>
        /// Init-only, so the list itself is set at construction, but rows can still be added to it.
        /// </summary>
        public List<TabularDataCellModel[]> Rows { get; init; } = [];
    }
}
