/*
 * Turns build and publish requests from anywhere in the application into queued operations. Each
 * entry point wraps its arguments and callbacks in a client object, sets it as the Client of a new
 * OperationItem, and hands the item to the shared BuildPublishUIController instance. The two
 * configurable variants run the callback passed as actionBeforeStart at once. They then schedule
 * work on the idle queue that prepares parameters, shows a modal configuration component through
 * the main window's web view communication, and enqueues an operation only if the user confirms.
 */
using NorvoFen.Main.AppHost;
using NorvoFen.Main.BuildPublish.GuiBinding;
using Zeta.VoyagerLibrary.Core.Common.IO;
using NorvoFen.RuntimeBusinessLogic.BuildPublish.Build;
using NorvoFen.RuntimeBusinessLogic.BuildPublish.Publish;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using System;
using System.Linq;
using System.Windows.Forms;
using NorvoFen.Main.BuildPublish.StatusIndicator;
using NorvoFen.Main.BuildPublish.Central.BackgroundImplementations;
using NorvoFen.RuntimeBusinessLogic.BuildPublish;
using Zeta.VoyagerLibrary.Core.WinForms.Common;
using NorvoFen.RuntimeBusinessLogic.Webbing.PublishingSettings;
using NorvoFen.Main.Publishing.BuildConfiguration;
using Microsoft.AspNetCore.Components;

using NorvoFen.CommonInterfaces;
using NorvoFen.Main.Shell.UI.Main;
using NorvoFen.Main.Shell.MainWindow;
using NorvoFen.Main.Shell.MainWindow.WebViewScriptCommunication.Models;
using NorvoFen.Main.Publishing;




namespace NorvoFen.Main.BuildPublish.Central
{
    /// <summary>
    /// Diese Klasse hilft von verschiedenen Orten aus, Methoden der zentralen Build- und Publishklasse aufzurufen.
    /// </summary>
    public static class BuildPublishCentralImplementation
    {
        /// <summary>
        /// Every method here enqueues through this property, so all requests end up with the same
        /// controller instance returned by BuildPublishUIController.Instance.
        /// </summary>
        public static BuildPublishUIController buildPublishUIController => BuildPublishUIController.Instance;

        /// <summary>
        /// Runs an arbitrary action as a queued operation; the action receives a Cancelable, and
        /// actionAfterFinished receives an Exception that may be null.
        /// </summary>
        public static void PerformGenericOperation(string reason, Action<Cancelable> actionToPerform, Action? actionBeforeStart, Action<Exception?>? actionAfterFinished)
        {
            OperationItem item = new()
            {
                Client = new PerformGenericOperationItem(reason)
                {
                    ActionToPerform = actionToPerform,
                    ActionBeforeStart = actionBeforeStart,
                    ActionAfterFinished = actionAfterFinished
                }
            };

            buildPublishUIController.EnqueueOperation(item);
        }

        public static void GeneratePage(WebPage? page, StoreInformation? storeInformation, bool withResources, Action? actionBeforeStart, Action<AfterBuiltInformation?>? actionAfterFinished)
        {
            // The log uses null-conditional access, so a null page is still enqueued and logs an
            // empty name and ID.
            LogAndTraceHelper.LogInfo($"[GeneratePage] Enqueue das Erstellen der Seite '{page?.Name}' (ID {page?.ID}).");

            // Page and StoreInformation are passed on as given, even when null; this method does
            // no fallback page detection.
            OperationItem item = new()
            {
                Client = new GenerateCurrentPageOperationItem
                {
                    Page = page,
                    StoreInformation = storeInformation,
                    WithResources = withResources,
                    ActionBeforeStart = actionBeforeStart,
                    ActionAfterFinished = actionAfterFinished
                }
            };

            buildPublishUIController.EnqueueOperation(item);
        }


        /// <summary>
        /// Unlike the configurable variants, these simple entry points pass actionBeforeStart on to
        /// the operation item instead of calling it directly.
        /// </summary>
        public static void BuildDirtyShopItems(Action? actionBeforeStart, Action<AfterBuiltInformation?>? actionAfterFinished)
        {
            OperationItem item = new()
            {
                Client = new BuildDirtyShopItemsOperationItem
                {
                    ActionBeforeStart = actionBeforeStart,
                    ActionAfterFinished = actionAfterFinished
                }
            };

            buildPublishUIController.EnqueueOperation(item);
        }

        public static void BuildWebsiteSimple(Action? actionBeforeStart, Action<AfterBuiltInformation?>? actionAfterFinished)
        {
            OperationItem item = new()
            {
                Client = new BuildWebsiteSimpleOperationItem
                {
                    ActionBeforeStart = actionBeforeStart,
                    ActionAfterFinished = actionAfterFinished
                }
            };

            buildPublishUIController.EnqueueOperation(item);
        }

