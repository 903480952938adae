/*
 * Produces the Padding4 editor for its field, or on a non-create pass returns the existing one
 * found by definition ID. Committed and live changes are both forwarded to the owner with a null
 * value; only the live forward carries true.
 */
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.Padding4;
using NorvoFen.Main.PageContent.Articles.Common.CombinedInformation;
using NorvoFen.RuntimeBase.Sys.Json;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;
using System.Linq;

namespace NorvoFen.Main.PageContent.Articles.Common.Creation.Impls;

public class FieldCreationImplPadding4(WebStyleFieldDefinitionBase fieldDefinition) : FieldCreationImplBase(fieldDefinition)
{
    public override SingleControlCreationResult CreateControl(bool create, AllControlsCreationContext allControlsCreationContext, FieldCreationAndExchangeCombinedInformation combinedInformation)
    {
        Padding4UserControl control;
        if (create)
        {
            control = new Padding4UserControl();
            var def = FieldDefinition;
            if (def.AllowReset)
            {
                // Only when AllowReset is set does the control receive a reset value: the first
                // entry of Defaults, evaluated through ValueLazy. An empty Defaults or a null
                // Value hands over null instead.
                var allowReset = def.Defaults.FirstOrDefault()?.Value?.ValueLazy<object>();
                control.SetAllowReset(allowReset);
            }
            control.EditControlValueChanged += (_, _) =>
            {
                allControlsCreationContext.Owner.NotifyControlValueChanged(def, control, null);
            };
            control.EditControlLiveValueChanged += (_, _) =>
            {
                allControlsCreationContext.Owner.NotifyControlValueChanged(def, control, null, true);
            };
        }
        else
        {
            control = (Padding4UserControl)allControlsCreationContext.FindControl(FieldDefinition.ID);
        }
        return new SingleControlCreationResult
        {
            Control = control
        };
    }
}
