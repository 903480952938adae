/*
 * Binds a table panel to a list of combined field information and runs data exchange and
 * single-field reads over that list, passing the work to DataExchangeController and
 * DataLiveReadController. Initialize must be called first to supply the list and the table-panel
 * field definition. Each exchange or read builds a fresh ExchangeContext that carries the caller's
 * Host plus the panel's own initialization flag. That flag becomes true once the first exchange
 * completes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;
using NorvoFen.RuntimeBusinessLogic.Webbing.Misc;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.Main.PageContent.Articles.Common.CombinedInformation;
using NorvoFen.Main.PageContent.Articles.Common.DataExchange;

namespace NorvoFen.Main.PageContent.Articles.Common.Main
{
    public sealed class ArticleSurfaceTablePanel : MyNormalTablePanel
    {
        private WebStyleFieldDefinitionTablePanel _fieldDefinition;
        private List<FieldCreationAndExchangeCombinedInformation> _combinedInformations;
        /// <summary>
        /// Starts false and becomes true after the first completed exchange. Reads pass it along
        /// but never change it, so a read before any exchange reports uninitialized controls.
        /// </summary>
        private bool _controlsInitialized = false;

        public void Initialize(
            WebStyleFieldDefinitionTablePanel fieldDefinition,
            List<FieldCreationAndExchangeCombinedInformation> combinedInformations)
        {
            _fieldDefinition = fieldDefinition;
            _combinedInformations = combinedInformations;
        }

        private WebStyleFieldDefinitionBase[] getFieldDefinitions()
        {
            // Yields an empty array when no definition was set or GetChildren returns null, so
            // callers can iterate without a null check.
            IList<WebStyleFieldDefinitionBase> children = _fieldDefinition?.GetChildren()?.ToList();

            return children != null
                ? children.ToArray()
                : Array.Empty<WebStyleFieldDefinitionBase>();
        }

        public bool ReadControlData(
            ExchangeContext exchangeContext, 
            string key,
            out string value,
            bool onlyArticleStyle,
            bool wantValidate,
            AdditionalExchangeOptions options)
        {
            return doReadControlData(
                exchangeContext,
                key,
                out value,
                onlyArticleStyle,
                wantValidate,
                options);
        }

        public async Task ExchangeControlsData(
            ExchangeContext exchangeContext,
            DataExchangeDirection exchangeDirection,
            bool onlyArticleStyle,
            bool wantValidate,
            ISimpleLiveNameValueStorage liveOtherValues,
            AdditionalExchangeOptions options = null)
        {
            await doExchangeControlsData(
                exchangeContext,
                exchangeDirection,
                onlyArticleStyle,
                wantValidate,
                liveOtherValues,
                options);
        }

        private async Task doExchangeControlsData(
            ExchangeContext exchangeContext,
            DataExchangeDirection exchangeDirection,
            bool onlyArticleStyle,
            bool wantValidate,
            ISimpleLiveNameValueStorage liveOtherValues,
            AdditionalExchangeOptions options)
        {
            // Only Host is taken from the caller's context, so exchangeContext must not be null;
            // any other state it carries is replaced by the panel's own ControlsInitialized value.
            ExchangeContext exchangeContextToUse = new ExchangeContext
            {
                ControlsInitialized = _controlsInitialized,
                Host = exchangeContext.Host
            };

            // Before Initialize, or with a null list, no data moves, yet the flag below is still
            // set.
            if (_combinedInformations != null)
            {
                await DataExchangeController.ExchangeData(
                    _combinedInformations,
                    exchangeDirection,
                    onlyArticleStyle,
                    exchangeContextToUse,
                    wantValidate,
                    liveOtherValues,
                    options);
            }

            // Reached only if ExchangeData did not throw, so a failed first exchange leaves the
            // panel marked uninitialized for the next attempt.
            _controlsInitialized = true;
        }

        private bool doReadControlData(
            ExchangeContext exchangeContext,
            string key,
            out string value,
            bool onlyArticleStyle,
            bool wantValidate,
            AdditionalExchangeOptions options)
        {
            // Builds the context the same way as the exchange path, so a single-field read sees
            // the same initialization state as a full exchange.
            ExchangeContext exchangeContextToUse = new ExchangeContext
            {
                ControlsInitialized = _controlsInitialized,
                Host = exchangeContext.Host
            };

            return DataLiveReadController.ReadOneField(
                key,
                out value,
                _combinedInformations,
                onlyArticleStyle,
                exchangeContextToUse,
                wantValidate,
                options);
        }
    }
}
