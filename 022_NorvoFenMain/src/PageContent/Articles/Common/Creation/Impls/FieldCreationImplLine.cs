/*
 * Provides a separator line field: either a new LineUserControl whose visibility follows ShowLine,
 * or the existing control found by ID, together with a top padding that centres it vertically in
 * the field's height.
 */
using NorvoFen.ExtendedControls.Core.General;
using NorvoFen.Main.PageContent.Articles.Common.CombinedInformation;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;
using System.Windows.Forms;

namespace NorvoFen.Main.PageContent.Articles.Common.Creation.Impls;

public class FieldCreationImplLine(WebStyleFieldDefinitionBase fieldDefinition) : FieldCreationImplBase(fieldDefinition)
{
    public override SingleControlCreationResult CreateControl(bool create, AllControlsCreationContext allControlsCreationContext, FieldCreationAndExchangeCombinedInformation combinedInformation)
    {
        Control control;
        if (create)
        {
            WebStyleFieldDefinitionLine def = (WebStyleFieldDefinitionLine)FieldDefinition;
            // When ShowLine is false the control is still created and returned, only hidden.
            control = new LineUserControl
            {
                TabStop = false,
                Visible = def.ShowLine
            };
        }
        else
        {
            control = allControlsCreationContext.FindControl(FieldDefinition.ID);
        }
        // The top padding is half the gap between the field height and the control height,
        // computed in both modes. For example, 20 and 4 give 8; a control taller than the field
        // gives a negative value.
        return new SingleControlCreationResult
        {
            Control = control,
            YPaddingAddTop = (combinedInformation.UIOptimizedFieldDefinition.Height - control.Height) / 2
        };
    }
}
