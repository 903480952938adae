/*
 * Contains just a constructor that forwards the field definition to the base, where it stays
 * read-only after construction.
 */
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;

namespace NorvoFen.Main.PageContent.UI.Articles.Common.Creation.Impls
{
    public sealed class FontFamilySelectComponentCreationImpl : ComponentCreationImplBase
    {
        public FontFamilySelectComponentCreationImpl(WebStyleFieldDefinitionBase fieldDefinition) : base(fieldDefinition)
        {
        }
    }
}
