/*
 * Produces the extended image-entry control for one article field, either by building a new
 * ImageEnterExtendedUserControl or by casting the control found under the field's ID. A new
 * control has its committed and live value-change events forwarded to the context owner. Each
 * forwarded call passes the definition, the control and the current ControlValue. The find path
 * attaches nothing, so looking a control up again adds no handlers.
 */
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.ImageSelect;
using NorvoFen.Main.PageContent.Articles.Common.CombinedInformation;
using NorvoFen.Main.PageContent.Articles.Common.Creation;
using NorvoFen.Main.PageContent.Articles.Common.DataExchange;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;
using NotNullAttribute = System.Diagnostics.CodeAnalysis.NotNullAttribute;

namespace NorvoFen.Main.PageContent.Articles.Common.Creation.Impls;

public class FieldCreationImplImageSelectExtended : FieldCreationImplBase
{
    //
    #region Constructor

    public FieldCreationImplImageSelectExtended(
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
        ImageEnterExtendedUserControl control;

        // On the find path a control of another type under this ID throws InvalidCastException; a
        // null lookup result ends up as a null Control in the result.
        if (create)
        {
            //---/++++++++++++++++++++++++/
            // Create
            //---\------------------------\

            control = new();

            // Captured by both lambdas, so notifications report the definition read when the
            // control was built.
            WebStyleFieldDefinitionBase def = FieldDefinition;
            control.EditControlValueChanged
                += (_, _) =>
                   {
                       allControlsCreationContext.Owner.NotifyControlValueChanged(def, control, control.ControlValue);
                   };
            control.EditControlLiveValueChanged
                += (_, _) =>
                   {
                       // Differs from the committed handler only in passing live: true.
                       allControlsCreationContext.Owner.NotifyControlValueChanged(def, control, control.ControlValue,
                           live: true);
                   };
        }
        else
        {
            //---/++++++++++++++++++++++++/
            // Find
            //---\------------------------\

            control = (ImageEnterExtendedUserControl)allControlsCreationContext.FindControl(FieldDefinition.ID);
        }

        return new()
        {
            Control = control,
        };
    }

    #endregion
}
