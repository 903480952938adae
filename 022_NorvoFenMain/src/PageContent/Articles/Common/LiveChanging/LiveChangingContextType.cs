namespace NorvoFen.Main.PageContent.Articles.Common.LiveChanging
{
    /// <summary>
    /// The kind of element whose settings are being changed live in the preview.
    /// </summary>
    public enum LiveChangingContextType
    {
        Article,
        Attribute,
        Container,
        Page,
        Paragraph,
        ParagraphColumn
    }
}
