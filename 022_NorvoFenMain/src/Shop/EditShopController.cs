/*
 * Opens the shop editing dialogs (settings, articles, categories, discounts, legal entities,
 * payment methods, shipment costs, attributes, article options) and switches the shop on or off.
 * Each dialog method hands a delegate to the host's idle queue. That delegate finds the main form
 * and sends it a message carrying an action that opens a Blazor component through the main page's
 * modal service. When the dialog reports saved changes, the command routing state is marked dirty,
 * and for most dialogs BuildIfModified then builds the dirty shop items. Activation and
 * deactivation share one path that shows a loading panel, runs the work on a pool thread and
 * reloads the page tree on success.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Threading.Tasks;
using Blazored.Modal.Services;
using Microsoft.AspNetCore.Components;
using System.Windows.Forms;
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Shell.MainWindow.WebViewScriptCommunication.Models;
using NorvoFen.Main.Shell.UI.Main;
using NorvoFen.Main.Shop.Filling;
using NorvoFen.Main.Shop.UI.ArticleAttributes;
using NorvoFen.Main.Shop.UI.ArticleOptions;
using NorvoFen.Main.Shop.UI.Articles;
using NorvoFen.Main.Shop.UI.CategoriesAndArticles;
using NorvoFen.Main.Shop.UI.Categories;
using NorvoFen.Main.Shop.UI.Discounts;
using NorvoFen.Main.Shop.UI.Filling;
using NorvoFen.Main.Shop.UI.LegalEntities;
using NorvoFen.Main.Shop.UI.PaymentMethods;
using NorvoFen.Main.Shop.UI.Settings;
using NorvoFen.Main.Shop.UI.ShipmentCosts;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.LocalStorage;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.Rendering;
using NorvoFen.Main.Shell.UI.Main.BusinessLogic;
using NorvoFen.Main.CommandRouting.Core;

namespace NorvoFen.Main.Shop;

internal static partial class EditShopController
{
 /// <summary>
 /// Shared tail of most dialog flows, so it runs only after a dialog has saved and the routing
 /// state was marked dirty.
 /// </summary>
 internal static void BuildIfModified()
 {
 // nur wenn wirklich was geändert ist rendern
 var host = MainHost.Instance;
 // The dirty check is told not to navigate to an error page, so calling it is a pure query here.
 var dirty = new ShopDirtyController(host.ShopContext, wantNavigateToErrorPage: false);
 // Only the Main output flavor is checked; changes that affect other flavors alone do not trigger
 // a build from here.
 if (dirty.IsAnythingDirty(OutputFlavor.Main))
 {
 // Runs through the command router rather than calling the builder directly, so if the command is
 // disabled nothing is built even when items are dirty.
 UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(NorvoFen.Main.CommandRouting.AppCommandTypes.BuildDirtyShopItems);
 }
 }

 /// <summary>
 /// Every dialog method below follows this same shape, and the owner parameter plays no part in it.
 /// </summary>
 public static void ShowShopConfiguration(IWin32Window owner = null)
 {
 var host = AppHost.MainHost.Instance;
 // The dialog is not opened inside this call; the work is queued with a description string and the
 // method returns at once.
 host.IdleQueueProcessor.AddAsync("Shop-Einstellungen öffnen.", async () =>
 {
 var mainHost = AppHost.MainHost.Instance.ApplicationContext;
 var mainForm = mainHost?.MainForm;
 // With no main form there is nowhere to show the Blazor modal, so the request is dropped without
 // any message.
 if (mainForm == null) return;

 // Bridges from the WinForms side into the Blazor page: the Action gets the page's MainIndex,
 // whose Modal service hosts the component.
 await mainForm.Context.Communication.OnAsyncActionMessageFromWinForms.InvokeAsync(
 new AsyncActionMessageFromWinFormsModel
 {
 Description = "Shop-Einstellungen öffnen.",
 Action = async (MainIndex main) =>
 {
 var result = await ShopSettingsComponentHelper.ShowShopSettingsComponent(main.Modal);
 // A null result, or SavedChanges being false or null, counts as cancel, so no state is touched.
 if (result?.SavedChanges != true) return;

 // Marked dirty before the build so command enablement reflects the new state when BuildIfModified
 // asks the router.
 UICommandRoutingEngine.Current.NotifyStateDirty();
 BuildIfModified();
 }
 });
 });
 }

 /// <summary>
 /// Same flow as the settings dialog, but the combined component opens in Manage mode with the
 /// given article preselected and no category.
 /// </summary>
 internal static void ShowShopArticlesFromBlazor(ShopArticleModel initialArticleToSelect = null, bool wantBuildIfModified = true)
 {
 var host = AppHost.MainHost.Instance;
 host.IdleQueueProcessor.AddAsync("Shop-Artikel öffnen.", async () =>
 {
 var mainHost = AppHost.MainHost.Instance.ApplicationContext;
 var mainForm = mainHost?.MainForm;
 if (mainForm == null) return;

 await mainForm.Context.Communication.OnAsyncActionMessageFromWinForms.InvokeAsync(
 new AsyncActionMessageFromWinFormsModel
 {
 Description = "Shop-Artikel öffnen.",
 Action = async (MainIndex main) =>
 {
 var result = await ShopCategoriesAndArticlesComponentHelper.ShowShopCategoriesAndArticlesComponent(
 main.Modal, "Artikel und Kategorien", initialArticle: initialArticleToSelect, initialCategory: null,
 mode: ShopCategoriesAndArticlesComponentMode.Manage);
 if (result?.SavedChanges != true) return;

 UICommandRoutingEngine.Current.NotifyStateDirty();
 // Callers can pass false to keep the state dirty without starting a build.
 if (wantBuildIfModified)
 {
 BuildIfModified();
 }
 }
 });
 });
 }

 /// <summary>
 /// Mirror of ShowShopArticlesFromBlazor: same component and caption, but a category is preselected
 /// and the article is null.
 /// </summary>
 internal static void ShowShopCategoriesFromBlazor(ShopCategoryModel initialCategoryToSelect = null, bool wantBuildIfModified = true)
 {
 var host = AppHost.MainHost.Instance;
 host.IdleQueueProcessor.AddAsync("Shop-Kategorien öffnen.", async () =>
 {
 var mainHost = AppHost.MainHost.Instance.ApplicationContext;
 var mainForm = mainHost?.MainForm;
 if (mainForm == null) return;

 await mainForm.Context.Communication.OnAsyncActionMessageFromWinForms.InvokeAsync(
 new AsyncActionMessageFromWinFormsModel
 {
 Description = "Shop-Kategorien öffnen.",
 Action = async (MainIndex main) =>
 {
 var result = await ShopCategoriesAndArticlesComponentHelper.ShowShopCategoriesAndArticlesComponent(
 main.Modal, "Artikel und Kategorien", initialArticle: null, initialCategory: initialCategoryToSelect,
 mode: ShopCategoriesAndArticlesComponentMode.Manage);
 if (result?.SavedChanges != true) return;

 UICommandRoutingEngine.Current.NotifyStateDirty();
 if (wantBuildIfModified)
 {
 BuildIfModified();
 }
 }
 });
 });
 }

 public static void ShowShopDiscounts(IWin32Window owner = null)
 {
 var host = AppHost.MainHost.Instance;
 host.IdleQueueProcessor.AddAsync("Shop-Gutscheine öffnen.", async () =>
 {
 var mainHost = AppHost.MainHost.Instance.ApplicationContext;
 var mainForm = mainHost?.MainForm;
 if (mainForm == null) return;

 await mainForm.Context.Communication.OnAsyncActionMessageFromWinForms.InvokeAsync(
 new AsyncActionMessageFromWinFormsModel
 {
 Description = "Shop-Gutscheine öffnen.",
 Action = async (MainIndex main) =>
 {
 var result = await ShopDiscountsComponentHelper.ShowShopDiscountsComponent(main.Modal);
 if (result?.SavedChanges != true) return;

 UICommandRoutingEngine.Current.NotifyStateDirty();
 BuildIfModified();
 }
 });
 });
 }

 public static void ShowLegalEntities(IWin32Window owner = null)
 {
 var host = AppHost.MainHost.Instance;
 host.IdleQueueProcessor.AddAsync("Shop-Mandanten öffnen.", async () =>
 {
 var mainHost = AppHost.MainHost.Instance.ApplicationContext;
 var mainForm = mainHost?.MainForm;
 if (mainForm == null) return;

 await mainForm.Context.Communication.OnAsyncActionMessageFromWinForms.InvokeAsync(
 new AsyncActionMessageFromWinFormsModel
 {
 Description = "Shop-Mandanten öffnen.",
 Action = async (MainIndex main) =>
 {
 var result = await ShopLegalEntitiesComponentHelper.ShowShopLegalEntitiesComponent(main.Modal);
 if (result?.SavedChanges != true) return;

 UICommandRoutingEngine.Current.NotifyStateDirty();
 BuildIfModified();
 }
 });
 });
 }

 /// <summary>
 /// le is used for the caption via le.Name, so a null le fails only inside the queued action, not
 /// in this call.
 /// </summary>
 public static void ShowLegalEntity(ShopLegalEntityModel le, int tabIndex = 0, IWin32Window owner = null)
 {
 var host = AppHost.MainHost.Instance;
 host.IdleQueueProcessor.AddAsync("Shop-Mandant öffnen.", async () =>
 {
 var mainHost = AppHost.MainHost.Instance.ApplicationContext;
 var mainForm = mainHost?.MainForm;
 if (mainForm == null) return;

 await mainForm.Context.Communication.OnAsyncActionMessageFromWinForms.InvokeAsync(
 new AsyncActionMessageFromWinFormsModel
 {
 Description = "Shop-Mandant öffnen.",
 Action = async (MainIndex main) =>
 {
 var result = await ShopLegalEntityComponentHelper.ShowShopLegalEntityComponent(
 main.Modal, le, isNewModel: false, activeTabIndex: tabIndex, caption: le.Name);
 if (result?.SavedChanges != true) return;

 // Unlike the list dialogs, this one only marks the state dirty and does not call BuildIfModified.
 UICommandRoutingEngine.Current.NotifyStateDirty();
 }
 });
 });
 }

 /// <summary>
 /// Opens the whole payment methods list of the owning legal entity with pm preselected, not a
 /// single-item editor.
 /// </summary>
 public static void ShowPaymentMethod(ShopPaymentMethodModel pm, IWin32Window owner = null)
 {
 var host = AppHost.MainHost.Instance;
 host.IdleQueueProcessor.AddAsync("Shop-Zahlungsart öffnen.", async () =>
 {
 var mainHost = AppHost.MainHost.Instance.ApplicationContext;
 var mainForm = mainHost?.MainForm;
 if (mainForm == null) return;

 // Uses the entity already attached to pm when present; otherwise it is looked up by LegalEntityId
 // in the shop context.
 var le = pm.LegalEntity ?? new ShopLegalEntityController(host.ShopContext).GetLegalEntityById(pm.LegalEntityId);
 // If neither route yields an entity, the dialog is not opened at all.
 if (le == null) return;

 await mainForm.Context.Communication.OnAsyncActionMessageFromWinForms.InvokeAsync(
 new AsyncActionMessageFromWinFormsModel
 {
 Description = "Shop-Zahlungsart öffnen.",
 Action = async (MainIndex main) =>
 {
 var result = await ShopPaymentMethodsComponentHelper.ShowShopPaymentMethodsComponent(
 main.Modal, le, caption: "Zahlungsarten", initialPaymentMethod: pm);
 if (result?.SavedChanges != true) return;

 UICommandRoutingEngine.Current.NotifyStateDirty();
 }
 });
 });
 }

 internal static void ShowShopCategoryFromBlazor(ShopCategoryModel category)
 {
 var host = AppHost.MainHost.Instance;
 host.IdleQueueProcessor.AddAsync("Shop-Kategorie öffnen.", async () =>
 {
 var mainHost = AppHost.MainHost.Instance.ApplicationContext;
 var mainForm = mainHost?.MainForm;
 if (mainForm == null) return;

 await mainForm.Context.Communication.OnAsyncActionMessageFromWinForms.InvokeAsync(
 new AsyncActionMessageFromWinFormsModel
 {
 Description = "Shop-Kategorie öffnen.",
 Action = async (MainIndex main) =>
 {
 var result = await ShopCategoryComponentHelper.ShowShopCategoryComponent(main.Modal, category, isNewModel: false);
 if (result?.SavedChanges != true) return;

 UICommandRoutingEngine.Current.NotifyStateDirty();
 BuildIfModified();
 }
 });
 });
 }

 internal static void ShowShopArticleFromBlazor(ShopArticleModel article)
 {
 var host = AppHost.MainHost.Instance;
 host.IdleQueueProcessor.AddAsync("Shop-Artikel öffnen.", async () =>
 {
 var mainHost = AppHost.MainHost.Instance.ApplicationContext;
 var mainForm = mainHost?.MainForm;
 if (mainForm == null) return;

 await mainForm.Context.Communication.OnAsyncActionMessageFromWinForms.InvokeAsync(
 new AsyncActionMessageFromWinFormsModel
 {
 Description = "Shop-Artikel öffnen.",
 Action = async (MainIndex main) =>
 {
 var result = await ShopArticleComponentHelper.ShowShopArticleComponent(main.Modal, article, isNewModel: false);
 if (result?.SavedChanges != true) return;

 UICommandRoutingEngine.Current.NotifyStateDirty();
 BuildIfModified();
 }
 });
 });
 }

 /// <summary>
 /// Same pattern as ShowPaymentMethod, for shipment cost sets: the owning legal entity is resolved
 /// first and the list opens with scs preselected.
 /// </summary>
 public static void ShowShipmentCostSet(ShopShipmentCostSetModel scs, IWin32Window owner = null)
 {
 var host = AppHost.MainHost.Instance;
 host.IdleQueueProcessor.AddAsync("Shop-Versandart öffnen.", async () =>
 {
 var mainHost = AppHost.MainHost.Instance.ApplicationContext;
 var mainForm = mainHost?.MainForm;
 if (mainForm == null) return;

 // Falls back to a lookup by LegalEntityId when the model carries no loaded entity.
 var le = scs.LegalEntity ?? new ShopLegalEntityController(host.ShopContext).GetLegalEntityById(scs.LegalEntityId);
 if (le == null) return;

 await mainForm.Context.Communication.OnAsyncActionMessageFromWinForms.InvokeAsync(
 new AsyncActionMessageFromWinFormsModel
 {
 Description = "Shop-Versandart öffnen.",
 Action = async (MainIndex main) =>
 {
 var result = await ShopShipmentCostSetsComponentHelper.ShowShopShipmentCostSetsComponent(
 main.Modal, le, caption: "Versandarten", initialShipmentCostSet: scs);
 if (result?.SavedChanges != true) return;

 // As with payment methods, saving here does not start a build.
 UICommandRoutingEngine.Current.NotifyStateDirty();
 }
 });
 });
 }

 public static void ShowArticleAttributeSets(IWin32Window owner = null)
 {
 var host = AppHost.MainHost.Instance;
 host.IdleQueueProcessor.AddAsync("Shop-Attribute öffnen.", async () =>
 {
 var mainHost = AppHost.MainHost.Instance.ApplicationContext;
 var mainForm = mainHost?.MainForm;
 if (mainForm == null) return;

 await mainForm.Context.Communication.OnAsyncActionMessageFromWinForms.InvokeAsync(
 new AsyncActionMessageFromWinFormsModel
 {
 Description = "Shop-Attribute öffnen.",
 Action = async (MainIndex main) =>
 {
 var result = await ShopArticleAttributeSetsComponentHelper.ShowShopArticleAttributeSetsComponent(
 main.Modal, caption: "Attribute");
 if (result?.SavedChanges != true) return;

 UICommandRoutingEngine.Current.NotifyStateDirty();
 BuildIfModified();
 }
 });
 });
 }

 /// <summary>
 /// Opens the options editor for one article; a save marks state dirty and builds.
 /// </summary>
 public static void ShowArticleOptions(ShopArticleModel article, IWin32Window owner = null)
 {
 var host = AppHost.MainHost.Instance;
 host.IdleQueueProcessor.AddAsync("Shop-Artikeloptionen öffnen.", async () =>
 {
 var mainHost = AppHost.MainHost.Instance.ApplicationContext;
 var mainForm = mainHost?.MainForm;
 if (mainForm == null) return;

 await mainForm.Context.Communication.OnAsyncActionMessageFromWinForms.InvokeAsync(
 new AsyncActionMessageFromWinFormsModel
 {
 Description = "Shop-Artikeloptionen öffnen.",
 Action = async (MainIndex main) =>
 {
 var result = await ShopArticleOptionsComponentHelper.ShowShopArticleOptionsComponent(
 main.Modal, article, caption: "Artikeloptionen");
 if (result?.SavedChanges != true) return;

 UICommandRoutingEngine.Current.NotifyStateDirty();
 BuildIfModified();
 }
 });
 });
 }

 /// <summary>
 /// Returns the result of the shared activator when a shop database already exists, otherwise true
 /// or false from the wizard path.
 /// </summary>
 public static async System.Threading.Tasks.Task<bool?> ActivateShopIntelliAsync(IModalService modal, IWin32Window owner = null, bool wantBuildIfModified = true, bool force = false)
 {
 // With an existing database file the wizard is skipped entirely, and modal and
 // wantBuildIfModified are not used on that route.
 if (doesShopDbAlreadyExist())
 {
 return await activateOrDeactivateShopAsync(wantActivate: true, force: force);
 }

 var aar = await ShopActivateAndFillWizardComponentHelper.ShowShopActivateAndFillWizardComponentIntelli(modal);
 // A null wizard result or Activated not true counts as not activated and returns false without
 // touching any state.
 if (aar?.Activated != true)
 {
 return false;
 }

 if (wantBuildIfModified)
 {
 BuildIfModified();
 }

 // Builds first, then asks the page tree to reload and marks the routing state dirty.
 AppHost.MainHost.Instance.ApplicationContext?.MainForm?.Context.Communication.OnNeedReloadPageTree.Raise(null, EventArgs.Empty);

 UICommandRoutingEngine.Current.NotifyStateDirty();
 return true;
 }

 /// <summary>
 /// Thin wrapper over the shared path with wantActivate set to false.
 /// </summary>
 public static Task<bool?> DeactivateShopAsync(bool force = false)
 {
 return activateOrDeactivateShopAsync(wantActivate: false, force: force);
 }

 /// <summary>
 /// Captures any exception, hides the loading panel, and only then rethrows, so the panel is not
 /// left on screen after a failure.
 /// </summary>
 private static async Task<bool?> activateOrDeactivateShopAsync(bool wantActivate, bool force)
 {
 // Set only once Show has completed, so Hide is called only for a panel that was actually shown.
 bool loadingHidden = false;
 Exception ex = null;
 bool? ret = default;
 try
 {
 // Show loading panel
 await LoadingPanelShowHideGuard.Show(wantActivate ? "Shop wird aktiviert…" : "Shop wird deaktiviert…");
 loadingHidden = true;

 // The above changes the busy state of the UI - which needs some time to propagate to the UI thread.
 // Yielding here a little bit should cover this.
 await Task.Yield();

 // The activation work runs on a pool thread so the UI thread stays free to show the loading
 // panel.
 ret = await Task.Run(() =>
 {
 var o = new ShopHighLevelActivatorOrDeactivator(AppHost.MainHost.Instance.ShopContext);

 var r = o.ActivateOrDeactivate(wantActivate, force);

 return r;
 });

 // Invalidate shop page tree information
 if (ret == true)
 {
 // Only a result of true reloads the page tree and marks state dirty; false and null leave the UI
 // as it was.
 AppHost.MainHost.Instance.ApplicationContext?.MainForm?.Context.Communication.OnNeedReloadPageTree.Raise(null, EventArgs.Empty);
 UICommandRoutingEngine.Current.NotifyStateDirty();
 }
 }
 catch (Exception exc)
 {
 // Held back rather than rethrown here so the panel can be hidden first.
 ex = exc;
 }

 if (loadingHidden)
 {
 // Hide loading panel
 await LoadingPanelShowHideGuard.Hide();
 }

 if (ex != null)
 {
 // Rethrows with the original stack trace kept, rather than starting a new trace at this line.
 ExceptionDispatchInfo.Capture(ex).Throw();
 }
 // Null when the activator returned null; an exception never reaches this line.
 return ret;
 }

 private static bool doesShopDbAlreadyExist()
 {
 var storage = new ShopLocalStorageController(AppHost.MainHost.Instance.ShopContext);
 var db_file_path = storage.GetDbFilePath();
 // A null path counts as no database, the same as a path whose file does not exist.
 return db_file_path != null && db_file_path.Exists;
 }
}
