/*
 * Edits the Name of the owner form's selected object in one text box. Initialize must run before
 * FillItemToControls or FillControlsToItem, because both read the owner's SelectedObject. Every
 * edit in the box requests a UI update.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.Main.Tools;

namespace NorvoFen.Main.UserManagement.Import
{
    public class ActiveDirectoryImportSettingsContentControl : ExtendedControls.Core.Skinning.CustomUserControl.DevExpressXtraUserControlBase
    {
        /// <summary>
        /// Set only by Initialize and null until then, so the fill methods fail if called before
        /// it.
        /// </summary>
        private ActiveDirectoryImportConfigurationEditForm _owner;

        private IContainer components;
        private ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit nameTextBox;
        private ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl label5;
        private ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel myNormalTablePanel1;

        public ActiveDirectoryImportSettingsContentControl()
        {
            InitializeComponent();
            if (DesignModeHelper.IsDesignMode) return;
        }

        public void Initialize(ActiveDirectoryImportConfigurationEditForm owner)
        {
            _owner = owner;
        }

        public override void DoUpdateUI(UpdateUIInformation information)
        {
            // The base update runs only when the update information allows it for this control's
            // controller.
            if (information.CanDoUpdateUI(UuiController))
            {
                base.DoUpdateUI(information);
            }
        }

        public override void FillItemToControls()
        {
            base.FillItemToControls();
            nameTextBox.Text = _owner.SelectedObject.Name;
        }

        public override void FillControlsToItem()
        {
            base.FillControlsToItem();
            // The name is stored trimmed, so "  Sales  " is saved as "Sales".
            _owner.SelectedObject.Name = nameTextBox.Text.Trim();
        }

        public bool CanOK()
        {
            // Whitespace-only input counts as empty: "   " trims to length 0 and returns false.
            return (nameTextBox.Text.Trim().Length > 0);
        }

        #region Event handler

        private void nameTextBox_TextChanged(object sender, EventArgs e)
        {
            // Wired to EditValueChanged in InitializeComponent, so each edit requests a UI
            // refresh.
            base.PerformUpdateUI(null);
        }

        #endregion

        #region Component Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never creates components, so it can still be null here.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            nameTextBox = new ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit();
            label5 = new ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            myNormalTablePanel1 = new ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();

            ((ISupportInitialize)nameTextBox).BeginInit();
            ((ISupportInitialize)myNormalTablePanel1).BeginInit();
            myNormalTablePanel1.SuspendLayout();
            SuspendLayout();

            // 
            // nameTextBox
            //
            nameTextBox.BorderSkinInfo.SkinElementNameDisabled = "RalvenorTextBorderDisabled";
            nameTextBox.BorderSkinInfo.SkinElementNameFocused = "RalvenorTextBorderFocused";
            nameTextBox.BorderSkinInfo.SkinElementNameHover = "RalvenorTextBorderHover";
            nameTextBox.BorderSkinInfo.SkinElementNameNormal = "RalvenorTextBorder";
            myNormalTablePanel1.SetColumn(nameTextBox, 0);
            nameTextBox.Dock = DockStyle.Fill;
            nameTextBox.Location = new System.Drawing.Point(0, 21);
            nameTextBox.Margin = new Padding(0);
            nameTextBox.Name = "nameTextBox";
            myNormalTablePanel1.SetRow(nameTextBox, 1);
            nameTextBox.Size = new System.Drawing.Size(199, 30);
            nameTextBox.TabIndex = 3;
            nameTextBox.EditValueChanged += nameTextBox_TextChanged;

            // 
            // label5
            // 
            label5.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            label5.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            label5.Appearance.Options.UseFont = true;
            label5.Appearance.Options.UseForeColor = true;

            myNormalTablePanel1.SetColumn(label5, 0);
            label5.IsGrayed = false;
            label5.Location = new System.Drawing.Point(0, 0);
            label5.Margin = new Padding(0, 0, 0, 4);
            label5.Name = "label5";
            myNormalTablePanel1.SetRow(label5, 0);
            label5.Size = new System.Drawing.Size(38, 17);
            label5.TabIndex = 2;
            label5.Text = "&Name:";

            // 
            // myNormalTablePanel1
            // 
            myNormalTablePanel1.AutoSize = true;
            myNormalTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] { new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F) });
            myNormalTablePanel1.Controls.Add(label5);
            myNormalTablePanel1.Controls.Add(nameTextBox);
            myNormalTablePanel1.Dock = DockStyle.Fill;
            myNormalTablePanel1.Location = new System.Drawing.Point(0, 0);
            myNormalTablePanel1.Name = "myNormalTablePanel1";
            myNormalTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            myNormalTablePanel1.Size = new System.Drawing.Size(199, 58);
            myNormalTablePanel1.TabIndex = 12;

            // 
            // ActiveDirectoryImportSettingsContentControl
            // 
            Appearance.BackColor = System.Drawing.Color.Transparent;
            Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            Appearance.Options.UseBackColor = true;
            Appearance.Options.UseFont = true;
            Appearance.Options.UseForeColor = true;
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(myNormalTablePanel1);
            Name = "ActiveDirectoryImportSettingsContentControl";
            Size = new System.Drawing.Size(199, 58);

            ((ISupportInitialize)nameTextBox).EndInit();
            ((ISupportInitialize)myNormalTablePanel1).EndInit();
            myNormalTablePanel1.ResumeLayout(false);
            myNormalTablePanel1.PerformLayout();

            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
