/*
 * Supplies an integer up-down editor for one field definition. On creation it applies the
 * definition's bounds and wires two handlers that report committed and live value changes to the
 * owner. On the lookup path it fetches the existing editor by the definition's ID.
 */
#region

using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.MiscControls;
using NorvoFen.Main.PageContent.Articles.Common.CombinedInformation;
using NorvoFen.Main.PageContent.Articles.Common.DataExchange;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;

#endregion

namespace NorvoFen.Main.PageContent.Articles.Common.Creation.Impls;

public class FieldCreationImplSingleLineUpDown(
  WebStyleFieldDefinitionBase fieldDefinition) : FieldCreationImplBase(fieldDefinition)
{
  public override SingleControlCreationResult? CreateControl(bool create,
    AllControlsCreationContext allControlsCreationContext, FieldCreationAndExchangeCombinedInformation combinedInformation)
  {
    MoreExtendedNumericUpDown control;
    if (create)
    {
      control = new MoreExtendedNumericUpDown();
      WebStyleFieldDefinitionSingleLineUpDown def = (WebStyleFieldDefinitionSingleLineUpDown)FieldDefinition;
      // Only whole numbers are allowed. The lower and upper bounds come straight from the
      // definition's MinimumValue and MaximumValue.
      control.Properties.IsFloatValue = false;
      control.Properties.MinValue = def.MinimumValue;
      control.Properties.MaxValue = def.MaximumValue;
      control.EditControlValueChanged += (_, _) => allControlsCreationContext.Owner.NotifyControlValueChanged(def, control, control.ControlValue);
      // The live handler passes true as a fourth argument, which the committed-change handler
      // above leaves out. In that way the owner can tell in-progress edits from finished ones.
      control.EditControlLiveValueChanged += (_, _) => allControlsCreationContext.Owner.NotifyControlValueChanged(def, control, control.ControlValue, true);
    }
    else
    {
      control = (MoreExtendedNumericUpDown)allControlsCreationContext.FindControl.Invoke(FieldDefinition.ID);
    }

    return new SingleControlCreationResult { Control = control };
  }
}
