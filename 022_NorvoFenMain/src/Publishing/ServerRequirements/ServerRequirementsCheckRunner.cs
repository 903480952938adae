/*
 * Checks a publishing server against the program's requirements. It opens a configured publishing
 * engine, runs the capability test on the server folder, and reduces the formatted results to
 * capability items plus an overall success flag. CheckAsync builds the test controller and the
 * engine factory around one shared address holder, and disposes the engine in a finally block.
 * MapCapabilities is public and tolerates a null sequence, null detail lists and null detail
 * entries.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Zeta.VoyagerLibrary.Core.Common.IO;
using NorvoFen.Main.Publishing.Configuration;
using NorvoFen.Main.AppHost;
using NorvoFen.RuntimeBusinessLogic.Publishing;
using NorvoFen.RuntimeBusinessLogic.Publishing.Requirements;
using NorvoFen.RuntimeBusinessLogic.Publishing.Testing;
using NorvoFen.RuntimeBusinessLogic.Webbing.PublishingSettings;
using SyvaZa.Runtime.Main;

namespace NorvoFen.Main.Publishing.ServerRequirements
{
    /// <summary>
    /// Runs the web server capability tests for the currently edited server.
    /// </summary>
    internal static class ServerRequirementsCheckRunner
    {
        public static async Task<ServerRequirementsCheckResult> CheckAsync(
            WebPublishingServer publishingServer,
            string wwwAddress,
            CancellationToken cancellationToken = default)
        {
            MainHost.Instance.ApplyCulture();

            // One holder is shared by the test controller and the engine factory, so both work
            // against the same address.
            SimpleWwwAddressHolder wwwAddressHolder = new SimpleWwwAddressHolder(wwwAddress);
            WebServerRequirementsTestController capabilitiesController = new WebServerRequirementsTestController(
                publishingServer,
                wwwAddressHolder,
                new HybridPublishingWebRequestAbstractor());

            PublishingEngineConfigFactory publishingEngineConfigFactory = new PublishingEngineConfigFactory(
                publishingServer,
                wwwAddressHolder,
                (IPublishingEventSink)null);

            var publishingEngine = publishingEngineConfigFactory.GetConfiguredPublishingEngine();
            try
            {
                // The engine is opened before TestAsync uses it. ConfigureAwait(false) lets the
                // continuations run off the caller's context.
                await publishingEngine.OpenAsync(new OpenInformation(), cancellationToken)
                    .ConfigureAwait(false);

                var capabilities = await capabilitiesController.TestAsync(
                    publishingServer.ServerFolder,
                    publishingEngine,
                    (Cancelable)null,
                    cancellationToken)
                    .ConfigureAwait(false);

                // Prepare may yield null; it is replaced by an empty collection so MapCapabilities
                // and IsSuccessful always receive a sequence.
                var formatted = new WebServerAvailableCapabilitiesResultUIFormatter(capabilities)
                    .Prepare(new PreparationInformation()) ?? [];

                return new ServerRequirementsCheckResult(
                    MapCapabilities(formatted),
                    formatted.IsSuccessful());
            }
            finally
            {
                // The engine is disposed whether opening or testing completes, throws or is
                // canceled.
                if (publishingEngine != null)
                {
                    await publishingEngine.DisposeAsync();
                }
            }
        }

        /// <summary>
        /// Success is true only when an item has detail items and every one succeeded. A null
        /// detail list gives false, while an empty list gives true because All over nothing is
        /// true. For example, details [true, null] give false. Blank texts are dropped and the rest
        /// trimmed, so "  OK " becomes "OK".
        /// </summary>
        public static IReadOnlyList<ConfigurePublishingCapabilityItem> MapCapabilities(
            IEnumerable<WebServerAvailableCapabilitiesResultUIFormatter.ResultItem> items) =>
            items?.Select(item => new ConfigurePublishingCapabilityItem
            {
                Name = item.Name ?? string.Empty,
                Success = (item.DetailItems?.All(detail => detail?.Success ?? false)) ?? false,
                Messages = item.DetailItems?
                    .Where(detail => !string.IsNullOrWhiteSpace(detail?.Text))
                    .Select(detail => detail.Text.Trim())
                    .ToArray() ?? []
            }).ToArray() ?? [];
    }

    /// <summary>
    /// CapabilitiesSuccessful comes from the formatted results' own IsSuccessful, not from the
    /// per-item Success values computed by MapCapabilities.
    /// </summary>
    internal sealed record ServerRequirementsCheckResult(
        IReadOnlyList<ConfigurePublishingCapabilityItem> Capabilities,
        bool CapabilitiesSuccessful);
}
