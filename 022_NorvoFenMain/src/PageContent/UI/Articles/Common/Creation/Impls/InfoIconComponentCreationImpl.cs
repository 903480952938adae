/*
 * Declares a constructor and nothing more; the field definition passes unchanged to the base class
 * for storage.
 */
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;

namespace NorvoFen.Main.PageContent.UI.Articles.Common.Creation.Impls
{
    public sealed class InfoIconComponentCreationImpl : ComponentCreationImplBase
    {
        public InfoIconComponentCreationImpl(WebStyleFieldDefinitionBase fieldDefinition) : base(fieldDefinition)
        {
        }
    }
}
