/*
 * Builds or looks up the column-widths editor for a style field, using the base field definition
 * without a cast. New controls report committed and live changes to the owner together with their
 * current ControlValue. Unlike the other field types here, the result fixes the row height at 46
 * pixels and forces the label to the top, shifted 16 pixels down.
 */
using System;
using NorvoFen.Main.PageContent.Articles.Common.CombinedInformation;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.ColumnWidths;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;
using Zeta.VoyagerLibrary.Core.WinForms.Common;

namespace NorvoFen.Main.PageContent.Articles.Common.Creation.Impls;

public class FieldCreationImplColumnWidths(WebStyleFieldDefinitionBase fieldDefinition) : FieldCreationImplBase(fieldDefinition)
{
    public override SingleControlCreationResult CreateControl(Boolean create, AllControlsCreationContext allControlsCreationContext, FieldCreationAndExchangeCombinedInformation combinedInformation)
    {
        ColumnWidthsUserControl control;
        // def is declared outside the branch but assigned only in create mode, which is the only
        // place the handlers capture it.
        WebStyleFieldDefinitionBase def;
        if (create)
        {
            control = new ColumnWidthsUserControl();
            def = FieldDefinition;
            control.EditControlValueChanged += (_, _) =>
            {
                allControlsCreationContext.Owner.NotifyControlValueChanged(def, control, control.ControlValue);
            };
            control.EditControlLiveValueChanged += (_, _) =>
            {
                allControlsCreationContext.Owner.NotifyControlValueChanged(def, control, control.ControlValue, live: true);
            };
        }
        else
        {
            // A control of another type makes the cast throw; FindControl must be set, because the
            // null-forgiving call does not check it.
            control = (ColumnWidthsUserControl)allControlsCreationContext.FindControl!(FieldDefinition.ID);
        }

        // These layout values are returned in lookup mode as well, so the row keeps the same
        // height and label position whether the control is new or reused.
        return new SingleControlCreationResult
        {
            Control = control,
            OwnHeightInPixel = 46,
            LabelAdditionalAlignTopYOffset = 16,
            ForceAlignLabelTop = true
        };
    }
}
