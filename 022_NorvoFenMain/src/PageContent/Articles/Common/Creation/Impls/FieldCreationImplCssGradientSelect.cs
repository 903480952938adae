/*
 * Builds or looks up the CSS gradient editor for a style field. In create mode, it makes a new
 * editor with no setup beyond two event handlers. These handlers pass committed and live edits to
 * the owner with the definition and control. Lookup mode casts the control found under the field's
 * ID.
 */
using System;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.CssGradientSelect;
using NorvoFen.Main.PageContent.Articles.Common.CombinedInformation;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;

namespace NorvoFen.Main.PageContent.Articles.Common.Creation.Impls;

public class FieldCreationImplCssGradientSelect(WebStyleFieldDefinitionBase fieldDefinition) : FieldCreationImplBase(fieldDefinition)
{
    public override SingleControlCreationResult CreateControl(Boolean create, AllControlsCreationContext allControlsCreationContext, FieldCreationAndExchangeCombinedInformation combinedInformation)
    {
        CssGradientSelectUserControl control;
        WebStyleFieldDefinitionBase def;
        if (create)
        {
            control = new CssGradientSelectUserControl();
            def = FieldDefinition;
            control.EditControlValueChanged += (_, _) =>
            {
                // Both handlers make the same owner call, and the live flag is the only difference
                // between them.
                allControlsCreationContext.Owner.NotifyControlValueChanged(def, control);
            };
            control.EditControlLiveValueChanged += (_, _) =>
            {
                allControlsCreationContext.Owner.NotifyControlValueChanged(def, control, live: true);
            };
        }
        else
        {
            // Fails with InvalidCastException if the ID maps to a control of another type.
            control = (CssGradientSelectUserControl)allControlsCreationContext.FindControl!(FieldDefinition.ID);
        }

        return new SingleControlCreationResult
        {
            Control = control
        };
    }
}
