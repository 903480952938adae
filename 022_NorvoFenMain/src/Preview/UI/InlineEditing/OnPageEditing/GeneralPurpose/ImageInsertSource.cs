namespace NorvoFen.Main.Preview.UI.InlineEditing.OnPageEditing.GeneralPurpose
{
    /// <summary>Who asks to insert an image: the inline editor in the preview page, or a Blazor editor component.</summary>
    public enum ImageInsertSource
    {
        Preview = 0,
        Blazor = 1,
    }
}
