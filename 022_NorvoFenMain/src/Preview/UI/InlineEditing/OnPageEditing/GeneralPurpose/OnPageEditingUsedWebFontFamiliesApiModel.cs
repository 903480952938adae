/*
 * Pairs a numeric id with a list of font-family entries.
 */
using System.Collections.Generic;

namespace NorvoFen.Main.Preview.UI.InlineEditing.OnPageEditing.GeneralPurpose
{

    internal sealed class OnPageEditingUsedWebFontFamiliesApiModel
    {

        public int Id { get; set; }
        public List<OnPageEditingUsedWebFontFamilyApiModel> Values { get; set; }
    }
}
