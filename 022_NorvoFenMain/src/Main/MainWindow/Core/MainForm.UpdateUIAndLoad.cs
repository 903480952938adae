/*
 * Keeps this main window's ribbon and menu items in step with application state, turns keyboard
 * shortcuts into routed commands, and sets the window up at construction and load. DoUpdateUI
 * recomputes each item's enabled or visible state from the shared CommonUIStateContext, the
 * build/publish controller's idle flag, shop settings and the routing engine's IsCommandEnabled
 * answers; a re-entry flag stops nested passes. The constructor registers the form as a routing
 * target and hooks Application.Idle; mainForm_Load awaits the WebView2 environment, restores the
 * saved layout, and only then creates BuildPublishUIController. Until that controller exists,
 * DoUpdateUI treats the background as busy, so build- and publish-related items stay disabled.
 * ProcessDialogKey sends every dialog key through HandleKey.
 */
using System;
using System.Windows.Forms;

using DevExpress.Utils.Extensions;
using DevExpress.XtraBars;

using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.Tools.Storage;
using Zeta.VoyagerLibrary.Core.WinForms.Persistance;

using NorvoFen.Main.AppHost;
using NorvoFen.Main.BuildPublish.Central;
using NorvoFen.Main.BuildPublish.StatusIndicator;
using NorvoFen.Main.CommandRouting;
using NorvoFen.Main.CommandRouting.Core;
using NorvoFen.Main.Main.LeftPageSection;
using NorvoFen.Main.Main.RightAreaSection.General;
using NorvoFen.Main.Main.RightPreviewing.Helper;
using NorvoFen.Main.Tools;
using NorvoFen.Main.Tools.Idle;
using NorvoFen.Main.WebAccess;

using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;
using NorvoFen.ExtendedControls.Core.Specialized.MainForm.CustomTree;
using NorvoFen.ExtendedControls.Core.Specialized.NotifyBar;

using NorvoFen.LicensingV16;
using NorvoFen.RuntimeBase.Configuration;
using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;
using NorvoFen.RuntimeGui.MiscControls;

namespace NorvoFen.Main.Main.MainWindow.Core
{
	public partial class MainForm : DevExpressXtraFormBase, IUICommandRoutingTarget, IIdleQueueProcessor
	{
		#region base methods

