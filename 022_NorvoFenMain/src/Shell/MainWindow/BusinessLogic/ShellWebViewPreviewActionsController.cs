/*
 * Runs edit actions triggered from the main shell form's web view preview: the logo, template
 * changes, articles, shop articles, attributes and page properties. Most actions either show a
 * modal dialog through the form's communication context or queue an action message for the Blazor
 * side on the idle queue. Many then rebuild the current page through the command routing engine,
 * with a finishedAction that refreshes the UI and often the preview. The controller also holds the
 * article ID for the inline editing context menu, which has to be set to a positive value before
 * it is read.
 */
using Blazored.Modal;
using Blazored.Modal.Services;
using Microsoft.AspNetCore.Components;
using Zeta.VoyagerLibrary.Core.WinForms.Common;
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Attributes;
using NorvoFen.Main.BuildPublish.Central;
using NorvoFen.Main.CommandRouting;
using NorvoFen.Main.CommandRouting.Core;
using NorvoFen.Main.Html;
using NorvoFen.Main.Preview.UI.Operations.Article;
using NorvoFen.Main.Shell.MainWindow.WebViewScriptCommunication.Models;
using NorvoFen.Main.Shop.UI.Articles;
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.Websites.UI.Configuration;
using NorvoFen.RuntimeBase.Sys;
using NorvoFen.RuntimeBase.ThreadPooling;
using NorvoFen.RuntimeBusinessLogic.Layouts.Core;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using MainBrowser = NorvoFen.Main.Shell.MainWindow.WebView.ShellBlazorWebView;
using System.Windows.Forms;
using NorvoFen.Main.Shell.UI.Main;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace NorvoFen.Main.Shell.MainWindow.BusinessLogic
{
    internal sealed class ShellWebViewPreviewActionsController
    {
        private readonly MainShellForm _ownerControl;
        private readonly MainBrowser _webBrowser;
        /// <summary>
        /// Zero or negative means no ID has been set.
        /// </summary>
        private int _inlineEditingContextMenuPageItemID;

        public ShellWebViewPreviewActionsController(MainShellForm ownerControl)
        {
            _ownerControl = ownerControl;
            _webBrowser = ownerControl.WebView;

            LogAndTraceHelper.LogInfo(
                "Starte neue Instanz von 'ShellWebViewPreviewActionsController' mit leerer '_contentUrlToOpen'.");
        }

        /// <summary>
        /// The getter throws while the stored value is not above zero. The setter stores any value
        /// unchecked.
        /// </summary>
        public int InlineEditingContextMenuArticleID
        {
            get
            {
                checkThrowInlineEditingContextMenuPageItemID();
                return _inlineEditingContextMenuPageItemID;
            }
            set => _inlineEditingContextMenuPageItemID = value;
        }

        private bool HasInlineEditingContextMenuArticleID => _inlineEditingContextMenuPageItemID > 0;

        private void checkThrowInlineEditingContextMenuPageItemID()
        {
            if (!HasInlineEditingContextMenuArticleID)
            {
                throw new App.ZpMainException(
                    Properties.Resources.PreviewInlineEditingUserControl_MissingInlineEditingID);
            }
        }

        /// <summary>
        /// Shows the inline logo configuration dialog and, when the result needs it, rebuilds the
        /// current page as a preview before opening advanced settings.
        /// </summary>
        public async Task ExecuteCommandEditWebProjectLayoutLogoImage(string uniqueLayoutItemID = "logo")
        {
            // Without a registered modal service handler the method does nothing.
            var modal = _ownerControl.Context.Communication.OnGetModalService?.Invoke();
            if (modal is null) return;

            var modalResult = await ConfigureWebProjectComponentHelper.ShowInlineWebProjectConfigurationComponent(
                modal, ConfigureWebProjectInlineEditingMode.Logo, 0, uniqueLayoutItemID);
            if (modalResult.Cancelled) return;

            var result = modalResult.GetData<ConfigureWebProjectComponentResult>();
            // A rebuild is needed: advanced settings open only once the build has finished and the
            // preview has been updated.
            if (result?.NeedsRebuild == true)
            {
                // Signaled by the build's finishedAction so that this method can wait for it.
                var wait = new ManualResetEventSlim(false);
                // Captured before the build so that the finishedAction closure can open the
                // requested settings later.
                var advancedSettingsMode = result.OpenAdvancedSettingsForMode;

                UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(
                    AppCommandTypes.BuildWebsiteCurrentPage,
                    new UICommandArgs()
                        .SetValue("outputFlavor", OutputFlavor.Preview)
                        .SetValue("withResources", true)
                        .SetValue("finishedAction", new Action(() =>
                            FormHelper.InvokeOnUiThread(_webBrowser, InvokeMode.Async, new Action(() =>
                            {
                                // Released first, so the waiting code can go on before the UI and
                                // preview work below runs.
                                wait.Set();

                                _webBrowser.MainForm?.PerformUpdateUI(null);

                                // Both arguments are null. The detected page decides through
                                // WantPhp how the preview is updated.
                                var page = BuildPublishCentralHelper.DetectPageIntelligent(null, null);
                                var helper = new MainShellFormPreviewHelper(_ownerControl);
                                helper.CheckDoUpdatePreview(null, page.WantPhp());

                                if (advancedSettingsMode.HasValue)
                                {
                                    advancedSettingsMode.Value.OpenAdvancedSettings();
                                }
                            })))));

                // Blocks for at most 5000 ms while waiting for the finishedAction to signal.
                ThreadingHelper.SafeWaitOne(wait, 5000);
            }
            else
            {
                // No rebuild is needed, so only advanced settings are opened, if the result
                // requests them.
                result.OpenAdvancedSettingsIfRequested();
            }
        }

        /// <summary>
        /// Copies the template assets into the web project first, so the preview build that follows
        /// uses them. The preview is then updated on the UI thread after the build.
        /// </summary>
        public void HighLevelApplyTemplateModificationsToWebProject(
            WebProject webProject,
            bool allAssetsToo,
            string reason)
        {
            LayoutController.HighLevelForceAllTemplateAssetsCopied(webProject, true, allAssetsToo, reason);

            UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(
                AppCommandTypes.BuildWebsiteCurrentPage,
                new UICommandArgs()
                    .SetValue("outputFlavor", OutputFlavor.Preview)
                    .SetValue("withResources", true)
                    .SetValue("finishedAction", new Action(() =>
                        FormHelper.InvokeOnUiThread(_webBrowser, InvokeMode.Async,
                            new Action(updatePreviewAfterBuild)))));
        }

        /// <summary>
        /// Queued on the idle queue. The action message runs on the Blazor side, where the received
        /// main component opens the article editor.
        /// </summary>
        public void ExecuteCommandEditArticle(int articleID, long formFieldID)
        {
            MainHost.Instance.IdleQueueProcessor.AddAsync("ExecuteCommandEditArticle", async () =>
            {
                await _ownerControl.Context.Communication.OnActionMessageFromWinForms.InvokeAsync(
                    new ActionMessageFromWinFormsModel
                    {
                        Action = async main =>
                            await new PreviewArticleEditController(main).EditArticle(articleID, formFieldID)
                    });
            });
        }

        public void ExecuteCommandEditShopArticle(int shopArticleID)
        {
            MainHost.Instance.IdleQueueProcessor.AddAsync("ExecuteCommandEditShopArticle", async () =>
            {
                // The article is loaded before the message is sent. If it is not found, the queued
                // work ends without showing anything.
                var article = new ShopArticleController(MainHost.Instance.ShopContext).GetArticleById(shopArticleID);
                if (article is null) return;

                await _ownerControl.Context.Communication.OnActionMessageFromWinForms.InvokeAsync(
                    new ActionMessageFromWinFormsModel
                    {
                        Action = async main =>
                        {
                            var result = await ShopArticleComponentHelper.ShowShopArticleComponent(
                                main.Modal, article, false, null, null);

                            // Only saved changes mark the state dirty and rebuild the page for
                            // this article. Unlike the other rebuilds, this one passes only the
                            // article argument.
                            if (result?.SavedChanges == true)
                            {
                                UICommandRoutingEngine.Current.NotifyStateDirty();
                                UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(
                                    AppCommandTypes.BuildWebsiteCurrentPage,
                                    new UICommandArgs().SetValue("article", article));

                                _webBrowser.MainForm?.PerformUpdateUI(null);
                            }
                        }
                    });
            });
        }

        public void ExecuteCommandEditAttribute(string attributeName, int contextPageID)
        {
            MainHost.Instance.IdleQueueProcessor.AddAsync("ExecuteCommandEditAttribute", async () =>
            {
                var modal = _ownerControl.Context.Communication.OnGetModalService?.Invoke();

                // The rebuild runs only when a modal service is available and EditAttribute
                // returns true.
                if (modal != null && await AttributeEditHelper.EditAttribute(modal, attributeName, contextPageID))
                {
                    UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(
                        AppCommandTypes.BuildWebsiteCurrentPage,
                        new UICommandArgs()
                            .SetValue("outputFlavor", OutputFlavor.Preview)
                            .SetValue("withResources", true)
                            .SetValue("finishedAction", new Action(() =>
                                _webBrowser.MainForm?.PerformUpdateUI(null))));
                }
            });
        }

        public static void ExecuteCommandHtmlPageProperties(string url, IWin32Window owner)
        {
            HtmlPagePropertiesController.Show(url, owner);
        }

        /// <summary>
        /// Refreshes the UI, then updates the preview for the detected current page. The logo path
        /// repeats these same steps inline inside its finishedAction.
        /// </summary>
        private void updatePreviewAfterBuild()
        {
            _webBrowser.MainForm?.PerformUpdateUI(null);

            var page = BuildPublishCentralHelper.DetectPageIntelligent(null, null);
            var helper = new MainShellFormPreviewHelper(_ownerControl);
            helper.CheckDoUpdatePreview(null, page.WantPhp());
        }
    }
}
