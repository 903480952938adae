/*
 * Three widget selection modes: a category, the MRU category, or search results.
 */
namespace NorvoFen.Main.PageContent.UI.InsertWidget;

public enum WidgetSelectCoreMode
{
    Category,
    MruCategory,
    SearchResult
}