		public override void DoUpdateUI(UpdateUIInformation information)
		{
			// Does nothing until the constructor has finished InitializeComponent, while a pass is
			// already running, or when the information object declines for UuiController.
			if (_componentsInitialized && !_isInsideUpdateUI && information.CanDoUpdateUI(UuiController))
			{
				// The flag is cleared in the finally block, so an exception from any item update
				// does not make every later call skip its work.
				_isInsideUpdateUI = true;
				try
				{
					base.DoUpdateUI(information);
					PageTreeControl.DoUpdateUI(information);
					{
						BuildPublish.StatusIndicator.BuildPublishUIController? buildPublishUIController = BuildPublishUIController;
						// A missing controller counts as not idle, so every item gated on
						// backgroundIdle stays disabled until mainForm_Load has created it.
						bool backgroundIdle = buildPublishUIController != null
						    && buildPublishUIController.IsIdle;

						var uisc = MainHost.Instance.CommonUIStateContext;

						// Recalc runs before any flag is read, so all items below are judged from
						// one freshly computed state.
						uisc.Recalc();
						var project = MainHost.Instance.Project;
						var shopContext = MainHost.Instance.ShopContext;

						bool webProjectLoaded = uisc.IsWebProjectLoaded;

						// All three must hold. Example: project loaded and online shop wanted, but
						// the user is not shop master, gives false and hides the shop ribbon page.
						bool stuffVisible = webProjectLoaded
						                    && new ShopSettingsController(shopContext).WantOnlineShop
						                    && uisc.IsShopMaster;

						shopRibbonPage.Visible = stuffVisible;

						buttonShopArticles.SetVisible(stuffVisible);
						// These two buttons have their own visibility rules and ignore shop-master
						// status, but their Enabled values are set from shopMenuVisible further
						// down.
						buttonShopArticleAttributes.SetVisible(webProjectLoaded && new ShopSettingsController(shopContext).WantOnlineShopAttributes);
						buttonShopLegalEntities.SetVisible(webProjectLoaded && !new ShopSettingsController(shopContext).CalculatedUseSimpleOnlineShop);

						licensingToolStripMenuItem.Enabled = UICommandRoutingEngine.Current.IsCommandEnabled(AppCommandTypes.ShowLicensingWizard);
						buttonWebsites.Enabled = UICommandRoutingEngine.Current.IsCommandEnabled(AppCommandTypes.OpenWebsite);

						// Most items below follow one pattern: inline editing allows changes,
						// background idle, project loaded, and often the routing engine reporting
						// the matching command as enabled.
						buttonConfigurePublishing.Enabled = backgroundIdle && webProjectLoaded;
						buttonCheckServerRequirements.Enabled = backgroundIdle && webProjectLoaded;

						buttonRecycler.Enabled = uisc.InlineEditingAllowsChanges && backgroundIdle && webProjectLoaded;

						validateHyperlinksToolStripMenuItem.Enabled = uisc?.InlineEditingAllowsChanges == true && webProjectLoaded;

						wireframeButtons.ForEach(b => b.SetVisible(webProjectLoaded));

						wireframeButtons.ForEach(b => b.Enabled = uisc?.InlineEditingAllowsChanges == true && webProjectLoaded && backgroundIdle);

						buttonEditAttributes.Enabled = UICommandRoutingEngine.Current.IsCommandEnabled(AppCommandTypes.ShowAttributes);

						buttonShopConfiguration.Enabled = uisc.InlineEditingAllowsChanges && webProjectLoaded && uisc?.IsShopMaster == true;

						buttonCreateBackup.Enabled = uisc.InlineEditingAllowsChanges && backgroundIdle && webProjectLoaded
						                             && UICommandRoutingEngine.Current.IsCommandEnabled(AppCommandTypes.CreateBackup);

						barSubItem2.Enabled = uisc.InlineEditingAllowsChanges;

						buttonSnapshotsMenu.Enabled = uisc.InlineEditingAllowsChanges && backgroundIdle && webProjectLoaded;
						buttonSnapshots.Enabled = uisc.InlineEditingAllowsChanges && backgroundIdle && webProjectLoaded;

						generatePageToolStripMenuItem.Enabled = uisc.InlineEditingAllowsChanges && backgroundIdle && webProjectLoaded
						                                        && UICommandRoutingEngine.Current.IsCommandEnabled(AppCommandTypes.BuildWebsiteCurrentPage);

						findToolStripMenuItem.Enabled = UICommandRoutingEngine.Current.IsCommandEnabled(AppCommandTypes.ShowSearchFindForm);

						refreshViewToolStripMenuItem.Enabled = uisc.InlineEditingAllowsChanges && backgroundIdle && webProjectLoaded;
						// Options also works with no project loaded. With a project loaded it
						// needs web-master rights; a loaded project and a non-master user gives
						// false.
						optionsToolStripMenuItem.Enabled = uisc.InlineEditingAllowsChanges && backgroundIdle && (!webProjectLoaded || uisc.IsWebMaster);

						buttonEditLayout.Enabled = uisc.InlineEditingAllowsChanges && backgroundIdle && webProjectLoaded
						                           && UICommandRoutingEngine.Current.IsCommandEnabled(AppCommandTypes.ConfigureLayout);

						// The layout button is shown only when the project's general settings
						// permit layout changes, regardless of its Enabled value above.
						buttonEditLayout.SetVisible(uisc?.IsWebProjectLoaded == true && uisc.IsWebMaster && project.SettingsGeneral.AllowChangingOfLayout);

						// The chained assignment gives all three items the same computed value.
						buttonGenerateMenu.Enabled = generateWebsiteButton.Enabled
							= generateWebsiteConfigurableToolStripMenuItem.Enabled = uisc.InlineEditingAllowsChanges && backgroundIdle && webProjectLoaded
							                                                         && UICommandRoutingEngine.Current.IsCommandEnabled(AppCommandTypes.BuildWebsiteConfigurable);

						buttonPublishMenu.Enabled = generateAndPublishWebsiteSimpleToolStripMenuItem3.Enabled = uisc.InlineEditingAllowsChanges && backgroundIdle && webProjectLoaded
						                                                                                        && UICommandRoutingEngine.Current.IsCommandEnabled(AppCommandTypes.BuildAndPublishWebsiteSimple);

						generateWebsiteCompleteToolStripMenuItem.Enabled = backgroundIdle && webProjectLoaded
						                                                   && UICommandRoutingEngine.Current.IsCommandEnabled(AppCommandTypes.BuildWebsiteComplete);

						generateAndPublishWebsiteCompleteToolStripMenuItem.Enabled = backgroundIdle && webProjectLoaded
						                                                             && UICommandRoutingEngine.Current.IsCommandEnabled(AppCommandTypes.BuildAndPublishWebsiteComplete);

						buttonPrint.Enabled = backgroundIdle && webProjectLoaded;
						buttonPrint.SetVisible(UICommandRoutingEngine.Current.IsCommandEnabled(AppCommandTypes.PrintWebsite));

						generateAndPublishWebsiteConfigurableToolStripMenuItem.Enabled = backgroundIdle && webProjectLoaded
						                                                                 && UICommandRoutingEngine.Current.IsCommandEnabled(AppCommandTypes.BuildAndPublishWebsiteConfigurable);

						openWebsitePreviewInBrowserToolStripMenuItem.Enabled = uisc.InlineEditingAllowsChanges && backgroundIdle
						                                                       && UICommandRoutingEngine.Current.IsCommandEnabled(AppCommandTypes.ShowWebsiteLocalPreview);

						// The live-website item only appears once the project has been published
						// at least once.
						showLiveWebsiteToolStripMenuItem.SetVisible(uisc.IsWebProjectLoaded && project.WasEverPublished);
						showLiveWebsiteToolStripMenuItem.Enabled = uisc.InlineEditingAllowsChanges
						                                           && UICommandRoutingEngine.Current.IsCommandEnabled(AppCommandTypes.ShowWebsiteServerPreview);

						buttonConfigureProject.Enabled = uisc.InlineEditingAllowsChanges && backgroundIdle && webProjectLoaded
						                                 && UICommandRoutingEngine.Current.IsCommandEnabled(AppCommandTypes.ConfigureWebProject);
						settingsToolStripMenuItem.Enabled = buttonInternalLists.Enabled = uisc.InlineEditingAllowsChanges && backgroundIdle && webProjectLoaded
						                                                                  && UICommandRoutingEngine.Current.IsCommandEnabled(AppCommandTypes.EditWebSettings);

						usermanagementToolStripMenuItem.Enabled = uisc?.InlineEditingAllowsChanges == true && uisc.IsWebProjectLoaded
						                                          && UICommandRoutingEngine.Current.IsCommandEnabled(AppCommandTypes.ShowUserManagement);

						// Visibility copies Enabled, so an unavailable user-management item is
						// hidden rather than greyed out.
						usermanagementToolStripMenuItem.SetVisible(usermanagementToolStripMenuItem.Enabled);

						buttonShowBuildPublishProtocol.Enabled = UICommandRoutingEngine.Current.IsCommandEnabled(AppCommandTypes.ShowBuildPublishProtocol);
						// Uses the same manufacturer-installation flag that
						// enableDisableOneTimeElements uses for this button's visibility.
						buttonExportBranch.Enabled = uisc.IsWebProjectLoaded && LicenseManager.Instance.IsManufacturerInstallation;

						buttonShowLayoutFolder.SetVisible(UICommandRoutingEngine.Current.IsCommandEnabled(AppCommandTypes.OpenLayoutFolderInWindowsFileExplorer));

						buttonExportArticleGroup.SetVisible(uisc?.IsWebProjectLoaded == true && uisc.IsWebMaster);
						buttonWebsiteExtended.Enabled = uisc.IsWebProjectLoaded;

						buttomColumnMode.Enabled = UICommandRoutingEngine.Current.IsCommandEnabled(AppCommandTypes.ToggleSpaltenansicht);

						buttonReminders.Enabled = uisc?.InlineEditingAllowsChanges == true && uisc.IsWebProjectLoaded;
						showProjectFolderToolStripMenuItem.Enabled = UICommandRoutingEngine.Current.IsCommandEnabled(AppCommandTypes.OpenProjectFolderInWindowsFileExplorer);

						configureBackupToolStripMenuItem.Enabled = uisc.InlineEditingAllowsChanges && uisc?.IsWebProjectLoaded == true && uisc.IsAdministrator;

						editArticleStylesToolStripMenuItem.Enabled = UICommandRoutingEngine.Current.IsCommandEnabled(AppCommandTypes.DeveloperLiveMode);

						// Visibility is taken from the DeveloperLiveMode command state computed
						// just above.
						editArticleStylesToolStripMenuItem.SetVisible(editArticleStylesToolStripMenuItem.Enabled);

						designerBarSubItem.SetVisible(uisc?.InlineEditingAllowsChanges == true && uisc.IsWebMaster);

						buttonDeveloperMode.Enabled = UICommandRoutingEngine.Current.IsCommandEnabled(AppCommandTypes.DeveloperLiveMode);

						// This replaces the Enabled value set from DeveloperLiveMode, so the
						// item's final enabled state depends on project and web-master status
						// while its visibility still follows the command state.
						editArticleStylesToolStripMenuItem.Enabled = uisc?.IsWebProjectLoaded == true && uisc.IsWebMaster;

						checkAndApplyTemplateModificationsToolStripMenuItem.Enabled = UICommandRoutingEngine.Current.IsCommandEnabled(AppCommandTypes.CheckAndApplyTemplateModification);
						buttonCreateNewLayout.Enabled = uisc?.IsWebProjectLoaded == true && uisc.IsWebMaster;

						manageImagesToolStripMenuItem.Enabled = UICommandRoutingEngine.Current.IsCommandEnabled(AppCommandTypes.ShowImageManagement);
						managefilesToolStripMenuItem.Enabled = UICommandRoutingEngine.Current.IsCommandEnabled(AppCommandTypes.ShowFileManagement);

						// Stays disabled while _isRunningUpdateCheck is set, so a second check
						// cannot start during one already running.
						checkForUpdatesToolStripMenuItem.Enabled = uisc.InlineEditingAllowsChanges && !_isRunningUpdateCheck;

						// These assignments come after the earlier ones, so for
						// buttonShopConfiguration this value replaces the one computed above.
						bool shopMenuVisible = backgroundIdle && stuffVisible;
						buttonShopArticles.Enabled = shopMenuVisible;
						buttonShopConfiguration.Enabled = shopMenuVisible;
						buttonShopDiscounts.Enabled = shopMenuVisible;
						buttonShopTexts.Enabled = shopMenuVisible;
						buttonShopDashboard.Enabled = shopMenuVisible;
						buttonShopLegalEntities.Enabled = shopMenuVisible;
						buttonShopArticleAttributes.Enabled = shopMenuVisible;
						buttonShopExportExcel.Enabled = shopMenuVisible;
						buttonShopExportFull.Enabled = shopMenuVisible;
						buttonShopExtended.Enabled = shopMenuVisible;
						buttonShopValidate.Enabled = shopMenuVisible;

						// Given editing allowed and idle, the fill button shows exactly when the
						// shop items are hidden.
						buttonShopFill.SetVisible(uisc.InlineEditingAllowsChanges && backgroundIdle && !stuffVisible);

						// A group separator appears before the column-mode button only when the
						// shop items are present.
						buttomColumnMode.Links[0].BeginGroup = stuffVisible;

						treeFooterPanel.SetVisible(uisc?.IsWebProjectLoaded == true && uisc.InlineEditingAllowsChanges);
					}
				}
				finally
				{
					_isInsideUpdateUI = false;
				}
			}
		}

