using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Core;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;

/// <summary>An article style field of the type ColorSelect.</summary>
public sealed class WebStyleFieldDefinitionColorSelect : WebStyleFieldDefinitionBase
{
    public WebStyleFieldDefinitionColorSelect()
    {
    }

    /// <summary>A new field of the style (it gets its ID when it is added).</summary>
    public WebStyleFieldDefinitionColorSelect(IArticleStyleLike? styleLike)
        : base(styleLike)
    {
    }

    public override StyleFieldType FieldType => StyleFieldType.ColorSelect;

    /// <summary>The input offers an empty (automatic) colour. (widget.json field "showAutomaticButton")</summary>
    public bool ShowAutomaticButton { get => setting<bool>(@"showAutomaticButton", false); set => setSetting(@"showAutomaticButton", value); }
}
