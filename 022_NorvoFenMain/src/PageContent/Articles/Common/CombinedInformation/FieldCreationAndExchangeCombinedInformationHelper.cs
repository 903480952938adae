/*
 * Builds the combined information for field definitions. CreateOne constructs each part in
 * dependency order and bundles them, and CreateAll applies it to a list. The
 * FieldCreationInformation built first is passed into every later part, and the UI-optimized
 * definition is passed into the LayoutItem, so all parts of one field share the same instances.
 * CreationResult is left unset here.
 */
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core.Skinning.CustomToolTip;
using NorvoFen.Main.PageContent.Articles.Common.Creation;
using NorvoFen.Main.PageContent.Articles.Common.DataExchange;
using NorvoFen.Main.PageContent.Articles.Common.Layouting;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Core;

namespace NorvoFen.Main.PageContent.Articles.Common.CombinedInformation;

public static class
  FieldCreationAndExchangeCombinedInformationHelper {
  /// <summary>
  /// owningControl goes into both the creation information and the UI-optimized definition.
  /// toolTipController and creationHost go only into the creation information. The expression
  /// evaluator is used only by the UI-optimized definition.
  /// </summary>
  public static FieldCreationAndExchangeCombinedInformation CreateOne(
    WebStyleFieldDefinitionBase fieldDefinition,
    Control owningControl,
    MyToolTipController toolTipController,
    IControlsCreationHost creationHost,
    IFieldLayoutSimpleExpressionEvaluator expressionEvaluator
  ) {
    // __ FieldCreationInformation
    var fieldCreationInformation = new FieldCreationInformation(fieldDefinition,
                                                                owningControl,
                                                                toolTipController,
                                                                creationHost);

    // __ ItemExchangeInformation
    var itemExchangeInformation = new ItemExchangeInformation(fieldDefinition,
                                                              fieldCreationInformation);

    // __ UIOptimizedFieldDefinition
    var uIOptimizedFieldDefinition = new UIOptimizedFieldDefinition(owningControl,
                                                                    fieldDefinition,
                                                                    fieldCreationInformation,
                                                                    expressionEvaluator);

    // __ LayoutItem
    var layoutItem = new LayoutItem(fieldDefinition,
                                    uIOptimizedFieldDefinition,
                                    fieldCreationInformation);

    // CreationResult stays null here. It is settable so that a later step can store the created or
    // found control.
    var field = new FieldCreationAndExchangeCombinedInformation {
                                                                  FieldDefinition            = fieldDefinition,
                                                                  FieldCreationInformation   = fieldCreationInformation,
                                                                  ItemExchangeInformation    = itemExchangeInformation,
                                                                  UIOptimizedFieldDefinition = uIOptimizedFieldDefinition,
                                                                  LayoutItem                 = layoutItem
                                                                };

    return field;
  }

  public static List<FieldCreationAndExchangeCombinedInformation> CreateAll(
    IList<WebStyleFieldDefinitionBase> fieldDefinitions,
    Control owningControl,
    MyToolTipController toolTipController,
    IControlsCreationHost creationHost,
    IFieldLayoutSimpleExpressionEvaluator expressionEvaluator) {
    // All fields share the same owning control, tool tip controller, creation host and evaluator.
    // ToList forces creation at once, so each definition gets exactly one combined object, in
    // input order. An empty list gives an empty result, and a null list makes Select throw
    // ArgumentNullException.
    return fieldDefinitions.Select(fd => CreateOne(
                                                    fd,
                                                    owningControl,
                                                    toolTipController,
                                                    creationHost,
                                                    expressionEvaluator))
                           .ToList();
  }
}
