namespace NorvoFen.Main.Preview.UI.InlineEditing.OnPageEditing.GeneralPurpose
{
    /// <summary>
    /// Which editor asks to insert an image: the inline editing of the preview's page (what its script
    /// sends without naming a source) or an HTML editor of the Blazor windows.
    /// </summary>
    public enum ImageInsertSource
    {
        InlineEditing,
        Blazor
    }
}
