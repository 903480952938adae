/*
 * A sealed subclass that only passes its field definition to ComponentCreationImplBase, adding no
 * state or behavior of its own.
 */
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;

namespace NorvoFen.Main.PageContent.UI.Articles.Common.Creation.Impls
{
    public sealed class HeadlineComponentCreationImpl : ComponentCreationImplBase
    {
        public HeadlineComponentCreationImpl(WebStyleFieldDefinitionBase fieldDefinition) : base(fieldDefinition)
        {
        }
    }
}
