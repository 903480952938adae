/*
 * Supplies the article-select field's control: a new ArticleSelectUserControl wired to report
 * value changes, or the existing control found by the field's ID.
 */
using System.Windows.Forms;
using Zeta.VoyagerLibrary.Core.WinForms.Common;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.ArticleSelect;
using NorvoFen.Main.PageContent.Articles.Common.CombinedInformation;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;

namespace NorvoFen.Main.PageContent.Articles.Common.Creation.Impls
{
    public class FieldCreationImplArticleSelect : FieldCreationImplBase
    {
        public FieldCreationImplArticleSelect(WebStyleFieldDefinitionBase fieldDefinition)
            : base(fieldDefinition)
        {
        }

        /// <summary>
        /// Both events send the captured definition, the control and its current IGetSetValue value
        /// to the owner. The last argument is false for EditControlValueChanged and true for
        /// EditControlLiveValueChanged.
        /// </summary>
        public override SingleControlCreationResult CreateControl(bool create, AllControlsCreationContext allControlsCreationContext, FieldCreationAndExchangeCombinedInformation combinedInformation)
        {
            ArticleSelectUserControl ctrl;
            WebStyleFieldDefinitionBase def;
            if (create)
            {
                def = this.FieldDefinition;
                ctrl = new ArticleSelectUserControl();
                ctrl.EditControlValueChanged += (_, _) => allControlsCreationContext.Owner.NotifyControlValueChanged(def, ctrl, ((IGetSetValue)ctrl).ControlValue!, false);
                ctrl.EditControlLiveValueChanged += (_, _) => allControlsCreationContext.Owner.NotifyControlValueChanged(def, ctrl, ((IGetSetValue)ctrl).ControlValue!, true);
            }
            else
                ctrl = (ArticleSelectUserControl)allControlsCreationContext.FindControl(this.FieldDefinition.ID);
            // A looked-up control is cast directly, so a control of another type under this ID
            // throws InvalidCastException. Only Control is set, and the other values keep their
            // defaults of 0, false and null.
            return new SingleControlCreationResult()
            {
                Control = ctrl,
            };
        }
    }
}
