/*
 * Tells the caller of the simple editor whether the field style changed.
 */
namespace NorvoFen.Main.Attributes.SimpleEditing
{
    public sealed class AttributeEditSimpleComponentResult
    {
        public bool HasFieldStyleChanged { get; set; }
    }
}
