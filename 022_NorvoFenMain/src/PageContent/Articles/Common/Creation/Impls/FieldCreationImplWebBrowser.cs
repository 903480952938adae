/*
 * Creates, or looks up, the embedded WebView2 browser for a field. A new browser navigates
 * straight to the definition's initial URI for the web project.
 */
using System.Windows.Forms;
using NorvoFen.Main.Html.WebView2Simple;
using NorvoFen.Main.PageContent.Articles.Common.CombinedInformation;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;

namespace NorvoFen.Main.PageContent.Articles.Common.Creation.Impls;

public class FieldCreationImplWebBrowser(WebStyleFieldDefinitionBase fieldDefinition)
  : FieldCreationImplBase(fieldDefinition) {
  public override SingleControlCreationResult CreateControl(
    bool create,
    AllControlsCreationContext allControlsCreationContext,
    FieldCreationAndExchangeCombinedInformation combinedInformation) {

    // The cast runs before the branch, so even a lookup throws InvalidCastException when the
    // definition is not a web browser definition.
    var def = (WebStyleFieldDefinitionWebBrowser)FieldDefinition;

    Control result;
    if (create) {
      var localResult = new SimpleWebView2Browser();
      result = localResult;

      localResult.Navigate(def.GetInitialUri(allControlsCreationContext.WebProject)
                            .ToString());
      localResult.TabStop = true; // das z.B. brauche ich, damit ich TAB-Tastendruecke erkennen kann
    } else {
      // FindControl is invoked null-conditionally, so a missing lookup delegate yields a null
      // control instead of an exception.
      result = (SimpleWebView2Browser)allControlsCreationContext.FindControl?.Invoke(FieldDefinition.ID);
    }

    return new SingleControlCreationResult() { Control = result };
  }
}
