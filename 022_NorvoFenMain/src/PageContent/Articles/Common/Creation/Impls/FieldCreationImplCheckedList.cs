/*
 * Builds or looks up the checked-list editor for a checked-list style field. When create is true,
 * it casts the field definition to its checked-list type and configures a new list box whose
 * multi-check setting comes from that definition. It fills the list with the definition's values
 * and forwards both committed and live changes to the owner's NotifyControlValueChanged. When
 * create is false, it fetches the already-built control by field ID through FindControl. Either
 * way, only the Control member of the result is set.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using MoreLinq;
using System;
using System.Windows.Forms;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.MiscControls;
using NorvoFen.Main.PageContent.Articles.Common.CombinedInformation;
using NorvoFen.RuntimeBase.Sys.Json;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;

namespace NorvoFen.Main.PageContent.Articles.Common.Creation.Impls;

public class FieldCreationImplCheckedList(WebStyleFieldDefinitionBase fieldDefinition) : FieldCreationImplBase(fieldDefinition)
{
    public override SingleControlCreationResult CreateControl(Boolean create, AllControlsCreationContext allControlsCreationContext, FieldCreationAndExchangeCombinedInformation combinedInformation)
    {
        MoreMyCheckedListBoxControl control;
        if (create)
        {
            // The cast throws InvalidCastException if the definition is not the checked-list type;
            // the handlers below capture the cast def, so notifications carry the specific
            // definition.
            var def = (WebStyleFieldDefinitionCheckedList)FieldDefinition;
            // SelectionMode.None together with CheckOnClick makes a click change the check state
            // instead of selecting a row, and hot tracking marks the item under the mouse.
            control = new MoreMyCheckedListBoxControl
            {
                SelectionMode = SelectionMode.None,
                AllowMultipleChecks = def.MultiSelect,
                ItemAutoHeight = true,
                ShowFocusRect = true,
                HotTrackItems = true,
                HotTrackSelectMode = HotTrackSelectMode.SelectItemOnHotTrackEx,
                CheckOnClick = true,
                ShowToolTipForTrimmedText = DefaultBoolean.True
            };

            // Items are added in the definition's order, one item per value, so the list shows
            // them in that same order.
            def.Values.ForEach(value =>
            {
                control.Items.Add(value);
            });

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
            // The null-forgiving call assumes FindControl is set in lookup mode; a control of
            // another type makes the cast throw, while a null result passes through as null.
            control = (MoreMyCheckedListBoxControl)allControlsCreationContext.FindControl!(FieldDefinition.ID);
        }

        return new SingleControlCreationResult
        {
            Control = control
        };
    }
}
