using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using Newtonsoft.Json.Linq;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Core;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;

/// <summary>
/// An article style field of the type DropDownList: its entries are the "listValues", each "text" or
/// "text|value" ("showEmptyListValue" offers an empty entry first).
/// </summary>
public sealed class WebStyleFieldDefinitionDropDownList : WebStyleFieldDefinitionBase
{
    public WebStyleFieldDefinitionDropDownList()
    {
    }

    /// <summary>A new field of the style (it gets its ID when it is added).</summary>
    public WebStyleFieldDefinitionDropDownList(IArticleStyleLike? styleLike)
        : base(styleLike)
    {
    }

    public override StyleFieldType FieldType => StyleFieldType.DropDownList;

    public bool ShowEmptyListValue { get; set; }

    /// <summary>The entries as (text, value).</summary>
    public Tuple<string, string>[] Values => ListValues.Select(v =>
    {
        var i = v.IndexOf('|');
        return i < 0 ? Tuple.Create(v, v) : Tuple.Create(v.Substring(0, i), v.Substring(i + 1));
    }).ToArray();

    protected override void readSpecific(JObject json) => ShowEmptyListValue = (bool?)json["showEmptyListValue"] ?? false;

    protected override void writeSpecific(JObject json) => json["showEmptyListValue"] = ShowEmptyListValue;
}
