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
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;

namespace NorvoFen.Main.Assets.Images.Edit
{
	/// <summary>
	/// The properties of an image: its output file name and texts, the advanced settings (object ID,
	/// album, protection, compression) and its files. It edits the asset it is given (the callers hand
	/// in a copy and take it over on OK); OK writes the pages and validates the asset.
	/// </summary>
	public class EditImagePropertiesForm : DevExpressXtraFormBase
	{
		private MySimpleButton buttonOK;
		private MySimpleButton buttonCancel;
		private MyArrowImageListBoxWithPaddingControl pageSelectorControl;
		private MyHelperXtraTabControl tabControl;
		private MyHelperXtraTabPage nameTabPage;
		private MyHelperXtraTabPage advancedTabPage;
		private MyHelperXtraTabPage fileTabPage;
		private EditImagePropertiesNameContentControl nameContent;
		private EditImagePropertiesAdvancedContentControl advancedContent;
		private EditImagePropertiesFileContentControl fileContent;
		private bool _fileTabInitialized;

		/// <summary>Set while the pages are filled, so that their change handlers do not write back.</summary>
		internal bool _isDuringFill;

		public EditImagePropertiesForm()
		{
			InitializeComponent();

			AcceptButton = buttonOK;
			CancelButton = buttonCancel;

			if (!DesignModeHelper.IsDesignMode)
			{
				nameContent.NeedUpdateUI += delegate { PerformUpdateUI(null); };
				advancedContent.NeedUpdateUI += delegate { PerformUpdateUI(null); };
				fileContent.NeedUpdateUI += delegate { PerformUpdateUI(null); };

				nameContent.Initialize(this);
				advancedContent.Initialize(this);
				fileContent.Initialize(this);
			}
		}

		/// <summary>The image whose properties are edited.</summary>
		public WebImageAsset ImageAsset { get; set; }

		/// <summary>The name page changed the output file name: the file page shows the new names.</summary>
		public void NotifyOutputFileNameChanged()
		{
			if (_fileTabInitialized) fileContent.NotifyOutputFileNameChanged();
		}

		public override void DoUpdateUI(UpdateUIInformation information)
		{
			if (information.CanDoUpdateUI(UuiController))
			{
				base.DoUpdateUI(information);

				nameContent.PerformUpdateUI(null);
				advancedContent.PerformUpdateUI(null);
				fileContent.PerformUpdateUI(null);
			}
		}

		protected override async Task InitiallyFillLists()
		{
			await base.InitiallyFillLists();

			nameContent.InitiallyFillLists();
			advancedContent.InitiallyFillLists();
		}

		protected override async Task FillItemToControls()
		{
			await base.FillItemToControls();

			_isDuringFill = true;
			try
			{
				await nameContent.FillItemToControlsAsync();
				advancedContent.FillItemToControls();
			}
			finally
			{
				_isDuringFill = false;
			}
		}

		protected override async Task FillControlsToItem()
		{
			await base.FillControlsToItem();

			await nameContent.FillControlsToItemAsync();
			advancedContent.FillControlsToItem();

			ImageAsset?.Validate(true);
		}

		private async void EditImagePropertiesForm_Load(object sender, EventArgs e)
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

		/// <summary>The file page reads the files from disk, so it is filled when it is first shown.</summary>
		private void tabControl_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
		{
			if (!_fileTabInitialized && e.Page == fileTabPage && ImageAsset != null)
			{
				_fileTabInitialized = true;
				fileContent.NotifyInitializeTabPage();
			}
		}

		/// <summary>The dialog stays open when writing the pages or validating fails.</summary>
		private async void buttonOK_Click(object sender, EventArgs e)
		{
			try
			{
				DialogResult = DialogResult.None;
				await FillControlsToItem();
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
			nameTabPage = new MyHelperXtraTabPage();
			advancedTabPage = new MyHelperXtraTabPage();
			fileTabPage = new MyHelperXtraTabPage();
			nameContent = new EditImagePropertiesNameContentControl();
			advancedContent = new EditImagePropertiesAdvancedContentControl();
			fileContent = new EditImagePropertiesFileContentControl();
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
			bottomPanel.Size = new System.Drawing.Size(680, 44);
			bottomPanel.Controls.Add(buttonOK);
			bottomPanel.Controls.Add(buttonCancel);

			pageSelectorControl.Dock = DockStyle.Left;
			pageSelectorControl.Name = "pageSelectorControl";
			pageSelectorControl.Size = new System.Drawing.Size(151, 440);

			nameContent.Dock = DockStyle.Fill;
			advancedContent.Dock = DockStyle.Fill;
			fileContent.Dock = DockStyle.Fill;
			nameTabPage.Text = "Name";
			nameTabPage.Controls.Add(nameContent);
			advancedTabPage.Text = "Erweitert";
			advancedTabPage.Controls.Add(advancedContent);
			fileTabPage.Text = "Dateien";
			fileTabPage.Controls.Add(fileContent);

			tabControl.Dock = DockStyle.Fill;
			tabControl.Name = "tabControl";
			tabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] { nameTabPage, advancedTabPage, fileTabPage });
			tabControl.SelectedTabPage = nameTabPage;
			tabControl.SelectedPageChanged += tabControl_SelectedPageChanged;

			ClientSize = new System.Drawing.Size(680, 484);
			Controls.Add(tabControl);
			Controls.Add(pageSelectorControl);
			Controls.Add(bottomPanel);
			MinimumSize = new System.Drawing.Size(600, 420);
			Name = "EditImagePropertiesForm";
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = "Bildeigenschaften";
			Load += EditImagePropertiesForm_Load;
			ResumeLayout(false);
		}
	}
}
