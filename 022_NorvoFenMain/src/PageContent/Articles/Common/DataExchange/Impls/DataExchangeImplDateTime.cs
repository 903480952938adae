/*
 * Exchanges a date field. A fresh generic IGetSetValue exchange does the transfer. After loading,
 * the date editor is cleared when DateTimeHelper rejects its date, so the field shows empty
 * instead of that value. Live reads report no value.
 */
using NorvoFen.RuntimeBase.Sys;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Misc;

namespace NorvoFen.Main.PageContent.Articles.Common.DataExchange.Impls;

public class DataExchangeImplDateTime : DataExchangeImplBase
{
    public DataExchangeImplDateTime(WebStyleFieldDefinitionBase fieldDefinition) : base(fieldDefinition)
    {
    }

    public override ExchangeResult ExchangeControlsData(DataExchangeDirection exchangeDirection,
        System.Windows.Forms.Control control, bool onlyArticleStyle, ExchangeContext exchangeContext,
        bool wantValidate, ISimpleLiveNameValueStorage liveOtherValues, AdditionalExchangeOptions options)
    {
        // A new generic implementation for the same definition performs the transfer, and its
        // result is what this method returns.
        var theResult =
            new DataExchangeImplGenericGetSetValue(FieldDefinition).ExchangeControlsData(exchangeDirection, control,
                onlyArticleStyle, exchangeContext, wantValidate, liveOtherValues, options);

        // The check runs only after loading into the control. Storing is left entirely to the
        // generic exchange.
        if (exchangeDirection == DataExchangeDirection.ToControlFromItem)
        {
            // The control must be a DevExpress DateEdit for this cast to succeed.
            var methodControl = (DevExpress.XtraEditors.DateEdit)control;
            if (!DateTimeHelper.IsDateValid(methodControl.DateTime))
                methodControl.EditValue = null;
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
