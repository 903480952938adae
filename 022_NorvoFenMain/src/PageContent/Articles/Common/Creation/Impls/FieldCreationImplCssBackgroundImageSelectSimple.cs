/*
 * Builds or looks up the simple CSS background-image editor. In create mode, when the definition
 * allows reset, the controller's GetDefaults turns the style defaults into a model, and that model
 * becomes the control's reset state. Committed and live changes are then forwarded to the owner
 * with the definition and control. In lookup mode, the existing control is found by field ID and
 * cast.
 */
using System;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.CssBackgroundImageSelectSimple;
using NorvoFen.Main.PageContent.Articles.Common.CombinedInformation;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.CssBackgroundImageSimple;

namespace NorvoFen.Main.PageContent.Articles.Common.Creation.Impls;

public class FieldCreationImplCssBackgroundImageSelectSimple(WebStyleFieldDefinitionBase fieldDefinition) : FieldCreationImplBase(fieldDefinition)
{
    public override SingleControlCreationResult CreateControl(Boolean create, AllControlsCreationContext allControlsCreationContext, FieldCreationAndExchangeCombinedInformation combinedInformation)
    {

        CssBackgroundImageSelectSimpleUserControl control;
        WebStyleFieldDefinitionBase def;
        if (create)
        {
            control = new CssBackgroundImageSelectSimpleUserControl
            {
            };

            def = FieldDefinition;
            // Without AllowReset, no reset model is set on the control at all.
            if (def.AllowReset)
            {
                var defaults = def.Defaults;
                // The local function is called once right away, so the defaults are converted when
                // the control is created, not later when a reset happens.
                CssBackgroundImageSelectSimpleModel localGetDefaults() => CssBackgroundImageSelectSimpleController.GetDefaults(defaults);
                control.SetAllowReset(localGetDefaults());
            }

            control.EditControlValueChanged += (_, _) =>
            {
                allControlsCreationContext.Owner.NotifyControlValueChanged(def, control);
            };
            control.EditControlLiveValueChanged += (_, _) =>
            {
                allControlsCreationContext.Owner.NotifyControlValueChanged(def, control, live: true);
            };
        }
        else
        {
            // Fails with InvalidCastException if the ID maps to a control of another type;
            // FindControl itself is assumed non-null.
            control = (CssBackgroundImageSelectSimpleUserControl)allControlsCreationContext.FindControl!(FieldDefinition.ID);
        }

        return new SingleControlCreationResult
        {
            Control = control
        };
    }
}
