/*
 * Carries a numeric id. Unique starts as a new 32-digit hex GUID.
 */
using System;

namespace NorvoFen.Main.Preview.UI.InlineEditing.OnPageEditing.GeneralPurpose
{

    internal sealed class OnPageEditingShowPageGooglePropertiesApiModel
    {
        public string Unique { get; set; } = Guid.NewGuid().ToString("N");

        public int Id { get; set; }
    }
}
