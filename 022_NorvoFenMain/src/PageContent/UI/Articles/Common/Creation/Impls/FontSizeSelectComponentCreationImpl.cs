/*
 * No members of its own besides the constructor, which stores the field definition through the
 * base class as given.
 */
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;

namespace NorvoFen.Main.PageContent.UI.Articles.Common.Creation.Impls
{
    public sealed class FontSizeSelectComponentCreationImpl : ComponentCreationImplBase
    {
        public FontSizeSelectComponentCreationImpl(WebStyleFieldDefinitionBase fieldDefinition) : base(fieldDefinition)
        {
        }
    }
}
