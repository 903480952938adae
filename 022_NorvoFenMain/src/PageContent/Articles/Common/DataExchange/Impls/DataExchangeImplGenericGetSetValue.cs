/*
 * Default exchange for any control that implements IGetSetValue. Storing validates the control's
 * value and writes it under the field name in the host's element values. Loading assigns the
 * stored object back to the control. Controls without the interface are left untouched, and an
 * empty result is returned. Live reads use the shared GenericReadControlValue. The date, file and
 * colour exchanges build on this class.
 */
using Zeta.VoyagerLibrary.Core.WinForms.Common;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Misc;

namespace NorvoFen.Main.PageContent.Articles.Common.DataExchange.Impls;

public class DataExchangeImplGenericGetSetValue : DataExchangeImplBase
{
    public DataExchangeImplGenericGetSetValue(WebStyleFieldDefinitionBase fieldDefinition) : base(fieldDefinition)
    {
    }

    public override ExchangeResult ExchangeControlsData(DataExchangeDirection exchangeDirection,
        System.Windows.Forms.Control control, bool onlyArticleStyle, ExchangeContext exchangeContext,
        bool wantValidate, ISimpleLiveNameValueStorage liveOtherValues, AdditionalExchangeOptions options)
    {
        var theResult = new ExchangeResult();
        // A control that does not implement IGetSetValue skips both directions.
        if (control is IGetSetValue control2)
            if (exchangeDirection == DataExchangeDirection.FromControlToItem)
            {
                // A field without a name has no slot, so its entry is removed instead of written.
                if (string.IsNullOrEmpty(FieldDefinition.Name))
                    exchangeContext.Host.ElementValues.Remove(FieldDefinition.Name);
                else
                    exchangeContext.Host.ElementValues[FieldDefinition.Name] =
                        DataExchangeController.CheckValidateValue(control2.ControlValue,
                            exchangeContext.Host.HeadlineText, FieldDefinition, wantValidate);
            }
            else
            {
                // The stored object is assigned without any string conversion; the control decides
                // how to interpret it.
                control2.ControlValue = exchangeContext.Host.ElementValues[FieldDefinition.Name];
            }

        return theResult;
    }

    public override bool ReadControlData(string key, out string value, System.Windows.Forms.Control control,
        bool onlyArticleStyle, ExchangeContext exchangeContext, bool wantValidate, AdditionalExchangeOptions options)
    {
        // The read succeeds only when the key matches this field's name and the control implements
        // IGetSetValue.
        return DataLiveReadController.GenericReadControlValue(key, out value, control, exchangeContext, wantValidate,
            FieldDefinition);
    }
}