		public bool HandleKey(Keys keyData)
		{
			// Starts true and only the default branch clears it, so the result says whether the
			// key matched a listed shortcut. Modifiers must match exactly: Ctrl+Shift+C does not
			// reach the Ctrl+C case.
			bool handled = true;
			switch (keyData)
			{
				case Keys.F7:
					UICommandRoutingEngine.Current.ExecuteCommand(AppCommandTypes.Publish);
					break;
				case Keys.Control | Keys.C:
					UICommandRoutingEngine.Current.ExecuteCommand(AppCommandTypes.Copy);
					break;
				case Keys.Control | Keys.W:
				{
					// Ctrl+W skips command routing and toggles the preview palette on the
					// application's main form; if that form is missing or not a MainForm, nothing
					// happens.
					MainForm? mf = MainHost.Instance?.ApplicationContext?.MainForm as Form as MainForm;
					if (mf != null)
					{
						mf.AreaTabControl?.PreviewControl.NotifyTogglePalette();
					}

					break;
				}
				case Keys.Control | Keys.X:
					UICommandRoutingEngine.Current.ExecuteCommand(AppCommandTypes.Cut);
					break;
				case Keys.Control | Keys.V:
					UICommandRoutingEngine.Current.ExecuteCommand(AppCommandTypes.Paste);
					break;
				case Keys.Control | Keys.Shift | Keys.V:
					UICommandRoutingEngine.Current.ExecuteCommand(AppCommandTypes.PasteLink);
					break;
				case Keys.Control | Keys.U:
					UICommandRoutingEngine.Current.ExecuteCommand(AppCommandTypes.ShowHtmlSource);
					break;
				case Keys.Control | Keys.Shift | Keys.C:
					UICommandRoutingEngine.Current.ExecuteCommand(AppCommandTypes.ConfigureWebProjectCssStyles);
					break;
				case Keys.Control | Keys.Alt | Keys.L:
					UICommandRoutingEngine.Current.ExecuteCommand(AppCommandTypes.InternalLists);
					break;
				case Keys.Shift | Keys.Control | Keys.O:
					UICommandRoutingEngine.Current.ExecuteCommand(AppCommandTypes.DirectlyOpenWebsite);
					break;
				default:
					handled = false;
					break;
			}

			return handled;
		}

