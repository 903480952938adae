using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Core;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;

/// <summary>An article style field of the type Padding4.</summary>
public sealed class WebStyleFieldDefinitionPadding4 : WebStyleFieldDefinitionBase
{
    public WebStyleFieldDefinitionPadding4()
    {
    }

    /// <summary>A new field of the style (it gets its ID when it is added).</summary>
    public WebStyleFieldDefinitionPadding4(IArticleStyleLike? styleLike)
        : base(styleLike)
    {
    }

    public override StyleFieldType FieldType => StyleFieldType.Padding4;
}
