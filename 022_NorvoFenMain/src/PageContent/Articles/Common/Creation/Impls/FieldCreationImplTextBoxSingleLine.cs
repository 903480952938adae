/*
 * Supplies a single-line text box for one field definition. On creation it adds DPI-scaled bottom
 * padding, switches to password masking or placeholder text, limits the length when a positive
 * maximum is given, and wires committed and live change handlers to the owner. Otherwise it
 * fetches the existing box by the definition's ID.
 */
#region

using NorvoFen.ExtendedControls.Core.General.HighDpiHelper;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.MiscControls;
using NorvoFen.Main.PageContent.Articles.Common.CombinedInformation;
using NorvoFen.Main.PageContent.Articles.Common.DataExchange;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;

#endregion

namespace NorvoFen.Main.PageContent.Articles.Common.Creation.Impls;

public class FieldCreationImplTextBoxSingleLine(WebStyleFieldDefinitionBase fieldDefinition) : FieldCreationImplBase(fieldDefinition)
{
  public override SingleControlCreationResult CreateControl(bool create, AllControlsCreationContext allControlsCreationContext, FieldCreationAndExchangeCombinedInformation combinedInformation)
  {
    MoreExtendedTextBox control;
    // The definition is cast before the branch, so the lookup path also throws if the definition
    // is not a single-line text box definition.
    WebStyleFieldDefinitionTextBoxSingleLine def = (WebStyleFieldDefinitionTextBoxSingleLine)FieldDefinition;
    if (create)
    {
      control = new MoreExtendedTextBox();
      // A 7-pixel bottom padding is scaled to the DPI of the owner's control.
      control.Padding = HighDpiFormCalculationHelper.CalculateDpiAwareSize(allControlsCreationContext.Owner.OwningControl, new System.Windows.Forms.Padding(0,0,0, 7), null);
      // Password fields mask input with a filled circle and never get a placeholder prompt.
      if (def.IsPassword)
      {
        control.Properties.PasswordChar = '\u25CF';
      }
      else
      {
        if (!string.IsNullOrEmpty (def.PlaceholderText))
        {
          control.Properties.NullValuePrompt = def.PlaceholderText;
        }
      }

      // A MaxCharacters of zero or less leaves MaxLength at the control's default.
      if (def.MaxCharacters > 0)
      {
        control.Properties.MaxLength = def.MaxCharacters;
      }

      control.EditControlValueChanged += (_, _) => allControlsCreationContext.Owner.NotifyControlValueChanged(def, control, control.ControlValue );
      // The trailing true marks the live, in-progress notification. The handler above reports
      // committed values.
      control.EditControlLiveValueChanged += (_, _) => allControlsCreationContext.Owner.NotifyControlValueChanged(def, control, control.ControlValue, true );
    }
    else
    {
      control = (MoreExtendedTextBox)allControlsCreationContext.FindControl.Invoke(FieldDefinition.ID);
    }

    return new SingleControlCreationResult { Control = control };
  }
}
