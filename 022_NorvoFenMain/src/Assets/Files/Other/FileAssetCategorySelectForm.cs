using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.ExtendedControls.Core.Skinning.CustomListBox.Normal;
using NorvoFen.Main.AppHost;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets;

namespace NorvoFen.Main.Assets.Files.Other
{
	/// <summary>
	/// Lets the user choose a file category (folder), e.g. to move files into it. The category the
	/// files are in can be excluded; OK is possible once another category is chosen.
	/// </summary>
	public class FileAssetCategorySelectForm : DevExpressXtraFormBase
	{
		private MyListBoxControl categoriesListBox;
		private MySimpleButton buttonOK;
		private MySimpleButton buttonCancel;

		public FileAssetCategorySelectForm()
		{
			InitializeComponent();
			AcceptButton = buttonOK;
			CancelButton = buttonCancel;
		}

		/// <summary>A category that is shown but can't be chosen (the one the files are in).</summary>
		public WebAssetCategory UnselectableCategory { get; set; }

		/// <summary>Lists the file categories, by their path, with the given one chosen.</summary>
		public Task SetSelectedAssetCategory(WebAssetCategory category)
		{
			categoriesListBox.Items.Clear();
			foreach (var c in MainHost.Instance.Project.AssetManager.GetAssetCategoriesByType(AssetType.File)
						 .OrderBy(c => c.SourceFolderRelative, System.StringComparer.CurrentCultureIgnoreCase))
			{
				var item = new CategoryItem(c);
				categoriesListBox.Items.Add(item);
				if (category != null && c.ID == category.ID) categoriesListBox.SelectedItem = item;
			}

			updateOK();
			return Task.CompletedTask;
		}

		/// <summary>The chosen category; null when none is chosen.</summary>
		public WebAssetCategory GetSelectedAssetCategory() => (categoriesListBox.SelectedItem as CategoryItem)?.Category;

		/// <summary>The ID of the chosen category; 0 when none is chosen.</summary>
		public int GetSelectedAssetCategoryID() => (categoriesListBox.SelectedItem as CategoryItem)?.Category.ID ?? 0;

		private void updateOK() =>
			buttonOK.Enabled = categoriesListBox.SelectedItem is CategoryItem item &&
							   (UnselectableCategory == null || item.Category.ID != UnselectableCategory.ID);

		private sealed class CategoryItem
		{
			public CategoryItem(WebAssetCategory category) => Category = category;

			public WebAssetCategory Category { get; }

			public override string ToString() =>
				string.IsNullOrEmpty(Category.SourceFolderRelative) ? Category.UINameIntelligent : Category.SourceFolderRelative;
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
			categoriesListBox.SelectedIndexChanged += (_, _) => updateOK();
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
			Name = "FileAssetCategorySelectForm";
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = "Ordner auswählen";
			ResumeLayout(false);
		}
	}
}
