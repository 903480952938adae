using System.Linq;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.ExtendedControls.Core.Skinning.CustomListBox.Normal;
using NorvoFen.Main.AppHost;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets;

namespace NorvoFen.Main.Assets.Images.Other
{
	/// <summary>
	/// Lets the user choose an album (image category), e.g. to move or copy images into it. OK is
	/// possible once an album is chosen.
	/// </summary>
	public class AssetCategorySelectForm : DevExpressXtraFormBase
	{
		private MyListBoxControl categoriesListBox;
		private MySimpleButton buttonOK;
		private MySimpleButton buttonCancel;

		public AssetCategorySelectForm()
		{
			InitializeComponent();
			AcceptButton = buttonOK;
			CancelButton = buttonCancel;
		}

		/// <summary>The ID of the chosen album; -1 when none is chosen.</summary>
		public int SelectedCategoryID => (categoriesListBox.SelectedItem as CategoryItem)?.Category.ID ?? -1;

		/// <summary>Lists the albums, sorted by name, with the given one chosen (-1: none).</summary>
		public void Initialize(int selectedCategoryID)
		{
			categoriesListBox.Items.Clear();
			foreach (var category in MainHost.Instance.Project.AssetManager.GetAssetCategoriesByType(AssetType.Image)
						 .OrderBy(c => c.UINameIntelligent, System.StringComparer.CurrentCultureIgnoreCase))
			{
				var item = new CategoryItem(category);
				categoriesListBox.Items.Add(item);
				if (category.ID == selectedCategoryID) categoriesListBox.SelectedItem = item;
			}

			buttonOK.Enabled = categoriesListBox.SelectedItem != null;
		}

		private sealed class CategoryItem
		{
			public CategoryItem(WebAssetCategory category) => Category = category;

			public WebAssetCategory Category { get; }

			public override string ToString() => Category.UINameIntelligent;
		}

		private void InitializeComponent()
		{
			categoriesListBox = new MyListBoxControl();
			buttonOK = new MySimpleButton();
			buttonCancel = new MySimpleButton();
			var bottomPanel = new FormBottomPanel();
			SuspendLayout();

			categoriesListBox.Dock = DockStyle.Fill;
			categoriesListBox.Name = "categoriesListBox";
			categoriesListBox.SelectedIndexChanged += (_, _) => buttonOK.Enabled = categoriesListBox.SelectedItem != null;
			categoriesListBox.DoubleClick += (_, _) =>
			{
				if (buttonOK.Enabled) buttonOK.PerformClick();
			};

			buttonOK.DialogResult = DialogResult.OK;
			buttonOK.Dock = DockStyle.Right;
			buttonOK.Name = "buttonOK";
			buttonOK.Size = new System.Drawing.Size(93, 26);
			buttonOK.Text = "OK";

			buttonCancel.DialogResult = DialogResult.Cancel;
			buttonCancel.Dock = DockStyle.Right;
			buttonCancel.Name = "buttonCancel";
			buttonCancel.Size = new System.Drawing.Size(93, 26);
			buttonCancel.Text = "ABBRECHEN";

			bottomPanel.Dock = DockStyle.Bottom;
			bottomPanel.Padding = new Padding(9);
			bottomPanel.Size = new System.Drawing.Size(360, 44);
			bottomPanel.Controls.Add(buttonOK);
			bottomPanel.Controls.Add(buttonCancel);

			ClientSize = new System.Drawing.Size(360, 400);
			Controls.Add(categoriesListBox);
			Controls.Add(bottomPanel);
			MinimumSize = new System.Drawing.Size(300, 280);
			Name = "AssetCategorySelectForm";
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = "Album auswählen";
			ResumeLayout(false);
		}
	}
}
