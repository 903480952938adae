/*
 * Builds or looks up the date picker for a date-time style field. Create mode gives the picker a
 * unique name. When the definition also asks for time, it turns on time editing in the calendar
 * with a 24-hour HH:mm format. It also switches the main display format, edit format and mask to
 * the culture's general date-time pattern "g". Committed and live changes are sent to the owner
 * with the picker's ControlValue. Lookup mode returns whatever FindControl yields for the field
 * ID, without a cast.
 */
using MoreLinq;
using System;
using System.Windows.Forms;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.MiscControls;
using NorvoFen.Main.PageContent.Articles.Common.CombinedInformation;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;
using Zeta.VoyagerLibrary.Core.WinForms.Common;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using NorvoFen.ExtendedControls.Core.Skinning.CustomDateEdit;

namespace NorvoFen.Main.PageContent.Articles.Common.Creation.Impls;

public class FieldCreationImplDateTime(WebStyleFieldDefinitionBase fieldDefinition) : FieldCreationImplBase(fieldDefinition)
{
    public override SingleControlCreationResult CreateControl(Boolean create, AllControlsCreationContext allControlsCreationContext, FieldCreationAndExchangeCombinedInformation combinedInformation)
    {
        WebStyleFieldDefinitionDateTime def;
        MoreExtendedDateTimePicker loc;
        Control control;
        if (create)
        {
            loc = new MoreExtendedDateTimePicker
            {
                Name = $"C{Guid.NewGuid():N}"
            };

            def = (WebStyleFieldDefinitionDateTime)FieldDefinition;
            if (def.AlsoShowTime)
            {
                // The calendar's time part uses HH:mm, so hours run from 00 to 23 and seconds are
                // neither shown nor edited.
                loc.Properties.CalendarTimeEditing = DefaultBoolean.True;
                loc.Properties.CalendarTimeProperties.DisplayFormat.FormatString = "HH:mm";
                loc.Properties.CalendarTimeProperties.EditFormat.FormatString = "HH:mm";
                loc.Properties.CalendarTimeProperties.Mask.EditMask = "HH:mm";
                loc.Properties.CalendarTimeProperties.Mask.UseMaskAsDisplayFormat = true;

                // Datum mit Zeit als aktuellen Anzeigemodus bestimmen
                loc.Properties.DisplayFormat.FormatString = "g";
                // "g" is the current culture's general pattern, short date plus short time, and is
                // used for display, editing and the mask alike so all three agree. Without
                // AlsoShowTime, the picker keeps its default formats.
                loc.Properties.DisplayFormat.FormatType = FormatType.DateTime;
                loc.Properties.EditFormat.FormatString = "g";
                loc.Properties.EditFormat.FormatType = FormatType.DateTime;
                loc.Properties.Mask.EditMask = "g";
                loc.Properties.Mask.UseMaskAsDisplayFormat = true;
            }

            loc.EditControlValueChanged += (_, _) =>
            {
                allControlsCreationContext.Owner.NotifyControlValueChanged(def, loc, loc.ControlValue);
            };
            loc.EditControlLiveValueChanged += (_, _) =>
            {
                allControlsCreationContext.Owner.NotifyControlValueChanged(def, loc, loc.ControlValue, live: true);
            };
            control = loc;
        }
        else
        {
            // No cast and no null check here: the result may be any Control, or null if nothing is
            // found, and a null FindControl throws NullReferenceException.
            control = allControlsCreationContext.FindControl.Invoke(FieldDefinition.ID);
        }

        return new SingleControlCreationResult
        {
            Control = control
        };
    }

}
