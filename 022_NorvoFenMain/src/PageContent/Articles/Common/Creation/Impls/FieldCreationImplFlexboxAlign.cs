/*
 * Produces the flexbox-alignment control for one article field, either by building a
 * FlexboxAlignUserControl or by looking up the existing one by field ID. A new control takes its
 * ColorMode from the creation context. When the field definition allows a reset, the control is
 * also given the field's first default as its reset value. Committed and live value changes are
 * then forwarded to the context's owner with a null value, so only the definition and the control
 * identify what changed.
 */
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.FlexboxAlign;
using NorvoFen.Main.PageContent.Articles.Common.CombinedInformation;
using NorvoFen.Main.PageContent.Articles.Common.Creation;
using NorvoFen.Main.PageContent.Articles.Common.DataExchange;
using NorvoFen.RuntimeBase.Sys.Json;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;
using NotNullAttribute = System.Diagnostics.CodeAnalysis.NotNullAttribute;

namespace NorvoFen.Main.PageContent.Articles.Common.Creation.Impls;

public class FieldCreationImplFlexboxAlign : FieldCreationImplBase
{
    //
    #region Constructor

    public FieldCreationImplFlexboxAlign(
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
        FlexboxAlignUserControl control;

        // In the find branch FindControl is invoked with ?., so a missing lookup delegate yields a
        // null control; a found control of another type fails the cast.
        if (create)
        {
            //---/++++++++++++++++++++++++/
            // Create
            //---\------------------------\

            control = new()
            {
                ColorMode = allControlsCreationContext.InfoTextColorMode,
            };

            #region SetAllowReset

            WebStyleFieldDefinitionBase def = FieldDefinition;
            // Only fields with AllowReset get a reset target. It is the first entry of Defaults,
            // read through ValueLazy<object>; with no defaults, or a default whose Value is null,
            // SetAllowReset receives null.
            if (def.AllowReset)
            {
                object? defaultValueAllowReset
                    = def.Defaults.FirstOrDefault()?.Value?.ValueLazy<object>();
                control.SetAllowReset(defaultValueAllowReset);
            }

            #endregion

            control.EditControlValueChanged
                += (_, _) =>
                {
                    // Owner is null-checked, so with no owner the change is dropped silently
                    // instead of throwing.
                    allControlsCreationContext.Owner?.NotifyControlValueChanged(def, control, null);
                };
            control.EditControlLiveValueChanged
                += (_, _) =>
                {
                    // The same forwarding as the committed event, flagged with live: true.
                    allControlsCreationContext.Owner?.NotifyControlValueChanged(def, control, null,
                        live: true);
                };
        }
        else
        {
            //---/++++++++++++++++++++++++/
            // Find
            //---\------------------------\

            control = (FlexboxAlignUserControl)allControlsCreationContext.FindControl?.Invoke(FieldDefinition.ID);
        }

        return new()
        {
            Control = control,
        };
    }

    #endregion
}
