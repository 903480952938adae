/*
 * A thin sealed subclass: construction passes the field definition up to the base, and no other
 * members exist here.
 */
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;

namespace NorvoFen.Main.PageContent.UI.Articles.Common.Creation.Impls
{
    public sealed class CheckBoxComponentCreationImpl : ComponentCreationImplBase
    {
        public CheckBoxComponentCreationImpl(WebStyleFieldDefinitionBase fieldDefinition) : base(fieldDefinition)
        {
        }
    }
}
