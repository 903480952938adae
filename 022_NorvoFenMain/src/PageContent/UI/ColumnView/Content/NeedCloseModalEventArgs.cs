/*
 * Data carried when a modal should close, optionally naming a page node to go to.
 */
namespace NorvoFen.Main.PageContent.UI.ColumnView.Content;

public record NeedCloseModalEventArgs(bool WantGoto, int GotoPageId, int GotoTargetContextId, AreaNodeType GotoType, object PendingArticleAddInformation = null)
{
}
