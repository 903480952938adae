/*
 * A Blazor settings menu component that computes three flags from the loaded project, the shop
 * settings, the license and the build/publish state, and places each button's action on the
 * application's idle queue instead of running it at once. It subscribes to the project-loaded,
 * project-closed and license-changed notifications when initialized and removes them again in
 * Dispose. Each of those notifications, and each successful shop or settings change, recomputes
 * the flags and re-renders the component through InvokeAsync. Follow-up work such as a reload
 * after a restore or a website build is queued as its own separate item.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;

using DevExpress.XtraEditors;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

using NorvoFen.LicensingV17;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.BuildPublish.StatusIndicator;
using NorvoFen.Main.CommandRouting;
using NorvoFen.Main.CommandRouting.Core;
using NorvoFen.Main.IdleQueue;
using NorvoFen.Main.Layout.LayoutDesigner.Main.Form;
using NorvoFen.Main.MainMaui.Components.Backup;
using NorvoFen.Main.MainMaui.Components.Base;
using NorvoFen.Main.MainMaui.Components.HyperLinkChecking;
using NorvoFen.Main.MainMaui.MainWindow;
using NorvoFen.Main.MainMaui.MainWindow.Context;
using NorvoFen.Main.MainMaui.MainWindow.WebViewScriptCommunication.Models;
using NorvoFen.Main.Project.EditProject;
using NorvoFen.Main.Project.Settings.InternalLists;
using NorvoFen.Main.Project.TimePlanning;
using NorvoFen.Main.Shop;
using NorvoFen.Main.Shop.Filling;
using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;

using ZetaShortPaths;

namespace NorvoFen.Main.MainMaui.Components.Settings
{
   public partial class SettingOptionsMainMenu : MainComponentRootPanelsBase, IDisposable
   {
      /// <summary>
      /// Invoked by CloseMe; the parent component decides what closing means.
      /// </summary>
      [Parameter] public EventCallback WantCloseMe { get; set; }

      [Inject] private MainFormContext Context { get; set; }

      /// <summary>
      /// These three flags stay false until recalculateUpdateUI first runs in OnParametersSetAsync,
      /// and they are recomputed after every project, license or shop change handled here.
      /// </summary>
      private bool isWebProjectLoaded = false;
      private bool canActivateShop = false;
      private bool canUserManagement = false;

      /// <summary>
      /// Combines host, shop, license and form-context state into the flags. Example: with no
      /// project loaded, isShopInstalled is false, so canActivateShop is still true when inline
      /// editing allows changes and the build controller is idle, while canUserManagement is false.
      /// </summary>
      private void recalculateUpdateUI()
      {
         // The type pattern also covers a null Instance, which counts as not idle.
         bool isIdle = BuildPublishUIController.Instance is BuildPublishUIController controller && controller.IsIdle;

         var project = MainHost.Instance.Project;
         var shopContext = MainHost.Instance.ShopContext;

         isWebProjectLoaded = project.IsLoaded;

         // The && short-circuits, so a ShopSettingsController is only constructed when a project
         // is loaded.
         bool isShopInstalled =
            isWebProjectLoaded &&
            new ShopSettingsController(shopContext).WantOnlineShop &&
            Context.Project.IsShopMaster;

         // This flag does not check isWebProjectLoaded itself; it only rules out a shop that is
         // already installed.
         canActivateShop =
            Context.Project.InlineEditingAllowsChanges &&
            isIdle &&
            !isShopInstalled;

         // All five conditions must hold: a loaded project, the user-management license feature,
         // administrator rights, user management not disabled in the general settings, and inline
         // editing allowing changes.
         canUserManagement =
            isWebProjectLoaded &&
            LicenseManager.Instance.HasFeature(FeatureTypes.FE082_USER_MANAGEMENT) &&
            Context.Project.IsAdministrator &&
            !project.SettingsGeneral.UserManagementDisabled &&
            Context.Project.InlineEditingAllowsChanges;
      }

      protected override async Task OnInitializedAsync()
      {
         // These subscriptions must be removed in Dispose with the same method delegates, or the
         // handlers outlive the component.
         Context.Communication.OnProjectLoaded.Add(OnProjectLoaded, true);
         Context.Communication.OnProjectClosed.Add(OnProjectClosed, true);
         Context.Communication.OnLicenseChanged.Add(OnLicenseChanged, true);

         await base.OnInitializedAsync();
      }

      protected override async Task OnParametersSetAsync()
      {
         // Runs before base so the flags are current whenever parameters arrive.
         recalculateUpdateUI();

         await base.OnParametersSetAsync();
      }

      #region Buttons

      private async Task CloseMe()
      {
         await this.WantCloseMe.InvokeAsync();
      }

      private void ExecuteWebsiteSettings()
      {
         // Every button queues its work rather than executing it. AddAsync takes an async delegate
         // and Add a synchronous one. The text only describes the queued item.
         MainHost.Instance.IdleQueueProcessor.AddAsync("Website settings.", async () =>
         {
            await EditProjectController.ConfigureWebProject(this.Modal, Context.MainForm, false);
         });
      }

      private void ExecuteLayout()
      {
         MainHost.Instance.IdleQueueProcessor.Add("Layout.", () =>
         {

            // A null second argument is passed to ConfigureLayout.
            LayoutEditingUIController.ConfigureLayout(MainHost.Instance.Project, null, Context.MainForm);
         });
      }

      private void ExecuteCheckLinks()
      {
         MainHost.Instance.IdleQueueProcessor.AddAsync("Check hyperlinks.", async () =>
         {
            await CheckHyperLinksWizardComponentHelper.Show(this.Modal);
         });
      }

      private void ExecuteReminders()
      {
         MainHost.Instance.IdleQueueProcessor.AddAsync("Erinnerungen.", async () =>
         {
            await TimePlanningUIController.ShowAll(this.Modal);
         });
      }

      private void ExecuteImageAssets()
      {
         MainHost.Instance.IdleQueueProcessor.Add("Image assets.", () =>
         {
            // Routed through the command engine as a command type instead of calling the feature
            // directly.
            UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(AppCommandTypes.ShowImageManagement);
         });
      }

      private void ExecuteFileAssets()
      {
         MainHost.Instance.IdleQueueProcessor.Add("File assets.", () =>
         {
            UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(AppCommandTypes.ShowFileManagement);
         });
      }

      private void ExecuteAttributes()
      {
         MainHost.Instance.IdleQueueProcessor.Add("Show attributes.", () =>
         {
            UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(AppCommandTypes.ShowAttributes);
         });
      }

      private void ExecuteConfigureBackup()
      {
         MainHost.Instance.IdleQueueProcessor.AddAsync("Configure Backup.", async () =>
         {
            await BackupUIController.ConfigureBackups(this.Modal);
         });
      }

      private void ExecuteCreateBackup()
      {
         MainHost.Instance.IdleQueueProcessor.Add("Create Backup.", () =>
         {
            UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(AppCommandTypes.CreateBackup);
         });
      }

      private void ExecuteRestoreBackup()
      {
         MainHost.Instance.IdleQueueProcessor.AddAsync("Restore Backup.", async () =>
         {

            // The needLoadProject callback receives the restored path and whether a rebuild is
            // wanted. The reload is queued as a separate item instead of running inside the
            // restore.
            await BackupUIController.RestoreBackup(this.Modal, needLoadProject: (ZspFileOrDirectoryInfo filePath, bool wantRebuild) =>
            {
               MainHost.Instance.IdleQueueProcessor.AddAsync("Reload after backup restore.", async () =>
               {
                  var mainForm = MainHost.Instance.ApplicationContext?.MainForm;
                  // Without a main form the reload is skipped and nothing else happens.
                  if (mainForm != null)
                  {
                     // The reload travels as a "LoadProject" message over the same channel as
                     // messages from WinForms. OnSuccess triggers a complete rebuild only when the
                     // restore asked for one.
                     await mainForm.Context.Communication.OnMessageFromWinForms.InvokeAsync(new MessageFromWinFormsModel()
                     {
                        Message = "LoadProject",
                        Payload = new LoadProjectPayloadModel()
                        {
                           FileOrFolderPath = filePath,
                           OnSuccess = () =>
                           {
                              if (wantRebuild)
                              {
                                 UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(AppCommandTypes.BuildWebsiteComplete);
                              }
                           }
                        }
                     });
                  }
               });
            });
         });
      }

      private void ExecuteMoreSettings()
      {
         MainHost.Instance.IdleQueueProcessor.AddAsync("Erweiterte Einstellungen.", async () =>
         {
            EditProjectController controller = new EditProjectController(Context.MainForm, this.Modal);
            await controller.EditWebSettings((ShopActivateOrDeactivateFinishResult r) =>
            {
               // Comparing with true lets only an explicit success continue.
               if (r.Success == true)
               {
                  MainHost.Instance.IdleQueueProcessor.AddAsync("Erweiterte Einstellungen success.", async () =>
                  {
                     recalculateUpdateUI();
                     // Queued work may not run on the renderer's synchronization context, so
                     // StateHasChanged is dispatched through InvokeAsync.
                     await this.InvokeAsync(StateHasChanged);

                     // The build is queued as a further item from inside this one, so it is added
                     // only after the flags have been refreshed.
                     if (r.ShouldBuild)
                     {
                        MainHost.Instance.IdleQueueProcessor.Add("Build nach Shop aktiv/inaktiv setzen.", () =>
                        {
                           UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(AppCommandTypes.BuildWebsiteSimple);
                        });
                     }
                  });
               }
            });
         });
      }

      private void ExecuteUserManagement()
      {
         MainHost.Instance.IdleQueueProcessor.Add("Benutzerverwaltung.", () =>
         {
            // Called with null as its only argument.
            EditProjectController.ShowUserManagement(null);
         });
      }

      private void ExecuteShopProjectFolderInWindowsFileExplorer()
      {
         MainHost.Instance.IdleQueueProcessor.Add("Show Project Folder.", () =>
         {
            UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(AppCommandTypes.OpenProjectFolderInWindowsFileExplorer);
         });
      }

      private void ExecuteBuildWebsite()
      {
         MainHost.Instance.IdleQueueProcessor.Add("Build website.", () =>
         {
            UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(AppCommandTypes.BuildWebsiteSimple);
         });
      }

      private void ExecuteBuildWebsiteConfigurable()
      {
         MainHost.Instance.IdleQueueProcessor.Add("Build website configurable.", () =>
         {
            UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(AppCommandTypes.BuildWebsiteConfigurable);
         });
      }

      private void ExecuteRebuildWebsite()
      {
         MainHost.Instance.IdleQueueProcessor.Add("Rebuild website.", () =>
         {
            UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(AppCommandTypes.BuildWebsiteComplete);
         });
      }

      private void ExecuteGeneratePage()
      {
         MainHost.Instance.IdleQueueProcessor.Add("Generate page.", () =>
         {
            UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(AppCommandTypes.BuildWebsiteCurrentPage);
         });
      }

      private void ExecuteShowBuildProtocol()
      {
         MainHost.Instance.IdleQueueProcessor.Add("Show build protocol.", () =>
         {
            UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(AppCommandTypes.ShowBuildPublishProtocol);
         });
      }

      private void ExecuteShowInternalLists()
      {
         MainHost.Instance.IdleQueueProcessor.Add("Show internal build/publish lists.", () =>
         {
            // ShowDialog blocks until the modal form closes, after which the using block disposes
            // it.
            using (InternalListsAndQueuesForm form = new InternalListsAndQueuesForm())
            {
               form.ShowDialog(Context.MainForm);
            }
         });
      }

      private void ExecuteActivateShop()
      {
         MainHost.Instance.IdleQueueProcessor.Add("Shop aktivieren.", () =>
         {
            // The true argument requests activation, and mastersOnly: false is passed along with
            // the main form as owner. The callback receives the outcome.
            EditShopController.ActivateOrDeactivateShop(true, (ShopActivateOrDeactivateFinishResult finishResult) =>
            {
               if (finishResult.Success == true)
               {
                  // The follow-up runs as its own queued item, not inside the activation callback.
                  MainHost.Instance.IdleQueueProcessor.Add("Shop activated.", () =>
                  {
                     if (finishResult is not null)
                     {
                        if (finishResult.Success == true && finishResult.ShouldBuild)
                        {
                           // The build item is added before the UI recalculation item below.
                           MainHost.Instance.IdleQueueProcessor.Add("Build Website after activate/deactivate shop.", () =>
                           {
                              UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(AppCommandTypes.BuildWebsiteSimple);
                           });
                        }
                     }

                     MainHost.Instance.IdleQueueProcessor.Add("Recalculate Update UI.", () =>
                     {
                        recalculateUpdateUI();
                        // The returned task is not awaited, so this queued item ends before the
                        // re-render finishes.
                        this.InvokeAsync(StateHasChanged);
                     });
                  });
               }
            }, this.Context.MainForm, mastersOnly: false);
         });
      }

      #endregion

      /// <summary>
      /// If Context was never set, nothing was subscribed, so nothing needs removing.
      /// </summary>
      public void Dispose()
      {
         if (Context == null)
         {
            return;
         }

         // Alle Event-Handler zwingend wieder abmelden:
         Context.Communication.OnProjectLoaded.Remove(OnProjectLoaded);
         Context.Communication.OnProjectClosed.Remove(OnProjectClosed);
         Context.Communication.OnLicenseChanged.Remove(OnLicenseChanged);
      }

      private void OnProjectLoaded(object sender, EventArgs e)
      {
         // The task is discarded so the event handler can stay synchronous. The same applies to
         // the two handlers below.
         _ = RecalculateAndRefreshAsync();
      }

      private void OnProjectClosed(object sender, EventArgs e)
      {
         _ = RecalculateAndRefreshAsync();
      }

      private void OnLicenseChanged(object sender, EventArgs e)
      {
         _ = RecalculateAndRefreshAsync();
      }

      private Task RecalculateAndRefreshAsync()
      {
         // Notifications can arrive on any thread, so both the recalculation and StateHasChanged
         // run through the component's dispatcher.
         return InvokeAsync(() =>
         {
            recalculateUpdateUI();
            StateHasChanged();
         });
      }
   }
}
