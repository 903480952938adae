using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.OpenGraph;

/// <summary>
/// The Open Graph values of the website (global attributes) or of a project folder (attributes of the folder,
/// handed down to its pages): "og:title", "og:description", "og:image", category "opengraph". An empty value
/// removes the attribute.
/// </summary>
public sealed class OpenGraphHelper
{
    public const string CategoryName = @"opengraph";
    public const string TitleAttributeName = @"og:title";
    public const string DescriptionAttributeName = @"og:description";
    public const string ImageAttributeName = @"og:image";

    public OpenGraphHelper(WebProject project)
    {
        Project = project ?? throw new ArgumentNullException(nameof(project));
    }

    public WebProject Project { get; }

    /// <summary>The website's values.</summary>
    public OpenGraphValuesModel GetValues() =>
        new()
        {
            Title = Project.AttributeManager.GetGlobalAttribute(TitleAttributeName, null),
            Description = Project.AttributeManager.GetGlobalAttribute(DescriptionAttributeName, null),
            ImageOid = Project.AttributeManager.GetGlobalAttribute(ImageAttributeName, null),
        };

    /// <summary>The project folder's own values (not the website's).</summary>
    public OpenGraphValuesModel GetValues(WebPage projectFolder) =>
        new()
        {
            Title = own(projectFolder, TitleAttributeName),
            Description = own(projectFolder, DescriptionAttributeName),
            ImageOid = own(projectFolder, ImageAttributeName),
        };

    public void SetValues(OpenGraphValuesModel values)
    {
        if (values == null) throw new ArgumentNullException(nameof(values));
        setGlobal(TitleAttributeName, values.Title);
        setGlobal(DescriptionAttributeName, values.Description);
        setGlobal(ImageAttributeName, values.ImageOid);
    }

    public void SetValues(OpenGraphValuesModel values, WebPage projectFolder)
    {
        if (values == null) throw new ArgumentNullException(nameof(values));
        if (projectFolder == null) throw new ArgumentNullException(nameof(projectFolder));
        setOwn(projectFolder, TitleAttributeName, values.Title);
        setOwn(projectFolder, DescriptionAttributeName, values.Description);
        setOwn(projectFolder, ImageAttributeName, values.ImageOid);
    }

    private string? own(WebPage page, string name) =>
        Project.AttributeManager.GetAttributeByName(page, name, Attributes.AttributeSearchMode.Page_Attribute, false)?.Value;

    private void setGlobal(string name, string? value)
    {
        var attribute = Project.AttributeManager.GetAttributeByName(name, Attributes.AttributeSearchMode.FirstParent, false);
        if (string.IsNullOrWhiteSpace(value))
        {
            attribute?.Delete(StoreInformation.All);
            return;
        }

        Project.AttributeManager.SetGlobalAttribute(name, value!.Trim(), CategoryName, StoreInformation.All, true);
    }

    private void setOwn(WebPage page, string name, string? value)
    {
        Project.AttributeManager.SetPageAttribute(page, name, string.IsNullOrWhiteSpace(value) ? null : value!.Trim(), StoreInformation.All);
        if (!string.IsNullOrWhiteSpace(value) &&
            Project.AttributeManager.GetAttributeByName(page, name, Attributes.AttributeSearchMode.Page_Attribute, false) is { } attribute &&
            attribute.CategoryName != CategoryName)
        {
            attribute.CategoryName = CategoryName;
            attribute.Entail = true;
            attribute.Store(StoreInformation.All);
        }
    }
}
