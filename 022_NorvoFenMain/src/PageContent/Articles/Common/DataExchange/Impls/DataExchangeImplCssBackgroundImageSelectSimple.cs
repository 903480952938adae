/*
 * Exchanges a simple CSS background-image field through its user control, initializing the control
 * on the first exchange. Storing passes the host's element values and the field name. Loading also
 * passes the article style, the new-item flag and the live values of other fields, with the final
 * argument left null. Live reads report no value.
 */
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.CssBackgroundImageSelectSimple;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Misc;

namespace NorvoFen.Main.PageContent.Articles.Common.DataExchange.Impls;

public class DataExchangeImplCssBackgroundImageSelectSimple : DataExchangeImplBase
{
    public DataExchangeImplCssBackgroundImageSelectSimple(WebStyleFieldDefinitionBase fieldDefinition) : base(
        fieldDefinition)
    {
    }

    public override ExchangeResult ExchangeControlsData(DataExchangeDirection exchangeDirection,
        System.Windows.Forms.Control control, bool onlyArticleStyle, ExchangeContext exchangeContext,
        bool wantValidate, ISimpleLiveNameValueStorage liveOtherValues, AdditionalExchangeOptions options)
    {
        var theResult = new ExchangeResult();

        var methodControl = (CssBackgroundImageSelectSimpleUserControl)control;

        // Setup runs only before the controls are marked initialized.
        if (!exchangeContext.ControlsInitialized)
            methodControl.Initialize();

        // Unlike the non-simple variant, storing dereferences the host directly.
        if (exchangeDirection == DataExchangeDirection.FromControlToItem)
            methodControl.GetInformation(exchangeContext.Host.ElementValues,
                FieldDefinition.Name);
        else
            methodControl.SetInformation(exchangeContext.Host.ElementValues,
                FieldDefinition.Name, exchangeContext.Host.ArticleStyle,
                exchangeContext.Host.IsNew, liveOtherValues, null);

        return theResult;
    }

    public override bool ReadControlData(string key, out string value, System.Windows.Forms.Control control,
        bool onlyArticleStyle, ExchangeContext exchangeContext, bool wantValidate, AdditionalExchangeOptions options)
    {
        value = null;
        return false;
    }
}
