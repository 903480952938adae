/*
 * Base class for the per-field-type strategies that copy one field's value between its editor
 * control and the host's element values, in either direction. Each strategy keeps the field
 * definition it serves. Subclasses must supply the synchronous exchange and the live single-value
 * read. The asynchronous exchange defaults to an already completed, empty result.
 */
using System.Threading.Tasks;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Misc;

namespace NorvoFen.Main.PageContent.Articles.Common.DataExchange.Impls;

public abstract class DataExchangeImplBase
{
    protected DataExchangeImplBase(WebStyleFieldDefinitionBase fieldDefinition)
    {
        FieldDefinition = fieldDefinition;
    }

    protected WebStyleFieldDefinitionBase FieldDefinition { get; }

    /// <summary>
    /// Callers check this flag to choose ExchangeControlsDataAsync instead of the synchronous
    /// method. It is false unless a subclass overrides it.
    /// </summary>
    public virtual bool WantAsync => false;

    public abstract ExchangeResult ExchangeControlsData(DataExchangeDirection exchangeDirection,
        System.Windows.Forms.Control control, bool onlyArticleStyle, ExchangeContext exchangeContext,
        bool wantValidate, ISimpleLiveNameValueStorage liveOtherValues, AdditionalExchangeOptions options);

    /// <summary>
    /// The default transfers nothing. A subclass that returns true from WantAsync must therefore
    /// override this method as well.
    /// </summary>
    public virtual Task<ExchangeResult> ExchangeControlsDataAsync(DataExchangeDirection exchangeDirection,
        System.Windows.Forms.Control control, bool onlyArticleStyle, ExchangeContext exchangeContext,
        bool wantValidate, ISimpleLiveNameValueStorage liveOtherValues, AdditionalExchangeOptions options)
    {
        return Task.FromResult(new ExchangeResult());
    }

    public abstract bool ReadControlData(string key, out string value, System.Windows.Forms.Control control,
        bool onlyArticleStyle, ExchangeContext exchangeContext, bool wantValidate, AdditionalExchangeOptions options);
}
