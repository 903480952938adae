/*
 * Yields a non-visual page item rather than a control. On creation it builds a
 * NonVisualArticleSoapCall from the web project and the field definition, initializes it and
 * returns it. On the lookup path it returns null.
 */
#region

using NorvoFen.Main.PageContent.Articles.Common.CombinedInformation;
using NorvoFen.Main.PageContent.Articles.NonVisuals;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;

#endregion

namespace NorvoFen.Main.PageContent.Articles.Common.Creation.Impls;

public class FieldCreationImplSoapCall(
  WebStyleFieldDefinitionBase fieldDefinition) : FieldCreationImplBase(fieldDefinition)
{
  public override SingleControlCreationResult? CreateControl(bool create,
    AllControlsCreationContext allControlsCreationContext, FieldCreationAndExchangeCombinedInformation combinedInformation)
  {
    if (create)
    {
      NonVisualArticleSoapCall nonVisualPageItem =
        new NonVisualArticleSoapCall(allControlsCreationContext.WebProject,
          FieldDefinition);

      // Initialize is called before the result is built, so the caller never receives an
      // uninitialized item.
      nonVisualPageItem.Initialize();

      return
        new SingleControlCreationResult { NonVisualPageItem = nonVisualPageItem};
    }

    return null;
  }
}
