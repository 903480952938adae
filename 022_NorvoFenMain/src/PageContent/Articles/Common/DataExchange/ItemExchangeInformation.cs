/*
 * Binds a field definition to its creation information. On each exchange or live read, it obtains
 * the matching implementation from DataExchangeImplFactory. Asynchronous implementations return
 * their own task. Synchronous ones run at once and return a completed task, so callers can await
 * either kind the same way.
 */
using System.Threading.Tasks;
using NorvoFen.Main.PageContent.Articles.Common.Creation;
using NorvoFen.Main.PageContent.Articles.Common.DataExchange.Impls;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Misc;

namespace NorvoFen.Main.PageContent.Articles.Common.DataExchange;

public sealed class ItemExchangeInformation
{
    private WebStyleFieldDefinitionBase _fieldDefinition;
    private readonly FieldCreationInformation _creationInformation;

    public ItemExchangeInformation(WebStyleFieldDefinitionBase fieldDefinition,
        FieldCreationInformation creationInformation)
    {
        _fieldDefinition = fieldDefinition;
        _creationInformation = creationInformation;
    }

    public Task ExchangeControlsData(DataExchangeDirection exchangeDirection, System.Windows.Forms.Control control,
        bool onlyArticleStyle, ExchangeContext exchangeContext, bool wantValidate,
        ISimpleLiveNameValueStorage liveOtherValues, AdditionalExchangeOptions options)
    {
        // The implementation is requested from the factory on each call.
        var impl = DataExchangeImplFactory.FactorizeImplementation(_fieldDefinition);
        if (impl.WantAsync)
            return impl.ExchangeControlsDataAsync(exchangeDirection, control, onlyArticleStyle, exchangeContext,
                wantValidate, liveOtherValues, options);

        // The synchronous result is discarded; callers get only a completed task.
        impl.ExchangeControlsData(exchangeDirection, control, onlyArticleStyle, exchangeContext, wantValidate,
            liveOtherValues, options);
        return Task.CompletedTask;
    }

    public bool ReadControlData(string key, out string value, System.Windows.Forms.Control control,
        bool onlyArticleStyle, ExchangeContext exchangeContext, bool wantValidate, AdditionalExchangeOptions options)
    {
        var impl = DataExchangeImplFactory.FactorizeImplementation(_fieldDefinition);
        // When the implementation declines, value is reset to null and false is returned.
        if (impl.ReadControlData(key, out value, control, onlyArticleStyle, exchangeContext, wantValidate, options))
            return true;

        value = null;
        return false;
    }
}