		#endregion

		#region constructor

		public MainForm()
		{
			// Host setup here and the skin, routing and persistence work below run only outside
			// design mode, so the designer can create the form without them.
			if (!DesignModeHelper.IsDesignMode)
			{
				DevExpressXtraFormBase.InternalHost = new SimpleGuiEnvironment();
			}

			InitializeComponent();

			// DoUpdateUI does no work before this flag is set, so update requests raised during
			// InitializeComponent are ignored.
			_componentsInitialized = true;

			if (!DesignModeHelper.IsDesignMode)
			{
				this.BackColor = ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.DialogBackgroundColor;

				ribbon.SelectedPage = websiteRibbonPage;

				myWebsiteHeaderBoxPanel.Text = string.Empty;

				setTitle();

				// Registering as a target lets the routing engine dispatch commands to this form;
				// the idle hook below ties this form into idle-time processing.
				UICommandRoutingEngine.Current.AddTarget(this);
				this._buildPublishCentral = new BuildPublishCentral();
				LoggingRichEditControl.GlobalLinkClickedEx += loggingControl_GlobalLinkClickedEx;

				Application.Idle += application_Idle;

				shopRibbonPage.Visible = false;

				// Whether the refresh item is shown comes from a persisted setting under
				// "mainForm.showRefreshButton".
				bool showRefreshButton = ConvertHelper.ToBoolean(PersistanceHelper.RestoreValue("mainForm.showRefreshButton"));
				refreshViewToolStripMenuItem.SetVisible(showRefreshButton);

				// One helper is built for each of six submenus; no references to them are kept
				// here.
				_ = new SubMenuCloseHelper(barSubItem2);
				_ = new SubMenuCloseHelper(buttonGenerateMenu);
				_ = new SubMenuCloseHelper(buttonPublishMenu);
				_ = new SubMenuCloseHelper(buttonShopExtended);
				_ = new SubMenuCloseHelper(buttonWebsiteExtended);
				_ = new SubMenuCloseHelper(designerBarSubItem);

				// A get-only property, so it can be set only in the constructor; in design mode it
				// stays null.
				UIContextChangePreventer = new UIContextChangePreventer(this);
			}
		}

