using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Core;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;

/// <summary>An article style field of the type ImageSelectExtended.</summary>
public sealed class WebStyleFieldDefinitionImageSelectExtended : WebStyleFieldDefinitionBase
{
    public WebStyleFieldDefinitionImageSelectExtended()
    {
    }

    /// <summary>A new field of the style (it gets its ID when it is added).</summary>
    public WebStyleFieldDefinitionImageSelectExtended(IArticleStyleLike? styleLike)
        : base(styleLike)
    {
    }

    public override StyleFieldType FieldType => StyleFieldType.ImageSelectExtended;

    /// <summary>The layout item that gives the image's width. (widget.json field "widthLookupUniqueID")</summary>
    public string? WidthLookupUniqueID { get => setting<string?>(@"widthLookupUniqueID", null); set => setSetting(@"widthLookupUniqueID", value); }

    /// <summary>The layout item that gives the image's height. (widget.json field "heightLookupUniqueID")</summary>
    public string? HeightLookupUniqueID { get => setting<string?>(@"heightLookupUniqueID", null); set => setSetting(@"heightLookupUniqueID", value); }
}
