using System;

namespace NorvoFen.Main.Preview.UI.InlineEditing.OnPageEditing.GeneralPurpose
{
  /// <summary>
  /// One named field exchanged with the editor: a headline key, a custom field name or "_rendered".
  /// </summary>
  internal sealed class OnPageEditingArticleValueApiModel
  {
    /// <summary>
    /// Name of value, i.e. "body"
    /// </summary>
    public string Name { get; set; }

    /// <summary>
    /// Value, i.e. <p>content</p> or http://...
    /// </summary>
    public string Value { get; set; }

    /// <summary>
    /// Optional head element, js and css.
    /// </summary>
    public string Head { get; set; }

    /// <summary>
    /// Optional field type, i.e. "String" or "HTML" etc for special rendering cases.
    /// </summary>
    public string FieldType { get; set; }
  }
}