		private void setTitle()
		{
			// The configured application title, after replacement, gets the license edition name
			// appended.
			this.Text = appendEdition(RuntimeBaseConfiguration.ReplaceApplicationTitle(RuntimeBaseConfiguration.ApplicationTitle));
		}

		private static string appendEdition(string? title)
		{
			// A null title becomes empty. Trim then drops the leading space, so with an empty
			// title the result is just the edition name, and an empty edition name leaves no
			// trailing space.
			if (title == null)
			{
				title = String.Empty;
			}

			title += " " + LicenseManager.Instance.CurrentVersionName;
			return title.Trim();
		}

		#endregion

		#region protected methods

		/// <summary>
		/// Overridden to false for this form.
		/// </summary>
		protected override bool AllowAutoHideSplash
		{
			get
			{
				return false;
			}
		}

		public MainPageTreeUserControl PageTreeControl
		{
			get
			{
				return this.pageTreeControl;
			}
		}

		public MainTabUserControl AreaTabControl
		{
			get
			{
				return this.areaTabControl;
			}
		}

		public UIContextChangePreventer UIContextChangePreventer { get; }

		#endregion

		#region notification bar

		/// <summary>
		/// The notify bar docks at the top of clientPanel, and the main split container is
		/// registered as the control below it, docked outside the bar.
		/// </summary>
		public NotifyBarLocationInformation GetNotifyBarLocationInfo()
		{
			return new NotifyBarLocationInformation
			{
				ControlBelowBehaviour = ControlBelowBehaviour.DockOutside,
				DockTop = true,
				ParentControl = clientPanel,
			}
				.AddControlBelow(mainFormMainSplitContainer);
		}

