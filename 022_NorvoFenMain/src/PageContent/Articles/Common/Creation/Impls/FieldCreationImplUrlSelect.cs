/*
 * Creates, or looks up, the URL entry control for a field. On create, it applies the definition's
 * placeholder and connects the committed and live change events to the owner. Each event passes
 * the control's current value, read through IGetSetValue. Otherwise it fetches the existing
 * control by the field's ID.
 */
using Zeta.VoyagerLibrary.Core.WinForms.Common;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.Link;
using NorvoFen.Main.PageContent.Articles.Common.CombinedInformation;
using NorvoFen.Main.PageContent.Articles.Common.DataExchange;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;

namespace NorvoFen.Main.PageContent.Articles.Common.Creation.Impls;

public class FieldCreationImplUrlSelect(WebStyleFieldDefinitionBase fieldDefinition)
  : FieldCreationImplBase(fieldDefinition) {
  public override SingleControlCreationResult CreateControl(
    bool create,
    AllControlsCreationContext allControlsCreationContext,
    FieldCreationAndExchangeCombinedInformation combinedInformation) {
    UrlEnterUserControl result;
    if (create) {
      result = new UrlEnterUserControl();
      // The cast only runs when creating, and it throws InvalidCastException if a field of another
      // definition type is routed here.
      var definition = (WebStyleFieldDefinitionUrlSelect)FieldDefinition;

      // A null or empty placeholder leaves the control's own prompt untouched.
      if (string.IsNullOrEmpty(definition.PlaceholderText) == false) {
        result.SetNullValuePrompt(definition.PlaceholderText);
      }

      result.EditControlValueChanged +=
        (_, _) => allControlsCreationContext.Owner.NotifyControlValueChanged(definition,
                                                                             result,
                                                                             ((IGetSetValue)result).ControlValue,
                                                                             false);
      result.EditControlLiveValueChanged += (_, _) =>
        allControlsCreationContext.Owner.NotifyControlValueChanged(definition,
                                                                   result,
                                                                   ((IGetSetValue)result).ControlValue,
                                                                   true);
    } else {
      // A control of another type found under the ID makes this cast throw. A null lookup result
      // passes through as null.
      result = (UrlEnterUserControl)allControlsCreationContext.FindControl(FieldDefinition.ID);
    }

    return new SingleControlCreationResult { Control = result };
  }
}
