namespace NorvoFen.RuntimeBusinessLogic.Webbing.Attributes;

public partial class WebAttribute
{
    /// <summary>The category of an attribute for which none is given.</summary>
    public const string StandardCategoryName = @"Standard";

    public AttributeMode Mode => IsGlobal ? AttributeMode.Project : AttributeMode.Page;

    /// <summary>Only a page's own attribute can be handed down to the sub-pages (or not); a global one holds everywhere.</summary>
    public bool CanChangeEntail => !IsGlobal && !IsTemplateAttribute;
}
