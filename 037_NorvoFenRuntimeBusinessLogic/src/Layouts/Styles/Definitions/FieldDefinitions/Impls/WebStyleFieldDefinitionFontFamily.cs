using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Core;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;

/// <summary>An article style field of the type FontFamily.</summary>
public sealed class WebStyleFieldDefinitionFontFamily : WebStyleFieldDefinitionBase
{
    public WebStyleFieldDefinitionFontFamily()
    {
    }

    /// <summary>A new field of the style (it gets its ID when it is added).</summary>
    public WebStyleFieldDefinitionFontFamily(IArticleStyleLike? styleLike)
        : base(styleLike)
    {
    }

    public override StyleFieldType FieldType => StyleFieldType.FontFamily;

    /// <summary>The input also takes a family typed in. (widget.json field "hasTextField")</summary>
    public bool EditorHasTextField { get => setting<bool>(@"hasTextField", false); set => setSetting(@"hasTextField", value); }
}
