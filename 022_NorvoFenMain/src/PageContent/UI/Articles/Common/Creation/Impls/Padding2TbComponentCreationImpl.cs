/*
 * Sealed type with a single constructor that relays the field definition unchanged to the base
 * class for storage.
 */
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;

namespace NorvoFen.Main.PageContent.UI.Articles.Common.Creation.Impls
{
    public sealed class Padding2TbComponentCreationImpl : ComponentCreationImplBase
    {
        public Padding2TbComponentCreationImpl(WebStyleFieldDefinitionBase fieldDefinition) : base(fieldDefinition)
        {
        }
    }
}
