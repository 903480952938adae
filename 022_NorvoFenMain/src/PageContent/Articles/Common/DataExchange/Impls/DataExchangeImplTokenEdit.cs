/*
 * Moves a token-edit field's data between its TokenEditControlNew and the host's element values
 * under the field's name. The control is initialized on the first exchange. The direction then
 * decides whether the control writes into the values or loads from them, together with the article
 * style and the new-item flag.
 */
using System.Windows.Forms;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.TokenEdit;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Misc;

namespace NorvoFen.Main.PageContent.Articles.Common.DataExchange.Impls;

public class DataExchangeImplTokenEdit : DataExchangeImplBase
{
    public DataExchangeImplTokenEdit(WebStyleFieldDefinitionBase fieldDefinition)
        : base(fieldDefinition)
    {
    }

    public override ExchangeResult ExchangeControlsData(DataExchangeDirection exchangeDirection, Control control,
        bool onlyArticleStyle, ExchangeContext exchangeContext, bool wantValidate,
        ISimpleLiveNameValueStorage liveOtherValues, AdditionalExchangeOptions options)
    {
        ExchangeResult result = new ExchangeResult();
        TokenEditControlNew tc = (TokenEditControlNew)control;

        // Initialization happens only while the context reports uninitialized controls, and it
        // comes before either direction so that the control is ready when read or filled.
        if (exchangeContext.ControlsInitialized == false)
        {
            tc.Initialize();
        }
            
        if (exchangeDirection == DataExchangeDirection.FromControlToItem)
        {
            tc.GetInformation(exchangeContext.Host.ElementValues, FieldDefinition.Name);
        }
        else
        {
            tc.SetInformation(exchangeContext.Host.ElementValues, FieldDefinition.Name, exchangeContext.Host.ArticleStyle, exchangeContext.Host.IsNew);
        }

        return result;
    }

    /// <summary>
    /// Reading a single key is not supported for this field: the value is always null and the
    /// return is always false.
    /// </summary>
    public override bool ReadControlData(string key, out string? value,
        Control control, bool onlyArticleStyle, ExchangeContext exchangeContext, bool wantValidate, AdditionalExchangeOptions options)
    {
        value = null;
        return false;
    }
}
