using NorvoFen.CommonInterfaces;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images.Usages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.CssBackgroundImage;

/// <summary>A background field (image and colour) of an article or element, in its values.</summary>
public static class CssBackgroundImageSelectController
{
    /// <summary>The field's background; an empty one when none is set.</summary>
    public static CssBackgroundImageSelectModel GetModel(StringObjectDictionary? values, string fieldName) =>
        new()
        {
            ImageObjectID = CssBackgroundImageValues.Get(values, fieldName, @"image"),
            Color = CssBackgroundImageValues.Get(values, fieldName, @"color"),
            Repeat = CssBackgroundImageValues.Get(values, fieldName, @"repeat"),
            Size = CssBackgroundImageValues.Get(values, fieldName, @"size"),
            Position = CssBackgroundImageValues.Get(values, fieldName, @"position"),
            Attachment = CssBackgroundImageValues.Get(values, fieldName, @"attachment"),
        };

    /// <summary>Stores the parts and the CSS declarations (the image as its reference, or by <paramref name="imageUrl"/>).</summary>
    public static void PutModel(StringObjectDictionary? values, string fieldName, CssBackgroundImageSelectModel? model, Func<string, string>? imageUrl = null)
    {
        if (values == null) return;
        if (model == null || model.IsEmpty() && string.IsNullOrWhiteSpace(model.Repeat) && string.IsNullOrWhiteSpace(model.Size))
        {
            CssBackgroundImageValues.Delete(values, fieldName);
            return;
        }

        CssBackgroundImageValues.Set(values, fieldName, @"image", model.ImageObjectID);
        CssBackgroundImageValues.Set(values, fieldName, @"color", model.Color);
        CssBackgroundImageValues.Set(values, fieldName, @"repeat", model.Repeat);
        CssBackgroundImageValues.Set(values, fieldName, @"size", model.Size);
        CssBackgroundImageValues.Set(values, fieldName, @"position", model.Position);
        CssBackgroundImageValues.Set(values, fieldName, @"attachment", model.Attachment);
        var url = string.IsNullOrWhiteSpace(model.ImageObjectID) ? null : imageUrl != null ? imageUrl(model.ImageObjectID!) : model.ImageObjectID;
        values[fieldName] = CssBackgroundImageDeclarations.Build(model.Color, url, model.Repeat, model.Size, model.Position, model.Attachment);
    }

    /// <summary>
    /// Removes the field's background from the values. With <paramref name="deleteUnusedImage"/> and
    /// <paramref name="imageImportedForNewElement"/> (the image came in for an element not stored yet)
    /// its image goes too, unless it is <paramref name="exceptImageObjectID"/> or something else uses it.
    /// </summary>
    public static void DeleteModel(StringObjectDictionary? values, string fieldName, WebProject? project, bool deleteUnusedImage,
        string? exceptImageObjectID = null, bool imageImportedForNewElement = false)
    {
        var reference = CssBackgroundImageValues.Get(values, fieldName, @"image");
        CssBackgroundImageValues.Delete(values, fieldName);
        if (!deleteUnusedImage || !imageImportedForNewElement || project == null || string.IsNullOrWhiteSpace(reference)) return;

        var image = CssBackgroundImageSelectModelExtensions.findImage(project, reference!);
        if (image == null || image.IsNotDeletable) return;
        if (exceptImageObjectID != null && project.AssetManager.GetImageAssetByObjectIDLazy(exceptImageObjectID)?.ID == image.ID) return;
        if (ImageAssetUsageDeterminationController.GetUsages(new[] { image }, true).Length > 0) return;
        image.Delete();
    }

    /// <summary>The background a style's field defaults give (a default per part, named "color", "repeat" ...).</summary>
    public static CssBackgroundImageSelectModel GetDefaults(IEnumerable<StyleDefault>? defaults) =>
        new()
        {
            ImageObjectID = CssBackgroundImageValues.Default(defaults, @"image"),
            Color = CssBackgroundImageValues.Default(defaults, @"color"),
            Repeat = CssBackgroundImageValues.Default(defaults, @"repeat"),
            Size = CssBackgroundImageValues.Default(defaults, @"size"),
            Position = CssBackgroundImageValues.Default(defaults, @"position"),
            Attachment = CssBackgroundImageValues.Default(defaults, @"attachment"),
        };
}
