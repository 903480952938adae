/*
 * Builds the multiple page selection editor for its field, or on a non-create pass fetches the
 * existing one by definition ID. Committed and live edits are both reported to the owner with the
 * definition, the control and a null value; the live report adds the true flag.
 */
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.MultiplePageSelection;
using NorvoFen.Main.PageContent.Articles.Common.CombinedInformation;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;

namespace NorvoFen.Main.PageContent.Articles.Common.Creation.Impls;

public class FieldCreationImplMultiplePageSelection(WebStyleFieldDefinitionBase fieldDefinition) : FieldCreationImplBase(fieldDefinition)
{
    public override SingleControlCreationResult CreateControl(bool create, AllControlsCreationContext allControlsCreationContext, FieldCreationAndExchangeCombinedInformation combinedInformation)
    {
        MultiplePageSelectionConfigureUserControl control;
        if (create)
        {
            var def = (WebStyleFieldDefinitionMultiplePageSelection)FieldDefinition;
            control = new MultiplePageSelectionConfigureUserControl();
            // The handlers are attached before Initialize, so any value-change event raised during
            // initialization already reaches the owner.
            control.EditControlValueChanged += (_, _) =>
            {
                allControlsCreationContext.Owner.NotifyControlValueChanged(def, control, null);
            };
            control.EditControlLiveValueChanged += (_, _) =>
            {
                allControlsCreationContext.Owner.NotifyControlValueChanged(def, control, null, true);
            };
            // The definition is cast again here instead of reusing def; both casts target the same
            // type.
            control.Initialize((WebStyleFieldDefinitionMultiplePageSelection)FieldDefinition);
        }
        else
        {
            control = (MultiplePageSelectionConfigureUserControl)allControlsCreationContext.FindControl(FieldDefinition.ID);
        }
        return new SingleControlCreationResult
        {
            Control = control
        };
    }
}
