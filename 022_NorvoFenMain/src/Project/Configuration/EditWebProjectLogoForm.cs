using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.Main.Layout.LayoutDesigner.Main.Editors.SingleEditors;
using NorvoFen.RuntimeBusinessLogic.Layouts.Configuration;
using NorvoFen.RuntimeBusinessLogic.Layouts.Tools;
using NorvoFen.RuntimeBusinessLogic.Layouts.Variants;

namespace NorvoFen.Main.Project.Configuration
{
    /// <summary>
    /// Edits the website's logo of the layout variant: shows the current one, takes another image file into the variant
    /// (with its width and height, kept within the item's smallest and largest size) or none. On OK, <see cref="ImageUrl"/>
    /// is the new value of the logo item; <see cref="WantSettings"/> asks the caller to open the logo settings.
    /// </summary>
    public class EditWebProjectLogoForm : DevExpressXtraFormBase
    {
        private readonly PictureBox _pictureBox = new() { Dock = DockStyle.Fill, SizeMode = PictureBoxSizeMode.Zoom, BorderStyle = BorderStyle.FixedSingle };
        private readonly Label _sizeLabel = new() { Dock = DockStyle.Bottom, Height = 24, TextAlign = ContentAlignment.MiddleLeft };
        private RuntimeBusinessLogic.Layouts.Core.Layout _layout;
        private LayoutVariant _variant;
        private string _widthUniqueID;
        private string _heightUniqueID;
        private Size _minSize;
        private Size _maxSize;
        private Size? _newSize;

        public EditWebProjectLogoForm()
        {
            Text = "Logo bearbeiten";
            ClientSize = new Size(520, 360);
            StartPosition = FormStartPosition.CenterParent;
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 40, FlowDirection = FlowDirection.RightToLeft };
            var cancel = new MySimpleButton { Text = "Abbrechen", DialogResult = DialogResult.Cancel };
            var ok = new MySimpleButton { Text = "OK" };
            var select = new MySimpleButton { Text = "Bild wählen …" };
            var none = new MySimpleButton { Text = "Kein Logo" };
            var settings = new MySimpleButton { Text = "Einstellungen …" };
            ok.Click += (_, _) => accept(false);
            select.Click += (_, _) => selectImage();
            none.Click += (_, _) => { ImageUrl = null; _newSize = null; showImage(); };
            settings.Click += (_, _) => accept(true);
            buttons.Controls.AddRange(new Control[] { cancel, ok, settings, none, select });
            Controls.Add(_pictureBox);
            Controls.Add(_sizeLabel);
            Controls.Add(buttons);
            AcceptButton = ok;
            CancelButton = cancel;
        }

        public string ImageUrl { get; private set; }

        public bool WantSettings { get; private set; }

        /// <summary>False when there is no variant to take the logo.</summary>
        public bool Initialize(RuntimeBusinessLogic.Layouts.Core.Layout layout, LayoutVariant variant, string currentUrl, string widthUniqueID,
            string heightUniqueID, Size minSize, Size maxSize, LayoutConfigurationItem logoItem)
        {
            if (layout == null || variant == null || logoItem == null) return false;
            _layout = layout;
            _variant = variant;
            _widthUniqueID = widthUniqueID;
            _heightUniqueID = heightUniqueID;
            _minSize = minSize;
            _maxSize = maxSize;
            ImageUrl = currentUrl;
            showImage();
            return true;
        }

        private void selectImage()
        {
            using var dialog = new OpenFileDialog();
            LogoCopyAndSelectionHelper.InitOpenFileDialog(dialog);
            if (dialog.ShowDialog(this) != DialogResult.OK) return;

            Size imageSize;
            using (var image = Image.FromFile(dialog.FileName)) imageSize = image.Size;
            LogoCopyAndSelectionHelper.LastImportSourceFolderPath = new FileInfo(dialog.FileName).Directory;
            ImageUrl = LogoSelectionForm.DoCopyImage(_layout, _variant, dialog.FileName);
            _newSize = fitSize(imageSize);
            showImage();
        }

        /// <summary>The image's size, made smaller to fit the largest size or larger to reach the smallest (0: no bound), keeping its proportions.</summary>
        private Size fitSize(Size size)
        {
            double scale = 1;
            if (_maxSize.Width > 0 && size.Width * scale > _maxSize.Width) scale = (double)_maxSize.Width / size.Width;
            if (_maxSize.Height > 0 && size.Height * scale > _maxSize.Height) scale = (double)_maxSize.Height / size.Height;
            if (_minSize.Width > 0 && size.Width * scale < _minSize.Width) scale = (double)_minSize.Width / size.Width;
            if (_minSize.Height > 0 && size.Height * scale < _minSize.Height) scale = (double)_minSize.Height / size.Height;
            return new Size(Math.Max(1, (int)Math.Round(size.Width * scale)), Math.Max(1, (int)Math.Round(size.Height * scale)));
        }

        private void showImage()
        {
            _pictureBox.Image?.Dispose();
            _pictureBox.Image = null;
            var file = string.IsNullOrEmpty(ImageUrl) ? null : _variant.GetStockImageByRelativeFilePath(ImageUrl)?.FilePath;
            if (file != null && file.Exists)
            {
                using var stream = new MemoryStream(File.ReadAllBytes(file.FullName));
                _pictureBox.Image = Image.FromStream(stream);
            }

            var size = _newSize;
            if (size == null)
            {
                var values = new LayoutItemReadWriterHelperController(_layout, _variant);
                size = new Size(Zeta.VoyagerLibrary.Core.Common.ConvertHelper.ToInt32(values.GetItemFromLayout(_widthUniqueID)),
                    Zeta.VoyagerLibrary.Core.Common.ConvertHelper.ToInt32(values.GetItemFromLayout(_heightUniqueID)));
            }

            _sizeLabel.Text = string.IsNullOrEmpty(ImageUrl) ? "Kein Logo" : $"{size.Value.Width} × {size.Value.Height}";
        }

        /// <summary>Writes the new width and height into the variant (the caller stores it) and closes with OK.</summary>
        private void accept(bool wantSettings)
        {
            if (_newSize is { } size)
            {
                var values = new LayoutItemReadWriterHelperController(_layout, _variant);
                values.SetItemToLayout(_widthUniqueID, size.Width, false);
                values.SetItemToLayout(_heightUniqueID, size.Height, false);
            }

            WantSettings = wantSettings;
            DialogResult = DialogResult.OK;
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) _pictureBox.Image?.Dispose();
            base.Dispose(disposing);
        }
    }
}
