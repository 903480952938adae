/*
 * Removes everything a web project has published on its server. For the hosting protocol, it
 * builds a publishing engine from the server settings and the address holder, opens it and sends a
 * RemoveAll command. It then marks the project as never published and disposes the engine in every
 * case. Any other protocol throws ArgumentOutOfRangeException.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using NorvoFen.RuntimeBusinessLogic.Publishing;
using NorvoFen.RuntimeBusinessLogic.Publishing.Testing;
using NorvoFen.RuntimeBusinessLogic.Webbing.PublishingSettings;
using TordaLor.ClientRuntime;
using SyvaZa.Runtime.Main;

namespace NorvoFen.Main.Project.PublishingSettings
{
    internal static class PublishingHelper
    {
        #region Operations

        public static async Task RemoveAllFromServerAsync(WebPublishingServer publishingServer,
                                                          IWwwAddressHolder wwwAddressHolder,
                                                          CancellationToken cancellationToken = new CancellationToken())
        {
            // Cancellation is checked before argument validation, so a cancelled token throws
            // OperationCanceledException even when the server is null.
            cancellationToken.ThrowIfCancellationRequested();

            if (publishingServer == null)
            {
                throw new ArgumentNullException(nameof(publishingServer));
            }

            switch (publishingServer.WebPublishingProtocol)
            {
                case WebPublishingProtocolType.HostingProtocol:
                {
                    PublishingEngineConfigFactory configFactory = new PublishingEngineConfigFactory(publishingServer,
                                                                                                    wwwAddressHolder);
                    // The factory result may be null; the checks below then skip opening and
                    // sending the command, yet MarkAsNeverPublished still runs.
                    SyvaZa.Runtime.Protocols.Base.BasePublishingEngine publishingEngine = configFactory.GetConfiguredPublishingEngine();

                    try
                    {
                        if (publishingEngine != null)
                        {
                            await publishingEngine.OpenAsync(new OpenInformation(),
                                                             cancellationToken).ConfigureAwait(false);
                        }

                        // A HostingClientEngine implementation takes the command as a
                        // HostingCommandInformation with a command name. Any other engine gets it
                        // as an entry in a generic ExecuteCommandInformation's command list.
                        if (publishingEngine?.GetImplementation() is HostingClientEngine hostingClientEngine)
                        {
                            await hostingClientEngine.ExecuteCommandAsync(new HostingCommandInformation
                                                                          {
                                                                              CommandName = "RemoveAll"
                                                                          }, cancellationToken).ConfigureAwait(false);
                        }
                        else
                        {
                            ExecuteCommandInformation commandInformation = new ExecuteCommandInformation();
                            commandInformation.Commands.Add("RemoveAll");

                            if (publishingEngine != null)
                            {
                                await publishingEngine.ExecuteCommandAsync(commandInformation,
                                                                           cancellationToken).ConfigureAwait(false);
                            }
                        }

                        // Reached only when opening and sending the command completed without an
                        // exception; a failure or cancellation skips this mark but still disposes
                        // the engine.
                        publishingServer.WebProject?.MarkAsNeverPublished();
                    }
                    finally
                    {
                        if (publishingEngine != null)
                        {
                            // Disposal sits in finally, so it also runs when opening or the
                            // command threw or was cancelled.
                            await publishingEngine.DisposeAsync();
                        }
                    }

                    break;
                }

                default:
                    // Only HostingProtocol is handled, and any other value ends here.
                    throw new ArgumentOutOfRangeException(nameof(publishingServer));
            }
        }

        #endregion
    }
}
