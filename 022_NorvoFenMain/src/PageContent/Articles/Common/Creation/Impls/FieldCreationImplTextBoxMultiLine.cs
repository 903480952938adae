/*
 * Supplies a multi-line text editor for one field definition. On creation it sets up typing and
 * display behaviour, applies a non-empty placeholder and wires committed and live change handlers
 * to the owner. Otherwise it fetches the existing editor by the definition's ID.
 */
#region

using System.Windows.Forms;
using Zeta.VoyagerLibrary.Core.WinForms.Common;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.MiscControls;
using NorvoFen.Main.PageContent.Articles.Common.CombinedInformation;
using NorvoFen.Main.PageContent.Articles.Common.DataExchange;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;

#endregion

namespace NorvoFen.Main.PageContent.Articles.Common.Creation.Impls;

public class FieldCreationImplTextBoxMultiLine(WebStyleFieldDefinitionBase fieldDefinition) : FieldCreationImplBase(fieldDefinition)
{
  public override SingleControlCreationResult? CreateControl (bool create, AllControlsCreationContext allControlsCreationContext, FieldCreationAndExchangeCombinedInformation combinedInformation)
  {
    MoreExtendedMemoEdit control;
    if (create)
    {
      WebStyleFieldDefinitionTextBoxMultiLine def = (WebStyleFieldDefinitionTextBoxMultiLine)FieldDefinition;

      control = new MoreExtendedMemoEdit();
      // AcceptsReturn makes Enter insert a line break rather than trigger a default button.
      // HideSelection set to false keeps the selection visible after focus leaves.
      control.Properties.AcceptsReturn = true;
      control.Properties.HideSelection = false;
      // Text wraps at the edge, so only a vertical scrollbar is needed.
      control.Properties.WordWrap = true;
      control.Properties.ScrollBars = ScrollBars.Vertical;
      // The prompt is set only for a non-empty placeholder, so an empty one leaves the control's
      // default prompt in place.
      if (!string.IsNullOrEmpty (def.PlaceholderText))
      {
        control.Properties.NullValuePrompt = def.PlaceholderText;
      }

      control.EditControlValueChanged += (_, _) => allControlsCreationContext.Owner.NotifyControlValueChanged (def, control, control.ControlValue );
      // The live handler reports in-progress edits, flagged by the trailing true. The handler
      // above reports committed values only.
      control.EditControlLiveValueChanged += (_, _) => allControlsCreationContext.Owner.NotifyControlValueChanged (def, control, control.ControlValue, true );
    }
    else
    {
      control = (MoreExtendedMemoEdit)allControlsCreationContext.FindControl.Invoke (FieldDefinition.ID);
    }

    return new SingleControlCreationResult { Control = control };
  }
}
