/*
 * Creates the static text for a label field. It picks one of six label classes from the
 * definition's Size and Bold settings, then copies IsGrayed, Title and fixed layout settings onto
 * it. On a non-create pass it instead finds the existing label by the definition's ID. The
 * definition is cast before the branch, so a mismatched definition type throws in both modes.
 */
using System;
using NorvoFen.Main.PageContent.Articles.Common.CombinedInformation;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;
using NorvoFen.ExtendedControls.Core.General.HighDpiHelper;
using NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit;
using DevExpress.XtraEditors;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;

namespace NorvoFen.Main.PageContent.Articles.Common.Creation.Impls;

public class FieldCreationImplLabel(WebStyleFieldDefinitionBase fieldDefinition) : FieldCreationImplBase(fieldDefinition)
{
    public override SingleControlCreationResult CreateControl(bool create, AllControlsCreationContext allControlsCreationContext, FieldCreationAndExchangeCombinedInformation combinedInformation)
    {
        WebStyleFieldDefinitionLabel def = (WebStyleFieldDefinitionLabel) FieldDefinition;

        LabelControl control;
        if (create)
        {
            // Size picks the label family and Bold picks the weight within it; for example, Small
            // with Bold gives MyLabelSmallBoldControl. IsGrayed is copied onto every variant.
            switch (def.Size)
            {
                case WebStyleFieldDefinitionLabel.LabelSize.Normal:
                    control = !def.Bold ? new MyLabelControl() { IsGrayed = def.IsGrayed } : new MyLabelBoldControl() { IsGrayed = def.IsGrayed };
                    break;
                case WebStyleFieldDefinitionLabel.LabelSize.Small:
                    control = !def.Bold ? new MyLabelSmallControl() { IsGrayed = def.IsGrayed } : new MyLabelSmallBoldControl() { IsGrayed = def.IsGrayed };
                    break;
                case WebStyleFieldDefinitionLabel.LabelSize.Large:
                    control = !def.Bold ? new MyLargeLabelControl() { IsGrayed = def.IsGrayed } : new MyLargeBoldLabelControl() { IsGrayed = def.IsGrayed };
                    break;
                default:
                    // A Size outside Normal, Small and Large, such as an out-of-range integer cast
                    // to the enum, stops creation here instead of falling back to a default label.
                    throw new ArgumentOutOfRangeException();
            }
            // The right margin of 7 and bottom margin of 3 are base-DPI values scaled for the
            // owning control; left and top stay 0.
            control.Margin = HighDpiFormCalculationHelper.CalculateDpiAwareSize(allControlsCreationContext.Owner.OwningControl, new Padding(0, 0, 7, 3));
            control.Text = def.Title;
            // With AutoSizeMode set to None, the label keeps the size the layout gives it instead
            // of growing to fit Title.
            control.AutoSizeMode = LabelAutoSizeMode.None;
            control.TabStop = false;
            control.BorderStyle = BorderStyles.NoBorder;
        }
        else
        {
            // The cast to the shared base type LabelControl accepts any of the six variants
            // created above.
            control = (LabelControl)allControlsCreationContext.FindControl(FieldDefinition.ID);
        }
        return new SingleControlCreationResult
        {
            Control = control
        };
    }
}
