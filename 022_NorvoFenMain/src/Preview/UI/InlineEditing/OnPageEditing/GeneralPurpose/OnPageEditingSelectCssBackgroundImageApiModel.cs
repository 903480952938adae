/*
 * Carries a position, a ZpLeScope value, an id and a field name for a background-image choice.
 * Unique defaults to a new GUID.
 */
using System;

namespace NorvoFen.Main.Preview.UI.InlineEditing.OnPageEditing.GeneralPurpose
{

    internal sealed class OnPageEditingSelectCssBackgroundImageApiModel
    {
        public string Unique { get; set; } = Guid.NewGuid().ToString("N");

        public int Left { get; set; }
        public int Top { get; set; }

        public ScopeType ZpLeScope { get; set; }

        public int ID { get; set; }

        public string FieldName { get; set; }
    }
}
