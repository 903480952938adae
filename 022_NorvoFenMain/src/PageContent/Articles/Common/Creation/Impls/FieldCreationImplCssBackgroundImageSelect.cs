/*
 * Builds or looks up the CSS background-image editor for a style field. A new control keeps its
 * default settings. Its committed and live changes are forwarded to the owner with only the
 * definition and the control, with no explicit value. Lookup mode casts the control found under
 * the field's ID.
 */
using System;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.CssBackgroundImageSelect;
using NorvoFen.Main.PageContent.Articles.Common.CombinedInformation;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;

namespace NorvoFen.Main.PageContent.Articles.Common.Creation.Impls;

public class FieldCreationImplCssBackgroundImageSelect(WebStyleFieldDefinitionBase fieldDefinition) : FieldCreationImplBase(fieldDefinition)
{
    public override SingleControlCreationResult CreateControl(Boolean create, AllControlsCreationContext allControlsCreationContext, FieldCreationAndExchangeCombinedInformation combinedInformation)
    {
        CssBackgroundImageSelectUserControl control;
        WebStyleFieldDefinitionBase def;
        if (create)
        {
            control = new CssBackgroundImageSelectUserControl
            {
            };

            def = FieldDefinition;
            control.EditControlValueChanged += (_, _) =>
            {
                // No value argument is passed here, unlike the color or drop-down fields; the live
                // flag is the only difference between the two notifications.
                allControlsCreationContext.Owner.NotifyControlValueChanged(def, control);
            };
            control.EditControlLiveValueChanged += (_, _) =>
            {
                allControlsCreationContext.Owner.NotifyControlValueChanged(def, control, live: true);
            };
        }
        else
        {
            // A control of another type makes the cast throw; FindControl must be set, because the
            // null-forgiving call does not check it.
            control = (CssBackgroundImageSelectUserControl)allControlsCreationContext.FindControl!(FieldDefinition.ID);
        }

        return new SingleControlCreationResult
        {
            Control = control
        };
    }
}
