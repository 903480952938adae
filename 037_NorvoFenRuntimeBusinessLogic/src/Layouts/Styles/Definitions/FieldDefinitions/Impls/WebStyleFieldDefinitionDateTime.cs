using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Core;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;

/// <summary>An article style field of the type DateTime.</summary>
public sealed class WebStyleFieldDefinitionDateTime : WebStyleFieldDefinitionBase
{
    public WebStyleFieldDefinitionDateTime()
    {
    }

    /// <summary>A new field of the style (it gets its ID when it is added).</summary>
    public WebStyleFieldDefinitionDateTime(IArticleStyleLike? styleLike)
        : base(styleLike)
    {
    }

    public override StyleFieldType FieldType => StyleFieldType.DateTime;

    /// <summary>The time is entered too. (widget.json field "alsoShowTime")</summary>
    public bool AlsoShowTime { get => setting<bool>(@"alsoShowTime", false); set => setSetting(@"alsoShowTime", value); }
}
