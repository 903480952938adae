using System.Text;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.CssBackgroundImage;

public static class CssBackgroundImageSelectModelExtensions
{
    /// <summary>The address under which an image is shown (e.g. by the preview's web server).</summary>
    public delegate string TranslateImageUrlDelegate(WebImageAsset asset);

    /// <summary>
    /// The CSS declarations of the background (<c>background-color:…;background-image:url(…);…</c>). The
    /// image's address is the translated one, else its reference, which the page renderer turns into
    /// the image's file; a reference to an image that is gone writes no image.
    /// </summary>
    public static string AsString(this CssBackgroundImageSelectModel model, WebProject? project, TranslateImageUrlDelegate? translateImageUrl = null)
    {
        string? url = null;
        if (!string.IsNullOrWhiteSpace(model.ImageObjectID))
        {
            var asset = project == null ? null : findImage(project, model.ImageObjectID!);
            url = asset != null && translateImageUrl != null ? translateImageUrl(asset)
                : project != null && asset == null ? null
                : model.ImageObjectID;
        }

        return CssBackgroundImageDeclarations.Build(model.Color, url, model.Repeat, model.Size, model.Position, model.Attachment);
    }

    internal static WebImageAsset? findImage(WebProject project, string reference) =>
        project.AssetManager.GetImageAssetByObjectIDLazy(reference);
}

internal static class CssBackgroundImageDeclarations
{
    public static string Build(string? color, string? imageUrl, string? repeat, string? size, string? position, string? attachment)
    {
        var css = new StringBuilder();
        void add(string property, string? value)
        {
            if (!string.IsNullOrWhiteSpace(value)) css.Append(property).Append(':').Append(value!.Trim()).Append(';');
        }

        add(@"background-color", color);
        if (!string.IsNullOrWhiteSpace(imageUrl)) add(@"background-image", $@"url('{imageUrl!.Trim().Replace("'", "%27")}')");
        add(@"background-repeat", repeat);
        add(@"background-size", size);
        add(@"background-position", position);
        add(@"background-attachment", attachment);
        return css.ToString();
    }
}