		#endregion

		#region Eventhandler methods

		/// <summary>
		/// The first call creates the enabler, wires its context-menu and default-action events and
		/// attaches it to the header panel; later calls only switch hover back on.
		/// </summary>
		private void SetEnableMainPageHeaderPanel()
		{
			if (this._pageTreeHeaderBoxPanelEnabler == null)
			{
				this._pageTreeHeaderBoxPanelEnabler = new MainHeaderBoxPanelEnabler();
				this._pageTreeHeaderBoxPanelEnabler.NeedShowContextMenu += pageTreeHeaderBoxPanelEnabler_OnNeedShowContextMenu;
				this._pageTreeHeaderBoxPanelEnabler.NeedDoDefaultAction += pageTreeHeaderBoxPanelEnabler_OnNeedDoDefaultAction;
				this._pageTreeHeaderBoxPanelEnabler.Attach(myWebsiteHeaderBoxPanel);
			}
			else
			{
				this._pageTreeHeaderBoxPanelEnabler.EnableHoverFunctionality(true);
			}
		}

		private void SetDisableMainPageHeaderPanel()
		{
			// Does nothing if the enabler has not been created yet.
			_pageTreeHeaderBoxPanelEnabler?.EnableHoverFunctionality(false);
		}

		protected override bool ProcessDialogKey(Keys keyData)
		{
			// HandleKey's result is not used: the key is passed to the base implementation whether
			// or not it matched a shortcut.
			HandleKey(keyData);

			return base.ProcessDialogKey(keyData);
		}

		protected override void WndProc(ref Message m)
		{
			const int wmActivateApp = 0x001C;

			// The base runs first; only application-activation messages are then forwarded to the
			// host, if one exists.
			base.WndProc(ref m);
			if (m.Msg == wmActivateApp)
			{
				MainHost.Instance?.NotifyActivateApp(m);
			}
		}

		private async void mainForm_Load(object sender, EventArgs e)
		{
			// An async void event handler: everything after this await runs only once the WebView2
			// environment is ready.
			await WebView2Helper.GetEnvironmentAsync();

			this.pageTreeControl.SetEnableMainPageTree();

			// Restores the saved window state without keeping the window's aspect ratio and with a
			// suggested zoom of 100 percent.
			RestoreInformation ri = new RestoreInformation
			{
				RespectWindowRatio = false,
				SuggestZoomPercent = 100
			};
			RestoreResult rr = WinFormsPersistanceHelper.RestoreState(this, ri);

			DevExpressXtraFormBase.RestoreState(mainFormMainSplitContainer);

			// Centers the form only when restoring did not already position it.
			if (!rr.DidMoveForm)
			{
				this.CenterToScreen();
			}

			updatePreviewButtonState();

			MainHost.Instance.Project.Events.CheckOpen.Add(webProject_CheckOpen, true);

			// Created last, so DoUpdateUI passes before this point treat the background as busy.
			this.BuildPublishUIController = new BuildPublish.StatusIndicator.BuildPublishUIController();
			this.BuildPublishUIController.Initialize(buttonShowBuildPublishProtocol, this.AreaTabControl);
		}

		private void enableDisableOneTimeElements()
		{
			// Visibility is either Always or Never, depending only on the
			// manufacturer-installation flag.
			buttonExportBranch.Visibility = LicenseManager.Instance.IsManufacturerInstallation ? BarItemVisibility.Always : BarItemVisibility.Never;
		}

		#endregion
	}
}
