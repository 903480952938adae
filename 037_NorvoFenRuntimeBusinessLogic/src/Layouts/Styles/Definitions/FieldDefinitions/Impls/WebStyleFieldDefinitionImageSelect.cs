using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using Newtonsoft.Json.Linq;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Core;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;

/// <summary>An article style field of the type ImageSelect ("largePreviewImage": the input shows a large preview).</summary>
public sealed class WebStyleFieldDefinitionImageSelect : WebStyleFieldDefinitionBase
{
    public WebStyleFieldDefinitionImageSelect()
    {
    }

    /// <summary>A new field of the style (it gets its ID when it is added).</summary>
    public WebStyleFieldDefinitionImageSelect(IArticleStyleLike? styleLike)
        : base(styleLike)
    {
    }

    public override StyleFieldType FieldType => StyleFieldType.ImageSelect;

    public bool LargePreviewImage { get; set; }

    protected override void readSpecific(JObject json) => LargePreviewImage = (bool?)json["largePreviewImage"] ?? false;

    protected override void writeSpecific(JObject json) => json["largePreviewImage"] = LargePreviewImage;
}
