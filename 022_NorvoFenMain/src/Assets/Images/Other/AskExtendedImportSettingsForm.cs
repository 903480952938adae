/*
 * Shows a fixed-size dialog that asks how to import image files: whether to resize them to a
 * preset or custom maximum width and height, and whether to build file names from a prefix, a
 * variable and a suffix. On Load it records the fully expanded form height and the heights of the
 * two option panels, fills the size preset list and then collapses the unchecked sections by
 * shrinking the form. The check boxes and the preset combo box call makeExpandCollapse and
 * PerformUpdateUI, and DoUpdateUI then sets visibility and enabled state. After the dialog closes
 * with OK, GetImportInformation copies the control values into an ImportInformation; any other
 * result makes it throw.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Layout;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration.Skins;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.App;
using NorvoFen.Main.PageContent.Articles.Common.Creation.Impls;
using NorvoFen.Main.Properties;
using NorvoFen.Main.Tools;
using NorvoFen.RuntimeBase.Collections;
using NorvoFen.RuntimeBase.Configuration;
using Zeta.VoyagerLibrary.Core.Common;
using AutoWidthHyperLinkEdit = NorvoFen.ExtendedControls.Core.Skinning.CustomHyperLinkEdit.AutoWidthHyperLinkEdit;
using MyHyperLinkEdit = NorvoFen.ExtendedControls.Core.Skinning.CustomHyperLinkEdit.MyHyperLinkEdit;

namespace NorvoFen.Main.Assets.Images.Other
{
    public class AskExtendedImportSettingsForm : DevExpressXtraFormBase
    {
        /// <summary>
        /// Form size taken on Load while both option panels are still shown; makeExpandCollapse
        /// subtracts the hidden panels' heights from its height.
        /// </summary>
        private Size _fullyExpandedDialogSize;
        /// <summary>
        /// Height of sizePanel measured on Load, before any collapsing, which is the amount the
        /// form shrinks when resizing is unchecked.
        /// </summary>
        private int _sizeRowHeight;
        private int _fileNameRowHeight;
        /// <summary>
        /// Index of the Custom entry, set by InitiallyFillLists; DoUpdateUI compares the selected
        /// index against it to show the width and height controls.
        /// </summary>
        private int _customIndex;
        /// <summary>
        /// Set while resizeKindComboBox_SelectedIndexChanged writes the check boxes and text boxes,
        /// so the text-changed handlers skip their own UI refresh.
        /// </summary>
        private bool _ignoreSizeControlChanges;
        private IContainer components;
        private FormBottomPanel formBottomPanel1;
        private MySimpleButton buttonOK;
        private MySimpleButton buttonCancel;
        private MyThinBorderPanel fileNamePanel;
        private MyThinBorderPanel sizePanel;
        private MyCheckEdit autoGenerateFileNamesCheckBox;
        private MyHyperLinkEdit variableHelpButton;
        private MyLabelControl prefixLabel;
        private MyLabelControl postfixLabel;
        private MyTextEdit postfixTextBox;
        private MyLabelControl variableLabel;
        private MyTextEdit prefixTextBox;
        private MyTextEdit variableTextBox;
        private MyTextEdit maximumHeightTextBox;
        private MyTextEdit maximumWidthTextBox;
        private MyCheckEdit maximumHeightCheckBox;
        private MyCheckEdit maximumWidthCheckBox;
        private MyComboBoxEdit resizeKindComboBox;
        private MyLabelControl maxHeightLabel;
        private MyLabelControl maxWidthLabel;
        private MyCheckEdit adjustSizeCheckBox;
        private MyPureBorderlessPanelControl myPureBorderlessPanelControl1;
        private MyPureBorderlessPanelControl myPureBorderlessPanelControl2;
        private FormTopHorizontalLine formTopHorizontalLine;
        private MyFooterTablePanel tablePanel1;
        private MyFormMainContentTablePanel contentTablePanel;
        private MyNormalTablePanel myNormalTablePanel1;
        private MyNormalTablePanel myNormalTablePanel2;

        public AskExtendedImportSettingsForm()
        {
            InitializeComponent();
            // Skin lookups are skipped in the designer; the grid setting and the skin dialog
            // colours apply only at runtime.
            if (!DesignModeHelper.IsDesignMode)
            {
                myNormalTablePanel1.ShowGrid = FieldCreationImplTablePanel.ConfigShowGridTyped();
                myNormalTablePanel2.ShowGrid = FieldCreationImplTablePanel.ConfigShowGridTyped();
                ProducerSingleSkinInfoBase currentSkin = ProducerSkinManager.Instance.CurrentSkin;
                MyDialogElementAppearanceInfos appInfo = currentSkin?.DialogElementAppearanceInfos;
                // With no current skin, appInfo is null and the designer colours stay.
                if (appInfo != null)
                {
                    myPureBorderlessPanelControl1.BackColor = appInfo.DialogBackgroundColor;
                    myPureBorderlessPanelControl2.BackColor = appInfo.DialogBackgroundColor;
                    sizePanel.BackColor = appInfo.FormElementThinBorderColor;
                    fileNamePanel.BackColor = appInfo.FormElementThinBorderColor;
                }
            }
        }

        /// <summary>
        /// Adds Small, Medium and Large with preset sizes and then Custom with Size.Empty. Medium
        /// is selected through the index returned by Add (1), before Large and Custom exist. That
        /// selection fires SelectedIndexChanged, which copies the Medium size into the text boxes.
        /// Custom is added last, so _customIndex becomes 3.
        /// </summary>
        protected override async Task InitiallyFillLists()
        {
            await base.InitiallyFillLists();
            resizeKindComboBox.Properties.Items.Add(new MyTuple<string, Size>(Resources.ImportImageWizardFormNew_InitiallyFillLists_Small, AssetManagementImagesUIHelper.ImageScaleSize1));
            resizeKindComboBox.SelectedIndex = resizeKindComboBox.Properties.Items.Add(new MyTuple<string, Size>(Resources.ImportImageWizardFormNew_InitiallyFillLists_Medium, AssetManagementImagesUIHelper.ImageScaleSize2));
            resizeKindComboBox.Properties.Items.Add(new MyTuple<string, Size>(Resources.ImportImageWizardFormNew_InitiallyFillLists_Large, AssetManagementImagesUIHelper.ImageScaleSize3));
            _customIndex = resizeKindComboBox.Properties.Items.Add(new MyTuple<string, Size>(Resources.ImportImageWizardFormNew_InitiallyFillLists_Custom, Size.Empty));
        }

        /// <summary>
        /// The limit check boxes, text boxes and Pixel labels are visible only while Custom is
        /// selected. Each text box is enabled only while its own check box is ticked.
        /// </summary>
        public override void DoUpdateUI(UpdateUIInformation information)
        {
            if (information.CanDoUpdateUI(UuiController))
            {
                base.DoUpdateUI(information);
                maxWidthLabel.Visible = maxHeightLabel.Visible = maximumHeightTextBox.Visible = maximumHeightCheckBox.Visible = maximumWidthCheckBox.Visible = maximumWidthTextBox.Visible = resizeKindComboBox.SelectedIndex == _customIndex;
                maximumWidthTextBox.Enabled = maximumWidthCheckBox.Checked;
                maximumHeightTextBox.Enabled = maximumHeightCheckBox.Checked;
            }
        }

        /// <summary>
        /// Replaces the designer title with a text chosen by file count. A count of 1 uses the
        /// single-file resource; for example, 5 is formatted into the multiple-files resource.
        /// </summary>
        public void Initialize(ICollection<FileInfo> filesToImport)
        {
            Text = filesToImport.Count == 1 ? Resources.AskExtendedImportSettingsForm_OneFile : string.Format(Resources.AskExtendedImportSettingsForm_MultipleFiles, filesToImport.Count);
        }

        /// <summary>
        /// Hides each unchecked option panel and its table row, then sets Height to the expanded
        /// height minus the hidden panels' measured heights. With the designer's panel height of
        /// 124, unchecking resizing alone removes 124 pixels, and unchecking both options removes
        /// 248.
        /// </summary>
        private void makeExpandCollapse()
        {
            bool useSize = adjustSizeCheckBox.Checked;
            bool useFileName = autoGenerateFileNamesCheckBox.Checked;
            sizePanel.Visible = useSize;
            fileNamePanel.Visible = useFileName;
            int sizeRow = contentTablePanel.GetRow(sizePanel);
            int fileNameRow = contentTablePanel.GetRow(fileNamePanel);
            TablePanelRow sizeTablePanelEntityPanelRow = contentTablePanel.Rows[sizeRow];
            TablePanelRow fileNameTablePanelEntityPanelRow = contentTablePanel.Rows[fileNameRow];
            if (useSize)
            {
                if (useFileName)
                {
                    sizeTablePanelEntityPanelRow.Visible = true;
                    fileNameTablePanelEntityPanelRow.Visible = true;
                    Height = _fullyExpandedDialogSize.Height;
                }
                else
                {
                    sizeTablePanelEntityPanelRow.Visible = true;
                    fileNameTablePanelEntityPanelRow.Visible = false;
                    Height = _fullyExpandedDialogSize.Height - _fileNameRowHeight;
                }
            }
            else if (useFileName)
            {
                sizeTablePanelEntityPanelRow.Visible = false;
                fileNameTablePanelEntityPanelRow.Visible = true;
                Height = _fullyExpandedDialogSize.Height - _sizeRowHeight;
            }
            else
            {
                sizeTablePanelEntityPanelRow.Visible = false;
                fileNameTablePanelEntityPanelRow.Visible = false;
                Height = _fullyExpandedDialogSize.Height - _fileNameRowHeight - _sizeRowHeight;
            }
        }

        /// <summary>
        /// Snapshot of the choices made in the dialog, handed to the caller after OK.
        /// </summary>
        internal sealed class ImportInformation
        {
            public bool WantResizeImages { get; set; }
            public bool WantSetMaxWidth { get; set; }
            public bool WantSetMaxHeight { get; set; }
            public int MaxWidth { get; set; }
            public int MaxHeight { get; set; }
            public bool AutoGenerateFileNames { get; set; }
            public string PrefixText { get; set; }
            public string VariableText { get; set; }
            public string PostfixText { get; set; }
        }

        /// <summary>
        /// Valid only after the dialog closed with OK; any other DialogResult throws
        /// ZpMainException. MaxWidth and MaxHeight are parsed even when their limit is off.
        /// WantSetMaxWidth and WantSetMaxHeight are true only when resizing is also checked. The
        /// name parts are trimmed.
        /// </summary>
        internal ImportInformation GetImportInformation()
        {
            if (DialogResult == DialogResult.OK)
            {
                return new ImportInformation
                {
                    WantResizeImages = adjustSizeCheckBox.Checked,
                    AutoGenerateFileNames = autoGenerateFileNamesCheckBox.Checked,
                    PrefixText = prefixTextBox.Text.Trim(),
                    VariableText = variableTextBox.Text.Trim(),
                    PostfixText = postfixTextBox.Text.Trim(),
                    WantSetMaxWidth = adjustSizeCheckBox.Checked && maximumWidthCheckBox.Checked,
                    WantSetMaxHeight = adjustSizeCheckBox.Checked && maximumHeightCheckBox.Checked,
                    MaxWidth = ConvertHelper.ToInt32(maximumWidthTextBox.Text.Trim()),
                    MaxHeight = ConvertHelper.ToInt32(maximumHeightTextBox.Text.Trim())
                };
            }
            throw new ZpMainException();
        }

        /// <summary>
        /// The order of steps matters here. The sizes are captured before makeExpandCollapse hides
        /// anything, and the list is filled before the controls are filled and collapsed.
        /// CenterToParent runs again at the end because collapsing changes the height. Because the
        /// method is async void, exceptions are passed to NotifyAboutException inside it.
        /// </summary>
        private async void AskExtendedImportSettingsForm_Load(object sender, EventArgs e)
        {
            try
            {
                _fullyExpandedDialogSize = Size;
                int sizeRow = contentTablePanel.GetRow(sizePanel);
                int fileNameRow = contentTablePanel.GetRow(fileNamePanel);
                TablePanelRow sizeTablePanelEntityPanelRow = contentTablePanel.Rows[sizeRow];
                TablePanelRow fileNameTablePanelEntityPanelRow = contentTablePanel.Rows[fileNameRow];
                _sizeRowHeight = sizePanel.Height;
                _fileNameRowHeight = fileNamePanel.Height;
                CenterToParent();
                await InitiallyFillLists();
                await FillItemToControls();
                makeExpandCollapse();
                PerformUpdateUI(null);
                CenterToParent();
            }
            catch (Exception ex)
            {
                MainHost.Instance.NotifyAboutException(ex);
            }
        }

        /// <summary>
        /// Handler for adjustSizeCheckBox. It expands or collapses the size panel and refreshes the
        /// UI.
        /// </summary>
        private void myCheckEdit1_CheckedChanged(object sender, EventArgs e)
        {
            makeExpandCollapse();
            PerformUpdateUI(null);
        }

        /// <summary>
        /// Expands or collapses the file name panel and refreshes the UI.
        /// </summary>
        private void autoGenerateFileNamesCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            makeExpandCollapse();
            PerformUpdateUI(null);
        }

        /// <summary>
        /// The guard stops re-entry while this handler changes the check boxes. With no selection,
        /// both limits are cleared. Custom ticks both limits and keeps the typed values. A preset
        /// writes its size in invariant culture. Setting Checked here still runs the unguarded
        /// check box handlers, but the preset text is written after them, so the preset value
        /// stays. PerformUpdateUI runs even when the guard skips the body.
        /// </summary>
        private void resizeKindComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_ignoreSizeControlChanges)
            {
                _ignoreSizeControlChanges = true;
                try
                {
                    if (resizeKindComboBox.SelectedIndex < 0)
                    {
                        maximumWidthCheckBox.Checked = false;
                        maximumHeightCheckBox.Checked = false;
                    }
                    else if (resizeKindComboBox.SelectedIndex == _customIndex)
                    {
                        maximumWidthCheckBox.Checked = true;
                        maximumHeightCheckBox.Checked = true;
                    }
                    else
                    {
                        Size size = ((Tuple<string, Size>)resizeKindComboBox.SelectedItem).Item2;
                        maximumWidthCheckBox.Checked = true;
                        maximumWidthTextBox.Text = size.Width.ToString(CultureInfo.InvariantCulture);
                        maximumHeightCheckBox.Checked = true;
                        maximumHeightTextBox.Text = size.Height.ToString(CultureInfo.InvariantCulture);
                    }
                    
                }
                finally
                {
                    _ignoreSizeControlChanges = false;
                }
            }
            PerformUpdateUI(null);
        }

        /// <summary>
        /// Refreshes the UI for user edits only, not for values written by the preset handler.
        /// </summary>
        private void maximumWidthTextBox_TextChanged(object sender, EventArgs e)
        {
            if (!_ignoreSizeControlChanges)
            {
                PerformUpdateUI(null);
            }
        }

        private void maximumHeightTextBox_TextChanged(object sender, EventArgs e)
        {
            if (!_ignoreSizeControlChanges)
            {
                PerformUpdateUI(null);
            }
        }

        /// <summary>
        /// Marking the event handled stops the link's default action, and the variable help text is
        /// shown in a message box instead.
        /// </summary>
        private void hyperLinkEdit1_OpenLink(object sender, OpenLinkEventArgs e)
        {
            e.Handled = true;
            MainHost.Instance.MessageBoxShow(this, Resources.Str_UIAssets_ImportImageVariableHelp, RuntimeBaseConfiguration.ApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// PerformUpdateUI runs first so that Enabled reflects the new check state. A width outside
        /// 11 to 9999 is then replaced with the default width. For example, 5 becomes the default
        /// and 800 is kept.
        /// </summary>
        private void maximumWidthCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            PerformUpdateUI(null);
            if (maximumWidthTextBox.Enabled)
            {
                int value = ConvertHelper.ToInt32(maximumWidthTextBox.Text.Trim());
                if (value <= 10 || value >= 10000)
                {
                    maximumWidthTextBox.Text = AssetManagementImagesUIHelper.DefaultResizeSize.Width.ToString(CultureInfo.InvariantCulture);
                }
            }
        }

        /// <summary>
        /// Does the same for the height: values of 10 or less, or 10000 or more, become the default
        /// height once the box is enabled.
        /// </summary>
        private void maximumHeightCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            PerformUpdateUI(null);
            if (maximumHeightTextBox.Enabled)
            {
                int value = ConvertHelper.ToInt32(maximumHeightTextBox.Text.Trim());
                if (value <= 10 || value >= 10000)
                {
                    maximumHeightTextBox.Text = AssetManagementImagesUIHelper.DefaultResizeSize.Height.ToString(CultureInfo.InvariantCulture);
                }
            }
        }

        /// <summary>
        /// Disposes the designer component container along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. contentTablePanel holds the resize check box in row 0, sizePanel in
        /// row 1, the file name check box in row 2 and fileNamePanel in row 3; makeExpandCollapse
        /// looks up rows 1 and 3. Each panel nests a table of labels, editors and check boxes. OK
        /// and Cancel set DialogResult, which GetImportInformation checks. This method also wires
        /// the Load, CheckedChanged, SelectedIndexChanged, EditValueChanged and OpenLink handlers.
        /// </summary>
        private void InitializeComponent()
        {
            adjustSizeCheckBox = new MyCheckEdit();
            sizePanel = new MyThinBorderPanel();
            myPureBorderlessPanelControl1 = new MyPureBorderlessPanelControl();
            myNormalTablePanel2 = new MyNormalTablePanel();
            resizeKindComboBox = new MyComboBoxEdit();
            maximumWidthCheckBox = new MyCheckEdit();
            maximumHeightCheckBox = new MyCheckEdit();
            maximumHeightTextBox = new MyTextEdit();
            maxHeightLabel = new MyLabelControl();
            maxWidthLabel = new MyLabelControl();
            maximumWidthTextBox = new MyTextEdit();
            fileNamePanel = new MyThinBorderPanel();
            myPureBorderlessPanelControl2 = new MyPureBorderlessPanelControl();
            myNormalTablePanel1 = new MyNormalTablePanel();
            prefixLabel = new MyLabelControl();
            postfixLabel = new MyLabelControl();
            variableLabel = new MyLabelControl();
            variableHelpButton = new MyHyperLinkEdit();
            postfixTextBox = new MyTextEdit();
            prefixTextBox = new MyTextEdit();
            variableTextBox = new MyTextEdit();
            autoGenerateFileNamesCheckBox = new MyCheckEdit();
            formBottomPanel1 = new FormBottomPanel();
            tablePanel1 = new MyFooterTablePanel();
            buttonOK = new MySimpleButton();
            buttonCancel = new MySimpleButton();
            formTopHorizontalLine = new FormTopHorizontalLine();
            contentTablePanel = new MyFormMainContentTablePanel();
            ((ISupportInitialize)adjustSizeCheckBox.Properties).BeginInit();
            ((ISupportInitialize)sizePanel).BeginInit();
            sizePanel.SuspendLayout();
            ((ISupportInitialize)myPureBorderlessPanelControl1).BeginInit();
            myPureBorderlessPanelControl1.SuspendLayout();
            ((ISupportInitialize)myNormalTablePanel2).BeginInit();
            myNormalTablePanel2.SuspendLayout();
            ((ISupportInitialize)resizeKindComboBox.Properties).BeginInit();
            ((ISupportInitialize)maximumWidthCheckBox.Properties).BeginInit();
            ((ISupportInitialize)maximumHeightCheckBox.Properties).BeginInit();
            ((ISupportInitialize)maximumHeightTextBox).BeginInit();
            ((ISupportInitialize)maximumHeightTextBox.Properties).BeginInit();
            ((ISupportInitialize)maximumWidthTextBox).BeginInit();
            ((ISupportInitialize)maximumWidthTextBox.Properties).BeginInit();
            ((ISupportInitialize)fileNamePanel).BeginInit();
            fileNamePanel.SuspendLayout();
            ((ISupportInitialize)myPureBorderlessPanelControl2).BeginInit();
            myPureBorderlessPanelControl2.SuspendLayout();
            ((ISupportInitialize)myNormalTablePanel1).BeginInit();
            myNormalTablePanel1.SuspendLayout();
            ((ISupportInitialize)variableHelpButton.Properties).BeginInit();
            ((ISupportInitialize)postfixTextBox).BeginInit();
            ((ISupportInitialize)postfixTextBox.Properties).BeginInit();
            ((ISupportInitialize)prefixTextBox).BeginInit();
            ((ISupportInitialize)prefixTextBox.Properties).BeginInit();
            ((ISupportInitialize)variableTextBox).BeginInit();
            ((ISupportInitialize)variableTextBox.Properties).BeginInit();
            ((ISupportInitialize)autoGenerateFileNamesCheckBox.Properties).BeginInit();
            formBottomPanel1.SuspendLayout();
            ((ISupportInitialize)tablePanel1).BeginInit();
            tablePanel1.SuspendLayout();
            ((ISupportInitialize)contentTablePanel).BeginInit();
            contentTablePanel.SuspendLayout();
            SuspendLayout();

            contentTablePanel.SetColumn(adjustSizeCheckBox, 0);
            adjustSizeCheckBox.Dock = DockStyle.Left;
            adjustSizeCheckBox.Location = new Point(16, 16);
            adjustSizeCheckBox.Name = "adjustSizeCheckBox";
            adjustSizeCheckBox.Properties.AllowFocused = false;
            adjustSizeCheckBox.Properties.Appearance.Font = new Font("Segoe UI", 10F);
            adjustSizeCheckBox.Properties.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            adjustSizeCheckBox.Properties.Appearance.Options.UseFont = true;
            adjustSizeCheckBox.Properties.Appearance.Options.UseForeColor = true;
            adjustSizeCheckBox.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            adjustSizeCheckBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            adjustSizeCheckBox.Properties.AutoWidth = true;
            adjustSizeCheckBox.Properties.Caption = "Größe anpassen";
            contentTablePanel.SetRow(adjustSizeCheckBox, 0);
            adjustSizeCheckBox.Size = new Size(119, 17);
            adjustSizeCheckBox.TabIndex = 0;
            adjustSizeCheckBox.CheckedChanged += new EventHandler(myCheckEdit1_CheckedChanged);

            sizePanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            sizePanel.BackColor = Color.FromArgb(210, 210, 210);
            contentTablePanel.SetColumn(sizePanel, 0);
            sizePanel.Controls.Add(myPureBorderlessPanelControl1);
            sizePanel.Dock = DockStyle.Fill;
            sizePanel.Font = new Font("Segoe UI", 10F);
            sizePanel.Location = new Point(37, 40);
            sizePanel.Margin = new Padding(21, 0, 0, 14);
            sizePanel.Name = "sizePanel";
            sizePanel.Padding = new Padding(1);
            contentTablePanel.SetRow(sizePanel, 1);
            sizePanel.Size = new Size(249, 124);
            sizePanel.TabIndex = 1;

            myPureBorderlessPanelControl1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            myPureBorderlessPanelControl1.BackColor = Color.FromArgb(250, 250, 250);
            myPureBorderlessPanelControl1.Controls.Add(myNormalTablePanel2);
            myPureBorderlessPanelControl1.Dock = DockStyle.Fill;
            myPureBorderlessPanelControl1.Font = new Font("Segoe UI", 10F);
            myPureBorderlessPanelControl1.Location = new Point(1, 1);
            myPureBorderlessPanelControl1.Name = "myPureBorderlessPanelControl1";
            myPureBorderlessPanelControl1.Padding = new Padding(9);
            myPureBorderlessPanelControl1.Size = new Size(247, 122);
            myPureBorderlessPanelControl1.TabIndex = 55;

            myNormalTablePanel2.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            myNormalTablePanel2.Columns.AddRange(new TablePanelColumn[]
            {
                new TablePanelColumn(TablePanelEntityStyle.AutoSize, 5F),
                new TablePanelColumn(TablePanelEntityStyle.Relative, 100F),
                new TablePanelColumn(TablePanelEntityStyle.AutoSize, 50F)
            });
            myNormalTablePanel2.Controls.Add(resizeKindComboBox);
            myNormalTablePanel2.Controls.Add(maximumWidthCheckBox);
            myNormalTablePanel2.Controls.Add(maximumHeightCheckBox);
            myNormalTablePanel2.Controls.Add(maximumHeightTextBox);
            myNormalTablePanel2.Controls.Add(maxHeightLabel);
            myNormalTablePanel2.Controls.Add(maxWidthLabel);
            myNormalTablePanel2.Controls.Add(maximumWidthTextBox);
            myNormalTablePanel2.Dock = DockStyle.Fill;
            myNormalTablePanel2.Location = new Point(9, 9);
            myNormalTablePanel2.Name = "myNormalTablePanel2";
            myNormalTablePanel2.Rows.AddRange(new TablePanelRow[]
            {
                new TablePanelRow(TablePanelEntityStyle.AutoSize, 26F),
                new TablePanelRow(TablePanelEntityStyle.AutoSize, 26F),
                new TablePanelRow(TablePanelEntityStyle.AutoSize, 26F),
                new TablePanelRow(TablePanelEntityStyle.Relative, 100F)
            });
            myNormalTablePanel2.Size = new Size(229, 104);
            myNormalTablePanel2.TabIndex = 12;

            myNormalTablePanel2.SetColumn(resizeKindComboBox, 0);
            myNormalTablePanel2.SetColumnSpan(resizeKindComboBox, 3);
            resizeKindComboBox.DisplayMember = null;
            resizeKindComboBox.Dock = DockStyle.Fill;
            resizeKindComboBox.Location = new Point(0, 0);
            resizeKindComboBox.MaxWidth = 0;
            resizeKindComboBox.MinWidth = 0;
            resizeKindComboBox.Name = "resizeKindComboBox";
            resizeKindComboBox.Properties.AllowFocused = false;
            resizeKindComboBox.Properties.Appearance.Font = new Font("Segoe UI", 10F);
            resizeKindComboBox.Properties.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            resizeKindComboBox.Properties.Appearance.Options.UseFont = true;
            resizeKindComboBox.Properties.Appearance.Options.UseForeColor = true;
            resizeKindComboBox.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            resizeKindComboBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            resizeKindComboBox.Properties.AutoHeight = false;
            resizeKindComboBox.Properties.Buttons.AddRange(new EditorButton[]
            {
                new EditorButton(ButtonPredefines.Combo)
            });
            resizeKindComboBox.Properties.DropDownRows = 20;
            resizeKindComboBox.Properties.NullValuePrompt = null;
            resizeKindComboBox.Properties.ShowNullValuePrompt = ShowNullValuePromptOptions.EmptyValue | ShowNullValuePromptOptions.EditorFocused | ShowNullValuePromptOptions.EditorReadOnly;
            resizeKindComboBox.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            myNormalTablePanel2.SetRow(resizeKindComboBox, 0);
            resizeKindComboBox.Size = new Size(229, 30);
            resizeKindComboBox.TabIndex = 1;
            resizeKindComboBox.SelectedIndexChanged += new EventHandler(resizeKindComboBox_SelectedIndexChanged);

            myNormalTablePanel2.SetColumn(maximumWidthCheckBox, 0);
            maximumWidthCheckBox.Dock = DockStyle.Left;
            maximumWidthCheckBox.Location = new Point(0, 37);
            maximumWidthCheckBox.Margin = new Padding(0, 0, 8, 7);
            maximumWidthCheckBox.Name = "maximumWidthCheckBox";
            maximumWidthCheckBox.Properties.Appearance.Font = new Font("Segoe UI", 10F);
            maximumWidthCheckBox.Properties.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            maximumWidthCheckBox.Properties.Appearance.Options.UseFont = true;
            maximumWidthCheckBox.Properties.Appearance.Options.UseForeColor = true;
            maximumWidthCheckBox.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            maximumWidthCheckBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            maximumWidthCheckBox.Properties.AutoWidth = true;
            maximumWidthCheckBox.Properties.Caption = "Max. Breite:";
            myNormalTablePanel2.SetRow(maximumWidthCheckBox, 1);
            maximumWidthCheckBox.Size = new Size(92, 30);
            maximumWidthCheckBox.TabIndex = 2;
            maximumWidthCheckBox.CheckedChanged += new EventHandler(maximumWidthCheckBox_CheckedChanged);

            myNormalTablePanel2.SetColumn(maximumHeightCheckBox, 0);
            maximumHeightCheckBox.Dock = DockStyle.Left;
            maximumHeightCheckBox.Location = new Point(0, 74);
            maximumHeightCheckBox.Margin = new Padding(0, 0, 8, 0);
            maximumHeightCheckBox.Name = "maximumHeightCheckBox";
            maximumHeightCheckBox.Properties.Appearance.Font = new Font("Segoe UI", 10F);
            maximumHeightCheckBox.Properties.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            maximumHeightCheckBox.Properties.Appearance.Options.UseFont = true;
            maximumHeightCheckBox.Properties.Appearance.Options.UseForeColor = true;
            maximumHeightCheckBox.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            maximumHeightCheckBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            maximumHeightCheckBox.Properties.AutoWidth = true;
            maximumHeightCheckBox.Properties.Caption = "Max. Höhe:";
            myNormalTablePanel2.SetRow(maximumHeightCheckBox, 2);
            maximumHeightCheckBox.Size = new Size(90, 30);
            maximumHeightCheckBox.TabIndex = 5;
            maximumHeightCheckBox.CheckedChanged += new EventHandler(maximumHeightCheckBox_CheckedChanged);

            myNormalTablePanel2.SetColumn(maximumHeightTextBox, 1);
            maximumHeightTextBox.Dock = DockStyle.Top;
            maximumHeightTextBox.Location = new Point(100, 74);
            maximumHeightTextBox.Margin = new Padding(0, 0, 8, 0);
            maximumHeightTextBox.Name = "maximumHeightTextBox";
            maximumHeightTextBox.Properties.Appearance.Font = new Font("Segoe UI", 10F);
            maximumHeightTextBox.Properties.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            maximumHeightTextBox.Properties.Appearance.Options.UseFont = true;
            maximumHeightTextBox.Properties.Appearance.Options.UseForeColor = true;
            maximumHeightTextBox.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            maximumHeightTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            maximumHeightTextBox.Properties.AutoHeight = false;
            maximumHeightTextBox.Properties.NullValuePrompt = null;
            maximumHeightTextBox.Properties.ShowNullValuePrompt = ShowNullValuePromptOptions.EmptyValue | ShowNullValuePromptOptions.EditorFocused | ShowNullValuePromptOptions.EditorReadOnly;
            myNormalTablePanel2.SetRow(maximumHeightTextBox, 2);
            maximumHeightTextBox.Size = new Size(95, 30);
            maximumHeightTextBox.TabIndex = 6;
            maximumHeightTextBox.EditValueChanged += new EventHandler(maximumHeightTextBox_TextChanged);

            maxHeightLabel.Appearance.Font = new Font("Segoe UI", 10F);
            maxHeightLabel.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            maxHeightLabel.Appearance.Options.UseFont = true;
            maxHeightLabel.Appearance.Options.UseForeColor = true;
            myNormalTablePanel2.SetColumn(maxHeightLabel, 2);
            maxHeightLabel.Dock = DockStyle.Left;
            maxHeightLabel.IsGrayed = false;
            maxHeightLabel.Location = new Point(203, 74);
            maxHeightLabel.Margin = new Padding(0);
            maxHeightLabel.Name = "maxHeightLabel";
            myNormalTablePanel2.SetRow(maxHeightLabel, 2);
            maxHeightLabel.Size = new Size(26, 30);
            maxHeightLabel.TabIndex = 7;
            maxHeightLabel.Text = "Pixel";

            maxWidthLabel.Appearance.Font = new Font("Segoe UI", 10F);
            maxWidthLabel.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            maxWidthLabel.Appearance.Options.UseFont = true;
            maxWidthLabel.Appearance.Options.UseForeColor = true;
            myNormalTablePanel2.SetColumn(maxWidthLabel, 2);
            maxWidthLabel.Dock = DockStyle.Left;
            maxWidthLabel.IsGrayed = false;
            maxWidthLabel.Location = new Point(203, 37);
            maxWidthLabel.Margin = new Padding(0, 0, 0, 7);
            maxWidthLabel.Name = "maxWidthLabel";
            myNormalTablePanel2.SetRow(maxWidthLabel, 1);
            maxWidthLabel.Size = new Size(26, 30);
            maxWidthLabel.TabIndex = 4;
            maxWidthLabel.Text = "Pixel";

            myNormalTablePanel2.SetColumn(maximumWidthTextBox, 1);
            maximumWidthTextBox.Dock = DockStyle.Top;
            maximumWidthTextBox.Location = new Point(100, 37);
            maximumWidthTextBox.Margin = new Padding(0, 0, 8, 7);
            maximumWidthTextBox.Name = "maximumWidthTextBox";
            maximumWidthTextBox.Properties.Appearance.Font = new Font("Segoe UI", 10F);
            maximumWidthTextBox.Properties.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            maximumWidthTextBox.Properties.Appearance.Options.UseFont = true;
            maximumWidthTextBox.Properties.Appearance.Options.UseForeColor = true;
            maximumWidthTextBox.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            maximumWidthTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            maximumWidthTextBox.Properties.AutoHeight = false;
            maximumWidthTextBox.Properties.NullValuePrompt = null;
            maximumWidthTextBox.Properties.ShowNullValuePrompt = ShowNullValuePromptOptions.EmptyValue | ShowNullValuePromptOptions.EditorFocused | ShowNullValuePromptOptions.EditorReadOnly;
            myNormalTablePanel2.SetRow(maximumWidthTextBox, 1);
            maximumWidthTextBox.Size = new Size(95, 30);
            maximumWidthTextBox.TabIndex = 3;
            maximumWidthTextBox.EditValueChanged += new EventHandler(maximumWidthTextBox_TextChanged);

            fileNamePanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            fileNamePanel.BackColor = Color.FromArgb(210, 210, 210);
            contentTablePanel.SetColumn(fileNamePanel, 0);
            fileNamePanel.Controls.Add(myPureBorderlessPanelControl2);
            fileNamePanel.Dock = DockStyle.Fill;
            fileNamePanel.Font = new Font("Segoe UI", 10F);
            fileNamePanel.Location = new Point(37, 202);
            fileNamePanel.Margin = new Padding(21, 0, 0, 0);
            fileNamePanel.Name = "fileNamePanel";
            fileNamePanel.Padding = new Padding(1);
            contentTablePanel.SetRow(fileNamePanel, 3);
            fileNamePanel.Size = new Size(249, 124);
            fileNamePanel.TabIndex = 3;

            myPureBorderlessPanelControl2.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            myPureBorderlessPanelControl2.BackColor = Color.FromArgb(250, 250, 250);
            myPureBorderlessPanelControl2.Controls.Add(myNormalTablePanel1);
            myPureBorderlessPanelControl2.Dock = DockStyle.Fill;
            myPureBorderlessPanelControl2.Font = new Font("Segoe UI", 10F);
            myPureBorderlessPanelControl2.Location = new Point(1, 1);
            myPureBorderlessPanelControl2.Name = "myPureBorderlessPanelControl2";
            myPureBorderlessPanelControl2.Padding = new Padding(9);
            myPureBorderlessPanelControl2.Size = new Size(247, 122);
            myPureBorderlessPanelControl2.TabIndex = 55;

            myNormalTablePanel1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            myNormalTablePanel1.Columns.AddRange(new TablePanelColumn[]
            {
                new TablePanelColumn(TablePanelEntityStyle.AutoSize, 5F),
                new TablePanelColumn(TablePanelEntityStyle.Relative, 100F),
                new TablePanelColumn(TablePanelEntityStyle.AutoSize, 50F)
            });
            myNormalTablePanel1.Controls.Add(prefixLabel);
            myNormalTablePanel1.Controls.Add(postfixLabel);
            myNormalTablePanel1.Controls.Add(variableLabel);
            myNormalTablePanel1.Controls.Add(variableHelpButton);
            myNormalTablePanel1.Controls.Add(postfixTextBox);
            myNormalTablePanel1.Controls.Add(prefixTextBox);
            myNormalTablePanel1.Controls.Add(variableTextBox);
            myNormalTablePanel1.Dock = DockStyle.Fill;
            myNormalTablePanel1.Location = new Point(9, 9);
            myNormalTablePanel1.Name = "myNormalTablePanel1";
            myNormalTablePanel1.Rows.AddRange(new TablePanelRow[]
            {
                new TablePanelRow(TablePanelEntityStyle.AutoSize, 26F),
                new TablePanelRow(TablePanelEntityStyle.AutoSize, 100F),
                new TablePanelRow(TablePanelEntityStyle.AutoSize, 26F),
                new TablePanelRow(TablePanelEntityStyle.Relative, 100F)
            });
            myNormalTablePanel1.Size = new Size(229, 104);
            myNormalTablePanel1.TabIndex = 12;

            prefixLabel.Appearance.Font = new Font("Segoe UI", 10F);
            prefixLabel.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            prefixLabel.Appearance.Options.UseFont = true;
            prefixLabel.Appearance.Options.UseForeColor = true;
            myNormalTablePanel1.SetColumn(prefixLabel, 0);
            prefixLabel.Dock = DockStyle.Left;
            prefixLabel.IsGrayed = false;
            prefixLabel.Location = new Point(0, 0);
            prefixLabel.Margin = new Padding(0, 0, 8, 7);
            prefixLabel.Name = "prefixLabel";
            myNormalTablePanel1.SetRow(prefixLabel, 0);
            prefixLabel.Size = new Size(35, 30);
            prefixLabel.TabIndex = 0;
            prefixLabel.Text = "Präfix:";

            postfixLabel.Appearance.Font = new Font("Segoe UI", 10F);
            postfixLabel.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            postfixLabel.Appearance.Options.UseFont = true;
            postfixLabel.Appearance.Options.UseForeColor = true;
            myNormalTablePanel1.SetColumn(postfixLabel, 0);
            postfixLabel.Dock = DockStyle.Left;
            postfixLabel.IsGrayed = false;
            postfixLabel.Location = new Point(0, 37);
            postfixLabel.Margin = new Padding(0, 0, 8, 7);
            postfixLabel.Name = "postfixLabel";
            myNormalTablePanel1.SetRow(postfixLabel, 1);
            postfixLabel.Size = new Size(34, 30);
            postfixLabel.TabIndex = 2;
            postfixLabel.Text = "Suffix:";

            variableLabel.Appearance.Font = new Font("Segoe UI", 10F);
            variableLabel.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            variableLabel.Appearance.Options.UseFont = true;
            variableLabel.Appearance.Options.UseForeColor = true;
            myNormalTablePanel1.SetColumn(variableLabel, 0);
            variableLabel.Dock = DockStyle.Left;
            variableLabel.IsGrayed = false;
            variableLabel.Location = new Point(0, 74);
            variableLabel.Margin = new Padding(0, 0, 8, 0);
            variableLabel.Name = "variableLabel";
            myNormalTablePanel1.SetRow(variableLabel, 2);
            variableLabel.Size = new Size(51, 30);
            variableLabel.TabIndex = 4;
            variableLabel.Text = "Variable:";

            variableHelpButton.AllowAutoWidth = true;
            variableHelpButton.CausesValidation = false;
            myNormalTablePanel1.SetColumn(variableHelpButton, 2);
            variableHelpButton.Dock = DockStyle.Fill;
            variableHelpButton.EditValue = "Info";
            variableHelpButton.HoverColor = Color.Empty;
            variableHelpButton.Location = new Point(199, 76);
            variableHelpButton.Margin = new Padding(0, 2, 0, 2);
            variableHelpButton.Name = "variableHelpButton";
            variableHelpButton.Properties.AllowFocused = false;
            variableHelpButton.Properties.Appearance.BackColor = Color.Transparent;
            variableHelpButton.Properties.Appearance.Font = new Font("Segoe UI", 10F);
            variableHelpButton.Properties.Appearance.ForeColor = Color.FromArgb(0, 98, 163);
            variableHelpButton.Properties.Appearance.Options.UseBackColor = true;
            variableHelpButton.Properties.Appearance.Options.UseFont = true;
            variableHelpButton.Properties.Appearance.Options.UseForeColor = true;
            variableHelpButton.Properties.Appearance.Options.UseTextOptions = true;
            variableHelpButton.Properties.Appearance.TextOptions.VAlignment = VertAlignment.Center;
            variableHelpButton.Properties.AutoHeight = false;
            variableHelpButton.Properties.BorderStyle = BorderStyles.NoBorder;
            variableHelpButton.Properties.ReadOnly = true;
            myNormalTablePanel1.SetRow(variableHelpButton, 2);
            variableHelpButton.Size = new Size(30, 26);
            variableHelpButton.TabIndex = 6;
            variableHelpButton.OpenLink += new OpenLinkEventHandler(hyperLinkEdit1_OpenLink);

            myNormalTablePanel1.SetColumn(postfixTextBox, 1);
            postfixTextBox.Dock = DockStyle.Fill;
            postfixTextBox.Location = new Point(59, 37);
            postfixTextBox.Margin = new Padding(0, 0, 8, 7);
            postfixTextBox.Name = "postfixTextBox";
            postfixTextBox.Properties.Appearance.Font = new Font("Segoe UI", 10F);
            postfixTextBox.Properties.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            postfixTextBox.Properties.Appearance.Options.UseFont = true;
            postfixTextBox.Properties.Appearance.Options.UseForeColor = true;
            postfixTextBox.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            postfixTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            postfixTextBox.Properties.AutoHeight = false;
            postfixTextBox.Properties.NullValuePrompt = null;
            postfixTextBox.Properties.ShowNullValuePrompt = ShowNullValuePromptOptions.EmptyValue | ShowNullValuePromptOptions.EditorFocused | ShowNullValuePromptOptions.EditorReadOnly;
            myNormalTablePanel1.SetRow(postfixTextBox, 1);
            postfixTextBox.Size = new Size(132, 30);
            postfixTextBox.TabIndex = 3;

            myNormalTablePanel1.SetColumn(prefixTextBox, 1);
            prefixTextBox.Dock = DockStyle.Fill;
            prefixTextBox.Location = new Point(59, 0);
            prefixTextBox.Margin = new Padding(0, 0, 8, 7);
            prefixTextBox.Name = "prefixTextBox";
            prefixTextBox.Properties.Appearance.Font = new Font("Segoe UI", 10F);
            prefixTextBox.Properties.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            prefixTextBox.Properties.Appearance.Options.UseFont = true;
            prefixTextBox.Properties.Appearance.Options.UseForeColor = true;
            prefixTextBox.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            prefixTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            prefixTextBox.Properties.AutoHeight = false;
            prefixTextBox.Properties.NullValuePrompt = null;
            prefixTextBox.Properties.ShowNullValuePrompt = ShowNullValuePromptOptions.EmptyValue | ShowNullValuePromptOptions.EditorFocused | ShowNullValuePromptOptions.EditorReadOnly;
            myNormalTablePanel1.SetRow(prefixTextBox, 0);
            prefixTextBox.Size = new Size(132, 30);
            prefixTextBox.TabIndex = 1;

            myNormalTablePanel1.SetColumn(variableTextBox, 1);
            variableTextBox.Dock = DockStyle.Fill;
            variableTextBox.Location = new Point(59, 74);
            variableTextBox.Margin = new Padding(0, 0, 8, 0);
            variableTextBox.Name = "variableTextBox";
            variableTextBox.Properties.Appearance.Font = new Font("Segoe UI", 10F);
            variableTextBox.Properties.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            variableTextBox.Properties.Appearance.Options.UseFont = true;
            variableTextBox.Properties.Appearance.Options.UseForeColor = true;
            variableTextBox.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            variableTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            variableTextBox.Properties.AutoHeight = false;
            variableTextBox.Properties.NullValuePrompt = null;
            variableTextBox.Properties.ShowNullValuePrompt = ShowNullValuePromptOptions.EmptyValue | ShowNullValuePromptOptions.EditorFocused | ShowNullValuePromptOptions.EditorReadOnly;
            myNormalTablePanel1.SetRow(variableTextBox, 2);
            variableTextBox.Size = new Size(132, 30);
            variableTextBox.TabIndex = 5;

            contentTablePanel.SetColumn(autoGenerateFileNamesCheckBox, 0);
            autoGenerateFileNamesCheckBox.Dock = DockStyle.Left;
            autoGenerateFileNamesCheckBox.Location = new Point(16, 178);
            autoGenerateFileNamesCheckBox.Name = "autoGenerateFileNamesCheckBox";
            autoGenerateFileNamesCheckBox.Properties.AllowFocused = false;
            autoGenerateFileNamesCheckBox.Properties.Appearance.Font = new Font("Segoe UI", 10F);
            autoGenerateFileNamesCheckBox.Properties.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            autoGenerateFileNamesCheckBox.Properties.Appearance.Options.UseFont = true;
            autoGenerateFileNamesCheckBox.Properties.Appearance.Options.UseForeColor = true;
            autoGenerateFileNamesCheckBox.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            autoGenerateFileNamesCheckBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            autoGenerateFileNamesCheckBox.Properties.AutoWidth = true;
            autoGenerateFileNamesCheckBox.Properties.Caption = "Dateinamen anpassen";
            contentTablePanel.SetRow(autoGenerateFileNamesCheckBox, 2);
            autoGenerateFileNamesCheckBox.Size = new Size(152, 17);
            autoGenerateFileNamesCheckBox.TabIndex = 2;
            autoGenerateFileNamesCheckBox.CheckedChanged += new EventHandler(autoGenerateFileNamesCheckBox_CheckedChanged);

            formBottomPanel1.Controls.Add(tablePanel1);
            formBottomPanel1.Dock = DockStyle.Bottom;
            formBottomPanel1.Font = new Font("Segoe UI", 13F);
            formBottomPanel1.Location = new Point(0, 346);
            formBottomPanel1.Name = "formBottomPanel1";
            formBottomPanel1.Size = new Size(302, 44);
            formBottomPanel1.TabIndex = 1;

            tablePanel1.Appearance.BackColor = Color.Transparent;
            tablePanel1.Appearance.Options.UseBackColor = true;
            tablePanel1.Columns.AddRange(new TablePanelColumn[]
            {
                new TablePanelColumn(TablePanelEntityStyle.Relative, 100F),
                new TablePanelColumn(TablePanelEntityStyle.Absolute, 98F),
                new TablePanelColumn(TablePanelEntityStyle.Absolute, 93F)
            });
            tablePanel1.Controls.Add(buttonOK);
            tablePanel1.Controls.Add(buttonCancel);
            tablePanel1.Dock = DockStyle.Fill;
            tablePanel1.Location = new Point(15, 9);
            tablePanel1.Name = "tablePanel1";
            tablePanel1.Rows.AddRange(new TablePanelRow[]
            {
                new TablePanelRow(TablePanelEntityStyle.Absolute, 26F),
                new TablePanelRow(TablePanelEntityStyle.Relative, 100F)
            });
            tablePanel1.Size = new Size(272, 26);
            tablePanel1.TabIndex = 0;

            buttonOK.Appearance.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
            buttonOK.Appearance.Options.UseFont = true;
            buttonOK.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            buttonOK.AppearanceDisabled.Options.UseForeColor = true;
            tablePanel1.SetColumn(buttonOK, 1);
            buttonOK.DialogResult = DialogResult.OK;
            buttonOK.Dock = DockStyle.Fill;
            buttonOK.ImageOptions.AllowGlyphSkinning = DefaultBoolean.True;
            buttonOK.InternalCaptionOffset = new Point(0, 0);
            buttonOK.InternalImageOffset = new Point(0, 0);
            buttonOK.Location = new Point(81, 0);
            buttonOK.Margin = new Padding(0, 0, 5, 0);
            buttonOK.Name = "buttonOK";
            tablePanel1.SetRow(buttonOK, 0);
            buttonOK.Size = new Size(93, 26);
            buttonOK.TabIndex = 0;
            buttonOK.Text = "IMPORT";
            buttonOK.WantDrawFocusRectangle = true;

            buttonCancel.Appearance.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
            buttonCancel.Appearance.Options.UseFont = true;
            buttonCancel.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            buttonCancel.AppearanceDisabled.Options.UseForeColor = true;
            tablePanel1.SetColumn(buttonCancel, 2);
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.Dock = DockStyle.Fill;
            buttonCancel.ImageOptions.AllowGlyphSkinning = DefaultBoolean.True;
            buttonCancel.InternalCaptionOffset = new Point(0, 0);
            buttonCancel.InternalImageOffset = new Point(0, 0);
            buttonCancel.Location = new Point(179, 0);
            buttonCancel.Margin = new Padding(0);
            buttonCancel.Name = "buttonCancel";
            tablePanel1.SetRow(buttonCancel, 0);
            buttonCancel.Size = new Size(93, 26);
            buttonCancel.TabIndex = 1;
            buttonCancel.Text = "ABBRECHEN";
            buttonCancel.WantDrawFocusRectangle = true;

            formTopHorizontalLine.Dock = DockStyle.Top;
            formTopHorizontalLine.Font = new Font("Segoe UI Semibold", 13F);
            formTopHorizontalLine.Location = new Point(0, 0);
            formTopHorizontalLine.Name = "formTopHorizontalLine";
            formTopHorizontalLine.Size = new Size(302, 1);
            formTopHorizontalLine.TabIndex = 3;

            contentTablePanel.Columns.AddRange(new TablePanelColumn[]
            {
                new TablePanelColumn(TablePanelEntityStyle.Relative, 100F)
            });
            contentTablePanel.Controls.Add(sizePanel);
            contentTablePanel.Controls.Add(adjustSizeCheckBox);
            contentTablePanel.Controls.Add(fileNamePanel);
            contentTablePanel.Controls.Add(autoGenerateFileNamesCheckBox);
            contentTablePanel.Dock = DockStyle.Fill;
            contentTablePanel.Location = new Point(0, 1);
            contentTablePanel.Name = "contentTablePanel";
            contentTablePanel.Rows.AddRange(new TablePanelRow[]
            {
                new TablePanelRow(TablePanelEntityStyle.AutoSize, 26F),
                new TablePanelRow(TablePanelEntityStyle.AutoSize, 26F),
                new TablePanelRow(TablePanelEntityStyle.AutoSize, 26F),
                new TablePanelRow(TablePanelEntityStyle.AutoSize, 26F),
                new TablePanelRow(TablePanelEntityStyle.Relative, 100F)
            });
            contentTablePanel.Size = new Size(302, 345);
            contentTablePanel.TabIndex = 0;

            AcceptButton = buttonOK;
            Appearance.BackColor = Color.FromArgb(250, 250, 250);
            Appearance.ForeColor = Color.FromArgb(54, 59, 67);
            Appearance.Options.UseBackColor = true;
            Appearance.Options.UseFont = true;
            Appearance.Options.UseForeColor = true;
            AutoScaleDimensions = new SizeF(7F, 17F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = buttonCancel;
            ClientSize = new Size(302, 390);
            Controls.Add(contentTablePanel);
            Controls.Add(formBottomPanel1);
            Controls.Add(formTopHorizontalLine);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            IconOptions.ShowIcon = false;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "AskExtendedImportSettingsForm";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "<COUNT>";
            Load += new EventHandler(AskExtendedImportSettingsForm_Load);

            ((ISupportInitialize)adjustSizeCheckBox.Properties).EndInit();
            ((ISupportInitialize)sizePanel).EndInit();
            sizePanel.ResumeLayout(false);
            ((ISupportInitialize)myPureBorderlessPanelControl1).EndInit();
            myPureBorderlessPanelControl1.ResumeLayout(false);
            ((ISupportInitialize)myNormalTablePanel2).EndInit();
            myNormalTablePanel2.ResumeLayout(false);
            myNormalTablePanel2.PerformLayout();
            ((ISupportInitialize)resizeKindComboBox.Properties).EndInit();
            ((ISupportInitialize)maximumWidthCheckBox.Properties).EndInit();
            ((ISupportInitialize)maximumHeightCheckBox.Properties).EndInit();
            ((ISupportInitialize)maximumHeightTextBox.Properties).EndInit();
            ((ISupportInitialize)maximumHeightTextBox).EndInit();
            ((ISupportInitialize)maximumWidthTextBox.Properties).EndInit();
            ((ISupportInitialize)maximumWidthTextBox).EndInit();
            ((ISupportInitialize)fileNamePanel).EndInit();
            fileNamePanel.ResumeLayout(false);
            ((ISupportInitialize)myPureBorderlessPanelControl2).EndInit();
            myPureBorderlessPanelControl2.ResumeLayout(false);
            ((ISupportInitialize)myNormalTablePanel1).EndInit();
            myNormalTablePanel1.ResumeLayout(false);
            myNormalTablePanel1.PerformLayout();
            ((ISupportInitialize)variableHelpButton.Properties).EndInit();
            ((ISupportInitialize)postfixTextBox.Properties).EndInit();
            ((ISupportInitialize)postfixTextBox).EndInit();
            ((ISupportInitialize)prefixTextBox.Properties).EndInit();
            ((ISupportInitialize)prefixTextBox).EndInit();
            ((ISupportInitialize)variableTextBox.Properties).EndInit();
            ((ISupportInitialize)variableTextBox).EndInit();
            ((ISupportInitialize)autoGenerateFileNamesCheckBox.Properties).EndInit();
            formBottomPanel1.ResumeLayout(false);
            ((ISupportInitialize)tablePanel1).EndInit();
            tablePanel1.ResumeLayout(false);
            ((ISupportInitialize)contentTablePanel).EndInit();
            contentTablePanel.ResumeLayout(false);
            contentTablePanel.PerformLayout();
            ResumeLayout(false);
        }
    }
}
