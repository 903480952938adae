/*
 * Builds or looks up the drop-down list editor for a drop-down style field. A new combo box
 * accepts only picks from its list, shows up to 20 rows, ignores the mouse wheel, and lists the
 * definition's values in order. If reset is allowed, the value of the first style default becomes
 * the reset value. Committed and live changes go to the owner with the combo's ControlValue.
 * Lookup mode casts the control found by field ID.
 */
using MoreLinq;
using Newtonsoft.Json;
using System;
using System.Linq;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.MiscControls;
using NorvoFen.Main.PageContent.Articles.Common.CombinedInformation;
using NorvoFen.Main.PageContent.Articles.Common.DataExchange;
using NorvoFen.RuntimeBase.Sys.Json;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;
using Zeta.VoyagerLibrary.Core.WinForms.Common;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace NorvoFen.Main.PageContent.Articles.Common.Creation.Impls;

public class FieldCreationImplDropDownList(WebStyleFieldDefinitionBase fieldDefinition) : FieldCreationImplBase(fieldDefinition)
{
    public override SingleControlCreationResult CreateControl(Boolean create, AllControlsCreationContext allControlsCreationContext, FieldCreationAndExchangeCombinedInformation combinedInformation)
    {
        MoreExtendedComboBoxNew control;
        if (create)
        {
            control = new MoreExtendedComboBoxNew();
            // Disabling the text editor means the value can only come from the items added below,
            // not from typed text.
            control.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            // At most 20 rows are visible at once, and longer lists scroll inside the drop-down.
            control.Properties.DropDownRows = 20;
            // With the wheel turned off, scrolling over the box does not change the chosen item.
            control.Properties.AllowMouseWheel = false;

            var def = (WebStyleFieldDefinitionDropDownList)FieldDefinition;
            def.Values.ForEach(value =>
            {
                control.Properties.Items.Add(value);
            });

            if (def.AllowReset)
            {
                var defaults = def.Defaults;
                // With no defaults, or a first default lacking a value, the reset value is null.
                var loc = defaults.FirstOrDefault();
                // The local function is invoked once immediately, so the default is read when the
                // control is created.
                Object? getDefaults() => loc?.Value?.ValueLazy<Object>();
                control.SetAllowReset(getDefaults());
            }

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
            control = (MoreExtendedComboBoxNew)allControlsCreationContext.FindControl!(FieldDefinition.ID);
        }

        return new SingleControlCreationResult
        {
            Control = control
        };
    }
}
