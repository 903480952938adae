/*
 * Produces the image-selection control for one article field. The definition is first cast to
 * WebStyleFieldDefinitionImageSelect, which supplies the LargePreviewImage flag. When creating,
 * both values of the flag build an ImageEnterUserControlNew whose committed and live value changes
 * go to the context owner with the cast definition, the control and its ControlValue. When
 * finding, the control under the field's ID is taken as a plain Control. The result carries the
 * control in either case.
 */
using System.Windows.Forms;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.ImageSelect;
using NorvoFen.Main.PageContent.Articles.Common.CombinedInformation;
using NorvoFen.Main.PageContent.Articles.Common.Creation;
using NorvoFen.Main.PageContent.Articles.Common.DataExchange;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;
using NotNullAttribute = System.Diagnostics.CodeAnalysis.NotNullAttribute;

namespace NorvoFen.Main.PageContent.Articles.Common.Creation.Impls;

public class FieldCreationImplImageSelect : FieldCreationImplBase
{
    //
    #region Constructor

    public FieldCreationImplImageSelect(
        [NotNull] WebStyleFieldDefinitionBase fieldDefinition)
        : base(fieldDefinition)
    {
        //
    }

    #endregion
    //
    #region Methods

    public override SingleControlCreationResult CreateControl(
        bool create,
        AllControlsCreationContext allControlsCreationContext,
        FieldCreationAndExchangeCombinedInformation combinedInformation)
    {
        // The cast runs on both paths, so a definition of another type throws InvalidCastException
        // even when only a lookup was asked for.
        WebStyleFieldDefinitionImageSelect def
            = (WebStyleFieldDefinitionImageSelect)FieldDefinition;

        // Declared as Control rather than a concrete type, so both creation branches and the
        // loosely cast find path can assign to it.
        Control control;

        if (create)
        {
            //---/++++++++++++++++++++++++/
            // Create
            //---\------------------------\

            if (def.LargePreviewImage)
            {
                // loc keeps the concrete type for the event subscriptions and for reading
                // ControlValue, while control holds the same object as a Control.
                ImageEnterUserControlNew loc = new();
                control = loc;

                loc.EditControlValueChanged
                    += (_, _) =>
                       {
                           // The handlers pass def, the cast definition, as the field definition
                           // of the notification.
                           allControlsCreationContext.Owner.NotifyControlValueChanged(def, loc, loc.ControlValue);
                       };
                loc.EditControlLiveValueChanged
                    += (_, _) =>
                       {
                           // Here the live event is sent with the live flag set.
                           allControlsCreationContext.Owner.NotifyControlValueChanged(def, loc, loc.ControlValue, live: true);
                       };
            }
            else
            {
                // With LargePreviewImage false the same control type is built and wired the same
                // way as above.
                ImageEnterUserControlNew loc = new();
                control = loc;

                loc.EditControlValueChanged
                    += (_, _) =>
                       {
                           allControlsCreationContext.Owner.NotifyControlValueChanged(def, loc, loc.ControlValue);
                       };
                loc.EditControlLiveValueChanged
                    += (_, _) =>
                       {
                           allControlsCreationContext.Owner.NotifyControlValueChanged(def, loc, loc.ControlValue, live: true);
                       };
            }
        }
        else
        {
            //---/++++++++++++++++++++++++/
            // Find
            //---\------------------------\

            control = (Control)allControlsCreationContext.FindControl(FieldDefinition.ID);
        }

        return new()
        {
            Control = control,
        };
    }

    #endregion
}
