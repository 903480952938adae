/*
 * Handles the exchange for a web browser field, which carries no data. Both the synchronous and
 * the asynchronous exchange return an empty ExchangeResult without touching the control or the
 * element values. ReadControlData always reports that no value exists.
 */
using System.Threading.Tasks;
using System.Windows.Forms;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Misc;

namespace NorvoFen.Main.PageContent.Articles.Common.DataExchange.Impls;

public class DataExchangeImplWebBrowser : DataExchangeImplBase
{
    public DataExchangeImplWebBrowser(WebStyleFieldDefinitionBase fieldDefinition)
        : base(fieldDefinition)
    {
    }

    /// <summary>
    /// Returning true flags this field for the asynchronous exchange path rather than the
    /// synchronous one.
    /// </summary>
    public override bool WantAsync 
    {
        get
        {
            return true;
        }
    }

    public override ExchangeResult ExchangeControlsData(DataExchangeDirection exchangeDirection, Control control,
        bool onlyArticleStyle, ExchangeContext exchangeContext, bool wantValidate,
        ISimpleLiveNameValueStorage liveOtherValues, AdditionalExchangeOptions options)
    {
        return new ExchangeResult();
    }

    /// <summary>
    /// The result comes back as an already completed task, so awaiting it never yields and needs no
    /// control.
    /// </summary>
    public override Task<ExchangeResult> ExchangeControlsDataAsync(DataExchangeDirection exchangeDirection, Control? control,
        bool onlyArticleStyle, ExchangeContext exchangeContext, bool wantValidate,
        ISimpleLiveNameValueStorage? liveOtherValues, AdditionalExchangeOptions options)
    {
        return Task.FromResult(new ExchangeResult());
    }

    public override bool ReadControlData(string key, out string? value,
        Control control, bool onlyArticleStyle, ExchangeContext exchangeContext, bool wantValidate, AdditionalExchangeOptions options)
    {
        value = null;
        return false;
    }
}
