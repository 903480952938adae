using NorvoFen.Main.AppHost;
using NorvoFen.Main.CommandRouting.Core;
using NorvoFen.Main.Shell.MainWindow.WebViewScriptCommunication.Models;
using NorvoFen.Main.Shell.UI.Main;
using NorvoFen.Main.Shop.UI.Dashboard;
using NorvoFen.Main.Shop.UI.Export;
using NorvoFen.Main.Shop.UI.Texts;
using NorvoFen.Main.Shop.Validation;

namespace NorvoFen.Main.Shop;

internal static partial class EditShopController
{
 /// <summary>
 /// Opens the shop's texts the same way as the other shop editors (idle queue, then the main page's
 /// dialog); saved changes refresh the command states and rebuild the dirty shop items.
 /// </summary>
 public static void ShowShopTexts()
 {
 MainHost.Instance.IdleQueueProcessor.AddAsync("Shop-Texte öffnen.", async () =>
 {
 var mainForm = MainHost.Instance.ApplicationContext?.MainForm;
 if (mainForm == null) return;

 await mainForm.Context.Communication.OnAsyncActionMessageFromWinForms.InvokeAsync(
 new AsyncActionMessageFromWinFormsModel
 {
 Description = "Shop-Texte öffnen.",
 Action = async (MainIndex main) =>
 {
 var result = await main.Modal.ShowShopTextsComponent();
 if (result?.SavedChanges != true) return;

 UICommandRoutingEngine.Current.NotifyStateDirty();
 BuildIfModified();
 }
 });
 });
 }

 /// <summary>Opens the shop's dashboard on the shop server (after signing in there), in the main page's dialog.</summary>
 public static void ShowDashboard()
 {
 MainHost.Instance.IdleQueueProcessor.AddAsync("Shop-Dashboard öffnen.", async () =>
 {
 var mainForm = MainHost.Instance.ApplicationContext?.MainForm;
 if (mainForm == null) return;

 await mainForm.Context.Communication.OnAsyncActionMessageFromWinForms.InvokeAsync(
 new AsyncActionMessageFromWinFormsModel
 {
 Description = "Shop-Dashboard öffnen.",
 Action = async (MainIndex main) => await main.Modal.ShowShopDashboardAsync(main.Swal, ShopDashboardShower.Mode.Dashboard)
 });
 });
 }

 /// <summary>Checks the shop's data in the validation wizard.</summary>
 public static void ValidateShop(System.Windows.Forms.IWin32Window owner = null)
 {
 using var form = new ShopValidateWizardForm();
 form.ShowDialog(owner ?? MainHost.GetIntelligentActiveForm());
 }

 /// <summary>
 /// Activates the shop (the activation and filling wizard when the project has no shop database
 /// yet) in the main page's dialog; <paramref name="force"/> as for the deactivation.
 /// </summary>
 public static void ActivateShop(bool force)
 {
 MainHost.Instance.IdleQueueProcessor.AddAsync("Shop aktivieren.", async () =>
 {
 var mainForm = MainHost.Instance.ApplicationContext?.MainForm;
 if (mainForm == null) return;

 await mainForm.Context.Communication.OnAsyncActionMessageFromWinForms.InvokeAsync(
 new AsyncActionMessageFromWinFormsModel
 {
 Description = "Shop aktivieren.",
 Action = async (MainIndex main) => await ActivateShopIntelliAsync(main.Modal, null, true, force)
 });
 });
 }
}
