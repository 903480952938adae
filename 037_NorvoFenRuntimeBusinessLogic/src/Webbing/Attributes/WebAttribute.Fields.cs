using System.Data;
using Newtonsoft.Json.Linq;
using NorvoFen.CommonInterfaces;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Misc;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Attributes;

/// <summary>
/// How an attribute's value is edited: its field style holds the one field (named <see cref="ValueFieldName"/>)
/// that the attribute dialog shows for the value, stored as JSON in [FieldStyle]. A template attribute
/// also says in which attribute lists attributes of its name are left out ([HiddenIn]).
/// </summary>
public partial class WebAttribute : IDynamicDialogPartProvider
{
    /// <summary>The name of the field that edits the value.</summary>
    public const string ValueFieldName = @"value";

    private WebArticleStyle? _fieldStyle;
    private StringObjectDictionary? _dialogValues;

    /// <summary>The lists that leave out attributes of this name (for a template attribute).</summary>
    public AttributeHiddenIn HiddenIn { get; set; }

    /// <summary>The style whose field edits the value; empty (no field: a text box) until one is chosen.</summary>
    public WebArticleStyle FieldStyle => _fieldStyle ??= new WebArticleStyle { Name = Name };

    /// <summary>
    /// Set when the attribute's field was changed in a way that the attributes of the same name on the
    /// pages must take over: the next <see cref="Store"/> gives them the field style, too.
    /// </summary>
    public bool MustPropagateFieldToChildren { get; set; }

    IArticleStyleLike? IDynamicDialogPartProvider.ArticleStyle => FieldStyle;

    bool IDynamicDialogPartProvider.IsNew => IsNew;

    /// <summary>The value under the name of the field; what the field writes becomes <see cref="Value"/> when the attribute is stored or copied.</summary>
    StringObjectDictionary IDynamicDialogPartProvider.Values =>
        _dialogValues ??= new StringObjectDictionary { [valueFieldName] = Value! };

    WebArticle? IDynamicDialogPartProvider.Article => null;

    private string valueFieldName => FieldStyle.GetInnermostDefinitionAllFlatForAttributes()?.Name ?? ValueFieldName;

    private void flushDialogValues()
    {
        if (_dialogValues == null) return;
        if (_dialogValues.TryGetValue(valueFieldName, out var value)) Value = value == null ? null : WebArticleValues.ToText(value);
        _dialogValues = null;
    }

    private void loadFieldsFrom(DataRow row)
    {
        HiddenIn = (AttributeHiddenIn)GetInt(row, @"HiddenIn");
        _fieldStyle = null;
        var json = GetString(row, @"FieldStyle");
        if (string.IsNullOrWhiteSpace(json)) return;
        foreach (var field in JArray.Parse(json!).OfType<JObject>()) FieldStyle.AddFieldDefinition(WebStyleFieldDefinitionBase.FromJson(field));
    }

    private void writeFieldsTo(DataRow row)
    {
        row[@"HiddenIn"] = (int)HiddenIn;
        row[@"FieldStyle"] = ToDb(_fieldStyle is { FieldDefinitions.Count: > 0 } style
            ? new JArray(style.FieldDefinitions.Select(f => f.ToJson())).ToString(Newtonsoft.Json.Formatting.None)
            : null);
    }

    private void copyFieldsFrom(WebAttribute source)
    {
        source.flushDialogValues();
        _dialogValues = null;
        HiddenIn = source.HiddenIn;
        _fieldStyle = source._fieldStyle?.Clone();
        MustPropagateFieldToChildren = source.MustPropagateFieldToChildren;
    }

    /// <summary>Gives the attributes of the same name on the pages this attribute's field style.</summary>
    private void propagateFieldToChildren(StoreInformation storeInformation)
    {
        if (!MustPropagateFieldToChildren) return;
        MustPropagateFieldToChildren = false;
        foreach (var other in WebProject.AttributeManager.GetAllAttributesRaw()
                     .Where(a => a.ID != ID && !a.IsTemplateAttribute && !a.IsGlobal &&
                                 string.Equals(a.Name, Name, StringComparison.OrdinalIgnoreCase)).ToList())
        {
            other._fieldStyle = _fieldStyle?.Clone();
            other.Store(storeInformation);
        }
    }
}
