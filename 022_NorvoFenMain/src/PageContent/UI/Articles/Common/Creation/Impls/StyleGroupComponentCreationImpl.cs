/*
 * Contains only a constructor forwarding the field definition to the base, which keeps it
 * read-only after construction.
 */
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;

namespace NorvoFen.Main.PageContent.UI.Articles.Common.Creation.Impls
{
    public sealed class StyleGroupComponentCreationImpl : ComponentCreationImplBase
    {
        public StyleGroupComponentCreationImpl(WebStyleFieldDefinitionBase fieldDefinition) : base(fieldDefinition)
        {
        }
    }
}
