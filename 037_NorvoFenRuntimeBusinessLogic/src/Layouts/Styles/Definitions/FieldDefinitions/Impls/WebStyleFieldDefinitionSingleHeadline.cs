using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Core;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;

/// <summary>An article style field of the type SingleHeadline.</summary>
public sealed class WebStyleFieldDefinitionSingleHeadline : WebStyleFieldDefinitionBase
{
    public WebStyleFieldDefinitionSingleHeadline()
    {
    }

    /// <summary>A new field of the style (it gets its ID when it is added).</summary>
    public WebStyleFieldDefinitionSingleHeadline(IArticleStyleLike? styleLike)
        : base(styleLike)
    {
    }

    public override StyleFieldType FieldType => StyleFieldType.SingleHeadline;

    /// <summary>The alignment of a new headline. (widget.json field "defaultAlign")</summary>
    public string? DefaultAlign { get => setting<string?>(@"defaultAlign", null); set => setSetting(@"defaultAlign", value); }

    /// <summary>The colour of a new headline. (widget.json field "defaultColor")</summary>
    public string? DefaultColor { get => setting<string?>(@"defaultColor", null); set => setSetting(@"defaultColor", value); }

    /// <summary>The level of a new headline (2: h2). (widget.json field "defaultLevel")</summary>
    public int DefaultLevel { get => setting<int>(@"defaultLevel", 2); set => setSetting(@"defaultLevel", value); }
}
