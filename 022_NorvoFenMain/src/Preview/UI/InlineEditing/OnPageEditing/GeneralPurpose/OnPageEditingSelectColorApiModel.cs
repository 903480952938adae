/*
 * Carries a screen position, a ZpLeScope value, an id and a field name.
 */
namespace NorvoFen.Main.Preview.UI.InlineEditing.OnPageEditing.GeneralPurpose
{

    internal sealed class OnPageEditingSelectColorApiModel
    {
        public int Left { get; set; }
        public int Top { get; set; }

        public ScopeType ZpLeScope { get; set; }

        public int ID { get; set; }
        public string FieldName { get; set; }
    }
}
