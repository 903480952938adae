using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Core;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;

/// <summary>An article style field of the type CheckedList.</summary>
public sealed class WebStyleFieldDefinitionCheckedList : WebStyleFieldDefinitionBase
{
    public WebStyleFieldDefinitionCheckedList()
    {
    }

    /// <summary>A new field of the style (it gets its ID when it is added).</summary>
    public WebStyleFieldDefinitionCheckedList(IArticleStyleLike? styleLike)
        : base(styleLike)
    {
    }

    public override StyleFieldType FieldType => StyleFieldType.CheckedList;

    /// <summary>The entries to check as (text, value): the field's "listValues", each "text" or "text|value".</summary>
    public List<Tuple<string, string>> Values => ListValues.Select(v =>
    {
        var i = v.IndexOf('|');
        return i < 0 ? Tuple.Create(v, v) : Tuple.Create(v.Substring(0, i), v.Substring(i + 1));
    }).ToList();

    /// <summary>Several entries may be checked. (widget.json field "multiSelect")</summary>
    public bool MultiSelect { get => setting<bool>(@"multiSelect", true); set => setSetting(@"multiSelect", value); }

    /// <summary>What separates the checked values in the article's value. (widget.json field "separator")</summary>
    public string Separator { get => setting<string>(@"separator", ","); set => setSetting(@"separator", value); }
}