        /// <summary>
        /// Baut die Website simple.
        /// </summary>
        internal static void BuildWebsiteSimpleDeveloperMode(Action? actionBeforeStart, Action<AfterBuiltInformation?>? actionAfterFinished, BuildWebsiteSimpleDeveloperModeOperationItem.BuildParams buildParams)
        {
            // The caller's buildParams go to the item's constructor; only the two callbacks are
            // set as properties.
            OperationItem item = new()
            {
                Client = new BuildWebsiteSimpleDeveloperModeOperationItem(buildParams)
                {
                    ActionBeforeStart = actionBeforeStart,
                    ActionAfterFinished = actionAfterFinished
                }
            };

            buildPublishUIController.EnqueueOperation(item);
        }

        /// <summary>
        /// Has the same shape as BuildWebsiteSimple and differs only in the client type that gets
        /// enqueued.
        /// </summary>
        public static void BuildWebsiteComplete(Action? actionBeforeStart, Action<AfterBuiltInformation?>? actionAfterFinished)
        {
            OperationItem item = new()
            {
                Client = new BuildWebsiteCompleteOperationItem
                {
                    ActionBeforeStart = actionBeforeStart,
                    ActionAfterFinished = actionAfterFinished
                }
            };

            buildPublishUIController.EnqueueOperation(item);
        }

        /// <summary>
        /// Both the build and the publish step are carried by a single client, so they form one
        /// queued operation.
        /// </summary>
        public static void BuildAndPublishWebsiteSimple(Action? actionBeforeStart, Action<AfterBuiltInformation?>? actionAfterFinished)
        {
            OperationItem item = new()
            {
                Client = new BuildAndPublishWebsiteSimpleOperationItem
                {
                    ActionBeforeStart = actionBeforeStart,
                    ActionAfterFinished = actionAfterFinished
                }
            };

            buildPublishUIController.EnqueueOperation(item);
        }

        /// <summary>
        /// Like BuildAndPublishWebsiteSimple, but with the complete-build client type.
        /// </summary>
        public static void BuildAndPublishWebsiteComplete(Action? actionBeforeStart, Action<AfterBuiltInformation?>? actionAfterFinished)
        {
            OperationItem item = new()
            {
                Client = new BuildAndPublishWebsiteCompleteOperationItem
                {
                    ActionBeforeStart = actionBeforeStart,
                    ActionAfterFinished = actionAfterFinished
                }
            };

            buildPublishUIController.EnqueueOperation(item);
        }

        public static void BuildWebsiteConfigurable(Action? actionBeforeStart, Action<AfterBuiltInformation?>? actionAfterFinished)
        {
            // This runs synchronously before anything is scheduled, so it fires even if the main
            // window later turns out to be missing or the user cancels the dialog.
            actionBeforeStart?.Invoke();

            // AddAsync defers the dialog work to the idle queue, so this method returns before any
            // configuration has been shown.
            MainHost.Instance.IdleQueueProcessor.AddAsync("Build-Konfiguration öffnen.",
                async () =>
                {
                    // The main form is read when the idle work runs, not when the request is made.
                    MainShellForm? g = MainHost.Instance.ApplicationContext?.MainForm;

                    if (g == null)
                    {
                        var failMessage = new InvalidOperationException("Der konfigurierbare Build-Dialog konnte nicht geöffnet werden, weil das Hauptfenster nicht verfügbar ist.");
                        MainHost.Instance.NotifyAboutException(failMessage);
                        // Without a main window, the failure goes both to the global exception
                        // notification and to the caller, as an AfterBuiltInformation whose Error
                        // is set.
                        actionAfterFinished?.Invoke(new AfterBuiltInformation() { Error = failMessage });
                        return;
                    }

                    MainBuildParameterInfo buildParameters;

                    // The WaitCursor is disposed at the end of the block, so it only covers
                    // parameter preparation and not the time the dialog is open.
                    using (new WaitCursor(g))
                    {
                        // The parameters cover all stores (StoreInformation.All) and are
                        // auto-configured with the progress GUI enabled and an empty list of
                        // original file operation types.
                        buildParameters = new(MainHost.Instance.Project, StoreInformation.All, false);
                        buildParameters.AutoConfigureForBuild(MainHost.Instance, ProgressGuiMode.ShowProgressGui, Array.Empty<FileOperationOriginalType>());
                    }

                    // The dialog cannot be opened straight from WinForms. Instead, an action is
                    // sent through the web view communication channel, and that channel calls it
                    // with a context that exposes Modal.
                    await g.Context.Communication.OnAsyncActionMessageFromWinForms.InvokeAsync(new AsyncActionMessageFromWinFormsModel()
                    {
                        Description = "Build-Konfiguration öffnen.",
                        Action = async (main) =>
                        {
                            // The returned result holds the parameters as edited by the user; the
                            // two strings are the dialog title and the confirm button text.
                            var result = await BuildConfigurationComponentHelper.ShowBuildConfigurationComponent(
                                main.Modal,
                                buildParameters,
                                "Ausgewählte Seiten erstellen",
                                "Erstellen");

                            // A null result means the dialog ended without confirmation, and the
                            // caller is told with a null AfterBuiltInformation rather than an
                            // error.
                            if (result == null)
                            {
                                actionAfterFinished?.Invoke(null);
                                return;
                            }

                            // Only ActionAfterFinished is set here, because actionBeforeStart has
                            // already run at the top of the method.
                            OperationItem item = new()
                            {
                                Client = new BuildWebsiteConfiguredOperationItem(result.BuildParameters)
                                {
                                    ActionAfterFinished = actionAfterFinished
                                }
                            };

                            // Enqueueing happens from inside the dialog callback, so a configured
                            // build starts only after the user has confirmed.
                            buildPublishUIController.EnqueueOperation(item);
                        },
                    });
                });
        }




