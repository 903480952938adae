using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.ExtendedControls.Core.Skinning.CustomListBox.ArrowImage;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTabControl;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Logging;
using NorvoFen.Main.Shell.MainWindow;

namespace NorvoFen.Main.Tools.Options
{
	/// <summary>
	/// The program's options: general options, design (skin), caches, and, in the extended options
	/// (opened with Ctrl), the maintenance actions. OK writes the pages back; a change that needs a
	/// restart (the skin) asks for it after the dialog is closed.
	/// </summary>
	public class OptionsForm : DevExpressXtraFormBase
	{
		private MySimpleButton buttonOK;
		private MySimpleButton buttonCancel;
		private MyArrowImageListBoxWithPaddingControl pageSelectorControl;
		private MyHelperXtraTabControl tabControl;
		private MyHelperXtraTabPage optionsTabPage;
		private MyHelperXtraTabPage skinTabPage;
		private MyHelperXtraTabPage cacheTabPage;
		private MyHelperXtraTabPage actionsTabPage;
		private OptionsOptionsContentControl optionsContent;
		private OptionsSkinContentControl skinContent;
		private OptionsCacheContentControl cacheContent;
		private OptionsActionsContentControl actionsContent;
		private bool _extendedOptions;
		private bool _actionsTabInitialized;

		public OptionsForm()
		{
			InitializeComponent();

			AcceptButton = buttonOK;
			CancelButton = buttonCancel;

			if (!DesignModeHelper.IsDesignMode)
			{
				optionsContent.NeedUpdateUI += delegate { PerformUpdateUI(null); };
				skinContent.NeedUpdateUI += delegate { PerformUpdateUI(null); };
				cacheContent.NeedUpdateUI += delegate { PerformUpdateUI(null); };
				actionsContent.NeedUpdateUI += delegate { PerformUpdateUI(null); };

				optionsContent.Initialize(this);
				skinContent.Initialize(this);
				cacheContent.Initialize(this);
				actionsContent.Initialize(this);
			}
		}

		/// <summary>Set by a page whose change takes effect only after a restart of the program.</summary>
		public bool NeedAskRestart { get; set; }

		/// <summary>
		/// Runs against the main window after the dialog was closed (an action that needs the main
		/// window, a restart question); null when nothing is to run.
		/// </summary>
		public Action<MainShellForm> DialogCloseAction { get; set; }

		/// <summary>With <paramref name="extendedOptions"/> the maintenance actions are offered too.</summary>
		public void Initialize(bool extendedOptions)
		{
			_extendedOptions = extendedOptions;
			if (!extendedOptions)
			{
				tabControl.TabPages.Remove(actionsTabPage);
			}
		}

		public override void DoUpdateUI(UpdateUIInformation information)
		{
			if (information.CanDoUpdateUI(UuiController))
			{
				base.DoUpdateUI(information);

				optionsContent.PerformUpdateUI(null);
				skinContent.PerformUpdateUI(null);
				cacheContent.PerformUpdateUI(null);
				actionsContent.PerformUpdateUI(null);
			}
		}

		protected override async Task InitiallyFillLists()
		{
			await base.InitiallyFillLists();

			optionsContent.InitiallyFillLists();
			skinContent.InitiallyFillLists();
		}

		protected override async Task FillItemToControls()
		{
			await base.FillItemToControls();

			optionsContent.FillItemToControls();
			skinContent.FillItemToControls();
		}

		protected override async Task FillControlsToItem()
		{
			await base.FillControlsToItem();

			optionsContent.FillControlsToItem();
			skinContent.FillControlsToItem();
		}

		private async void OptionsForm_Load(object sender, EventArgs e)
		{
			try
			{
				if (!DesignModeHelper.IsDesignMode)
				{
					CenterToParent();
					await InitiallyFillLists();
					await FillItemToControls();

					pageSelectorControl.EffectiveListBox?.BindToTabControl(tabControl);
					PerformUpdateUI(null);
				}
			}
			catch (Exception ex)
			{
				MainHost.Instance.NotifyAboutException(ex);
			}
		}

