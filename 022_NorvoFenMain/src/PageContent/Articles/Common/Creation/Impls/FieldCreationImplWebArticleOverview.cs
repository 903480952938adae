/*
 * Creates, or looks up, the control that configures a web article overview field. On create, it
 * connects both change events to the owner with a null value, and the flag separates live changes
 * from committed ones. Only then does it initialize the control from the definition. Otherwise it
 * returns the control found by the field's ID.
 */
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.ArticleOverview;
using NorvoFen.Main.PageContent.Articles.Common.CombinedInformation;
using NorvoFen.Main.PageContent.Articles.Common.DataExchange;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;

namespace NorvoFen.Main.PageContent.Articles.Common.Creation.Impls;

public class FieldCreationImplWebArticleOverview(WebStyleFieldDefinitionBase fieldDefinition)
  : FieldCreationImplBase(fieldDefinition) {
  public override SingleControlCreationResult CreateControl(
    bool create,
    AllControlsCreationContext allControlsCreationContext,
    FieldCreationAndExchangeCombinedInformation combinedInformation) {
    WebArticleOverviewConfigureUserControl result;
    if (create) {
      var definition = (WebStyleFieldDefinitionWebArticleOverview)FieldDefinition;

      result = new WebArticleOverviewConfigureUserControl();

      result.EditControlValueChanged +=
        (_, _) => allControlsCreationContext.Owner.NotifyControlValueChanged(definition, result, null, false);
      result.EditControlLiveValueChanged += (_, _) =>
        allControlsCreationContext.Owner.NotifyControlValueChanged(definition,
                                                                   result,
                                                                   null,
                                                                   true);
      // Initialize runs last, after both handlers are attached. It gets the same definition object
      // through a fresh cast of FieldDefinition.
      result.Initialize((WebStyleFieldDefinitionWebArticleOverview)FieldDefinition); // config muss nach add erfolgen !!!
    } else {
      // If no control is registered under the ID, null is returned. A control of another type
      // makes the cast throw.
      result = (WebArticleOverviewConfigureUserControl)allControlsCreationContext.FindControl(FieldDefinition.ID);
    }

    return new SingleControlCreationResult { Control = result };
  }
}
