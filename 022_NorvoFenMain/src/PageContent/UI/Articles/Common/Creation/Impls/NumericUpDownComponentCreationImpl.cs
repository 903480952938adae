/*
 * Its constructor hands the field definition to the base class; nothing else is declared here, so
 * behavior is inherited.
 */
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;

namespace NorvoFen.Main.PageContent.UI.Articles.Common.Creation.Impls
{
    public sealed class NumericUpDownComponentCreationImpl : ComponentCreationImplBase
    {
        public NumericUpDownComponentCreationImpl(WebStyleFieldDefinitionBase fieldDefinition) : base(fieldDefinition)
        {
        }
    }
}
