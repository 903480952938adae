/*
 * Creates, or looks up, the token edit control for a field. On create, it fills a new control with
 * every distinct token of the web project and wires both value-change events to the owner.
 * Otherwise it returns whatever control is registered under the field's ID.
 */
using System.Windows.Forms;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.TokenEdit;
using NorvoFen.Main.PageContent.Articles.Common.CombinedInformation;
using NorvoFen.Main.PageContent.Articles.Common.DataExchange;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.TokenEdit;

namespace NorvoFen.Main.PageContent.Articles.Common.Creation.Impls;

public class FieldCreationImplTokenEdit(WebStyleFieldDefinitionBase fieldDefinition)
  : FieldCreationImplBase(fieldDefinition) {
  public override SingleControlCreationResult CreateControl(
    bool create,
    AllControlsCreationContext allControlsCreationContext,
    FieldCreationAndExchangeCombinedInformation combinedInformation) {
    if (create) {
      var control = new TokenEditControlNew();
      // This is captured by the handlers below, which pass null as the value and use true to flag
      // live edits. Owner is checked for null at each event, so a missing owner just drops the
      // notification.
      var def     = FieldDefinition;
      MoreLinq.MoreEnumerable.ForEach(TokenEditController.GetAllDistinctTokens(allControlsCreationContext.WebProject),
                                      token => { control.AddToken(token); });

      Control result = control;
      control.EditControlValueChanged +=
        (_, _) => allControlsCreationContext.Owner?.NotifyControlValueChanged(def, control, null, false);
      control.EditControlLiveValueChanged +=
        (_, _) => allControlsCreationContext.Owner?.NotifyControlValueChanged(def, control, null, true);
      return new SingleControlCreationResult { Control = result };
    }

    var r = allControlsCreationContext.FindControl(FieldDefinition.ID);
    return new SingleControlCreationResult { Control = r };
  }
}
