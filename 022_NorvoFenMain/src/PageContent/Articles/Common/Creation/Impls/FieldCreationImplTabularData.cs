/*
 * Supplies the tabular-data control for one field definition. On creation it wires committed and
 * live change handlers that notify the owner. Otherwise it fetches the existing control by the
 * definition's ID.
 */
#region

using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.TabularData.Main;
using NorvoFen.Main.PageContent.Articles.Common.CombinedInformation;
using NorvoFen.Main.PageContent.Articles.Common.DataExchange;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;

#endregion

namespace NorvoFen.Main.PageContent.Articles.Common.Creation.Impls;

public class FieldCreationImplTabularData(
  WebStyleFieldDefinitionBase fieldDefinition) : FieldCreationImplBase(fieldDefinition)
{
  public override SingleControlCreationResult CreateControl(bool create,
    AllControlsCreationContext allControlsCreationContext, FieldCreationAndExchangeCombinedInformation combinedInformation)
  {
    TabularDataControl control;
    if (create)
    {
      control = new TabularDataControl();

      WebStyleFieldDefinitionBase def = FieldDefinition;
      // Both handlers pass null instead of a value, so the owner gets only the definition and the
      // control. The live handler adds true as its fourth argument.
      control.EditControlValueChanged += (_, _) => allControlsCreationContext.Owner.NotifyControlValueChanged(def, control, null);
      control.EditControlLiveValueChanged += (_, _) => allControlsCreationContext.Owner.NotifyControlValueChanged(def, control, null, true);
    }
    else
    {
      control = (TabularDataControl)allControlsCreationContext.FindControl.Invoke(FieldDefinition.ID);
    }

    return new SingleControlCreationResult { Control = control };
  }
}
