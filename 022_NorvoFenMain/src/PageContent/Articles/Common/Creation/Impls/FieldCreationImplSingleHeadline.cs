/*
 * Supplies the headline input control for one field definition. When create is true it builds a
 * new SingleHeadlineUserControlNew, copies a non-empty placeholder into its prompt and reports
 * committed value changes to the owner. Otherwise it fetches the already existing control through
 * the context's lookup delegate, using the definition's ID.
 */
#region

using DevExpress.Utils.Layout;
using DevExpress.XtraEditors;
using NorvoFen.ExtendedControls.Core.General.HighDpiHelper;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.Headline;
using NorvoFen.Main.PageContent.Articles.Common.CombinedInformation;
using NorvoFen.Main.PageContent.Articles.Common.DataExchange;
using NorvoFen.RuntimeBase.Collections;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;

#endregion

namespace NorvoFen.Main.PageContent.Articles.Common.Creation.Impls;

public class FieldCreationImplSingleHeadline(WebStyleFieldDefinitionBase fieldDefinition) : FieldCreationImplBase(fieldDefinition)
{
  public override SingleControlCreationResult? CreateControl (bool create, AllControlsCreationContext allControlsCreationContext, FieldCreationAndExchangeCombinedInformation combinedInformation)
  {
    SingleHeadlineUserControlNew control;
    if (create)
    {
      WebStyleFieldDefinitionSingleHeadline def = (WebStyleFieldDefinitionSingleHeadline)FieldDefinition;

      control = new SingleHeadlineUserControlNew();
      if (!string.IsNullOrEmpty (def.PlaceholderText))
      {
        control.NullValuePrompt = def.PlaceholderText;
      }

      // Only committed changes are reported here, with the control's current value; this control
      // gets no live-value handler.
      control.EditControlValueChanged += (_, _) => allControlsCreationContext.Owner.NotifyControlValueChanged (def, control, control.ControlValue);
    }
    else
    {
      // The cast throws InvalidCastException if the control registered under this ID is of another
      // type.
      control = (SingleHeadlineUserControlNew)allControlsCreationContext.FindControl.Invoke (FieldDefinition.ID);
    }

    return new SingleControlCreationResult { Control = control };
  }
}
