/*
 * Adds no behavior of its own: the constructor hands the field definition to the base class, which
 * keeps it.
 */
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;

namespace NorvoFen.Main.PageContent.UI.Articles.Common.Creation.Impls
{
    public sealed class AnnotationComponentCreationImpl : ComponentCreationImplBase
    {
        public AnnotationComponentCreationImpl(WebStyleFieldDefinitionBase fieldDefinition) : base(fieldDefinition)
        {
        }
    }
}
