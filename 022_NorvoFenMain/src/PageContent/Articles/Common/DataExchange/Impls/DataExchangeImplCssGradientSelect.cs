/*
 * Exchanges a CSS gradient field through its user control, initializing the control on the first
 * exchange. The control reads or writes its own entries under the field name in the host's element
 * values. Loading also receives the host's article style and new-item flag. Live reads report no
 * value.
 */
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.CssGradientSelect;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Misc;

namespace NorvoFen.Main.PageContent.Articles.Common.DataExchange.Impls;

public class DataExchangeImplCssGradientSelect : DataExchangeImplBase
{
    public DataExchangeImplCssGradientSelect(WebStyleFieldDefinitionBase fieldDefinition) : base(fieldDefinition)
    {
    }

    public override ExchangeResult ExchangeControlsData(DataExchangeDirection exchangeDirection,
        System.Windows.Forms.Control control, bool onlyArticleStyle, ExchangeContext exchangeContext,
        bool wantValidate, ISimpleLiveNameValueStorage liveOtherValues, AdditionalExchangeOptions options)
    {
        var theResult = new ExchangeResult();

        var methodControl = (CssGradientSelectUserControl)control;

        // Initialization happens only while the controls are not yet marked initialized.
        if (!exchangeContext.ControlsInitialized)
            methodControl.Initialize();

        // Storing: the control writes its gradient under the field name.
        if (exchangeDirection == DataExchangeDirection.FromControlToItem)
            methodControl.GetInformation(exchangeContext.Host.ElementValues, FieldDefinition.Name);
        else
            methodControl.SetInformation(exchangeContext.Host.ElementValues, FieldDefinition.Name,
                exchangeContext.Host.ArticleStyle, exchangeContext.Host.IsNew);

        return theResult;
    }

    public override bool ReadControlData(string key, out string value, System.Windows.Forms.Control control,
        bool onlyArticleStyle, ExchangeContext exchangeContext, bool wantValidate, AdditionalExchangeOptions options)
    {
        value = null;
        return false;
    }
}