		/// <summary>The action list is filled when its page is first shown.</summary>
		private void tabControl_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
		{
			if (_extendedOptions && !_actionsTabInitialized && e.Page == actionsTabPage)
			{
				_actionsTabInitialized = true;
				actionsContent.NotifyInitializeTab();
			}
		}

		/// <summary>
		/// The dialog stays open while the pages are written; a restart question is left to the main
		/// window, after the dialog was closed.
		/// </summary>
		private async void buttonOK_Click(object sender, EventArgs e)
		{
			try
			{
				DialogResult = DialogResult.None;
				await FillControlsToItem();

				if (NeedAskRestart && DialogCloseAction == null)
				{
					DialogCloseAction = mainForm => MainFormLoggingHelper.AskRestart(mainForm);
				}

				DialogResult = DialogResult.OK;
				Close();
			}
			catch (Exception ex)
			{
				MainHost.Instance.NotifyAboutException(ex);
			}
		}

		private void InitializeComponent()
		{
			buttonOK = new MySimpleButton();
			buttonCancel = new MySimpleButton();
			pageSelectorControl = new MyArrowImageListBoxWithPaddingControl();
			tabControl = new MyHelperXtraTabControl();
			optionsTabPage = new MyHelperXtraTabPage();
			skinTabPage = new MyHelperXtraTabPage();
			cacheTabPage = new MyHelperXtraTabPage();
			actionsTabPage = new MyHelperXtraTabPage();
			optionsContent = new OptionsOptionsContentControl();
			skinContent = new OptionsSkinContentControl();
			cacheContent = new OptionsCacheContentControl();
			actionsContent = new OptionsActionsContentControl();
			var bottomPanel = new FormBottomPanel();
			SuspendLayout();

			buttonOK.Dock = DockStyle.Right;
			buttonOK.Name = "buttonOK";
			buttonOK.Size = new System.Drawing.Size(93, 26);
			buttonOK.Text = "OK";
			buttonOK.Click += buttonOK_Click;

			buttonCancel.DialogResult = DialogResult.Cancel;
			buttonCancel.Dock = DockStyle.Right;
			buttonCancel.Name = "buttonCancel";
			buttonCancel.Size = new System.Drawing.Size(93, 26);
			buttonCancel.Text = "ABBRECHEN";

			bottomPanel.Dock = DockStyle.Bottom;
			bottomPanel.Padding = new Padding(9);
			bottomPanel.Size = new System.Drawing.Size(700, 44);
			bottomPanel.Controls.Add(buttonOK);
			bottomPanel.Controls.Add(buttonCancel);

			pageSelectorControl.Dock = DockStyle.Left;
			pageSelectorControl.Name = "pageSelectorControl";
			pageSelectorControl.Size = new System.Drawing.Size(151, 460);

			optionsContent.Dock = DockStyle.Fill;
			skinContent.Dock = DockStyle.Fill;
			cacheContent.Dock = DockStyle.Fill;
			actionsContent.Dock = DockStyle.Fill;
			optionsTabPage.Text = "Optionen";
			optionsTabPage.Controls.Add(optionsContent);
			skinTabPage.Text = "Design";
			skinTabPage.Controls.Add(skinContent);
			cacheTabPage.Text = "Zwischenspeicher";
			cacheTabPage.Controls.Add(cacheContent);
			actionsTabPage.Text = "Aktionen";
			actionsTabPage.Controls.Add(actionsContent);

			tabControl.Dock = DockStyle.Fill;
			tabControl.Name = "tabControl";
			tabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] { optionsTabPage, skinTabPage, cacheTabPage, actionsTabPage });
			tabControl.SelectedTabPage = optionsTabPage;
			tabControl.SelectedPageChanged += tabControl_SelectedPageChanged;

			ClientSize = new System.Drawing.Size(700, 504);
			Controls.Add(tabControl);
			Controls.Add(pageSelectorControl);
			Controls.Add(bottomPanel);
			MinimumSize = new System.Drawing.Size(600, 420);
			Name = "OptionsForm";
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = "Optionen";
			Load += OptionsForm_Load;
			ResumeLayout(false);
		}
	}
}
