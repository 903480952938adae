/*
 * Its lone constructor forwards the field definition to the base; the class itself declares
 * nothing else beyond that.
 */
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;

namespace NorvoFen.Main.PageContent.UI.Articles.Common.Creation.Impls
{
    public sealed class UserSelectComponentCreationImpl : ComponentCreationImplBase
    {
        public UserSelectComponentCreationImpl(WebStyleFieldDefinitionBase fieldDefinition) : base(fieldDefinition)
        {
        }
    }
}
