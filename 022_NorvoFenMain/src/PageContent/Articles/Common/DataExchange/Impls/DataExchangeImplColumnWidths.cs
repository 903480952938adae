/*
 * Passes the host's whole element-value collection to the column-widths control, which reads or
 * writes its own entries. The field name is not passed, so the control alone decides which keys it
 * uses. No initialization step runs here, and live reads report no value.
 */
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.ColumnWidths;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Misc;

namespace NorvoFen.Main.PageContent.Articles.Common.DataExchange.Impls;

public class DataExchangeImplColumnWidths : DataExchangeImplBase
{
    public DataExchangeImplColumnWidths(WebStyleFieldDefinitionBase fieldDefinition) : base(fieldDefinition)
    {
    }

    public override ExchangeResult ExchangeControlsData(DataExchangeDirection exchangeDirection,
        System.Windows.Forms.Control control, bool onlyArticleStyle, ExchangeContext exchangeContext,
        bool wantValidate, ISimpleLiveNameValueStorage liveOtherValues, AdditionalExchangeOptions options)
    {
        var theResult = new ExchangeResult();

        var methodControl = (ColumnWidthsUserControl)control;
        var initControls = exchangeContext.ControlsInitialized;

        if (exchangeDirection == DataExchangeDirection.FromControlToItem)
        {
            // Storing: the control writes its values into the host's collection.
            methodControl.GetInformation(exchangeContext.Host.ElementValues);
        }
        else
        {
            // Loading: the control fills itself from the host's collection.
            methodControl.SetInformation(exchangeContext.Host.ElementValues);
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
