using System.Collections.Generic;
using System.Threading.Tasks;
using NorvoFen.Main.PageContent.Articles.Common.CombinedInformation;
using NorvoFen.RuntimeBusinessLogic.Webbing.Misc;

namespace NorvoFen.Main.PageContent.Articles.Common.DataExchange
{
    public static partial class DataExchangeController
    {
        /// <summary>
        /// Exchanges the data of every field between its editing control and the stored values, in list order, in the
        /// given direction. As with the live read (DataLiveReadController), fields whose control has not been created
        /// yet are skipped.
        /// </summary>
        public static async Task ExchangeData(
            IList<FieldCreationAndExchangeCombinedInformation> combinedInformations,
            DataExchangeDirection exchangeDirection,
            bool onlyArticleStyle,
            ExchangeContext exchangeContext,
            bool wantValidate,
            ISimpleLiveNameValueStorage liveOtherValues,
            AdditionalExchangeOptions options)
        {
            foreach (var combinedInformation in combinedInformations)
            {
                var control = combinedInformation.FieldCreationInformation?.Control;
                if (control == null)
                {
                    continue;
                }

                await combinedInformation.ItemExchangeInformation.ExchangeControlsData(exchangeDirection, control,
                    onlyArticleStyle, exchangeContext, wantValidate, liveOtherValues, options);
            }
        }
    }
}
