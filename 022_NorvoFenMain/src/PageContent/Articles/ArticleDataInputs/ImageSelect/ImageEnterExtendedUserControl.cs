/*
 * A one-line editor that holds a reference to an image asset, shows that asset's name and a small
 * preview, and lets the user pick a new image or clear it through a drop-down menu. The selection
 * lives in _imageObjectID; both the ImageObjectID setter and assignAsset change it and then call
 * refreshGuiFields, which looks the asset up through the project's asset manager to fill the name
 * box and preview. After each change EditControlValueChanged is raised and PerformUpdateUI runs,
 * so DoUpdateUI can hide the "Kein Bild" item when nothing is selected. Design mode skips every
 * step that needs MainHost.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.Tools.Imaging;
using NorvoFen.BaseImaging;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;
using NorvoFen.Main.App;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Assets.Images.Main;
using NorvoFen.Main.Assets.Images.Other;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.Headline;
using NorvoFen.Main.PageContent.Articles.Common.Layouting;
using NorvoFen.Main.Properties;
using NorvoFen.Main.Tools;
using NorvoFen.RuntimeBase.Model;
using NorvoFen.RuntimeBusinessLogic.Layouts.Tools;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;
using NorvoFen.RuntimeBusinessLogic.Webbing.Misc;

namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputs.ImageSelect
{
    [Designer(typeof(NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.MyButtonCustomerDesigner))]
    public partial class ImageEnterExtendedUserControl : NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl.DevExpressXtraUserControlBase, IParentPopupButtonAdditionalDialogNotifer, Zeta.VoyagerLibrary.Core.WinForms.Common.IGetSetValue, NorvoFen.RuntimeGui.MiscControls.IModifyAware, NorvoFen.Main.PageContent.Articles.ArticleDataInputs.ImageSelect.IImageEnterExtendedUserControl
    {
        /// <summary>
        /// Holds the ID without its type prefix, as extracted by WebHelper.DetectObjectType or
        /// taken from the asset; GetImageObjectID(true) rebuilds the typed form from it. Null or
        /// empty means no image.
        /// </summary>
        private string _imageObjectID;
        /// <summary>
        /// Makes the first setter call count as a change even when the new ID equals the initial
        /// null.
        /// </summary>
        private bool _imageObjectIDSet;
        /// <summary>
        /// Set by every ImageObjectID assignment and by assignAsset, even when the ID is unchanged;
        /// only the IsModified setter clears it.
        /// </summary>
        private bool _isModified;
        protected override Padding DefaultMargin => MyTextEdit.DefMargin;


        public ImageEnterExtendedUserControl()
        {
            InitializeComponent();
            if (!DesignModeHelper.IsDesignMode)
            {
                // The preview area takes the skin's read-only text box background, the same kind
                // of box as the read-only name field beside it.
                imagePreviewControl.BackColor = ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.TextBoxAppearanceInfos.ReadOnlyTextEditBackgroundColor;
                // The caption gets a leading zero-width space, so it looks the same as the
                // designer caption but is a different string.
                buttonNoImage.Caption = "\u200bKein Bild";
            }
        }


        #region Must be copied into each textbox control in order to enable auto size

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Size MaximumSize
        {
            // The getter ignores the stored value: width is capped at 16384 and height is always
            // one line height, so the control cannot grow taller.
            get { return new Size(16384, BasicDimensionsAccessor.OneLineHeight(this)); }
            set
            {
                base.MaximumSize = value;
            }
        }


        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Size MinimumSize
        {
            get
            {
                // Keeps the stored width but forces the height to one line height; the setter
                // overwrites any height it is given in the same way.
                return new Size(base.MinimumSize.Width, BasicDimensionsAccessor.OneLineHeight(this));
            }
            set
            {
                Size newSize = value;
                newSize.Height = BasicDimensionsAccessor.OneLineHeight(this);
                base.MinimumSize = newSize;
            }
        }
        #endregion


        #region IEditControlBase Members

        public event EventHandler<NorvoFen.Main.PageContent.Articles.Common.DataExchange.EditControlValueChangedEventArgs> EditControlValueChanged;
        public event EventHandler<NorvoFen.Main.PageContent.Articles.Common.DataExchange.EditControlValueChangedEventArgs> EditControlLiveValueChanged;

        /// <summary>
        /// The handler is copied to a local first, so a subscriber leaving between the null check
        /// and the call cannot cause a null invocation.
        /// </summary>
        private void notifyEditControlLiveValueChanged()
        {
            var handler = this.EditControlLiveValueChanged;
            if (handler != null)
            {
                var args = new NorvoFen.Main.PageContent.Articles.Common.DataExchange.EditControlValueChangedEventArgs();
                handler(this, args);
            }
        }

        private void notifyEditControlValueChanged()
        {
            var handler = this.EditControlValueChanged;
            if (handler != null)
            {
                var args = new NorvoFen.Main.PageContent.Articles.Common.DataExchange.EditControlValueChangedEventArgs();
                handler(this, args);
            }
        }
        #endregion


        #region IImageEnterExtendedUserControl Members

        /// <summary>
        /// Returns the typed form built by GetImageObjectID(true), or null when no image is set or
        /// in design mode.
        /// </summary>
        public string ImageObjectID
        {
            get
            {
                if (DesignModeHelper.IsDesignMode) { return null; }
                else { return GetImageObjectID(true); }
            }
            set
            {
                if (DesignModeHelper.IsDesignMode) { return; }

                // A typed image reference gives its bare ID here. A reference of another type that
                // still yields an ID throws. A string that yields no ID is kept as given and
                // stored as the bare ID.
                var objectType = WebHelper.DetectObjectType(value, out var webobjectID);
                if (objectType != ObjectType.Image)
                {
                    if (!string.IsNullOrEmpty(webobjectID))
                    {
                        throw new ZpMainException();
                    }
                    else
                    {
                        webobjectID = value;
                    }
                }

                // PerformUpdateUI runs only on a real change or on the first assignment, which
                // updates the visibility of the "Kein Bild" item.
                if (_imageObjectID != webobjectID || !_imageObjectIDSet)
                {
                    _imageObjectIDSet = true;
                    _imageObjectID = webobjectID;

                    PerformUpdateUI();
                }
                // Refresh, notification and the modified flag run on every assignment, so
                // listeners also hear about sets that repeat the same ID.
                refreshGuiFields();

                this.notifyEditControlValueChanged();

                _isModified = true;
            }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public WebImageAsset SelectedImage
        {
            get
            {
                if (DesignModeHelper.IsDesignMode) { return null; }

                // The asset is looked up again on each read rather than cached, so the result
                // follows later changes in the asset manager.
                return MainHost.Instance.Project.AssetManager.GetImageAssetByObjectID(_imageObjectID);
            }
        }
        #endregion


        #region IGetSetValue

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object ControlValue
        {
            get { return ImageObjectID; }
            // Any object is converted to a string and goes through the ImageObjectID setter,
            // including its type check and its exception.
            set { ImageObjectID = ConvertHelper.ToString(value); }
        }

        /// <summary>
        /// Together with HeightLookupUniqueID, passed to
        /// LayoutReadWriteImageHelper.LookupImageDimensions to find the target size when importing.
        /// </summary>
        public string WidthLookupUniqueID { get; set; }

        public string HeightLookupUniqueID { get; set; }
        #endregion




        public bool IsModified { get => _isModified; set => _isModified = value; }

        public override void DoUpdateUI(UpdateUIInformation information)
        {
            if (information.CanDoUpdateUI(this.UuiController))
            {
                base.DoUpdateUI(information);
                // With no ID there is nothing to clear, so the "Kein Bild" entry is hidden.
                this.buttonNoImage.Visibility = string.IsNullOrEmpty(_imageObjectID) ? DevExpress.XtraBars.BarItemVisibility.Never : DevExpress.XtraBars.BarItemVisibility.Always;
            }
        }

        /// <summary>
        /// There are three states: no ID shows an empty box with the NoImageSelected prompt; an ID
        /// with no matching asset shows InvalidImageSelected in red; a found asset shows its name,
        /// in red when its large file is missing.
        /// </summary>
        private void refreshGuiFields()
        {
            var asset = this.SelectedImage;

            this.updatePreview(asset);

            if (asset.IsNullOrEmpty())
            {
                if (string.IsNullOrEmpty(_imageObjectID))
                {
                    this.nameTextBox.Text = string.Empty;
                    this.nameTextBox.Properties.NullValuePrompt = Resources.NoImageSelected;
                    this.nameTextBox.ForeColor = Color.Empty;
                }
                else
                {
                    this.nameTextBox.Text = Resources.InvalidImageSelected;
                    this.nameTextBox.Properties.NullValuePrompt = string.Empty;
                    this.nameTextBox.ForeColor = Color.Red;
                }
            }
            else
            {
                var category = asset.Category;
                // string.Format renders a null category name as empty text.
                var s = string.Format(NorvoFen.Main.Properties.Resources.Str_UIPageItems_AlbumName, asset.Name, category?.Name);
                this.nameTextBox.Text = s;
                this.nameTextBox.Properties.NullValuePrompt = string.Empty;
                this.nameTextBox.ForeColor = (asset.DoesFileExist(ImageFileVersion1.Large)) ? Color.Empty : Color.Red;
            }
        }


        /// <summary>
        /// With full true the typed string comes back; with full false, the bare stored ID. Both
        /// give null when nothing is set.
        /// </summary>
        public string GetImageObjectID(bool full)
        {
            if (string.IsNullOrEmpty(this._imageObjectID)) { return null; }
            else if (full) { return WebHelper.BuildObjectIDString(this._imageObjectID, ObjectType.Image); }
            else { return this._imageObjectID; }
        }



        public event EventHandler ButtonPressed;

        public event EventHandler ValueChanged;


        /// <summary>
        /// Fills the name and preview once at load and announces the initial value to listeners.
        /// </summary>
        private void ImageEnterExtendedUserControl_Load(object sender, EventArgs e)
        {
            if (!DesignModeHelper.IsDesignMode)
            {
                this.refreshGuiFields();

                this.notifyEditControlValueChanged();

                base.PerformUpdateUI();
            }
        }

        protected virtual void OnValueChanged(EventArgs args)
        {
            var evt = this.ValueChanged;
            if (evt != null)
            {
                evt(this, args);
            }
        }

        /// <summary>
        /// The name box is read-only, so this fires whenever refreshGuiFields changes the shown
        /// text, not on typing.
        /// </summary>
        private void nameTextBox_TextChanged(object sender, EventArgs e)
        {
            OnValueChanged(EventArgs.Empty);
        }

        public event EventHandler BeforeShowAdditionalDialog;

        public event EventHandler AfterShowAdditionalDialog;

        /// <summary>
        /// The "Auswählen" menu item runs the same import flow as the button click.
        /// </summary>
        private void buttonImportImage2_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.buttonImportImage_Click(sender, e);
        }

        private void assignAsset(WebImageAsset asset)
        {
            // A null asset clears the selection; this path skips the setter's type detection and
            // does not set _imageObjectIDSet.
            _imageObjectID = asset?.ObjectID;
            _isModified = true;

            this.refreshGuiFields();
            this.notifyEditControlValueChanged();

            base.PerformUpdateUI();
        }

        private void updatePreview(WebImageAsset asset)
        {
            // The preview is hidden when there is no asset or its large file is missing, and never
            // shows a smaller version.
            if (asset == null || !asset.DoesFileExist(ImageFileVersion1.Large))
            {
                this.imagePreviewControl.Visible = false;
            }
            else
            {
                var fi = new System.IO.FileInfo(asset.GetFilePath(ImageFileVersion1.Large));
                var loader = new ZetaImagingLoaderSaver();
                // The large file is loaded with the project's colour-profile setting and default
                // SVG render information.
                this.imagePreviewControl.DisplayImage(loader.LoadImage(fi, asset.WebProject.SettingsImages.LoadImagesWithColorProfile, default(SvgHelperRenderInformation)));

                this.imagePreviewControl.Visible = true;
            }
        }


        private void buttonImportImage_Click(object sender, EventArgs e)
        {
            // The Before and After events bracket the modal import, so a parent popup can react
            // while the extra dialog is open.
            this.BeforeShowAdditionalDialog?.Invoke(this, EventArgs.Empty);

            // Target dimensions come from the project's layout through the two lookup IDs; if
            // those are unset, the helper decides the result.
            var png = LayoutReadWriteImageHelper.LookupImageDimensions(MainHost.Instance.Project, this.WidthLookupUniqueID, this.HeightLookupUniqueID);
            var producerImageAsset = AssetManagementImagesUIHelper.QuickImportImageSized(
                png,
                true);

            this.AfterShowAdditionalDialog?.Invoke(this, EventArgs.Empty);

            // The result is assigned only when it is not null, so cancelling the import dialog
            // keeps the current selection.
            if (producerImageAsset != null) { this.assignAsset(producerImageAsset); }
            // ButtonPressed is raised even when the import was cancelled.
            this.ButtonPressed?.Invoke(this, EventArgs.Empty);
        }

        private void buttonNoImage_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Clears the selection through the same path as an import, so refresh, notification
            // and UI update all run.
            this.assignAsset(null);
            this.ButtonPressed?.Invoke(this, EventArgs.Empty);
        }
    }
}
