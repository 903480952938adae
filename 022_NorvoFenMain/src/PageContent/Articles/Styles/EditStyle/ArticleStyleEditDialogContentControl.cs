/*
 * Edits the dialog settings of an article style inside an owning edit form: dialog width and
 * height, each with a size type, whether the user may resize the dialog, an order position, and an
 * image held as either a bitmap or an SVG. FillItemToControls copies the owner's working copy into
 * the controls, and FillControlsToItem writes the values back. Initialize must supply the owner
 * before either of these runs, and InitiallyFillLists must fill the size-type lists before stored
 * values can be matched against them. Checkbox changes, image menu actions and menu opening all
 * rerun DoUpdateUI through PerformUpdateUI, which keeps each value editor enabled only while its
 * checkbox is set.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Tools;
using NorvoFen.RuntimeBase.Collections;
using NorvoFen.RuntimeBase.Images;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using NorvoFen.RuntimeGui.MiscControls;
using Zeta.VoyagerLibrary.Core.Tools.Text;
using ZetaShortPaths;

namespace NorvoFen.Main.PageContent.Articles.Styles.EditStyle
{
    public class ArticleStyleEditDialogContentControl : DevExpressXtraUserControlBase
    {
        /// <summary>
        /// The form whose _styleWorkingCopy is read and written. Initialize must set it before
        /// either Fill method runs, because both dereference it.
        /// </summary>
        private ArticleStyleEditForm _owner;
        /// <summary>
        /// Bitmap holder taken from the working copy in FillItemToControls and kept so that
        /// NotifyClosing can dispose it.
        /// </summary>
        private MemoryStreamBitmapImageHolder _holderLargeBitmap;
        /// <summary>
        /// SVG holder from the working copy; only its bytes are read, to show them in the preview.
        /// </summary>
        private MemoryStreamSvgImageHolder _holderLargeSvg;
        private IContainer components = null;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomSpinEdit.MySpinEdit normalOrderPositionControl;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl labelControl11;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit canResizeDialogCheckEdit;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomDropDownButton.Normal.MyDropDownButton buttonLargeImageOptions;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit.MyComboBoxEdit dialogWidthTypeComboBox;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit setDialogHeightCheckEdit;
        private ImagePreviewUserControl largeImagePreviewControl;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomSpinEdit.MySpinEdit dialogWidthSpinEdit;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl labelControl8;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomSpinEdit.MySpinEdit dialogHeightSpinEdit;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit setDialogWidthCheckEdit;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit.MyComboBoxEdit dialogHeightTypeComboBox;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomBar.MyPopupMenu popupMenuLargeImage;
        private BarButtonItem buttonSelectLargeImage;
        private BarButtonItem buttonNoLargeImage;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomBar.MyBarManager barManager;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel myNormalTablePanel1;

        public ArticleStyleEditDialogContentControl()
        {
            InitializeComponent();
            // The caption swap happens only at run time, so the designer keeps the plain caption
            // set in InitializeComponent. The runtime caption is the same text preceded by a
            // zero-width space.
            if (!ExtendedControls.Core.DesignModeHelper.IsDesignMode)
            {
                buttonNoLargeImage.Caption = "\u200BKein Bild";
            }
        }

        public void Initialize(ArticleStyleEditForm  owner)
        {
            _owner = owner;
        }

        public override void DoUpdateUI(UpdateUIInformation  information)
        {
            // The whole refresh, including the base class part, is skipped when the controller
            // does not allow an update at this point.
            if (information.CanDoUpdateUI(UuiController))
            {
                base.DoUpdateUI(information);
                // "No image" is offered only while the preview shows something. Each spinner and
                // its type list follow their checkbox, so an unchecked width leaves both width
                // editors disabled.
                buttonNoLargeImage.Enabled = largeImagePreviewControl.HasImage();
                dialogWidthSpinEdit.Enabled = dialogWidthTypeComboBox.Enabled = setDialogWidthCheckEdit.Checked;
                dialogHeightSpinEdit.Enabled = dialogHeightTypeComboBox.Enabled = setDialogHeightCheckEdit.Checked;
            }
        }

        public override void InitiallyFillLists()
        {
            base.InitiallyFillLists();
            // Each list gets one entry per DialogSizeType value, pairing its description text with
            // the value; both Fill methods map between selection and enum through these pairs.
            // Clearing first keeps a repeated call from duplicating entries.
            dialogWidthTypeComboBox.Properties.Items.Clear();
            foreach (DialogSizeType value in Enum.GetValues(typeof(DialogSizeType)))
            {
                dialogWidthTypeComboBox.Properties.Items.Add(new MyTuple<string, DialogSizeType>(value.GetEnumDescription(true)
                    , value));
            }
            dialogHeightTypeComboBox.Properties.Items.Clear();
            foreach (DialogSizeType value in Enum.GetValues(typeof(DialogSizeType)))
            {
                dialogHeightTypeComboBox.Properties.Items.Add(new MyTuple<string, DialogSizeType>(value.GetEnumDescription(true)
                    , value));
            }
        }

        public override void FillItemToControls()
        {
            base.FillItemToControls();
            // If both a bitmap and an SVG holder exist, both are handed to the preview, SVG last.
            _holderLargeBitmap = _owner._styleWorkingCopy.GetCoreBitmapImage();
            if (_holderLargeBitmap != null)
            {
                largeImagePreviewControl.DisplayBitmapImage(_holderLargeBitmap.Image);
            }
            _holderLargeSvg = _owner._styleWorkingCopy.GetCoreSvgImage();
            if (_holderLargeSvg != null)
            {
                largeImagePreviewControl.DisplaySvgImage(_holderLargeSvg.Bytes);
            }
            normalOrderPositionControl.Value = _owner._styleWorkingCopy.OrderPosition;
            canResizeDialogCheckEdit.Checked = _owner._styleWorkingCopy.UserCanResizeDialog;
            setDialogWidthCheckEdit.Checked = _owner._styleWorkingCopy.UseDialogWidth;
            dialogWidthSpinEdit.Value = _owner._styleWorkingCopy.DialogWidthValue;
            // Index 0 is the fallback: when no item's value equals the stored DialogWidthType, the
            // first listed size type stays selected and is later written back by
            // FillControlsToItem.
            dialogWidthTypeComboBox.SelectedIndex = 0;
            foreach (Tuple<string, DialogSizeType> item in dialogWidthTypeComboBox.Properties.Items)
            {
                if (item.Item2 == _owner._styleWorkingCopy.DialogWidthType)
                {
                    dialogWidthTypeComboBox.SelectedItem = item;
                    break;
                }
            }
            setDialogHeightCheckEdit.Checked = _owner._styleWorkingCopy.UseDialogHeight;
            dialogHeightSpinEdit.Value = _owner._styleWorkingCopy.DialogHeightValue;
            // Same fallback-then-match as for the width, against DialogHeightType.
            dialogHeightTypeComboBox.SelectedIndex = 0;
            foreach (Tuple<string, DialogSizeType> item1 in dialogHeightTypeComboBox.Properties.Items)
            {
                if (item1.Item2 == _owner._styleWorkingCopy.DialogHeightType)
                {
                    dialogHeightTypeComboBox.SelectedItem = item1;
                    break;
                }
            }
        }

        public override void FillControlsToItem()
        {
            base.FillControlsToItem();
            _owner._styleWorkingCopy.UserCanResizeDialog = canResizeDialogCheckEdit.Checked;
            _owner._styleWorkingCopy.UseDialogWidth = setDialogWidthCheckEdit.Checked;
            // The spinners accept whole numbers only (IsFloatValue off, mask N00), so the cast to
            // int keeps the shown value unchanged.
            _owner._styleWorkingCopy.DialogWidthValue = (int)dialogWidthSpinEdit.Value;
            // Takes the enum half of the selected pair; a selection is there because
            // FillItemToControls sets one, defaulting to index 0.
            _owner._styleWorkingCopy.DialogWidthType = ((Tuple<string, DialogSizeType>)dialogWidthTypeComboBox.SelectedItem).Item2;
            _owner._styleWorkingCopy.UseDialogHeight = setDialogHeightCheckEdit.Checked;
            _owner._styleWorkingCopy.DialogHeightValue = (int)dialogHeightSpinEdit.Value;
            _owner._styleWorkingCopy.DialogHeightType = ((Tuple<string, DialogSizeType>)dialogHeightTypeComboBox.SelectedItem).Item2;
            _owner._styleWorkingCopy.OrderPosition = (int)normalOrderPositionControl.Value;
            // SVG takes precedence. When the preview holds SVG bytes, the bitmap is cleared;
            // otherwise whatever bitmap the preview holds, possibly null, is stored and the SVG is
            // cleared. Either way the working copy keeps at most one of the two.
            byte[] svgBytes = largeImagePreviewControl.SvgImage;
            if (svgBytes != null)
            {
                _owner._styleWorkingCopy.SetCoreBitmapImage(null);
                _owner._styleWorkingCopy.SetCoreSvgImage(svgBytes);
            }
            else
            {
                System.Drawing.Image largeImage = largeImagePreviewControl.BitmapImage;
                _owner._styleWorkingCopy.SetCoreBitmapImage(largeImage);
                _owner._styleWorkingCopy.SetCoreSvgImage(null);
            }
        }

        /// <summary>
        /// Toggling a size checkbox reruns DoUpdateUI so the matching spinner and type list are
        /// enabled or disabled at once.
        /// </summary>
        private void setDialogWidthCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            PerformUpdateUI(null);
        }

        private void setDialogHeightCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            PerformUpdateUI(null);
        }

        /// <summary>
        /// Wired to the popup menu's BeforePopup, so the "No image" item's enabled state reflects
        /// the preview just before the menu shows.
        /// </summary>
        private void largeImageOptionsContextMenuStrip_Opening(object sender, CancelEventArgs e)
        {
            PerformUpdateUI(null);
        }

        private void largeImageSelectImageToolStripMenuItem_Click(object sender, ItemClickEventArgs ee)
        {
            // The browse dialog accepts SVG as well as bitmap files. Only a file that SafeExists
            // confirms is loaded, honouring the project's colour-profile setting, and the UI is
            // then refreshed so "No image" follows HasImage.
            FileInfo imageFile = ArticleStyleEditForm.BrowseForImageFile(this, allowSvg: true);
            if (imageFile.SafeExists())
            {
                largeImagePreviewControl.DisplayFile(imageFile, MainHost.Instance.Project.SettingsImages.LoadImagesWithColorProfile);
                PerformUpdateUI(null);
            }
        }

        private void largeImageNoImageToolStripMenuItem_Click(object sender, ItemClickEventArgs e)
        {
            // Refreshing after hiding lets DoUpdateUI disable "No image" once HasImage turns
            // false.
            largeImagePreviewControl.HideImage();
            PerformUpdateUI(null);
        }

        /// <summary>
        /// Disposes the bitmap holder loaded by FillItemToControls; the null-conditional makes this
        /// a no-op when the working copy had no bitmap.
        /// </summary>
        public void NotifyClosing()
        {
            ((IDisposable)_holderLargeBitmap)?.Dispose();
        }

        /// <summary>
        /// The popup menu and bar manager were created with components as their container, so
        /// disposing it releases them too.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The layout is a five-column table panel: width editors in row 0, height editors in row
        /// 1, the resize checkbox in row 2, the order position in row 3, and the image preview with
        /// its options drop-down in row 4. The order spinner's MinValue sets the decimal sign bit
        /// (int.MinValue in the flags), giving a range of -10000 to 10000. The width and height
        /// spinners set only a maximum of 10000.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ArticleStyleEditDialogContentControl));
            normalOrderPositionControl = new ExtendedControls.Core.Skinning.CustomSpinEdit.MySpinEdit();
            labelControl11 = new ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            canResizeDialogCheckEdit = new ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit();
            buttonLargeImageOptions = new ExtendedControls.Core.Skinning.CustomDropDownButton.Normal.MyDropDownButton();
            popupMenuLargeImage = new ExtendedControls.Core.Skinning.CustomBar.MyPopupMenu(components);
            buttonSelectLargeImage = new BarButtonItem();
            buttonNoLargeImage = new BarButtonItem();
            barManager = new ExtendedControls.Core.Skinning.CustomBar.MyBarManager(components);
            barDockControlTop = new BarDockControl();
            barDockControlBottom = new BarDockControl();
            barDockControlLeft = new BarDockControl();
            barDockControlRight = new BarDockControl();
            dialogWidthTypeComboBox = new ExtendedControls.Core.Skinning.CustomComboBoxEdit.MyComboBoxEdit();
            setDialogHeightCheckEdit = new ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit();
            largeImagePreviewControl = new RuntimeGui.MiscControls.ImagePreviewUserControl();
            dialogWidthSpinEdit = new ExtendedControls.Core.Skinning.CustomSpinEdit.MySpinEdit();
            labelControl8 = new ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            dialogHeightSpinEdit = new ExtendedControls.Core.Skinning.CustomSpinEdit.MySpinEdit();
            setDialogWidthCheckEdit = new ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit();
            dialogHeightTypeComboBox = new ExtendedControls.Core.Skinning.CustomComboBoxEdit.MyComboBoxEdit();
            myNormalTablePanel1 = new ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();
            ((System.ComponentModel.ISupportInitialize)(normalOrderPositionControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(normalOrderPositionControl.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(canResizeDialogCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(popupMenuLargeImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dialogWidthTypeComboBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(setDialogHeightCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dialogWidthSpinEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dialogWidthSpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dialogHeightSpinEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dialogHeightSpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(setDialogWidthCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dialogHeightTypeComboBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(myNormalTablePanel1)).BeginInit();
            myNormalTablePanel1.SuspendLayout();
            SuspendLayout();
            // 
            // normalOrderPositionControl
            // 
            myNormalTablePanel1.SetColumn(normalOrderPositionControl, 1);
            normalOrderPositionControl.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            normalOrderPositionControl.Location = new Point(107, 105);
            normalOrderPositionControl.Name = "normalOrderPositionControl";
            normalOrderPositionControl.Properties.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            normalOrderPositionControl.Properties.Appearance.Options.UseFont = true;
            normalOrderPositionControl.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            normalOrderPositionControl.Properties.AppearanceDisabled.Options.UseForeColor = true;
            normalOrderPositionControl.Properties.AutoHeight = false;
            normalOrderPositionControl.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            normalOrderPositionControl.Properties.IsFloatValue = false;
            normalOrderPositionControl.Properties.Mask.EditMask = "N00";
            normalOrderPositionControl.Properties.MaxValue = new decimal(new int[] { 10000, 0, 0, 0 });
            normalOrderPositionControl.Properties.MinValue = new decimal(new int[] { 10000, 0, 0, int.MinValue });
            myNormalTablePanel1.SetRow(normalOrderPositionControl, 3);
            normalOrderPositionControl.Size = new Size(72, 30);
            normalOrderPositionControl.TabIndex = 20;
            // 
            // labelControl11
            // 
            labelControl11.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            labelControl11.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            labelControl11.Appearance.Options.UseFont = true;
            labelControl11.Appearance.Options.UseForeColor = true;
            myNormalTablePanel1.SetColumn(labelControl11, 0);
            labelControl11.IsGrayed = false;
            labelControl11.Location = new Point(0, 111);
            labelControl11.Name = "labelControl11";
            myNormalTablePanel1.SetRow(labelControl11, 3);
            labelControl11.Size = new Size(72, 17);
            labelControl11.TabIndex = 18;
            labelControl11.Text = "Reihenfolge:";
            // 
            // canResizeDialogCheckEdit
            // 
            myNormalTablePanel1.SetColumn(canResizeDialogCheckEdit, 0);
            myNormalTablePanel1.SetColumnSpan(canResizeDialogCheckEdit, 5);
            canResizeDialogCheckEdit.Location = new Point(0, 74);
            canResizeDialogCheckEdit.Margin = new Padding(0, 0, 0, 14);
            canResizeDialogCheckEdit.Name = "canResizeDialogCheckEdit";
            canResizeDialogCheckEdit.Properties.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            canResizeDialogCheckEdit.Properties.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            canResizeDialogCheckEdit.Properties.Appearance.Options.UseFont = true;
            canResizeDialogCheckEdit.Properties.Appearance.Options.UseForeColor = true;
            canResizeDialogCheckEdit.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            canResizeDialogCheckEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
            canResizeDialogCheckEdit.Properties.AutoWidth = true;
            canResizeDialogCheckEdit.Properties.Caption = "Benutzer kann Dialoggröße ändern";
            myNormalTablePanel1.SetRow(canResizeDialogCheckEdit, 2);
            canResizeDialogCheckEdit.Size = new Size(227, 17);
            canResizeDialogCheckEdit.TabIndex = 21;
            // 
            // buttonLargeImageOptions
            // 
            buttonLargeImageOptions.Appearance.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
            buttonLargeImageOptions.Appearance.Options.UseFont = true;
            myNormalTablePanel1.SetColumn(buttonLargeImageOptions, 4);
            buttonLargeImageOptions.Dock = DockStyle.Top;
            buttonLargeImageOptions.DropDownArrowStyle = DevExpress.XtraEditors.DropDownArrowStyle.Show;
            buttonLargeImageOptions.DropDownControl = popupMenuLargeImage;
            buttonLargeImageOptions.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            buttonLargeImageOptions.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            buttonLargeImageOptions.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("buttonLargeImageOptions.ImageOptions.SvgImage");
            buttonLargeImageOptions.Location = new Point(402, 142);
            buttonLargeImageOptions.Margin = new Padding(0);
            buttonLargeImageOptions.Name = "buttonLargeImageOptions";
            myNormalTablePanel1.SetRow(buttonLargeImageOptions, 4);
            buttonLargeImageOptions.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
            buttonLargeImageOptions.Size = new Size(26, 26);
            buttonLargeImageOptions.TabIndex = 24;
            // 
            // popupMenuLargeImage
            // 
            popupMenuLargeImage.LinksPersistInfo.AddRange(new LinkPersistInfo[] { new LinkPersistInfo(buttonSelectLargeImage), new LinkPersistInfo(buttonNoLargeImage) });
            popupMenuLargeImage.Manager = barManager;
            popupMenuLargeImage.Name = "popupMenuLargeImage";
            popupMenuLargeImage.BeforePopup += largeImageOptionsContextMenuStrip_Opening;
            // 
            // buttonSelectLargeImage
            // 
            buttonSelectLargeImage.Caption = "Bild wählen";
            buttonSelectLargeImage.Id = 2;
            buttonSelectLargeImage.Name = "buttonSelectLargeImage";
            buttonSelectLargeImage.ShortcutKeyDisplayString = "48 x 48 Pixel";
            buttonSelectLargeImage.ItemClick += largeImageSelectImageToolStripMenuItem_Click;
            // 
            // buttonNoLargeImage
            // 
            buttonNoLargeImage.Caption = "Kein Bild";
            buttonNoLargeImage.Id = 3;
            buttonNoLargeImage.Name = "buttonNoLargeImage";
            buttonNoLargeImage.ItemClick += largeImageNoImageToolStripMenuItem_Click;
            // 
            // barManager
            // 
            barManager.DockControls.Add(barDockControlTop);
            barManager.DockControls.Add(barDockControlBottom);
            barManager.DockControls.Add(barDockControlLeft);
            barManager.DockControls.Add(barDockControlRight);
            barManager.Form = this;
            barManager.Items.AddRange(new BarItem[] { buttonSelectLargeImage, buttonNoLargeImage });
            barManager.MaxItemId = 4;
            // 
            // barDockControlTop
            // 
            barDockControlTop.CausesValidation = false;
            barDockControlTop.Dock = DockStyle.Top;
            barDockControlTop.Location = new Point(0, 0);
            barDockControlTop.Manager = barManager;
            barDockControlTop.Size = new Size(428, 0);
            // 
            // barDockControlBottom
            // 
            barDockControlBottom.CausesValidation = false;
            barDockControlBottom.Dock = DockStyle.Bottom;
            barDockControlBottom.Location = new Point(0, 362);
            barDockControlBottom.Manager = barManager;
            barDockControlBottom.Size = new Size(428, 0);
            // 
            // barDockControlLeft
            // 
            barDockControlLeft.CausesValidation = false;
            barDockControlLeft.Dock = DockStyle.Left;
            barDockControlLeft.Location = new Point(0, 0);
            barDockControlLeft.Manager = barManager;
            barDockControlLeft.Size = new Size(0, 362);
            // 
            // barDockControlRight
            // 
            barDockControlRight.CausesValidation = false;
            barDockControlRight.Dock = DockStyle.Right;
            barDockControlRight.Location = new Point(428, 0);
            barDockControlRight.Manager = barManager;
            barDockControlRight.Size = new Size(0, 362);
            // 
            // dialogWidthTypeComboBox
            // 
            myNormalTablePanel1.SetColumn(dialogWidthTypeComboBox, 2);
            dialogWidthTypeComboBox.DisplayMember = null;
            dialogWidthTypeComboBox.Location = new Point(184, 37);
            dialogWidthTypeComboBox.Name = "dialogWidthTypeComboBox";
            dialogWidthTypeComboBox.Properties.AllowFocused = false;
            dialogWidthTypeComboBox.Properties.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            dialogWidthTypeComboBox.Properties.Appearance.Options.UseFont = true;
            dialogWidthTypeComboBox.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            dialogWidthTypeComboBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            dialogWidthTypeComboBox.Properties.AutoHeight = false;
            dialogWidthTypeComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            dialogWidthTypeComboBox.Properties.NullValuePrompt = null;
            dialogWidthTypeComboBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly;
            dialogWidthTypeComboBox.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            myNormalTablePanel1.SetRow(dialogWidthTypeComboBox, 0);
            dialogWidthTypeComboBox.Size = new Size(184, 30);
            dialogWidthTypeComboBox.TabIndex = 15;
            // 
            // setDialogHeightCheckEdit
            // 
            myNormalTablePanel1.SetColumn(setDialogHeightCheckEdit, 0);
            setDialogHeightCheckEdit.Location = new Point(0, 43);
            setDialogHeightCheckEdit.Margin = new Padding(0, 0, 8, 7);
            setDialogHeightCheckEdit.Name = "setDialogHeightCheckEdit";
            setDialogHeightCheckEdit.Properties.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            setDialogHeightCheckEdit.Properties.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            setDialogHeightCheckEdit.Properties.Appearance.Options.UseFont = true;
            setDialogHeightCheckEdit.Properties.Appearance.Options.UseForeColor = true;
            setDialogHeightCheckEdit.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            setDialogHeightCheckEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
            setDialogHeightCheckEdit.Properties.AutoWidth = true;
            setDialogHeightCheckEdit.Properties.Caption = "Dialoghöhe:";
            myNormalTablePanel1.SetRow(setDialogHeightCheckEdit, 1);
            setDialogHeightCheckEdit.Size = new Size(94, 17);
            setDialogHeightCheckEdit.TabIndex = 16;
            setDialogHeightCheckEdit.CheckedChanged += setDialogHeightCheckEdit_CheckedChanged;
            // 
            // largeImagePreviewControl
            // 
            largeImagePreviewControl.Appearance.BackColor = Color.FromArgb(250, 250, 250);
            largeImagePreviewControl.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            largeImagePreviewControl.Appearance.ForeColor = Color.FromArgb(54, 59, 67);
            largeImagePreviewControl.Appearance.Options.UseBackColor = true;
            largeImagePreviewControl.Appearance.Options.UseFont = true;
            largeImagePreviewControl.Appearance.Options.UseForeColor = true;
            largeImagePreviewControl.AutoScrollPositionX = 0;
            largeImagePreviewControl.AutoScrollPositionY = 0;
            largeImagePreviewControl.BitmapImage = null;
            myNormalTablePanel1.SetColumn(largeImagePreviewControl, 1);
            myNormalTablePanel1.SetColumnSpan(largeImagePreviewControl, 3);
            largeImagePreviewControl.Dock = DockStyle.Fill;
            largeImagePreviewControl.Location = new Point(107, 142);
            largeImagePreviewControl.Margin = new Padding(0, 0, 5, 0);
            largeImagePreviewControl.Name = "largeImagePreviewControl";
            myNormalTablePanel1.SetRow(largeImagePreviewControl, 4);
            largeImagePreviewControl.Size = new Size(290, 183);
            largeImagePreviewControl.SvgImage = null;
            largeImagePreviewControl.TabIndex = 23;
            // 
            // dialogWidthSpinEdit
            // 
            myNormalTablePanel1.SetColumn(dialogWidthSpinEdit, 1);
            dialogWidthSpinEdit.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            dialogWidthSpinEdit.Location = new Point(107, 0);
            dialogWidthSpinEdit.Margin = new Padding(0, 0, 5, 7);
            dialogWidthSpinEdit.Name = "dialogWidthSpinEdit";
            dialogWidthSpinEdit.Properties.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            dialogWidthSpinEdit.Properties.Appearance.Options.UseFont = true;
            dialogWidthSpinEdit.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            dialogWidthSpinEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
            dialogWidthSpinEdit.Properties.AutoHeight = false;
            dialogWidthSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            dialogWidthSpinEdit.Properties.IsFloatValue = false;
            dialogWidthSpinEdit.Properties.Mask.EditMask = "N00";
            dialogWidthSpinEdit.Properties.MaxValue = new decimal(new int[] { 10000, 0, 0, 0 });
            myNormalTablePanel1.SetRow(dialogWidthSpinEdit, 0);
            dialogWidthSpinEdit.Size = new Size(72, 30);
            dialogWidthSpinEdit.TabIndex = 14;
            // 
            // labelControl8
            // 
            labelControl8.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            labelControl8.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            labelControl8.Appearance.Options.UseFont = true;
            labelControl8.Appearance.Options.UseForeColor = true;
            myNormalTablePanel1.SetColumn(labelControl8, 0);
            labelControl8.Dock = DockStyle.Top;
            labelControl8.IsGrayed = false;
            labelControl8.Location = new Point(0, 145);
            labelControl8.Margin = new Padding(0, 3, 8, 0);
            labelControl8.Name = "labelControl8";
            myNormalTablePanel1.SetRow(labelControl8, 4);
            labelControl8.Size = new Size(99, 17);
            labelControl8.TabIndex = 22;
            labelControl8.Text = "Bild:";
            // 
            // dialogHeightSpinEdit
            // 
            myNormalTablePanel1.SetColumn(dialogHeightSpinEdit, 1);
            dialogHeightSpinEdit.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            dialogHeightSpinEdit.Location = new Point(107, 37);
            dialogHeightSpinEdit.Margin = new Padding(0, 0, 5, 7);
            dialogHeightSpinEdit.Name = "dialogHeightSpinEdit";
            dialogHeightSpinEdit.Properties.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            dialogHeightSpinEdit.Properties.Appearance.Options.UseFont = true;
            dialogHeightSpinEdit.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            dialogHeightSpinEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
            dialogHeightSpinEdit.Properties.AutoHeight = false;
            dialogHeightSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            dialogHeightSpinEdit.Properties.IsFloatValue = false;
            dialogHeightSpinEdit.Properties.Mask.EditMask = "N00";
            dialogHeightSpinEdit.Properties.MaxValue = new decimal(new int[] { 10000, 0, 0, 0 });
            myNormalTablePanel1.SetRow(dialogHeightSpinEdit, 1);
            dialogHeightSpinEdit.Size = new Size(72, 30);
            dialogHeightSpinEdit.TabIndex = 17;
            // 
            // setDialogWidthCheckEdit
            // 
            myNormalTablePanel1.SetColumn(setDialogWidthCheckEdit, 0);
            setDialogWidthCheckEdit.Location = new Point(0, 6);
            setDialogWidthCheckEdit.Margin = new Padding(0, 0, 8, 7);
            setDialogWidthCheckEdit.Name = "setDialogWidthCheckEdit";
            setDialogWidthCheckEdit.Properties.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            setDialogWidthCheckEdit.Properties.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            setDialogWidthCheckEdit.Properties.Appearance.Options.UseFont = true;
            setDialogWidthCheckEdit.Properties.Appearance.Options.UseForeColor = true;
            setDialogWidthCheckEdit.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            setDialogWidthCheckEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
            setDialogWidthCheckEdit.Properties.AutoWidth = true;
            setDialogWidthCheckEdit.Properties.Caption = "Dialogbreite:";
            myNormalTablePanel1.SetRow(setDialogWidthCheckEdit, 0);
            setDialogWidthCheckEdit.Size = new Size(99, 17);
            setDialogWidthCheckEdit.TabIndex = 13;
            setDialogWidthCheckEdit.CheckedChanged += setDialogWidthCheckEdit_CheckedChanged;
            // 
            // dialogHeightTypeComboBox
            // 
            myNormalTablePanel1.SetColumn(dialogHeightTypeComboBox, 2);
            dialogHeightTypeComboBox.DisplayMember = null;
            dialogHeightTypeComboBox.Location = new Point(184, 0);
            dialogHeightTypeComboBox.Name = "dialogHeightTypeComboBox";
            dialogHeightTypeComboBox.Properties.AllowFocused = false;
            dialogHeightTypeComboBox.Properties.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            dialogHeightTypeComboBox.Properties.Appearance.Options.UseFont = true;
            dialogHeightTypeComboBox.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            dialogHeightTypeComboBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            dialogHeightTypeComboBox.Properties.AutoHeight = false;
            dialogHeightTypeComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            dialogHeightTypeComboBox.Properties.NullValuePrompt = null;
            dialogHeightTypeComboBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly;
            dialogHeightTypeComboBox.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            myNormalTablePanel1.SetRow(dialogHeightTypeComboBox, 1);
            dialogHeightTypeComboBox.Size = new Size(184, 30);
            dialogHeightTypeComboBox.TabIndex = 19;
            // 
            // myNormalTablePanel1
            // 
            myNormalTablePanel1.AutoSize = false;
            myNormalTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] { new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 5F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 100F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 50F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 50F) });
            myNormalTablePanel1.Controls.Add(setDialogWidthCheckEdit);
            myNormalTablePanel1.Controls.Add(setDialogHeightCheckEdit);
            myNormalTablePanel1.Controls.Add(canResizeDialogCheckEdit);
            myNormalTablePanel1.Controls.Add(dialogWidthTypeComboBox);
            myNormalTablePanel1.Controls.Add(buttonLargeImageOptions);
            myNormalTablePanel1.Controls.Add(dialogHeightTypeComboBox);
            myNormalTablePanel1.Controls.Add(normalOrderPositionControl);
            myNormalTablePanel1.Controls.Add(dialogWidthSpinEdit);
            myNormalTablePanel1.Controls.Add(largeImagePreviewControl);
            myNormalTablePanel1.Controls.Add(labelControl11);
            myNormalTablePanel1.Controls.Add(labelControl8);
            myNormalTablePanel1.Controls.Add(dialogHeightSpinEdit);
            myNormalTablePanel1.Dock = DockStyle.Fill;
            myNormalTablePanel1.Location = new Point(0, 0);
            myNormalTablePanel1.Name = "myNormalTablePanel1";
            myNormalTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] { new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 100F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F) });
            myNormalTablePanel1.Size = new Size(428, 362);
            myNormalTablePanel1.TabIndex = 0;
            // 
            // ArticleStyleEditDialogContentControl
            // 
            Appearance.BackColor = Color.Transparent;
            Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            Appearance.Options.UseBackColor = true;
            Appearance.Options.UseFont = true;
            Appearance.Options.UseForeColor = true;
            AutoScaleDimensions = new SizeF(8F, 20F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(myNormalTablePanel1);
            Controls.Add(barDockControlLeft);
            Controls.Add(barDockControlRight);
            Controls.Add(barDockControlBottom);
            Controls.Add(barDockControlTop);
            Name = "ArticleStyleEditDialogContentControl";
            Size = new Size(428, 362);
            ((System.ComponentModel.ISupportInitialize)(normalOrderPositionControl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(normalOrderPositionControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(canResizeDialogCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(popupMenuLargeImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dialogWidthTypeComboBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(setDialogHeightCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dialogWidthSpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dialogWidthSpinEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dialogHeightSpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dialogHeightSpinEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(setDialogWidthCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dialogHeightTypeComboBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(myNormalTablePanel1)).EndInit();
            myNormalTablePanel1.ResumeLayout(false);
            myNormalTablePanel1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
