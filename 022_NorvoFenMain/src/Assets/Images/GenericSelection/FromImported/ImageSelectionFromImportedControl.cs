using System.IO;
using System.Linq;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomListBox.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.Main.AppHost;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;

namespace NorvoFen.Main.Assets.Images.GenericSelection.FromImported
{
	/// <summary>
	/// The "imported" tab of the image selection: the project's albums and the images of the chosen
	/// album, from which the user picks one (or, with multi-select, several) images that are already
	/// in the project. A double click on an image confirms the dialog.
	/// </summary>
	public class ImageSelectionFromImportedControl : DevExpressXtraUserControlBase
	{
		private MyListBoxControl albumsListBox;
		private ImageSelectionListControl imagesListControl;
		private GenericImageSelectionForm _owner;
		private GenericImageSelectionParameters _parameters;

		public ImageSelectionFromImportedControl()
		{
			InitializeComponent();
		}

		public void Initialize(GenericImageSelectionForm owner, GenericImageSelectionParameters parameters)
		{
			_owner = owner;
			_parameters = parameters;
			imagesListControl.MultiSelect = parameters?.MultiSelect ?? false;
		}

		public override void DoUpdateUI(UpdateUIInformation information)
		{
			if (information.CanDoUpdateUI(UuiController))
			{
				base.DoUpdateUI(information);
				// The owner follows this control's CanOK.
				_owner?.PerformUpdateUI(null);
			}
		}

		/// <summary>One image chosen, or several with multi-select.</summary>
		public bool CanOK =>
			imagesListControl.SelectedItemsCount == 1 || ((_parameters?.MultiSelect ?? false) && imagesListControl.SelectedItemsCount > 1);

		/// <summary>The albums are read when the tab is first shown; the first album is chosen.</summary>
		public void NotifyAfterFirstVisible()
		{
			albumsListBox.Items.Clear();
			foreach (var category in MainHost.Instance.Project.AssetManager.GetAssetCategoriesByType(AssetType.Image)
						 .OrderBy(c => c.UINameIntelligent, System.StringComparer.CurrentCultureIgnoreCase))
			{
				albumsListBox.Items.Add(new AlbumItem(category));
			}

			if (albumsListBox.Items.Count > 0) albumsListBox.SelectedIndex = 0;
			PerformUpdateUI(null);
		}

		/// <summary>The chosen images with their file and object ID (the dialog drops the ID where none may be returned).</summary>
		public void FillResult(GenericImageSelectionResult result)
		{
			result.SelectedTab = GenericImageSelectionTab.Imported;
			result.Results = imagesListControl.SelectedImages
				.Where(image => image != null && (_parameters == null || _parameters.AllowSvg || !image.IsSvgImage))
				.Select(image => new GenericImageSelectionResultItem
				{
					SelectedFilePath = (image.GetFilePath(ImageFileVersion1.Original) ?? image.GetFilePath(ImageFileVersion1.WorkingCopy)) is { } path ? new FileInfo(path) : null,
					SelectedImageAssetObjectID = image.ObjectID,
					SuggestedFileName = image.GetVisualOutputFileName(),
				})
				.ToArray();
		}

		private sealed class AlbumItem
		{
			public AlbumItem(WebAssetCategory category) => Category = category;

			public WebAssetCategory Category { get; }

			public override string ToString() => Category.UINameIntelligent;
		}

		private void InitializeComponent()
		{
			albumsListBox = new MyListBoxControl();
			imagesListControl = new ImageSelectionListControl();
			SuspendLayout();

			albumsListBox.Dock = DockStyle.Left;
			albumsListBox.Name = "albumsListBox";
			albumsListBox.Width = 200;
			albumsListBox.SelectedIndexChanged += (_, _) =>
			{
				if (DesignModeHelper.IsDesignMode) return;
				imagesListControl.NotifyAlbumChanged((albumsListBox.SelectedItem as AlbumItem)?.Category);
				PerformUpdateUI(null);
			};

			imagesListControl.Dock = DockStyle.Fill;
			imagesListControl.Name = "imagesListControl";
			imagesListControl.SelectedImageChanged += (_, _) => PerformUpdateUI(null);
			imagesListControl.ImageDoubleClicked += (_, _) =>
			{
				if (_owner != null && _owner.GetCanOK()) _owner.CloseWithOK();
			};

			Controls.Add(imagesListControl);
			Controls.Add(albumsListBox);
			Name = "ImageSelectionFromImportedControl";
			Size = new System.Drawing.Size(640, 420);
			ResumeLayout(false);
		}
	}
}
