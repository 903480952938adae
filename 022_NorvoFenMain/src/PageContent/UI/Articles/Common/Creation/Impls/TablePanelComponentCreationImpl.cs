/*
 * Passes its field definition straight to the base constructor and declares no further state or
 * behavior of its own.
 */
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;

namespace NorvoFen.Main.PageContent.UI.Articles.Common.Creation.Impls
{
    public sealed class TablePanelComponentCreationImpl : ComponentCreationImplBase
    {
        public TablePanelComponentCreationImpl(WebStyleFieldDefinitionBase fieldDefinition) : base(fieldDefinition)
        {
        }
    }
}
