/*
 * Contract for an edit control: it receives its owner and a layout configuration item.
 */
using NorvoFen.RuntimeBusinessLogic.Layouts.Configuration;

namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputs.MiscControls;

public interface ISimpleEditControl
{
    void SetOwner(ISimpleEditControlOwner owner);
    void SetItem(LayoutConfigurationItem item);
}
