/*
 * Carries an edited column, and whether it may be stored, to a UI refresh handler.
 */
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.TabularData;

namespace NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.TabularData.Customizing.Columns;

public sealed class TabularDataColumnComponentNeedUpdateUiEventArgs
{
    public TabularDataColumnModel Column { get; set; }
    public bool IsValidToStore { get; set; }
}
