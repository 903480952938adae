using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTrackBar;
using NorvoFen.ImageEditing.UIFull.Forms;
using NorvoFen.Main.AppHost;
using NorvoFen.RuntimeBase.Sys;
using Zeta.VoyagerLibrary.Core.WinForms.Common;
using ZetaShortPaths;

namespace NorvoFen.Main.Assets.Images.Other
{
	/// <summary>
	/// Lets the user choose the part of an image that fills a field of a fixed size: the image is
	/// zoomed and moved in the crop control, OK cuts the part out into a temporary file. As the logo
	/// selection of the layout designer, but for images that are imported as assets afterwards.
	/// </summary>
	public class ImageEnterZoomCropSelectionForm : DevExpressXtraFormBase
	{
		private ImageCropControlNew imageCropControl;
		private MyZoomTrackBarControl zoomTrackBar;
		private MySimpleButton buttonOK;
		private MySimpleButton buttonCancel;
		private MySimpleButton buttonNoImage;
		private string _initialCaption;

		public ImageEnterZoomCropSelectionForm()
		{
			InitializeComponent();
			AcceptButton = buttonOK;
			CancelButton = buttonCancel;
			_initialCaption = Text;
		}

		/// <summary>The image that was cut from (the uncut source).</summary>
		public FileInfo SourceImageFilePathToImportFrom { get; private set; }

		/// <summary>The cut-out part, a temporary file in a folder of its own; null until OK.</summary>
		public FileInfo TemporaryImageFilePath { get; private set; }

		/// <summary>The zoom and crop as editing operations (to make the cut-out of the source again).</summary>
		public string TransformationXml { get; private set; }

		/// <summary>
		/// Loads the image for a field of <paramref name="width"/> × <paramref name="height"/> pixels.
		/// True when the image has exactly that size already, so that nothing is to be cut (the
		/// dialog is then not shown).
		/// </summary>
		public bool Initialize(string sourceFilePath, int width, int height, bool allowNoImage)
		{
			SourceImageFilePathToImportFrom = new FileInfo(sourceFilePath);

			var imageSize = imageCropControl.Canvas.ComfortableLoadInMemoryContentImage(sourceFilePath, width, height, zoomTrackBar);
			Text = $"{_initialCaption} — {width}×{height}";
			buttonNoImage.Visible = allowNoImage;

			return imageSize.Width == width && imageSize.Height == height;
		}

		/// <summary>Deletes the temporary cut-out and its folder (after the import read it).</summary>
		public void CheckDeleteTemporaryFiles()
		{
			var file = TemporaryImageFilePath;
			if (file == null) return;

			var folder = file.Directory;
			ZspSafeFileOperations.SafeDeleteFile(file.FullName);
			if (folder is { Exists: true } && DirectoryInfoExtensions.IsEmpty(folder))
			{
				folder.Delete();
			}

			TemporaryImageFilePath = null;
		}

		/// <summary>The part is cut out before the dialog closes with OK.</summary>
		private void buttonOK_Click(object sender, EventArgs e)
		{
			try
			{
				using (new WaitCursor(this))
				{
					var folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N")));
					var path = imageCropControl.Canvas.SaveCroppedImage(
						folder.FullName,
						name => name.MakeValidFileName(new ValidFileOrFolderNameParameters { AdditionalValidChars = ['-'] }),
						out var transformationXml,
						MainHost.Instance.Project.SettingsImages.LoadImagesWithColorProfile);

					TemporaryImageFilePath = new FileInfo(path);
					TransformationXml = transformationXml;
				}
			}
			catch (Exception ex)
			{
				DialogResult = DialogResult.None;
				MainHost.Instance.NotifyAboutException(ex);
			}
		}

		private void InitializeComponent()
		{
			imageCropControl = new ImageCropControlNew();
			zoomTrackBar = new MyZoomTrackBarControl();
			buttonOK = new MySimpleButton();
			buttonCancel = new MySimpleButton();
			buttonNoImage = new MySimpleButton();
			var bottomPanel = new FormBottomPanel();
			((System.ComponentModel.ISupportInitialize)zoomTrackBar).BeginInit();
			((System.ComponentModel.ISupportInitialize)zoomTrackBar.Properties).BeginInit();
			SuspendLayout();

			imageCropControl.BackColor = Color.FromArgb(210, 210, 210);
			imageCropControl.Dock = DockStyle.Fill;
			imageCropControl.Padding = new Padding(1);
			imageCropControl.Name = "imageCropControl";

			zoomTrackBar.Dock = DockStyle.Bottom;
			zoomTrackBar.EditValue = 1;
			zoomTrackBar.Name = "zoomTrackBar";
			zoomTrackBar.Properties.AllowFocused = false;
			zoomTrackBar.Properties.AutoSize = false;
			zoomTrackBar.Properties.HighlightSelectedRange = false;
			zoomTrackBar.Properties.LargeChange = 1;
			zoomTrackBar.Properties.Maximum = 10000;
			zoomTrackBar.Properties.Middle = 5000;
			zoomTrackBar.Properties.Minimum = 1;
			zoomTrackBar.Properties.SmallChange = 100;
			zoomTrackBar.Size = new Size(620, 28);
			zoomTrackBar.Value = 1;

			buttonOK.DialogResult = DialogResult.OK;
			buttonOK.Dock = DockStyle.Right;
			buttonOK.Name = "buttonOK";
			buttonOK.Size = new Size(93, 26);
			buttonOK.Text = "OK";
			buttonOK.Click += buttonOK_Click;

			buttonCancel.DialogResult = DialogResult.Cancel;
			buttonCancel.Dock = DockStyle.Right;
			buttonCancel.Name = "buttonCancel";
			buttonCancel.Size = new Size(93, 26);
			buttonCancel.Text = "ABBRECHEN";

			buttonNoImage.DialogResult = DialogResult.Ignore;
			buttonNoImage.Dock = DockStyle.Left;
			buttonNoImage.Name = "buttonNoImage";
			buttonNoImage.Size = new Size(120, 26);
			buttonNoImage.Text = "KEIN BILD";
			buttonNoImage.Visible = false;

			bottomPanel.Dock = DockStyle.Bottom;
			bottomPanel.Padding = new Padding(9);
			bottomPanel.Size = new Size(694, 44);
			bottomPanel.Controls.Add(buttonOK);
			bottomPanel.Controls.Add(buttonCancel);
			bottomPanel.Controls.Add(buttonNoImage);

			ClientSize = new Size(694, 580);
			Controls.Add(imageCropControl);
			Controls.Add(zoomTrackBar);
			Controls.Add(bottomPanel);
			MinimumSize = new Size(480, 400);
			Name = "ImageEnterZoomCropSelectionForm";
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = "Bildausschnitt wählen";
			((System.ComponentModel.ISupportInitialize)zoomTrackBar.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)zoomTrackBar).EndInit();
			ResumeLayout(false);
		}
	}
}
