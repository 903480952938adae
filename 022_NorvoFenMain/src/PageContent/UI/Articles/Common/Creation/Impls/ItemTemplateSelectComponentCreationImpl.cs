/*
 * A thin subclass: the field definition goes to the base constructor, and the class adds no
 * further members.
 */
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;

namespace NorvoFen.Main.PageContent.UI.Articles.Common.Creation.Impls
{
    public sealed class ItemTemplateSelectComponentCreationImpl : ComponentCreationImplBase
    {
        public ItemTemplateSelectComponentCreationImpl(WebStyleFieldDefinitionBase fieldDefinition) : base(fieldDefinition)
        {
        }
    }
}
