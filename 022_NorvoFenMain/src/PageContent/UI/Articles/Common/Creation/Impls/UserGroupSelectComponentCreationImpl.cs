/*
 * Sealed type that only passes its field definition up to the base constructor and adds no other
 * members of its own.
 */
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;

namespace NorvoFen.Main.PageContent.UI.Articles.Common.Creation.Impls
{
    public sealed class UserGroupSelectComponentCreationImpl : ComponentCreationImplBase
    {
        public UserGroupSelectComponentCreationImpl(WebStyleFieldDefinitionBase fieldDefinition) : base(fieldDefinition)
        {
        }
    }
}
