/*
 * Adds no members of its own: the field definition is passed up to the base constructor and stored
 * there.
 */
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;

namespace NorvoFen.Main.PageContent.UI.Articles.Common.Creation.Impls
{
    public sealed class Padding2LrComponentCreationImpl : ComponentCreationImplBase
    {
        public Padding2LrComponentCreationImpl(WebStyleFieldDefinitionBase fieldDefinition) : base(fieldDefinition)
        {
        }
    }
}
