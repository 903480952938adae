using NorvoFen.CommonInterfaces;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.CssBackgroundImage;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.CssBackgroundImageSimple;

/// <summary>A background image field without colour; kept as the full background field is (<see cref="CssBackgroundImageSelectController"/>).</summary>
public static class CssBackgroundImageSelectSimpleController
{
    /// <summary>The field's background image; null when the values hold none.</summary>
    public static CssBackgroundImageSelectSimpleModel? GetModel(StringObjectDictionary? values, string fieldName)
    {
        if (values == null) return null;
        var full = CssBackgroundImageSelectController.GetModel(values, fieldName);
        return new CssBackgroundImageSelectSimpleModel
        {
            ImageObjectID = full.ImageObjectID, Repeat = full.Repeat, Size = full.Size, Position = full.Position, Attachment = full.Attachment,
        };
    }

    public static void PutModel(StringObjectDictionary? values, string fieldName, CssBackgroundImageSelectSimpleModel? model, Func<string, string>? imageUrl = null) =>
        CssBackgroundImageSelectController.PutModel(values, fieldName, model == null ? null : new CssBackgroundImageSelectModel
        {
            ImageObjectID = model.ImageObjectID, Repeat = model.Repeat, Size = model.Size, Position = model.Position, Attachment = model.Attachment,
        }, imageUrl);

    public static void DeleteModel(StringObjectDictionary? values, string fieldName, WebProject? project, bool deleteUnusedImage,
        string? exceptImageObjectID = null, bool imageImportedForNewElement = false) =>
        CssBackgroundImageSelectController.DeleteModel(values, fieldName, project, deleteUnusedImage, exceptImageObjectID, imageImportedForNewElement);

    public static CssBackgroundImageSelectSimpleModel GetDefaults(IEnumerable<StyleDefault>? defaults)
    {
        var full = CssBackgroundImageSelectController.GetDefaults(defaults);
        return new CssBackgroundImageSelectSimpleModel
        {
            ImageObjectID = full.ImageObjectID, Repeat = full.Repeat, Size = full.Size, Position = full.Position, Attachment = full.Attachment,
        };
    }
}
