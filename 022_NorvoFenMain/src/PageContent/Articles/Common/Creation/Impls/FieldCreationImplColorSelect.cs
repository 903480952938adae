/*
 * Builds or looks up the color picker for a color-select style field. In create mode, it reads the
 * definition from the combined information rather than from FieldDefinition and creates a color
 * selection user control. It can add an extra button and a reset value taken from the first style
 * default, and it applies the current color scheme. Value changes are reported to the owner with
 * the control's value. Around its extra dialog, the owner's drop-down button is hidden and then
 * shown again. In lookup mode, a missing control raises an exception naming the field ID.
 */
using DevExpress.XtraEditors;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TellaRa.ColorSelectionNewControlsWithAlpha.Swatches.Frontend;
using NorvoFen.ExtendedControls.Core.Skinning.CustomDropDownButton.Normal;
using NorvoFen.Main.ColorSelection;
using NorvoFen.Main.ColorSelection.Environment;
using NorvoFen.Main.PageContent.Articles.Common.CombinedInformation;
using NorvoFen.RuntimeBase.Sys.Json;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;

namespace NorvoFen.Main.PageContent.Articles.Common.Creation.Impls;

public class FieldCreationImplColorSelect(WebStyleFieldDefinitionBase fieldDefinition) : FieldCreationImplBase(fieldDefinition)
{
    public override SingleControlCreationResult CreateControl(Boolean create, AllControlsCreationContext allControlsCreationContext, FieldCreationAndExchangeCombinedInformation combinedInformation)
    {
        Control control;
        if (create)
        {
            var def = (WebStyleFieldDefinitionColorSelect)combinedInformation.FieldDefinition;
            // Only a null definition reaches this check, because a definition of another type
            // already fails in the cast above.
            if (def == null) throw new Exception($"Kann Feldtyp '{typeof(WebStyleFieldDefinitionColorSelect)}' nicht umwandeln.");
            var loc = new ColorSelectWithFormUserControl();
            control = loc;
            // The extra button is labelled "Leer" and is tied to Color.Empty; it appears only when
            // the definition asks for it.
            if (def.ShowAutomaticButton)
                loc.SetAdditionalButtonText(value: "Leer", clickColor: Color.Empty);
            loc.SetColorScheme(ColorSchemeCentral.GetCurrentColorScheme);

            if (def.AllowReset)
            {
                // Only the first default counts: with no defaults, or a first default without a
                // value, null is passed as the reset value.
                IEnumerable<StyleDefault> defaults = def.Defaults;
                var loc2 = defaults.FirstOrDefault();
                Object? value = loc2?.Value?.ValueLazy<Object>();
                loc.SetAllowReset(value);
            }

            // Owner is accessed with ?. here, so a missing owner skips the notification instead of
            // throwing, unlike the other field types in this folder.
            loc.ValueChanged += (_, _) =>
            {
                allControlsCreationContext.Owner?.NotifyControlValueChanged(def, loc, loc.ControlValue);
            };
            // Hiding the drop-down before the extra dialog and reopening it afterwards only stays
            // balanced if the control raises both events around each dialog.
            loc.BeforeShowAdditionalDialog += (_, _) =>
            {
                var localDropDownButton = allControlsCreationContext.Owner?.DropDownButton;
                localDropDownButton?.HideDropDown();
            };
            loc.AfterShowAdditionalDialog += (_, _) =>
            {
                var localDropDownButton = allControlsCreationContext.Owner?.DropDownButton;
                localDropDownButton?.ShowDropDown();
            };
        }
        else
        {
            // FindControl?.Invoke yields null when no finder is set, so both a missing finder and
            // an unknown ID end in the exception below.
            Control? localFind() => allControlsCreationContext.FindControl?.Invoke(FieldDefinition.ID);
            control = localFind() ?? throw new Exception($"Steuerelement mit ID {FieldDefinition.ID} wurde nicht gefunden");
        }

        return new SingleControlCreationResult
        {
            Control = control
        };
    }
}
