/*
 * Input for the simple attribute editor: the attribute, names it may not take, whether renaming is
 * allowed, its page and further flags.
 */
using NorvoFen.RuntimeBusinessLogic.Webbing.Attributes;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

namespace NorvoFen.Main.Attributes.SimpleEditing
{
    public sealed class AttributeEditSimpleComponentInformation
    {
        /// <summary>
        /// required forces every caller to set it, even when it is null.
        /// </summary>
        public required WebAttribute? Attribute { get; init; }
        public List<string> ForbiddenNames { get; set; }
        public bool AllowNameChange { get; set; }
        public WebPage? AssociatedPage { get; set; }
        public bool IsEntailedAttribute { get; set; }
        public bool AllowMore { get; set; }
    }
}
