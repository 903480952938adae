/*
 * Base for the per-field-type implementations that create or look up a field's control and read
 * the field's value as formatted text.
 */
using NorvoFen.Main.PageContent.Articles.Common.CombinedInformation;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Misc;

namespace NorvoFen.Main.PageContent.Articles.Common.Creation.Impls
{
    public abstract class FieldCreationImplBase
    {
        public abstract SingleControlCreationResult CreateControl(bool create, AllControlsCreationContext allControlsCreationContext, FieldCreationAndExchangeCombinedInformation combinedInformation);

        protected FieldCreationImplBase(WebStyleFieldDefinitionBase fieldDefinition)
        {
            this.FieldDefinition = fieldDefinition;
        }

        protected WebStyleFieldDefinitionBase FieldDefinition { get; }

        /// <summary>
        /// With isCreated, the value comes from the control through IGetSetValue, and a null
        /// control gives a null value. Otherwise the value is read from provider.Values under the
        /// field name, or under the empty string when the name is null. Both paths format it with
        /// the definition's FormatString and the article's web project, which is null when there is
        /// no article.
        /// </summary>
        public virtual string IntelligentGetFieldValue(string name, bool isCreated, System.Windows.Forms.Control control, IDynamicDialogPartProvider provider)
        {
            if (isCreated)
            {
                var ev = (Zeta.VoyagerLibrary.Core.WinForms.Common.IGetSetValue)control;
                object? val = ev?.ControlValue;
                string s = this.FieldDefinition.FormatString(val, provider.Article?.WebProject);
                return s;
            }
            else
            {
                var val = provider.Values[this.FieldDefinition.Name ?? string.Empty];
                var s = this.FieldDefinition.FormatString(val, provider.Article?.WebProject);
                return s;
            }
        }
    }
}
