namespace NorvoFen.RuntimeBusinessLogic.Webbing.Attributes;

public partial class WebAttributeManager
{
    /// <summary>The template attribute (the layout's default) of that name; null when the layout gives none.</summary>
    public WebAttribute? GetTemplateAttributeByName(string name) =>
        GetAllAttributesRaw().FirstOrDefault(a => a.IsTemplateAttribute && named(a, name));
}
