namespace NorvoFen.Main.MainMaui.Components.PageContent.InsertWidget;

/// <summary>
/// Selects which source fills the widget picker list.
/// </summary>
public enum WidgetSelectCoreMode
{
    Category,
    MruCategory,
    SearchResult
}
