/*
 * A thin sealed subclass: construction hands the field definition to the base, and no other logic
 * is declared here.
 */
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;

namespace NorvoFen.Main.PageContent.UI.Articles.Common.Creation.Impls
{
    public sealed class PictureBoxComponentCreationImpl : ComponentCreationImplBase
    {
        public PictureBoxComponentCreationImpl(WebStyleFieldDefinitionBase fieldDefinition) : base(fieldDefinition)
        {
        }
    }
}
