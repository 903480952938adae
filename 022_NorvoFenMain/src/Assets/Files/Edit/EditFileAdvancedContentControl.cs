/*
 * Edits the category, object ID and delete-protection flag of the file asset held by the owning
 * properties form. Initialize stores that form. InitiallyFillLists loads the category choices from
 * the project's file assets. FillItemToControls copies the asset's values into the editors, and
 * FillControlsToItem writes the trimmed editor values back. Initialize must run before the fill
 * methods; otherwise they show defaults and write nothing.
 */
using DevExpress.Utils.Layout;
using DevExpress.XtraEditors;
using System.ComponentModel;
using System.Linq;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Assets;
using NorvoFen.Main.Tools;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets;

namespace NorvoFen.Main.Assets.Files.Edit
{
    public class EditFileAdvancedContentControl : DevExpressXtraUserControlBase
    {
        /// <summary>
        /// Stays null until Initialize is called, so every access to the asset goes through a null
        /// check.
        /// </summary>
        private EditFilePropertiesForm? _owner;

        public EditFileAdvancedContentControl()
        {
            InitializeComponent();

            // The grid flag comes from a runtime configuration value, so it is read only outside
            // design mode.
            if (!DesignModeHelper.IsDesignMode)
            {
                myNormalTablePanel1.ShowGrid = PageContent.Articles.Common.Creation.Impls.FieldCreationImplTablePanel.ConfigShowGridTyped();
            }
        }
        public void Initialize(EditFilePropertiesForm owner)
        {
            _owner = owner;
        }

        public override void DoUpdateUI(UpdateUIInformation information)
        {
            // The base update runs only when the update controller accepts this information.
            if (information.CanDoUpdateUI(UuiController))
            {
                base.DoUpdateUI(information);
            }
        }


        #region "Liste Voreinträge"

        /// <summary>
        /// The category names are the distinct names across all file assets, and they are appended,
        /// so a second call would add them twice.
        /// </summary>
        public override void InitiallyFillLists()
        {
            base.InitiallyFillLists();

            // Allgemein
            categoryComboBox.Properties.Items.AddRange(MainHost.Instance.Project.AssetManager.GetAllDistinctUICategoryNames(AssetType.File).Cast<object>().ToArray());
        }
        #endregion

        public override void FillItemToControls()
        {
            base.FillItemToControls();

            // Allgemein
            objectIDTextBox.Text = _owner?.FileAsset.ObjectID ?? string.Empty;
            // Without an owner, the check box falls back to unchecked and the texts fall back to
            // empty.
            protectFileCheckBox.Checked = _owner?.FileAsset.IsNotDeletable ?? false;
            categoryComboBox.Text = _owner?.FileAsset.UICategoryName ?? string.Empty;
            objectIDTextBox.Text = _owner?.FileAsset.ObjectID ?? string.Empty;
        }

