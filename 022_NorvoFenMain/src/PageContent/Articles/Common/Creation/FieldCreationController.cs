/*
 * Builds the controls for every field described in the context's combined information and then
 * post-processes them. Each entry gets a control from its own creation implementation, and the
 * result is stored back on the entry. When a field is a table panel, its child definitions get new
 * entries, which are appended to the shared list and then created inside that panel, recursing for
 * nested panels. Only after all controls exist does a second pass call PostProcess on every entry,
 * children included.
 */
using System.Collections.Generic;
using System.Linq;
using Zeta.VoyagerLibrary.Core.Common;
using NorvoFen.Main.PageContent.Articles.Common.CombinedInformation;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Core;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;

namespace NorvoFen.Main.PageContent.Articles.Common.Creation;

public static class FieldCreationController
{
    public static void CreateFields(bool create, AllControlsCreationContext cc, IFieldLayoutSimpleExpressionEvaluator expressionEvaluator)
    {
        List<SingleControlCreationResult> results = new List<SingleControlCreationResult>();

        // The loop runs over a snapshot because doCreateChildFields adds entries to
        // cc.CombinedInformations, and enumerating the live list would throw on modification. The
        // added children are created through recursion instead.
        FieldCreationAndExchangeCombinedInformation[] combinedInformations = cc.CombinedInformations.ToArray();
        foreach(var combinedInformation in combinedInformations)
        {
            SingleControlCreationResult result = createOneField(null, combinedInformation, create, cc);
            results.Add(result);
            // The result must be stored before the table-panel branch, because doCreateChildFields
            // reads CreationResult to get the panel control.
            combinedInformation.CreationResult = result;

            if (combinedInformation.FieldCreationInformation.FieldDefinition.FieldType == StyleFieldType.TablePanel)
            {   
                var childControlResults = doCreateChildFields(combinedInformation, create, cc, expressionEvaluator);
                results.AddRange(childControlResults);
            }
        }

        // This pass runs over the live list, which by now also holds the child entries appended
        // during creation, so every field is post-processed once all controls exist.
        foreach(var combinedInformation in cc.CombinedInformations)
        {
            combinedInformation.FieldCreationInformation.PostProcess(cc.Owner.OwningControl, combinedInformation, expressionEvaluator);
        }
    }

    static IList<SingleControlCreationResult> doCreateChildFields(FieldCreationAndExchangeCombinedInformation combinedInformation, bool create, AllControlsCreationContext cc, IFieldLayoutSimpleExpressionEvaluator expressionEvaluator)
    {
        List<SingleControlCreationResult> results = new List<SingleControlCreationResult>();

        // If the created control is not a MyNormalTablePanel, or the definition is not a
        // table-panel definition, these casts throw InvalidCastException.
        var tablePanelControl = (ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel)combinedInformation.CreationResult!.Control;
        WebStyleFieldDefinitionTablePanel tablePanelDefinition = (WebStyleFieldDefinitionTablePanel)combinedInformation.FieldDefinition;

        var childDefines = tablePanelDefinition.GetChildren();
        foreach(WebStyleFieldDefinitionBase cd in childDefines)
        {
            var combinedInformation2 = FieldCreationAndExchangeCombinedInformationHelper.CreateOne(cd, tablePanelControl, combinedInformation.FieldCreationInformation.ToolTipController,
                combinedInformation.FieldCreationInformation.CreationHost, expressionEvaluator);

            // The child entry joins the shared list so that the post-processing pass in
            // CreateFields reaches it.
            cc.CombinedInformations.Add(combinedInformation2);

            SingleControlCreationResult result = createOneField(tablePanelControl, combinedInformation2, create, cc);
            results.Add(result);
            combinedInformation2.CreationResult = result;

            if (combinedInformation2.FieldCreationInformation.FieldDefinition.FieldType == StyleFieldType.TablePanel)
            {
                // Each nested table panel goes one level deeper, and its results are merged in, so
                // the returned list holds descendants at any depth.
                IList<SingleControlCreationResult> childResults = doCreateChildFields(combinedInformation2, create, cc, expressionEvaluator);
                results.AddRange(childResults);
            }
        }

        return results;
    }

    static SingleControlCreationResult createOneField(ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel? tablePanelControl,
        FieldCreationAndExchangeCombinedInformation combinedInformation, bool create, AllControlsCreationContext allControlsCreationContext)
    {
        var result = combinedInformation.FieldCreationInformation.CreateControl(create, tablePanelControl, combinedInformation, allControlsCreationContext);
        return result;
    }
}
