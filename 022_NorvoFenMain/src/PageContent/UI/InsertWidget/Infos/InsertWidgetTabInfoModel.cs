namespace NorvoFen.Main.PageContent.UI.InsertWidget.Infos;

/// <summary>
/// Describes one tab of the insert-widget dialog; IsMruCategory marks the tab for recently used
/// entries.
/// </summary>
public sealed class InsertWidgetTabInfoModel
{
    public bool IsMruCategory { get; set; } = false;

    /// <summary>
    /// Text der anzuzeigt wird
    /// </summary>
    public string? Text { get; set; }

    /// <summary>
    /// CSS-Klasse des anzuzeigenden Icons.
    ///
    /// Wird immer mit angezegit (definierte Größe, so dass alle Tabs von der Breite gleich sind)
    /// </summary>
    public string? TabIconCssClass { get; set; }

    public InsertWidgetRootCategoryInfoModel? Info { get; set; }
}
