/*
 * Supplies the check-box field's control, either built new with the field label as its text or
 * found again by the field's ID.
 */
using System.Windows.Forms;
using Zeta.VoyagerLibrary.Core.WinForms.Common;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.MiscControls;
using NorvoFen.Main.PageContent.Articles.Common.CombinedInformation;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;

namespace NorvoFen.Main.PageContent.Articles.Common.Creation.Impls
{
    public class FieldCreationImplCheckBox : FieldCreationImplBase
    {
        public FieldCreationImplCheckBox(WebStyleFieldDefinitionBase fieldDefinition)
            : base(fieldDefinition)
        {
        }

        public override SingleControlCreationResult CreateControl(bool create, AllControlsCreationContext allControlsCreationContext, FieldCreationAndExchangeCombinedInformation combinedInformation)
        {
            MoreExtendedCheckBox ctrl;
            WebStyleFieldDefinitionBase def;
            if (create)
            {
                // Create control.
                def = this.FieldDefinition;
                ctrl = new MoreExtendedCheckBox()
                {
                    Text = this.FieldDefinition.Label,
                };
                ctrl.Properties.AutoWidth = true;
                ctrl.Properties.AutoHeight = true;
                // The lambdas capture def and ctrl, so each event reports this definition, this
                // control and its current value to the owner. The last argument is false for
                // EditControlValueChanged and true for EditControlLiveValueChanged.
                ctrl.EditControlValueChanged += (_, _) => allControlsCreationContext.Owner.NotifyControlValueChanged(def, ctrl, ((IGetSetValue)ctrl).ControlValue!, false);
                ctrl.EditControlLiveValueChanged += (_, _) => allControlsCreationContext.Owner.NotifyControlValueChanged(def, ctrl, ((IGetSetValue)ctrl).ControlValue!, true);
            }
            else
                ctrl = (MoreExtendedCheckBox)allControlsCreationContext.FindControl(this.FieldDefinition.ID);
            // A lookup casts directly, so a control of another type under this ID throws.
            // UseRealControlHeightInSmallLabelAboveMode is set on both paths, and CreateControl
            // copies it onto FieldCreationInformation; the article-select result leaves it false.
            return new SingleControlCreationResult()
            {
                Control = ctrl,
                UseRealControlHeightInSmallLabelAboveMode = true,
            };
        }
    }
}
