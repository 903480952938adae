/*
 * Connects a web article overview control to the host's element values through the
 * IGetSetValueArray interface, in either direction. The control reads or writes the whole value
 * collection itself rather than a single named entry. When validation is requested, the collected
 * values are checked against the field definition after reading.
 */
using System.Windows.Forms;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Misc;
using NorvoFen.RuntimeGui.MiscControls;

namespace NorvoFen.Main.PageContent.Articles.Common.DataExchange.Impls;

public class DataExchangeImplWebArticleOverview : DataExchangeImplBase
{
    public DataExchangeImplWebArticleOverview(WebStyleFieldDefinitionBase fieldDefinition)
        : base(fieldDefinition)
    {
    }

    public override ExchangeResult ExchangeControlsData(DataExchangeDirection exchangeDirection, Control control,
        bool onlyArticleStyle, ExchangeContext exchangeContext, bool wantValidate,
        ISimpleLiveNameValueStorage liveOtherValues, AdditionalExchangeOptions options)
    {
        ExchangeResult result = new ExchangeResult();
        // The control must implement IGetSetValueArray, or this cast throws InvalidCastException.
        IGetSetValueArray getSetter = (IGetSetValueArray)control;

        if (exchangeDirection == DataExchangeDirection.FromControlToItem)
        {
            getSetter.GetValues(exchangeContext.Host.ElementValues);
                
            // Validation runs only in the reading direction, after the control has filled the
            // values, and covers the whole ElementValues collection against this field's
            // definition.
            if (wantValidate)
            {
                DataExchangeController.CheckValidateValues(exchangeContext.Host.ElementValues, exchangeContext.Host.HeadlineText,
                    FieldDefinition);
            }
        }
        else
        {
            getSetter.SetValues(exchangeContext.Host.ElementValues);
        }
            
        return result;
    }

    public override bool ReadControlData(string key, out string? value,
        Control control, bool onlyArticleStyle, ExchangeContext exchangeContext, bool wantValidate, AdditionalExchangeOptions options)
    {
        value = null;
        return false;
    }
}
