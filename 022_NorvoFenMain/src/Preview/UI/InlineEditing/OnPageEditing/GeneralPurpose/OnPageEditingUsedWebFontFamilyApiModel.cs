/*
 * Describes one font family used: the name, a fallback text, category, kind, version, and lists of
 * variants and subsets.
 */
using System.Collections.Generic;

namespace NorvoFen.Main.Preview.UI.InlineEditing.OnPageEditing.GeneralPurpose
{

    internal sealed class OnPageEditingUsedWebFontFamilyApiModel
    {

        public string Family { get; set; }
        public string WithFallbacks { get; set; }
        public string Category { get; set; }
        public string Kind { get; set; }
        public string Version { get; set; }
        public List<string> Variants { get; set; }
        public List<string> Subsets { get; set; }
    }
}
