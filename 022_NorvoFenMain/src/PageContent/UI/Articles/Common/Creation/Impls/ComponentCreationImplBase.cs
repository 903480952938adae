/*
 * Base for the creation types here: keeps the field definition given at construction, read-only
 * and visible only to derived classes.
 */
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;

namespace NorvoFen.Main.PageContent.UI.Articles.Common.Creation.Impls
{
    public abstract class ComponentCreationImplBase
    {
        protected ComponentCreationImplBase(WebStyleFieldDefinitionBase fieldDefinition)
        {
            this.FieldDefinition = fieldDefinition;
        }

        protected WebStyleFieldDefinitionBase FieldDefinition { get; }
    }
}