        public override void FillControlsToItem()
        {
            base.FillControlsToItem();

            if (_owner != null)
            {
                // Surrounding spaces are removed, so " Logo " is stored as "Logo".
                _owner.FileAsset.ObjectID = objectIDTextBox.Text.Trim();
                _owner.FileAsset.IsNotDeletable = protectFileCheckBox.Checked;
                _owner.FileAsset.UICategoryName = categoryComboBox.Text.Trim();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary>
        /// InitializeComponent never creates this container, so it can stay null, and Dispose
        /// checks for that.
        /// </summary>
        private IContainer? components;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit objectIDTextBox;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit.MyComboBoxEdit categoryComboBox;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl labelControl31;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit protectFileCheckBox;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl labelControl9;
        /// <summary>
        /// Uses two columns, auto-sized labels and stretching editors, with three 26-pixel rows
        /// above a filler row.
        /// </summary>
        private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel myNormalTablePanel1;

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.objectIDTextBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit();
            this.categoryComboBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit.MyComboBoxEdit();
            this.labelControl31 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            this.protectFileCheckBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit();
            this.labelControl9 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            this.myNormalTablePanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();
            ((System.ComponentModel.ISupportInitialize)(this.objectIDTextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.objectIDTextBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.categoryComboBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.protectFileCheckBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).BeginInit();
            this.myNormalTablePanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // objectIDTextBox
            // 
            this.myNormalTablePanel1.SetColumn(this.objectIDTextBox, 1);
            this.objectIDTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.objectIDTextBox.Location = new System.Drawing.Point(67, 36);
            this.objectIDTextBox.Margin = new System.Windows.Forms.Padding(0, 0, 0, 6);
            this.objectIDTextBox.Name = "objectIDTextBox";
            this.objectIDTextBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.objectIDTextBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.objectIDTextBox.Properties.Appearance.Options.UseFont = true;
            this.objectIDTextBox.Properties.Appearance.Options.UseForeColor = true;
            this.objectIDTextBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.objectIDTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.objectIDTextBox.Properties.AutoHeight = false;
            this.objectIDTextBox.Properties.NullValuePrompt = null;
            this.objectIDTextBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.NullValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused;
            this.myNormalTablePanel1.SetRow(this.objectIDTextBox, 1);
            this.objectIDTextBox.Size = new System.Drawing.Size(201, 30);
            this.objectIDTextBox.TabIndex = 8;
            // 
            // categoryComboBox
            // 
            this.myNormalTablePanel1.SetColumn(this.categoryComboBox, 1);
            this.categoryComboBox.DisplayMember = null;
            this.categoryComboBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.categoryComboBox.Location = new System.Drawing.Point(67, 0);
            this.categoryComboBox.Margin = new System.Windows.Forms.Padding(0, 0, 0, 6);
            this.categoryComboBox.MaxWidth = 0;
            this.categoryComboBox.MinWidth = 0;
            this.categoryComboBox.Name = "categoryComboBox";
            this.categoryComboBox.Properties.AllowFocused = false;
            this.categoryComboBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.categoryComboBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.categoryComboBox.Properties.Appearance.Options.UseFont = true;
            this.categoryComboBox.Properties.Appearance.Options.UseForeColor = true;
            this.categoryComboBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.categoryComboBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.categoryComboBox.Properties.AutoHeight = false;
            this.categoryComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.categoryComboBox.Properties.DropDownRows = 20;
            this.categoryComboBox.Properties.NullValuePrompt = null;
            this.categoryComboBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.NullValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused;
            this.myNormalTablePanel1.SetRow(this.categoryComboBox, 0);
            this.categoryComboBox.Size = new System.Drawing.Size(201, 30);
            this.categoryComboBox.TabIndex = 6;
            // 
            // labelControl31
            // 
            this.labelControl31.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.labelControl31.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.labelControl31.Appearance.Options.UseFont = true;
            this.labelControl31.Appearance.Options.UseForeColor = true;
            this.myNormalTablePanel1.SetColumn(this.labelControl31, 0);
            this.labelControl31.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelControl31.IsGrayed = false;
            this.labelControl31.Location = new System.Drawing.Point(0, 0);
            this.labelControl31.Margin = new System.Windows.Forms.Padding(0, 0, 7, 0);
            this.labelControl31.Name = "labelControl31";
            this.myNormalTablePanel1.SetRow(this.labelControl31, 0);
            this.labelControl31.Size = new System.Drawing.Size(60, 36);
            this.labelControl31.TabIndex = 5;
            this.labelControl31.Text = "&Kategorie:";
            // 
            // protectFileCheckBox
            // 
            this.myNormalTablePanel1.SetColumn(this.protectFileCheckBox, 1);
            this.protectFileCheckBox.Location = new System.Drawing.Point(67, 72);
            this.protectFileCheckBox.Margin = new System.Windows.Forms.Padding(0);
            this.protectFileCheckBox.Name = "protectFileCheckBox";
            this.protectFileCheckBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.protectFileCheckBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.protectFileCheckBox.Properties.Appearance.Options.UseFont = true;
            this.protectFileCheckBox.Properties.Appearance.Options.UseForeColor = true;
            this.protectFileCheckBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.protectFileCheckBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.protectFileCheckBox.Properties.AutoWidth = true;
            this.protectFileCheckBox.Properties.Caption = "Datei schützen";
            this.myNormalTablePanel1.SetRow(this.protectFileCheckBox, 2);
            this.protectFileCheckBox.Size = new System.Drawing.Size(108, 17);
            this.protectFileCheckBox.TabIndex = 9;
            // 
            // labelControl9
            // 
            this.labelControl9.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.labelControl9.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.labelControl9.Appearance.Options.UseFont = true;
            this.labelControl9.Appearance.Options.UseForeColor = true;
            this.myNormalTablePanel1.SetColumn(this.labelControl9, 0);
            this.labelControl9.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelControl9.IsGrayed = false;
            this.labelControl9.Location = new System.Drawing.Point(0, 36);
            this.labelControl9.Margin = new System.Windows.Forms.Padding(0, 0, 7, 0);
            this.labelControl9.Name = "labelControl9";
            this.myNormalTablePanel1.SetRow(this.labelControl9, 1);
            this.labelControl9.Size = new System.Drawing.Size(58, 36);
            this.labelControl9.TabIndex = 7;
            this.labelControl9.Text = "Objekt-ID:";
            // 
            // myNormalTablePanel1
            // 
            this.myNormalTablePanel1.AutoSize = false;
            this.myNormalTablePanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.myNormalTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 5F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.myNormalTablePanel1.Controls.Add(this.labelControl31);
            this.myNormalTablePanel1.Controls.Add(this.labelControl9);
            this.myNormalTablePanel1.Controls.Add(this.protectFileCheckBox);
            this.myNormalTablePanel1.Controls.Add(this.categoryComboBox);
            this.myNormalTablePanel1.Controls.Add(this.objectIDTextBox);
            this.myNormalTablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myNormalTablePanel1.Location = new System.Drawing.Point(0, 0);
            this.myNormalTablePanel1.Name = "myNormalTablePanel1";
            this.myNormalTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.myNormalTablePanel1.Size = new System.Drawing.Size(268, 89);
            this.myNormalTablePanel1.TabIndex = 0;
            // 
            // EditFileAdvancedContentControl
            // 
            this.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.myNormalTablePanel1);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "EditFileAdvancedContentControl";
            this.Size = new System.Drawing.Size(268, 89);
            ((System.ComponentModel.ISupportInitialize)(this.objectIDTextBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.objectIDTextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.categoryComboBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.protectFileCheckBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).EndInit();
            this.myNormalTablePanel1.ResumeLayout(false);
            this.myNormalTablePanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
