/*
 * Exchanges a font-family field. Before initialization, the control is set up with the
 * definition's text-field option. Storing reads the control, validates the value and writes it
 * under the field name, then asks FontsUsageController for the host's project to check whether the
 * web fonts may have changed. Loading passes the stored string to the control. Live reads report
 * no value.
 */
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.FontFamilySelect;
using NorvoFen.RuntimeBusinessLogic.Layouts.Fonts.Usage;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;
using NorvoFen.RuntimeBusinessLogic.Webbing.Misc;

namespace NorvoFen.Main.PageContent.Articles.Common.DataExchange.Impls;

public class DataExchangeImplFontFamily : DataExchangeImplBase
{
    public DataExchangeImplFontFamily(WebStyleFieldDefinitionBase fieldDefinition) : base(fieldDefinition)
    {
    }

    public override ExchangeResult ExchangeControlsData(DataExchangeDirection exchangeDirection,
        System.Windows.Forms.Control control, bool onlyArticleStyle, ExchangeContext exchangeContext,
        bool wantValidate, ISimpleLiveNameValueStorage liveOtherValues, AdditionalExchangeOptions options)
    {
        var theResult = new ExchangeResult();

        var methodControl = (FontFamilySelectControl)control;
        var fieldDefinition = (WebStyleFieldDefinitionFontFamily)FieldDefinition;

        // EditorHasTextField is applied only at initialization; changing it afterwards has no
        // effect on a control that is already set up.
        if (!exchangeContext.ControlsInitialized)
            methodControl.Initialize(fieldDefinition.EditorHasTextField);

        if (exchangeDirection == DataExchangeDirection.FromControlToItem)
        {
            methodControl.GetData(out var value);
            // Validation uses the host's headline text, the same as the generic exchange.
            exchangeContext.Host.ElementValues[FieldDefinition.Name] = DataExchangeController.CheckValidateValue(value,
                exchangeContext.Host.HeadlineText, fieldDefinition, wantValidate);
            // This check runs on every store, whether or not the font actually changed.
            new FontsUsageController(exchangeContext.Host.Project).CheckNotifyPossibleWebFontsChanged(
                false, true);
        }
        else
        {
            // A stored value that is not a string loads as null.
            var val = exchangeContext.Host.ElementValues[FieldDefinition.Name] as string;
            methodControl.SetData(val);
        }

        return theResult;
    }

    public override bool ReadControlData(string key, out string value, System.Windows.Forms.Control control,
        bool onlyArticleStyle, ExchangeContext exchangeContext, bool wantValidate, AdditionalExchangeOptions options)
    {
        value = null;
        return false;
    }
}
