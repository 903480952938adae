/*
 * Exchanges a colour field. When the definition shows the automatic button, a transparent or empty
 * colour is stored as null, and a missing stored value is loaded as "transparent". Without the
 * button, the inherited generic IGetSetValue exchange runs, and live reads always come from the
 * inherited generic reader.
 */
using Zeta.VoyagerLibrary.Core.WinForms.Common;
using EldaFen;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;
using NorvoFen.RuntimeBusinessLogic.Webbing.Misc;

namespace NorvoFen.Main.PageContent.Articles.Common.DataExchange.Impls;

public class DataExchangeImplColorSelect : DataExchangeImplGenericGetSetValue
{
    public DataExchangeImplColorSelect(WebStyleFieldDefinitionBase fieldDefinition) : base(fieldDefinition)
    {
    }

    public override ExchangeResult ExchangeControlsData(DataExchangeDirection exchangeDirection,
        System.Windows.Forms.Control control, bool onlyArticleStyle, ExchangeContext exchangeContext,
        bool wantValidate, ISimpleLiveNameValueStorage liveOtherValues, AdditionalExchangeOptions options)
    {
        var fieldDefinition = (WebStyleFieldDefinitionColorSelect)FieldDefinition;
        if (fieldDefinition.ShowAutomaticButton)
        {
            if (exchangeDirection == DataExchangeDirection.FromControlToItem)
            {
                // A control value that is not a string becomes null here.
                var val = ((IGetSetValue)control).ControlValue as string;
                // Transparent and empty colours both become null, so they are stored the same way.
                if (ColorConvertingHelper.Instance.IsTransparentOrEmptyColor(val))
                    val = null;

                exchangeContext.Host.ElementValues[FieldDefinition.Name] = val;
            }
            else
            {
                // A null, empty or non-string stored value loads as "transparent", which mirrors
                // the null that storing produces.
                var val = exchangeContext.Host.ElementValues[FieldDefinition.Name] as string;
                ((IGetSetValue)control).ControlValue = string.IsNullOrEmpty(val) ? "transparent" : val;
            }

            return new ExchangeResult();
        }

        // Without the automatic button, the colour is exchanged unchanged through the generic
        // path, including validation.
        return base.ExchangeControlsData(exchangeDirection, control, onlyArticleStyle, exchangeContext, wantValidate, liveOtherValues, options);
    }
}
