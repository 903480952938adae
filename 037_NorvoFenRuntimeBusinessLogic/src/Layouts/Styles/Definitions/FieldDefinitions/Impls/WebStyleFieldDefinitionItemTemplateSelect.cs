using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Core;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;

/// <summary>An article style field of the type ItemTemplateSelect.</summary>
public sealed class WebStyleFieldDefinitionItemTemplateSelect : WebStyleFieldDefinitionBase
{
    public WebStyleFieldDefinitionItemTemplateSelect()
    {
    }

    /// <summary>A new field of the style (it gets its ID when it is added).</summary>
    public WebStyleFieldDefinitionItemTemplateSelect(IArticleStyleLike? styleLike)
        : base(styleLike)
    {
    }

    public override StyleFieldType FieldType => StyleFieldType.ItemTemplateSelect;

    /// <summary>What the input shows for no choice. (widget.json field "emptyValueText")</summary>
    public string? EmptyValueText { get => setting<string?>(@"emptyValueText", null); set => setSetting(@"emptyValueText", value); }
}
