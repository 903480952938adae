/*
 * Carries an image object id. Unique starts as a new GUID per instance.
 */
using System;

namespace NorvoFen.Main.Preview.UI.InlineEditing.OnPageEditing.GeneralPurpose
{

    internal sealed class OnPageEditingShowImagePropertiesApiModel
    {
        public string Unique { get; set; } = Guid.NewGuid().ToString("N");

        public string ImageOid { get; set; }
    }
}
