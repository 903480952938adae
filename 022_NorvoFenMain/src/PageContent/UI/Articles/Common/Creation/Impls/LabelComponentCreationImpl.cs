/*
 * Sealed type that forwards its field definition to the base and otherwise adds nothing of its
 * own.
 */
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;

namespace NorvoFen.Main.PageContent.UI.Articles.Common.Creation.Impls
{
    public sealed class LabelComponentCreationImpl : ComponentCreationImplBase
    {
        public LabelComponentCreationImpl(WebStyleFieldDefinitionBase fieldDefinition) : base(fieldDefinition)
        {
        }
    }
}
