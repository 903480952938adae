using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Core;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;

/// <summary>An article style field of the type TabularData.</summary>
public sealed class WebStyleFieldDefinitionTabularData : WebStyleFieldDefinitionBase
{
    public WebStyleFieldDefinitionTabularData()
    {
    }

    /// <summary>A new field of the style (it gets its ID when it is added).</summary>
    public WebStyleFieldDefinitionTabularData(IArticleStyleLike? styleLike)
        : base(styleLike)
    {
    }

    public override StyleFieldType FieldType => StyleFieldType.TabularData;

    /// <summary>The user may change the columns. (widget.json field "columnStructureEditorVisible")</summary>
    public bool ColumnStructureEditorVisible { get => setting<bool>(@"columnStructureEditorVisible", true); set => setSetting(@"columnStructureEditorVisible", value); }

    /// <summary>The user may change the table's styles. (widget.json field "tableStylesEditorVisible")</summary>
    public bool TableStylesEditorVisible { get => setting<bool>(@"tableStylesEditorVisible", true); set => setSetting(@"tableStylesEditorVisible", value); }

    /// <summary>The user may change the table's HTML attributes. (widget.json field "tableHtmlAttributesEditorVisible")</summary>
    public bool TableHtmlAttributesEditorVisible { get => setting<bool>(@"tableHtmlAttributesEditorVisible", false); set => setSetting(@"tableHtmlAttributesEditorVisible", value); }
}
