using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Core;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;

/// <summary>An article style field of the type SingleLineUpDown.</summary>
public sealed class WebStyleFieldDefinitionSingleLineUpDown : WebStyleFieldDefinitionBase
{
    public WebStyleFieldDefinitionSingleLineUpDown()
    {
    }

    /// <summary>A new field of the style (it gets its ID when it is added).</summary>
    public WebStyleFieldDefinitionSingleLineUpDown(IArticleStyleLike? styleLike)
        : base(styleLike)
    {
    }

    public override StyleFieldType FieldType => StyleFieldType.SingleLineUpDown;

    /// <summary>The smallest value. (widget.json field "minimumValue")</summary>
    public decimal MinimumValue { get => setting<decimal>(@"minimumValue", 0); set => setSetting(@"minimumValue", value); }

    /// <summary>The largest value. (widget.json field "maximumValue")</summary>
    public decimal MaximumValue { get => setting<decimal>(@"maximumValue", 100); set => setSetting(@"maximumValue", value); }
}
