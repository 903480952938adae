/*
 * Carries an image object id. Unique defaults to a fresh 32-digit hex GUID.
 */
using System;

namespace NorvoFen.Main.Preview.UI.InlineEditing.OnPageEditing.GeneralPurpose
{

    internal sealed class OnPageEditingShowImageInImageManagementFormApiModel
    {
        public string Unique { get; set; } = Guid.NewGuid().ToString("N");

        public string ImageOid { get; set; }

    }
}
