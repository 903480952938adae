using System;
using System.Linq;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.ExtendedControls.Core.Skinning.CustomListBox.Normal;
using NorvoFen.Main.AppHost;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images.Usages;
using Zeta.VoyagerLibrary.Core.WinForms.Common;

namespace NorvoFen.Main.Assets.Images.Usage
{
	/// <summary>
	/// Lists the places that use an image (as the file usage dialog does for files). "Go to" closes
	/// the dialog with Yes and the page (and article) of the chosen place, for the caller to show it.
	/// </summary>
	public class ShowImageAssetUsageForm : DevExpressXtraFormBase
	{
		private MyListBoxControl usagesListBox;
		private MySimpleButton buttonGoto;
		private MySimpleButton buttonClose;
		private WebImageAsset _imageAsset;

		public ShowImageAssetUsageForm()
		{
			InitializeComponent();
			CancelButton = buttonClose;
		}

		/// <summary>The article of the chosen place; 0 for a page.</summary>
		public int ArticleID { get; private set; }

		/// <summary>The page of the chosen place; 0 until one is chosen.</summary>
		public int PageID { get; private set; }

		public void Initialize(WebImageAsset imageAsset)
		{
			_imageAsset = imageAsset;
		}

		private void ShowImageAssetUsageForm_Shown(object sender, EventArgs e)
		{
			try
			{
				using (new WaitCursor(this))
				{
					usagesListBox.Items.Clear();
					if (_imageAsset != null)
					{
						foreach (var usage in ImageAssetUsageDeterminationController.GetUsages(new[] { _imageAsset }, true))
						{
							usagesListBox.Items.Add(usage);
						}
					}
				}

				updateGoto();
			}
			catch (Exception ex)
			{
				MainHost.Instance.NotifyAboutException(ex);
			}
		}

		private void updateGoto() => buttonGoto.Enabled = usagesListBox.SelectedItem is ImageAssetUsage usage && usage.CanGoto();

		/// <summary>For an article the page is taken from the article, so the caller receives both IDs.</summary>
		private void buttonGoto_Click(object sender, EventArgs e)
		{
			if (usagesListBox.SelectedItem is not ImageAssetUsage usage) return;

			if (usage.ArticleID > 0)
			{
				ArticleID = usage.ArticleID;
				PageID = MainHost.Instance.Project.ArticleManager.GetArticleByID(usage.ArticleID)?.PageID ?? usage.PageID;
			}
			else
			{
				ArticleID = 0;
				PageID = usage.PageID;
			}

			DialogResult = DialogResult.Yes;
			Close();
		}

		private void InitializeComponent()
		{
			usagesListBox = new MyListBoxControl();
			buttonGoto = new MySimpleButton();
			buttonClose = new MySimpleButton();
			var bottomPanel = new FormBottomPanel();
			SuspendLayout();

			usagesListBox.Dock = DockStyle.Fill;
			usagesListBox.Name = "usagesListBox";
			usagesListBox.SelectedIndexChanged += (_, _) => updateGoto();
			usagesListBox.DoubleClick += (_, _) =>
			{
				if (buttonGoto.Enabled) buttonGoto.PerformClick();
			};

			buttonGoto.Dock = DockStyle.Right;
			buttonGoto.Enabled = false;
			buttonGoto.Name = "buttonGoto";
			buttonGoto.Size = new System.Drawing.Size(110, 26);
			buttonGoto.Text = "GEHE ZU";
			buttonGoto.Click += buttonGoto_Click;

			buttonClose.DialogResult = DialogResult.Cancel;
			buttonClose.Dock = DockStyle.Right;
			buttonClose.Name = "buttonClose";
			buttonClose.Size = new System.Drawing.Size(110, 26);
			buttonClose.Text = "SCHLIESSEN";

			bottomPanel.Dock = DockStyle.Bottom;
			bottomPanel.Padding = new Padding(9);
			bottomPanel.Size = new System.Drawing.Size(520, 44);
			bottomPanel.Controls.Add(buttonGoto);
			bottomPanel.Controls.Add(buttonClose);

			ClientSize = new System.Drawing.Size(520, 380);
			Controls.Add(usagesListBox);
			Controls.Add(bottomPanel);
			MinimumSize = new System.Drawing.Size(400, 280);
			Name = "ShowImageAssetUsageForm";
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = "Verwendung des Bildes";
			Shown += ShowImageAssetUsageForm_Shown;
			ResumeLayout(false);
		}
	}
}
