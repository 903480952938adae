/*
 * Supplies the item template selector for an article field. On a create pass it builds the
 * selector bound to the context's article and forwards both committed and live value changes to
 * the owner. Otherwise it retrieves the existing control by the definition's ID. The field's
 * displayed value is recomputed from the article's template name on every call, not read from the
 * control.
 */
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.ItemTemplateSelect;
using NorvoFen.Main.PageContent.Articles.Common.CombinedInformation;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;
using NorvoFen.RuntimeBusinessLogic.Webbing.Misc;
using System.Windows.Forms;

namespace NorvoFen.Main.PageContent.Articles.Common.Creation.Impls;

public class FieldCreationImplItemTemplateSelect(WebStyleFieldDefinitionBase fieldDefinition) : FieldCreationImplBase(fieldDefinition)
{
    public override SingleControlCreationResult CreateControl(bool create, AllControlsCreationContext allControlsCreationContext, FieldCreationAndExchangeCombinedInformation combinedInformation)
    {
        ItemTemplateSelectUserControl control;
        if (create)
        {
            // Initialize returns the control itself, so the bound instance is the one assigned
            // here and wired to the handlers below.
            control = new ItemTemplateSelectUserControl().Initialize(allControlsCreationContext.Article);
            var def = FieldDefinition;
            control.EditControlValueChanged += (_, _) =>
            {
                // ControlValue is read when the event fires, so the owner gets the current
                // selection rather than the value at creation time. The live handler differs only
                // by the trailing true.
                allControlsCreationContext.Owner.NotifyControlValueChanged(def, control, control.ControlValue);
            };
            control.EditControlLiveValueChanged += (_, _) =>
            {
                allControlsCreationContext.Owner.NotifyControlValueChanged(def, control, control.ControlValue, true);
            };
        }
        else
        {
            control = (ItemTemplateSelectUserControl)allControlsCreationContext.FindControl(FieldDefinition.ID);
        }
        return new SingleControlCreationResult
        {
            Control = control
        };
    }

    /// <summary>
    /// Overwritten since this result is purely based on the article, but not stored
    /// </summary>
    public override string IntelligentGetFieldValue(string name, bool isCreated, Control control, IDynamicDialogPartProvider provider)
    {
        var templateId = provider.Article.ItemTemplateName;

        // The cast throws if this instance was built with any other definition type, before any
        // formatting happens.
        WebStyleFieldDefinitionItemTemplateSelect def = (WebStyleFieldDefinitionItemTemplateSelect) FieldDefinition;

        var s = FieldDefinition.FormatString(templateId, provider.Article.WebProject);
        // The name, isCreated and control arguments play no part in the result. If FormatString
        // yields null or an empty string for the template name, the definition's EmptyValueText is
        // returned instead.
        if (!string.IsNullOrEmpty(s))
            return s;

        return def.EmptyValueText;
    }
}
