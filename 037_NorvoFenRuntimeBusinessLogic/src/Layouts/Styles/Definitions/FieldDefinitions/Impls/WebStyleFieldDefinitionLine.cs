using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Core;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;

/// <summary>An article style field of the type Line.</summary>
public sealed class WebStyleFieldDefinitionLine : WebStyleFieldDefinitionBase
{
    public WebStyleFieldDefinitionLine()
    {
    }

    /// <summary>A new field of the style (it gets its ID when it is added).</summary>
    public WebStyleFieldDefinitionLine(IArticleStyleLike? styleLike)
        : base(styleLike)
    {
    }

    public override StyleFieldType FieldType => StyleFieldType.Line;

    public override bool IsForGuiOnly => true;

    /// <summary>The line is drawn (else only the space is kept). (widget.json field "showLine")</summary>
    public bool ShowLine { get => setting<bool>(@"showLine", true); set => setSetting(@"showLine", value); }
}