        public static void BuildAndPublishWebsiteConfigurable(Action? actionBeforeStart, Action<AfterBuiltInformation?>? actionAfterFinished)
        {
            // As in BuildWebsiteConfigurable, this runs at once and regardless of whether the
            // dialog is later confirmed.
            actionBeforeStart?.Invoke();

            MainHost.Instance.IdleQueueProcessor.AddAsync("Build-und-Publish-Konfiguration öffnen.",
                async () =>
                {
                    MainShellForm? g = MainHost.Instance.ApplicationContext?.MainForm;

                    if (g == null)
                    {
                        var failMessage = new InvalidOperationException("Der konfigurierbare Build-und-Publish-Dialog konnte nicht geöffnet werden, weil das Hauptfenster nicht verfügbar ist.");
                        MainHost.Instance.NotifyAboutException(failMessage);
                        actionAfterFinished?.Invoke(new AfterBuiltInformation() { Error = failMessage });
                        return;
                    }

                    MainBuildParameterInfo buildParameters;
                    // Both parameter sets are built before the dialog opens; the dialog only
                    // receives buildParameters, so publishParameters reach the operation as
                    // prepared here.
                    PublishParameterInfo publishParameters;

                    using (new WaitCursor(g))
                    {
                        buildParameters = new(MainHost.Instance.Project, StoreInformation.All, false);
                        buildParameters.AutoConfigureForBuild(MainHost.Instance, ProgressGuiMode.ShowProgressGui, Array.Empty<FileOperationOriginalType>());

                        // Publishing uses the flavor currently in use, while building uses all
                        // stores, so the two steps may cover different sets of stores.
                        publishParameters = new(MainHost.Instance.Project, new StoreInformation(OutputFlavor.InUse))
                        {
                            PreAction = PublishPreActionHelper.GetPreAction()
                        };

                        // With InitialFillFromState, the publish lists are filled from the stored
                        // state during this step, under the wait cursor.
                        publishParameters.AutoConfigureForPublish(ListFillMode.InitialFillFromState);
                    }

                    await g.Context.Communication.OnAsyncActionMessageFromWinForms.InvokeAsync(new AsyncActionMessageFromWinFormsModel()
                    {
                        Description = "Build-und-Publish-Konfiguration öffnen.",
                        Action = async (main) =>
                        {
                            var result = await BuildConfigurationComponentHelper.ShowBuildConfigurationComponent(
                                main.Modal,
                                buildParameters,
                                "Ausgewählte Seiten erstellen und veröffentlichen",
                                "Veröffentlichen");

                            // A cancelled dialog skips both building and publishing and reports
                            // null to the caller.
                            if (result == null)
                            {
                                actionAfterFinished?.Invoke(null);
                                return;
                            }

                            // The result's build parameters are paired with the publish parameters
                            // prepared earlier, so build and publish run as one queued operation.
                            OperationItem item = new()
                            {
                                Client = new BuildAndPublishWebsiteConfiguredOperationItem(result.BuildParameters, publishParameters)
                                {
                                    ActionAfterFinished = actionAfterFinished
                                }
                            };

                            buildPublishUIController.EnqueueOperation(item);
                        },
                    });
                });
        }
    }
}
