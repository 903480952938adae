/*
 * Reports success, the field name, and a StringObjectDictionary of values.
 */
using NorvoFen.CommonInterfaces;

namespace NorvoFen.Main.Preview.UI.InlineEditing.OnPageEditing.GeneralPurpose
{

    internal sealed class OnPageEditingSelectCssBackgroundImageResultApiModel
    {
        public bool Success { get; set; }
        public string FieldName { get; set; }

        public StringObjectDictionary Values { get; set; }
    }
}
