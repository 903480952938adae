/*
 * Produces the file-entry control for one article field, either by building a new
 * FileEnterUserControl or by reusing the one already on the form. A new control gets its committed
 * and live value-change events forwarded to the owner in the creation context. Each forwarded call
 * carries the field definition, the control and the control's current ControlValue. When create is
 * false no handler is attached, so a reused control is never subscribed twice.
 */
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.FileSelect;
using NorvoFen.Main.PageContent.Articles.Common.CombinedInformation;
using NorvoFen.Main.PageContent.Articles.Common.Creation;
using NorvoFen.Main.PageContent.Articles.Common.DataExchange;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;
using NotNullAttribute = System.Diagnostics.CodeAnalysis.NotNullAttribute;

namespace NorvoFen.Main.PageContent.Articles.Common.Creation.Impls;

public class FieldCreationImplFileSelect : FieldCreationImplBase
{
    //
    #region Constructor

    public FieldCreationImplFileSelect(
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
        FileEnterUserControl control;

        // With create false, the control registered under FieldDefinition.ID is cast to
        // FileEnterUserControl; a control of another type there throws InvalidCastException, while
        // a null lookup result passes through as null.
        if (create)
        {
            //---/++++++++++++++++++++++++/
            // Create
            //---\------------------------\

            control = new();

            // Both handlers capture this local, so they report the definition that was read when
            // the control was built.
            WebStyleFieldDefinitionBase def = FieldDefinition;
            control.EditControlValueChanged
                += (_, _) =>
                {
                    allControlsCreationContext.Owner.NotifyControlValueChanged(def, control, control.ControlValue);
                };
            // The live event is forwarded like the committed one; the only difference is live:
            // true.
            control.EditControlLiveValueChanged
                += (_, _) =>
                {
                    allControlsCreationContext.Owner.NotifyControlValueChanged(def, control, control.ControlValue,
                        live: true);
                };
        }
        else
        {
            //---/++++++++++++++++++++++++/
            // Find
            //---\------------------------\

            control = (FileEnterUserControl)allControlsCreationContext.FindControl(FieldDefinition.ID);
        }

        return new()
        {
            Control = control,
        };
    }

    #endregion
}
