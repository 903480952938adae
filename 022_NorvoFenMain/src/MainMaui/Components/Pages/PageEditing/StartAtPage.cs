namespace NorvoFen.Main.MainMaui.Components.Pages.PageEditing;

/// <summary>
/// Selects which tab the page editing dialog opens on.
/// </summary>
public enum StartAtPage
{
    Default,
    Seo,
    OpenGraph
}
