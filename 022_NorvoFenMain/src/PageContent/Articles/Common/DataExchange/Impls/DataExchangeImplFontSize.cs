/*
 * Exchanges a font-size field. The control is initialized before the controls are marked
 * initialized. Storing validates the control's value with the host's headline text and writes it
 * under the field name. Loading passes the stored string to the control. Live reads report no
 * value.
 */
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.FontSizeSelect;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;
using NorvoFen.RuntimeBusinessLogic.Webbing.Misc;

namespace NorvoFen.Main.PageContent.Articles.Common.DataExchange.Impls;

public class DataExchangeImplFontSize : DataExchangeImplBase
{
    public DataExchangeImplFontSize(WebStyleFieldDefinitionBase fieldDefinition) : base(fieldDefinition)
    {
    }

    public override ExchangeResult ExchangeControlsData(DataExchangeDirection exchangeDirection,
        System.Windows.Forms.Control control, bool onlyArticleStyle, ExchangeContext exchangeContext,
        bool wantValidate, ISimpleLiveNameValueStorage liveOtherValues, AdditionalExchangeOptions options)
    {
        var theResult = new ExchangeResult();

        var methodControl = (FontSizeSelectControl)control;
        // The cast requires a font-size definition. The typed definition is then passed on to
        // validation.
        var fieldDefinition = (WebStyleFieldDefinitionFontSize)FieldDefinition;

        // Initialization happens once, before values are first loaded.
        if (!exchangeContext.ControlsInitialized)
            methodControl.Initialize();

        if (exchangeDirection == DataExchangeDirection.FromControlToItem)
        {
            // The control hands its current size back through the out parameter.
            methodControl.GetData(out var value);

            exchangeContext.Host.ElementValues[FieldDefinition.Name] = DataExchangeController.CheckValidateValue(value,
                exchangeContext.Host.HeadlineText, fieldDefinition, wantValidate);
        }
        else
        {
            // A missing or non-string stored value reaches SetData as null.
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
