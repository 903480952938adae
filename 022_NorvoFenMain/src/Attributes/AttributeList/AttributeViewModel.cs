/*
 * Wraps a WebAttribute for one row of the attribute list, forwarding each property to it, so
 * Attribute must be set before any property is read or written.
 */
using NorvoFen.RuntimeBusinessLogic.Webbing.Attributes;

namespace NorvoFen.Main.Attributes.AttributeList
{
    /// <summary>
    /// View Model für die Anzeige den des Attribut in der Attribut-Liste
    /// </summary>
    public sealed class AttributeViewModel
    {
        public WebAttribute Attribute { get; set; }

        /// <summary>
        /// The getter reads UINameIntelligent but the setter writes Name, so the value read back
        /// may differ from the value assigned.
        /// </summary>
        public string Name
        {
            get => Attribute.UINameIntelligent;
            set => Attribute.Name = value;
        }
        public string Value
        {
            get => Attribute.Value;
            set => Attribute.Value = value;
        }

        public string CategoryName
        {
            get => Attribute.CategoryName;
            set => Attribute.CategoryName = value;
        }
    }
}
