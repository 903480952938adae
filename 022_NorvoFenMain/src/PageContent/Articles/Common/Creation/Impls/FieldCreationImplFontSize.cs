/*
 * Produces the font-size selector for one article field, either by building a new
 * FontSizeSelectControl or by casting the control found under the field's ID. A new control
 * forwards its committed and live value-change events to the context owner. Unlike the file and
 * font-family fields, these notifications pass null as the value, so only the definition and the
 * control say which field changed. Nothing is attached on the find path.
 */
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.FontSizeSelect;
using NorvoFen.Main.PageContent.Articles.Common.CombinedInformation;
using NorvoFen.Main.PageContent.Articles.Common.Creation;
using NorvoFen.Main.PageContent.Articles.Common.DataExchange;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;
using NotNullAttribute = System.Diagnostics.CodeAnalysis.NotNullAttribute;

namespace NorvoFen.Main.PageContent.Articles.Common.Creation.Impls;

public class FieldCreationImplFontSize : FieldCreationImplBase
{
    //
    #region Constructor

    public FieldCreationImplFontSize(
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
        FontSizeSelectControl control;

        // The find branch casts the lookup result; a control of another type throws
        // InvalidCastException, and a null result flows into the returned Control unchanged.
        if (create)
        {
            //---/++++++++++++++++++++++++/
            // Create
            //---\------------------------\

            control = new();

            // The local is captured by both handlers, which therefore report the definition read
            // at creation.
            WebStyleFieldDefinitionBase def = FieldDefinition;
            control.EditControlValueChanged
                += (_, _) =>
                {
                    // Owner is dereferenced without a null check, so a context with no owner
                    // throws NullReferenceException when the value changes.
                    allControlsCreationContext.Owner.NotifyControlValueChanged(def, control, null);
                };
            control.EditControlLiveValueChanged
                += (_, _) =>
                {
                    allControlsCreationContext.Owner.NotifyControlValueChanged(def, control, null,
                        live: true);
                };
        }
        else
        {
            //---/++++++++++++++++++++++++/
            // Find
            //---\------------------------\

            control = (FontSizeSelectControl)allControlsCreationContext.FindControl(FieldDefinition.ID);
        }

        return new()
        {
            Control = control,
        };
    }

    #endregion
}
