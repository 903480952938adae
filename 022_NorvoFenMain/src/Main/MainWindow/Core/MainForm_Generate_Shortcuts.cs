/*
 * Makes the main form a command routing target. ExecuteCommand compares the incoming UICommand
 * against AppCommandTypes values in one if/else chain and hands each match to a controller, a
 * dialog or a helper of this form. A handled command returns WasProcessed; anything unmatched
 * returns ContinueRouting so the routing engine can offer it to other targets. Several branches
 * call PerformUpdateUI first and then read a button's Enabled state, so that state is current
 * before it gates the action. The Generic command carries a "what" key, and one of its values only
 * sets the shared _needInvalidateAllPageCodes flag.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraBars;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.BuildPublish.StatusIndicator;
using NorvoFen.Main.CommandRouting;
using NorvoFen.Main.CommandRouting.Core;
using NorvoFen.Main.Layout.DeveloperMode;
using NorvoFen.Main.Layout.LayoutDesigner.Main.Form;
using NorvoFen.Main.Main.LeftPageSection;
using NorvoFen.Main.Printing;
using NorvoFen.Main.Project.Settings.InternalLists;
using NorvoFen.RuntimeBusinessLogic.Layouts.Tools;

namespace NorvoFen.Main.Main.MainWindow.Core
{
	partial class MainForm
	{
		/// <summary>
		/// Expression-bodied, so every access builds a new four-element array, always in the order
		/// 1 to 4, from the current button fields.
		/// </summary>
		private BarCheckItem[] wireframeButtons =>
			new[] { 
				this.buttonWireframe1, 
				this.buttonWireframe2, 
				this.buttonWireframe3, 
				this.buttonWireframe4 
			};

		/// <summary>
		/// Branches compare by equality in sequence, so the first matching command wins; each
		/// handled branch returns directly instead of falling through.
		/// </summary>
		UICommandResultInformation IUICommandRoutingTarget.ExecuteCommand(UICommand command, UICommandArgs args)
		{
			// project
			if (command == AppCommandTypes.ConfigureWebProjectCssStyles) {
				// The boolean selects the CSS-styles variant here (true); the plain
				// ConfigureWebProject branch below passes false to the same method.
				Operations.EditProject.EditProjectController.ConfigureWebProject(true);
				return UICommandResultInformation.WasProcessed;

			} else if (command == AppCommandTypes.ConfigureWebProject) {
				// UI controller
				Operations.EditProject.EditProjectController.ConfigureWebProject(false);
				return UICommandResultInformation.WasProcessed;

			} else if (command == AppCommandTypes.ShowUserManagement) {
				Operations.EditProject.EditProjectController.ShowUserManagement();
				return UICommandResultInformation.WasProcessed;
				
			} else if (command == AppCommandTypes.ShowBuildPublishProtocol) {
				new BuildPublishUIController().ShowProgressForm();
				return UICommandResultInformation.WasProcessed;

			} else if (command == AppCommandTypes.CreateBackup) {
				// The text is handed over together with the backup delegate, so showOnMainPage
				// decides when CreateBackup actually runs.
				showOnMainPage("Backup erstellen.", Backup.BackupUIController.CreateBackup);
				return UICommandResultInformation.WasProcessed;

			} else if (command == AppCommandTypes.CheckAndApplyTemplateModification) {
				// high level business logic call with UI controlling
				using (new Zeta.VoyagerLibrary.Core.WinForms.Common.WaitCursor(this)) {
					// The WaitCursor is disposed when the using block ends, even on an exception,
					// so the cursor lasts exactly as long as this call.
					LayoutEditingUIController.HighLevelApplyTemplateModificationsToWebProject(MainHost.Instance.Project,
					                                                                          false,
					                                                                          "Benutzer hat die DRAVINEX-TASTE über Hauptfenster-Ribbon ausgeführt.");
				}
				return UICommandResultInformation.WasProcessed;

			} else if (command == AppCommandTypes.ConfigurePublishing) {
				new Operations.EditProject.EditProjectController(this).ConfigurePublishing();
				return UICommandResultInformation.WasProcessed;
				
			} else if (command == AppCommandTypes.ConfigureLayout) {
				// UI controller
				LayoutEditingUIController.ConfigureLayout(MainHost.Instance.Project, null);
				return UICommandResultInformation.WasProcessed;

			} else if (command == AppCommandTypes.PrintWebsite) {
				HighLevelPrintingController.Print();
				return UICommandResultInformation.WasProcessed;

			} else if (command == AppCommandTypes.Publish) {
				// Refreshing first makes the menu item's Enabled reflect the current state.
				// Publishing is re-routed as BuildAndPublishWebsiteSimple only when the item is
				// enabled and the user answers Yes. The "did-notify" value tells that command the
				// user was already asked. A declined prompt still counts as processed.
				PerformUpdateUI(null);
				if ((generateAndPublishWebsiteSimpleToolStripMenuItem3.Enabled) &&
				    (DialogResult.Yes == BuildPublish.UserInformation.PublishNotifyBeforeController.NotifyBeforeManualPublish(this))) {
					UICommandRoutingEngine.Current.ExecuteCommand(AppCommandTypes.BuildAndPublishWebsiteSimple, 
					                                              new UICommandArgs()
					                                              .SetValue("did-notify", true));
				}
				return UICommandResultInformation.WasProcessed;


			} else if (command == AppCommandTypes.ToggleSpaltenansicht) {
				// The returned n picks the caption: 0 sets "Spaltenansicht", and any other value,
				// such as 1, sets "Vorschauansicht".
				int n = AreaTabControl.SwitchBetweenInlineEditingAndListColumnView();
				if (n==0) {
					buttomColumnMode.Caption = "Spaltenansicht";
				} else {
					buttomColumnMode.Caption = "Vorschauansicht";
				}
				return UICommandResultInformation.WasProcessed;

			} else if (command == AppCommandTypes.OpenWebsite) {
				// UI
				showWebsiteNewOrLoadDialog(false);
				return UICommandResultInformation.WasProcessed;

			} else if (command == AppCommandTypes.InternalLists) {
				// The return inside the using still disposes the modal form after ShowDialog
				// closes.
				using (InternalListsAndQueuesForm form = new InternalListsAndQueuesForm()) {
					form.ShowDialog(this);
					return UICommandResultInformation.WasProcessed;
				}

			} else if (command == AppCommandTypes.OnlineManual) {
				MainHost.Instance.ShowOnlineManual();
				return UICommandResultInformation.WasProcessed;

			} else if (command == AppCommandTypes.OpenLayoutFolderInWindowsFileExplorer) {
				// GetLayout(false) may give null, and the null-conditional chain then passes null
				// to ShellExecute instead of throwing here.
				var layout = MainHost.Instance.Project.GetLayout(false);
				var di = layout?.BaseFolderPath;
				MainHost.Instance.ShellExecute(di?.FullName);
				return UICommandResultInformation.WasProcessed;

			} else if (command == AppCommandTypes.OpenRecycler) {
				Recycler.RecyclerUIController.ShowMainRecycler(this);
				return UICommandResultInformation.WasProcessed;

			} else if (command == AppCommandTypes.ShowAttributes) {
				using (Attributes.GlobalAttributesEditForm form = new Attributes.GlobalAttributesEditForm()) {
					form.ShowDialog(this);
					// The dialog can change global state, so the UI is refreshed and every command
					// state is marked dirty before any navigation.
					PerformUpdateUI(null);
					// sicherheitshalber alle Befehle aktualisieren
					UICommandRoutingEngine.Current.NotifyStateDirty();
					// Navigation happens only for a positive page ID; 0 or a negative value means
					// no jump was requested.
					if (form.WantGotoPageID > 0) {
						TreeGotoController.Goto(new RightAreaSection.Combined.SelectInfo() {
						                        	PageID = form.WantGotoPageID,
						                        });
					}
					return UICommandResultInformation.WasProcessed;
				}

			} else if (command == AppCommandTypes.ShowShopArticles) {
				Shop.EditShopController.ShowShopArticlesFromBlazor(null, true);
				return UICommandResultInformation.WasProcessed;
	
			} else if (command == AppCommandTypes.ShowSearchFindForm) {
				using (NorvoFen.Main.Tools.SearchAndReplace.SearchFindForm form = new NorvoFen.Main.Tools.SearchAndReplace.SearchFindForm()) {
					var treeView = PageTreeControl.TreeView;
					// A selected project folder takes priority over a selected page; with neither
					// selected, the form opens uninitialized.
					if (treeView.IsProjectFolderSelected) {
						form.InitializeWithProjectFolder(treeView.SelectedProjectFolder);
					} else if (treeView.IsPageSelected) {
						form.InitializeWithPage(treeView.SelectedPage);
					}
					// Only an OK result navigates, targeting the chosen article on the chosen
					// page.
					if (DialogResult.OK == form.ShowDialog(this)) {
						TreeGotoController.Goto(new RightAreaSection.Combined.SelectInfo() {
						                        	PageID = form.SelectedPageID,
						                        	ID = form.SelectedArticleID,
						                        	Type = AreaNodeType.Article,
						                        });
					}
					return UICommandResultInformation.WasProcessed;
				}

			} else if (command == AppCommandTypes.DeveloperLiveMode) {
				MainFormDeveloperModeHelper.Switch();
				return UICommandResultInformation.WasProcessed;

			} else if (command == AppCommandTypes.ShowLicensingWizard) {
				Operations.EditProject.LicensingController.ShowLicenseDialog(false, null, false);
				return UICommandResultInformation.WasProcessed;

			} else if (command == AppCommandTypes.ShowWidgets) {
				// Form suchen
				bool doShow = false;
				// Open forms are scanned for an existing ArticleStylesForm. The first one found is
				// brought forward, restored if minimized, and the loop stops. Only when none
				// exists is a new modeless form shown, so this command never opens a second one.
				var forms = System.Windows.Forms.Application.OpenForms;
				foreach (var form in forms) {
					if (form is PageContent.Articles.Styles.Overview.ArticleStylesForm) {
						var foundForm = (PageContent.Articles.Styles.Overview.ArticleStylesForm)form;

						// Form in den Vordergrund holen, wenn vorhanden
						foundForm.BringToFront();
						foundForm.Select();
						if (foundForm.WindowState == System.Windows.Forms.FormWindowState.Minimized) {
							foundForm.WindowState = System.Windows.Forms.FormWindowState.Normal;
						}
						doShow = true;
						break;
					}
				}
				if (!doShow) {
					var widgetForm = new PageContent.Articles.Styles.Overview.ArticleStylesForm();
					widgetForm.Show();
				}
				return UICommandResultInformation.WasProcessed;

			} else if (command == AppCommandTypes.DirectlyOpenWebsite) {
				// Same refresh-then-check pattern as Publish. The true argument distinguishes this
				// direct open from OpenWebsite, which passes false.
				PerformUpdateUI(null);
				if (buttonWebsites.Enabled) {
					showWebsiteNewOrLoadDialog(true);
				}
				return UICommandResultInformation.WasProcessed;

			} else if (command == AppCommandTypes.ShowFileManagement) {
				// Files
				using (Assets.Files.Main.AssetManagementFilesForm form = new Assets.Files.Main.AssetManagementFilesForm()) {
					form.ShowDialog(this);
					return UICommandResultInformation.WasProcessed;
				}
				
			} else if (command == AppCommandTypes.ShowImageManagement) {
				// Images
				using (Assets.Images.Main.AssetManagementImagesForm form = new Assets.Images.Main.AssetManagementImagesForm()) {
					form.ShowDialog(this);
					return UICommandResultInformation.WasProcessed;
				}

			} else if (command == AppCommandTypes.OpenProjectFolderInWindowsFileExplorer) {
				var di = MainHost.Instance.Project.SettingsGeneral.TryGetProjectRoot();
				MainHost.Instance.ShellExecute(di?.FullName);
				return UICommandResultInformation.WasProcessed;

			} else if (command == AppCommandTypes.Generic) {
				// not innovative enough to use another command for these things
				var what = (string) args.Values["what"];
				switch (what) {
					case "MainWindow.setNeedInvalidateAllPageCodes": {
						// Only the flag is set here; no page codes are touched in this method.
						_needInvalidateAllPageCodes = true;
						return UICommandResultInformation.WasProcessed;
					}
					case "MainWindow.enableDisableOneTimeElements": {
						enableDisableOneTimeElements();
						return UICommandResultInformation.WasProcessed;
					}
					default:
						// Unknown "what" values are not swallowed, so another routing target may
						// still handle the Generic command.
						return UICommandResultInformation.ContinueRouting;
				}

			} else if (command == AppCommandTypes.EditWebSettings) {
				new Operations.EditProject.EditProjectController(this).EditWebSettings();
				return UICommandResultInformation.WasProcessed;

			}
			// Reached by every command not matched above.
			return UICommandResultInformation.ContinueRouting;
		}

		/// <summary>
		/// The form itself is the control the routing engine observes for this target.
		/// </summary>
		Control IUICommandRoutingTarget.ObservableControl => this;
	}
}
