/*
 * A one-line file picker control: a read-only text box shows the selected file asset, and a
 * drop-down button opens a popup menu to import a new file, pick an already imported one, clear
 * the selection or open the file externally. The selection is held as a bare object ID without the
 * File type prefix. FileObjectID and ControlValue accept a prefixed or a bare ID and return the
 * prefixed form. Each way of changing the selection stores the ID, sets IsModified and calls
 * PerformUpdateUI. DoUpdateUI resolves the ID through the project's asset manager to fill the text
 * box and show or hide menu items, and menu actions also raise ButtonPressed and
 * EditControlValueChanged.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Layout;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.WinForms.Common;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.Skinning.CustomBar;
using NorvoFen.ExtendedControls.Core.Skinning.CustomDropDownButton.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.Main.App;
using NorvoFen.Main.Assets.Files.Other;
using NorvoFen.Main.Assets.Images.Other;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.PageContent.Articles.Common.Creation.Impls;
using NorvoFen.Main.PageContent.Articles.Common.DataExchange;
using NorvoFen.Main.PageContent.Articles.Common.Layouting;
using NorvoFen.Main.Properties;
using NorvoFen.Main.Tools;
using NorvoFen.RuntimeBase.Model;
using NorvoFen.RuntimeBusinessLogic.Webbing.AccessControl;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Files;
using NorvoFen.RuntimeBusinessLogic.Webbing.Misc;
using NorvoFen.RuntimeGui.MiscControls;

namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputs.FileSelect
{
    [Designer(typeof(MyButtonCustomerDesigner))]
    public class FileEnterUserControl : DevExpressXtraUserControlBase, IGetSetValue, IModifyAware
    {
        /// <summary>
        /// Selected file's object ID without the ObjectType prefix; null or empty means no file. It
        /// is written only by the FileObjectID setter and the three selection menu handlers.
        /// </summary>
        private string _fileObjectID;
        /// <summary>
        /// Becomes true on the first FileObjectID assignment, so that first assignment refreshes
        /// the UI even when it equals the initial null ID.
        /// </summary>
        private bool _fileObjectIDSet;
        /// <summary>
        /// Governs both the visibility of the "Keine Datei" menu item and the none option passed to
        /// the selection dialog.
        /// </summary>
        private bool _enableNoneButton;

        private IContainer components;
        private MyTextEdit nameTextBox;
        private MyDropDownButton buttonImportImage;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private BarButtonItem buttonImportImage2;
        private BarButtonItem buttonSelectExistingImage;
        private BarButtonItem buttonNoImage;
        private MyBarManager barManager1;
        private MyPopupMenu popupMenu1;
        private BarButtonItem buttonSelectAlreadyImportedFile;
        private BarButtonItem barButtonItem2;
        private BarButtonItem buttonImportNewFile;
        private BarButtonItem buttonNoFile;
        private MyNormalTablePanel myNormalTablePanel1;

        /// <summary>
        /// Uses the text editor's default margin so this control lines up with ordinary text
        /// fields.
        /// </summary>
        protected override Padding DefaultMargin => MyTextEdit.DefMargin;

        public FileEnterUserControl()
        {
            InitializeComponent();
            // EnableNoneButton's setter calls PerformUpdateUI, so this also performs a first
            // refresh.
            if (!DesignModeHelper.IsDesignMode)
            {
                myNormalTablePanel1.ShowGrid = FieldCreationImplTablePanel.ConfigShowGridTyped();
                EnableNoneButton = true;
            }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Size MaximumSize
        {
            get
            {
                // The stored value is ignored on read: the width is capped at 16384 and the height
                // fixed to one line, so the 2048×30 assigned in InitializeComponent never limits
                // the width.
                Size basic = new Size(16384, BasicDimensionsAccessor.OneLineHeight(this));
                return basic;
            }
            set
            {
                base.MaximumSize = value;
            }
        }

        /// <summary>
        /// Only SYSTEM_WINDOW_DLU Width is used.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Size MinimumSize
        {
            get
            {
                // The width comes from the stored value, but the height is always the single-line
                // height.
                Size basic = new Size(base.MinimumSize.Width, BasicDimensionsAccessor.OneLineHeight(this));
                return basic;
            }
            set
            {
                // Only the width of an assigned value survives; for example, 100×30 keeps width
                // 100 with the height replaced by the one-line height.
                Size sizeNew = value;
                sizeNew.Height = BasicDimensionsAccessor.OneLineHeight(this);
                base.MinimumSize = sizeNew;
            }
        }

        public event EventHandler<EditControlValueChangedEventArgs> EditControlValueChanged;

        public event EventHandler<EditControlValueChangedEventArgs> EditControlLiveValueChanged;

        private void notifyEditControlLiveValueChanged()
        {
            EditControlLiveValueChanged?.Invoke(this, new EditControlValueChangedEventArgs());
        }

        /// <summary>
        /// Raised after every menu action, including a cancelled dialog or import.
        /// </summary>
        private void notifyEditControlValueChanged()
        {
            EditControlValueChanged?.Invoke(this, new EditControlValueChangedEventArgs());
        }

        /// <summary>
        /// Als Objekt-ID mit oder ohne ObjectType-Prefix.
        /// </summary>
        public string FileObjectID
        {
            get
            {
                // Returns null in the designer so no project host is touched.
                if (DesignModeHelper.IsDesignMode)
                {
                    return null;
                }

                // Prefixed form, or null when no file is selected.
                return GetFileObjectID(true);
            }

            set
            {
                if (DesignModeHelper.IsDesignMode)
                {
                    return;
                }

                string objectString;
                // If the detected type is not File, a non-empty remainder means another type's
                // prefix and the setter throws; with an empty remainder the raw value is kept
                // unchanged as a bare ID.
                ObjectType ot = WebHelper.DetectObjectType(value, out objectString);
                if (ot != ObjectType.File)
                {
                    if (!String.IsNullOrEmpty(objectString))
                    {
                        throw new ZpMainException();
                    }

                    objectString = value;
                }

                // Refreshes only on a real change or the first assignment, but IsModified is set
                // even when the same ID is assigned again.
                if (_fileObjectID != objectString || !_fileObjectIDSet)
                {
                    _fileObjectIDSet = true;

                    _fileObjectID = objectString;
                    PerformUpdateUI();
                }

                IsModified = true;
            }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public WebFileAsset SelectedFile
        {
            get
            {
                if (DesignModeHelper.IsDesignMode)
                {
                    return null;
                }

                // Looks the asset up anew on every access; there is no cached asset object.
                return MainHost.Instance.Project.AssetManager.GetFileAssetByObjectID(_fileObjectID);
            }
        }

        /// <summary>
        /// Handed both to the selection dialog and to the quick import.
        /// </summary>
        public String AllowedFileTypes { get; set; }

        public bool EnableNoneButton
        {
            get
            {
                return _enableNoneButton;
            }
            set
            {
                // Refreshes immediately, so the none item's visibility follows this flag at once.
                _enableNoneButton = value;
                PerformUpdateUI();
            }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object ControlValue
        {
            get
            {
                return FileObjectID;
            }
            set
            {
                // Goes through the FileObjectID setter, so the same prefix check and exception
                // apply.
                FileObjectID = ConvertHelper.ToString(value);
            }
        }

        public bool IsModified { get; set; }

        public override void DoUpdateUI(NorvoFen.ExtendedControls.Core.General.UIUpdating.UpdateUIInformation information)
        {
            // When the gate refuses the update, the whole refresh, including the text box and menu
            // items, is skipped.
            if (information.CanDoUpdateUI(UuiController))
            {
                base.DoUpdateUI(information);
                WebFileAsset wfa = SelectedFile;
                // When no asset is found, the box is disabled and Open is hidden. An empty ID
                // shows the no-file text in the default color, while a non-empty ID that resolves
                // to nothing shows the invalid-file text in red.
                if (EmptyHelper.IsNullOrEmpty(wfa))
                {
                    nameTextBox.Enabled = false;
                    barButtonItem2.Visibility = BarItemVisibility.Never;
                    if (string.IsNullOrEmpty(_fileObjectID))
                    {
                        nameTextBox.Text = Resources.SR_FileEnterUserControl_UpdateUI_NoFileSelected;
                        nameTextBox.ForeColor = Color.Empty;
                    }
                    else
                    {
                        nameTextBox.Text = Resources.SR_FileEnterUserControl_UpdateUI_InvalidFileSelected;
                        nameTextBox.ForeColor = Color.Red;
                    }
                }
                else
                {
                    nameTextBox.Enabled = true;
                    // Open is offered only when the asset's file exists, and the name turns red
                    // when its source file path does not exist.
                    barButtonItem2.Visibility = wfa.FileExists ? BarItemVisibility.Always : BarItemVisibility.Never;
                    WebAssetCategory wac = wfa.Category;
                    // Fills the resource format string with the file name and the category's
                    // display name.
                    string text = string.Format(
                        Resources.Str_UIPageItems_AlbumName,
                        wfa.Name,
                        wac.UINameIntelligent);
                    nameTextBox.Text = text;
                    nameTextBox.ForeColor = wfa.SourceFilePath.Exists ? Color.Empty : Color.Red;
                }

                // The none item appears only when it is enabled and a non-blank ID is set, so it
                // is never offered when the selection is already empty.
                buttonNoFile.SetVisible(_enableNoneButton && !string.IsNullOrWhiteSpace(_fileObjectID));
            }
        }

        /// <returns>null ID für "no file"</returns>
        public string GetFileObjectID(bool full)
        {
            // Both null and an empty ID yield null.
            if (string.IsNullOrEmpty(_fileObjectID))
            {
                return null;
            }

            if (full)
            {
                // Prepends the File type prefix through BuildObjectIDString.
                return WebHelper.BuildObjectIDString(_fileObjectID, ObjectType.File);
            }

            return _fileObjectID;
        }

        public event EventHandler ButtonPressed;

        public event EventHandler ValueChanged;

        private void FileEnterUserControl_Load(object sender, EventArgs e)
        {
            if (!DesignModeHelper.IsDesignMode)
            {
                PerformUpdateUI();
            }
        }

        protected virtual void OnValueChanged(EventArgs args)
        {
            ValueChanged?.Invoke(this, args);
        }

        /// <summary>
        /// Wired to both EditValueChanged and TextChanged of the read-only name box, which
        /// DoUpdateUI rewrites on refresh, so ValueChanged follows display refreshes rather than
        /// typing.
        /// </summary>
        private void nameTextBox_TextChanged(object sender, EventArgs e)
        {
            OnValueChanged(EventArgs.Empty);
        }

        private void openFilePageToolStripMenuItem_Click(object sender, ItemClickEventArgs e)
        {
            WebFileAsset wfa = SelectedFile;
            if (wfa != null)
            {
                // The object returned by Check is held for the duration of the external edit and
                // disposed afterwards.
                using (MainHost.Instance.Project.AccessControlCentral.Check(
                    AccessOperation.Edit,
                    wfa))
                {
                    AssetManagementFilesUIHelper.StartEditingAssetExternally(wfa);
                }
            }
        }

        private void buttonSelectAlreadyImportedFile_Click(object sender, ItemClickEventArgs e)
        {
            // Single-selection dialog that preselects the current file, honors the none option and
            // the allowed types, and is owned by the containing form.
            SelectFilesParameters parameter = new SelectFilesParameters()
            {
                SelectionMode = AssetSelectionMode.SingleSelect,
                SelectedAsset = SelectedFile,
                EnableNoneButton = EnableNoneButton,
                AllowedFileTypes = AllowedFileTypes,
                Owner = FindForm()
            };
            SelectFilesResult result = AssetManagementFilesUISelectionController.SelectFiles(parameter);
            // A null result leaves the selection unchanged. A result whose File is null clears it.
            // ButtonPressed and the value-changed event fire either way.
            if (result != null)
            {
                WebFileAsset wfa = result.File;
                _fileObjectID = wfa?.ObjectID;
                IsModified = true;
                PerformUpdateUI();
            }

            ButtonPressed?.Invoke(this, EventArgs.Empty);
            notifyEditControlValueChanged();
        }

        private void buttonImportNewFile_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Only files matching AllowedFileTypes are offered. An empty or null import result
            // (a cancelled dialog) keeps the current selection.
            WebFileAsset wfa = AssetManagementFilesUIHelper.QuickImportFile(
                new ImportFilesParameters()
                {
                    AllowedFileTypes = AllowedFileTypes
                }
            );
            if (wfa != null && !EmptyHelper.IsNullOrEmpty(wfa))
            {
                _fileObjectID = wfa.ObjectID;
                IsModified = true;
            }

            // Refresh and events run even when nothing was imported.
            PerformUpdateUI();
            ButtonPressed?.Invoke(this, EventArgs.Empty);
            notifyEditControlValueChanged();
        }

        private void buttonNoFile_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Afterwards FileObjectID and GetFileObjectID return null, and DoUpdateUI shows the
            // no-file text.
            _fileObjectID = null;
            IsModified = true;
            PerformUpdateUI();
            ButtonPressed?.Invoke(this, EventArgs.Empty);
            notifyEditControlValueChanged();
        }

        protected override void Dispose(bool disposing)
        {
            // The components container owns the popup menu and the bar manager.
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a two-column table: the text box fills the relative column and the drop-down
        /// button sits in the 121-pixel column. The button's popup lists import, select existing,
        /// none and open, with separators before none and open. The size assignments near the end
        /// pass through the MaximumSize and MinimumSize overrides.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.nameTextBox = new MyTextEdit();
            this.buttonImportImage = new MyDropDownButton();
            this.popupMenu1 = new MyPopupMenu(this.components);
            this.buttonImportNewFile = new BarButtonItem();
            this.buttonSelectAlreadyImportedFile = new BarButtonItem();
            this.buttonNoFile = new BarButtonItem();
            this.barButtonItem2 = new BarButtonItem();
            this.barManager1 = new MyBarManager(this.components);
            this.barDockControlTop = new BarDockControl();
            this.barDockControlBottom = new BarDockControl();
            this.barDockControlLeft = new BarDockControl();
            this.barDockControlRight = new BarDockControl();
            this.buttonImportImage2 = new BarButtonItem();
            this.buttonSelectExistingImage = new BarButtonItem();
            this.buttonNoImage = new BarButtonItem();
            this.myNormalTablePanel1 = new MyNormalTablePanel();
            ((ISupportInitialize)(this.nameTextBox)).BeginInit();
            ((ISupportInitialize)(this.nameTextBox.Properties)).BeginInit();
            ((ISupportInitialize)(this.popupMenu1)).BeginInit();
            ((ISupportInitialize)(this.barManager1)).BeginInit();
            ((ISupportInitialize)(this.myNormalTablePanel1)).BeginInit();
            this.myNormalTablePanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // nameTextBox
            // 
            this.myNormalTablePanel1.SetColumn(this.nameTextBox, 0);
            this.nameTextBox.Dock = DockStyle.Fill;
            this.nameTextBox.Location = new Point(0, 0);
            this.nameTextBox.Margin = new Padding(0, 0, 5, 0);
            this.nameTextBox.Name = "nameTextBox";
            this.nameTextBox.Properties.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            this.nameTextBox.Properties.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            this.nameTextBox.Properties.Appearance.Options.UseFont = true;
            this.nameTextBox.Properties.Appearance.Options.UseForeColor = true;
            this.nameTextBox.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            this.nameTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.nameTextBox.Properties.AutoHeight = false;
            this.nameTextBox.Properties.NullValuePrompt = null;
            this.nameTextBox.Properties.ReadOnly = true;
            this.nameTextBox.Properties.ShowNullValuePrompt = ShowNullValuePromptOptions.EmptyValue | ShowNullValuePromptOptions.EditorFocused | ShowNullValuePromptOptions.EditorReadOnly;
            this.myNormalTablePanel1.SetRow(this.nameTextBox, 0);
            this.nameTextBox.Size = new Size(139, 30);
            this.nameTextBox.TabIndex = 0;
            this.nameTextBox.EditValueChanged += new EventHandler(this.nameTextBox_TextChanged);
            this.nameTextBox.TextChanged += new EventHandler(this.nameTextBox_TextChanged);
            // 
            // buttonImportImage
            // 
            this.buttonImportImage.Appearance.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point);
            this.buttonImportImage.Appearance.Options.UseFont = true;
            this.myNormalTablePanel1.SetColumn(this.buttonImportImage, 1);
            this.buttonImportImage.Dock = DockStyle.Fill;
            this.buttonImportImage.DropDownArrowStyle = DropDownArrowStyle.Hide;
            this.buttonImportImage.DropDownControl = this.popupMenu1;
            this.buttonImportImage.ImageOptions.AllowGlyphSkinning = DefaultBoolean.True;
            this.buttonImportImage.Location = new Point(144, 0);
            this.buttonImportImage.Margin = new Padding(0);
            this.buttonImportImage.Name = "buttonImportImage";
            this.myNormalTablePanel1.SetRow(this.buttonImportImage, 0);
            this.buttonImportImage.ShowFocusRectangle = DefaultBoolean.False;
            this.buttonImportImage.Size = new Size(121, 30);
            this.buttonImportImage.TabIndex = 6;
            this.buttonImportImage.Text = "DATEI WÄHLEN";
            // 
            // popupMenu1
            // 
            this.popupMenu1.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
                new LinkPersistInfo(this.buttonImportNewFile),
                new LinkPersistInfo(this.buttonSelectAlreadyImportedFile),
                new LinkPersistInfo(this.buttonNoFile, true),
                new LinkPersistInfo(this.barButtonItem2, true)});
            this.popupMenu1.Manager = this.barManager1;
            this.popupMenu1.Name = "popupMenu1";
            // 
            // buttonImportNewFile
            // 
            this.buttonImportNewFile.Caption = "Neue Datei importieren";
            this.buttonImportNewFile.Id = 7;
            this.buttonImportNewFile.Name = "buttonImportNewFile";
            this.buttonImportNewFile.ItemClick += new ItemClickEventHandler(this.buttonImportNewFile_ItemClick);
            // 
            // buttonSelectAlreadyImportedFile
            // 
            this.buttonSelectAlreadyImportedFile.Caption = "Bereits importierte Datei auswählen";
            this.buttonSelectAlreadyImportedFile.Id = 5;
            this.buttonSelectAlreadyImportedFile.Name = "buttonSelectAlreadyImportedFile";
            this.buttonSelectAlreadyImportedFile.ItemClick += new ItemClickEventHandler(this.buttonSelectAlreadyImportedFile_Click);
            // 
            // buttonNoFile
            // 
            this.buttonNoFile.Caption = "Keine Datei";
            this.buttonNoFile.Id = 8;
            this.buttonNoFile.Name = "buttonNoFile";
            this.buttonNoFile.ItemClick += new ItemClickEventHandler(this.buttonNoFile_ItemClick);
            // 
            // barButtonItem2
            // 
            this.barButtonItem2.Caption = "Öffnen";
            this.barButtonItem2.Id = 6;
            this.barButtonItem2.Name = "barButtonItem2";
            this.barButtonItem2.ItemClick += new ItemClickEventHandler(this.openFilePageToolStripMenuItem_Click);
            // 
            // barManager1
            // 
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new BarItem[] {
                this.buttonImportImage2,
                this.buttonSelectExistingImage,
                this.buttonNoImage,
                this.buttonSelectAlreadyImportedFile,
                this.barButtonItem2,
                this.buttonImportNewFile,
                this.buttonNoFile});
            this.barManager1.MaxItemId = 9;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = DockStyle.Top;
            this.barDockControlTop.Location = new Point(0, 0);
            this.barDockControlTop.Manager = this.barManager1;
            this.barDockControlTop.Size = new Size(265, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = DockStyle.Bottom;
            this.barDockControlBottom.Location = new Point(0, 30);
            this.barDockControlBottom.Manager = this.barManager1;
            this.barDockControlBottom.Size = new Size(265, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = DockStyle.Left;
            this.barDockControlLeft.Location = new Point(0, 0);
            this.barDockControlLeft.Manager = this.barManager1;
            this.barDockControlLeft.Size = new Size(0, 30);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = DockStyle.Right;
            this.barDockControlRight.Location = new Point(265, 0);
            this.barDockControlRight.Manager = this.barManager1;
            this.barDockControlRight.Size = new Size(0, 30);
            // 
            // buttonImportImage2
            // 
            this.buttonImportImage2.Caption = "Import image";
            this.buttonImportImage2.Id = 0;
            this.buttonImportImage2.Name = "buttonImportImage2";
            // 
            // buttonSelectExistingImage
            // 
            this.buttonSelectExistingImage.Caption = "Use existing image";
            this.buttonSelectExistingImage.Id = 1;
            this.buttonSelectExistingImage.Name = "buttonSelectExistingImage";
            // 
            // buttonNoImage
            // 
            this.buttonNoImage.Caption = "No image";
            this.buttonNoImage.Id = 4;
            this.buttonNoImage.Name = "buttonNoImage";
            // 
            // myNormalTablePanel1
            // 
            this.myNormalTablePanel1.AutoSize = false;
            this.myNormalTablePanel1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.myNormalTablePanel1.Columns.AddRange(new TablePanelColumn[] {
                new TablePanelColumn(TablePanelEntityStyle.Relative, 100F),
                new TablePanelColumn(TablePanelEntityStyle.Absolute, 121F)});
            this.myNormalTablePanel1.Controls.Add(this.nameTextBox);
            this.myNormalTablePanel1.Controls.Add(this.buttonImportImage);
            this.myNormalTablePanel1.Dock = DockStyle.Fill;
            this.myNormalTablePanel1.Location = new Point(0, 0);
            this.myNormalTablePanel1.Name = "myNormalTablePanel1";
            this.myNormalTablePanel1.Rows.AddRange(new TablePanelRow[] {
                new TablePanelRow(TablePanelEntityStyle.AutoSize, 26F),
                new TablePanelRow(TablePanelEntityStyle.Relative, 100F)});
            this.myNormalTablePanel1.Size = new Size(265, 30);
            this.myNormalTablePanel1.TabIndex = 0;
            // 
            // FileEnterUserControl
            // 
            this.Appearance.BackColor = Color.Transparent;
            this.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            this.Appearance.ForeColor = Color.FromArgb(54, 59, 67);
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.AutoScaleDimensions = new SizeF(7F, 17F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSize = false;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.myNormalTablePanel1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Margin = new Padding(0);
            this.MaximumSize = new Size(2048, 30);
            this.MinimumSize = new Size(100, 30);
            this.Name = "FileEnterUserControl";
            this.Size = new Size(265, 30);
            this.Load += new EventHandler(this.FileEnterUserControl_Load);
            ((ISupportInitialize)(this.nameTextBox.Properties)).EndInit();
            ((ISupportInitialize)(this.nameTextBox)).EndInit();
            ((ISupportInitialize)(this.popupMenu1)).EndInit();
            ((ISupportInitialize)(this.barManager1)).EndInit();
            ((ISupportInitialize)(this.myNormalTablePanel1)).EndInit();
            this.myNormalTablePanel1.ResumeLayout(false);
            this.myNormalTablePanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
