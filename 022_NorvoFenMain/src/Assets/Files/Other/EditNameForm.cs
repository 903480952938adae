/*
 * A modal dialog for renaming a web asset category or naming a new folder. Callers construct it,
 * call Initialize with the category and a list of forbidden names, then show it. Each edit of the
 * text box triggers a UI update, which enables OK only for a non-empty trimmed name that matches
 * no forbidden entry. Clicking OK writes the trimmed name into the category and validates it. If
 * validation fails, the dialog result is reset to None and the exception is rethrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal;
using NorvoFen.Main.Tools;
using NorvoFen.RuntimeBase.App;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets;
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;
using ZetaShortPaths;

namespace NorvoFen.Main.Assets.Files.Other
{
    public class EditNameForm : DevExpressXtraFormBase
    {
        private NorvoFen.RuntimeBusinessLogic.Webbing.Assets.WebAssetCategory _category;

        private List<string> _forbidden;

        private System.ComponentModel.IContainer components = null;

        private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton buttonCancel;

        private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton buttonOK;

        private NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit nameTextBox;

        private NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormBottomPanel formBottomPanel1;

        private NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormTopHorizontalLine formTopHorizontalLine;

        private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyFooterTablePanel tablePanel1;

        private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyFormMainContentTablePanel myFormMainContentTablePanel2;

        public EditNameForm()
        {
            this.InitializeComponent();
        }

        public override void DoUpdateUI(UpdateUIInformation information)
        {
            if (!information.CanDoUpdateUI(base.UuiController))
            {
                return;
            }
            base.DoUpdateUI(information);
            string text = ((Control)this.nameTextBox).Text.Trim();
            // If Initialize was never called, _forbidden is null, so `?.Any` yields null and `null
            // == false` is false, which leaves OK disabled. Example: with forbidden ["Docs"] and
            // text " Docs ", the trimmed "Docs" matches, so OK is disabled.
            this.buttonOK.Enabled = !string.IsNullOrEmpty(text) && _forbidden?.Any((string f) => f.EqualsNoCase(text)) == false;
        }

        public void Initialize(bool isNew, WebAssetCategory category, string[] forbidden, string alternativeName = null)
        {
            this._category = category;
            // A null array becomes an empty list so that the check in DoUpdateUI evaluates to
            // false rather than null, which lets OK be enabled.
            this._forbidden = ((forbidden == null) ? new List<string>() : forbidden.ToList());
            ((Control)this.nameTextBox).Text = (string.IsNullOrEmpty(alternativeName) ? category.UINameIntelligent : alternativeName);
            // The default title set in InitializeComponent is for renaming; only a new folder
            // replaces it.
            if (isNew)
            {
                base.Text = "Neuer Ordner";
            }
        }

        private void EditNameForm_Load(object sender, EventArgs e)
        {
            base.CenterToParent();
        }

        private void EditNameForm_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        private void nameTextBox_EditValueChanged(object sender, EventArgs e)
        {
            // Re-runs DoUpdateUI so the OK button's enabled state follows every edit.
            base.PerformUpdateUI(null);
        }

        private void EditNameForm_Shown(object sender, EventArgs e)
        {
            ((Control)this.nameTextBox).Focus();
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            try
            {
                // With no category, OK closes the dialog without storing the name anywhere.
                if (_category != null)
                {
                    _category.UIName = ((Control)this.nameTextBox).Text.Trim();
                    ((WebObjectBase)_category).Validate(true);
                }
            }
            catch (ValidationException)
            {
                // Clears the OK result the button assigned, so the form does not close on an
                // invalid name.
                base.DialogResult = DialogResult.None;
                throw;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The text box sits in an auto-sized middle row between two 50% rows, which keeps it
        /// vertically centred. OK and Cancel are wired as the form's Accept and Cancel buttons.
        /// </summary>
        private void InitializeComponent()
        {
            this.nameTextBox = new MyTextEdit();
            this.buttonCancel = new MySimpleButton();
            this.buttonOK = new MySimpleButton();
            this.formBottomPanel1 = new FormBottomPanel();
            this.tablePanel1 = new MyFooterTablePanel();
            this.formTopHorizontalLine = new FormTopHorizontalLine();
            this.myFormMainContentTablePanel2 = new MyFormMainContentTablePanel();
            ((System.ComponentModel.ISupportInitialize)(object)this.nameTextBox).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.nameTextBox.Properties).BeginInit();
            this.formBottomPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.tablePanel1).BeginInit();
            this.tablePanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.myFormMainContentTablePanel2).BeginInit();
            this.myFormMainContentTablePanel2.SuspendLayout();
            base.SuspendLayout();
            ((DevExpress.Utils.Layout.TablePanel)(object)this.myFormMainContentTablePanel2).SetColumn(this.nameTextBox, 0);
            this.nameTextBox.Dock = System.Windows.Forms.DockStyle.Top;
            ((DevExpress.XtraEditors.BaseEdit)this.nameTextBox).EditValue = "";
            ((Control)this.nameTextBox).Location = new System.Drawing.Point(16, 18);
            ((Control)this.nameTextBox).Margin = new System.Windows.Forms.Padding(0);
            ((Control)this.nameTextBox).Name = "nameTextBox";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.nameTextBox.Properties).Appearance.Font = new System.Drawing.Font("Segoe UI", 10f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.nameTextBox.Properties).Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.nameTextBox.Properties).Appearance.Options.UseFont = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.nameTextBox.Properties).Appearance.Options.UseForeColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.nameTextBox.Properties).AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.nameTextBox.Properties).AppearanceDisabled.Options.UseForeColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.nameTextBox.Properties).AutoHeight = false;
            ((DevExpress.XtraEditors.Repository.RepositoryItemTextEdit)this.nameTextBox.Properties).NullValuePrompt = "Name des Ordners";
            ((DevExpress.XtraEditors.Repository.RepositoryItemTextEdit)this.nameTextBox.Properties).ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.NullValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused;
            ((DevExpress.Utils.Layout.TablePanel)(object)this.myFormMainContentTablePanel2).SetRow(this.nameTextBox, 1);
            ((Control)this.nameTextBox).Size = new System.Drawing.Size(301, 30);
            ((Control)this.nameTextBox).TabIndex = 0;
            ((DevExpress.XtraEditors.BaseEdit)this.nameTextBox).EditValueChanged += new System.EventHandler(nameTextBox_EditValueChanged);
            ((DevExpress.XtraEditors.BaseStyleControl)this.buttonCancel).Appearance.Font = new System.Drawing.Font("Segoe UI", 9f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            ((DevExpress.XtraEditors.BaseStyleControl)this.buttonCancel).Appearance.Options.UseFont = true;
            ((DevExpress.XtraEditors.BaseButton)this.buttonCancel).AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            ((DevExpress.XtraEditors.BaseButton)this.buttonCancel).AppearanceDisabled.Options.UseForeColor = true;
            ((DevExpress.Utils.Layout.TablePanel)(object)this.tablePanel1).SetColumn(this.buttonCancel, 2);
            ((DevExpress.XtraEditors.BaseButton)this.buttonCancel).DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Dock = System.Windows.Forms.DockStyle.Fill;
            ((DevExpress.XtraEditors.SimpleButton)this.buttonCancel).ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.buttonCancel.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            this.buttonCancel.InternalImageOffset = new System.Drawing.Point(0, 0);
            ((Control)this.buttonCancel).Location = new System.Drawing.Point(210, 0);
            ((Control)this.buttonCancel).Margin = new System.Windows.Forms.Padding(0);
            ((Control)this.buttonCancel).Name = "buttonCancel";
            ((DevExpress.Utils.Layout.TablePanel)(object)this.tablePanel1).SetRow(this.buttonCancel, 0);
            ((Control)this.buttonCancel).Size = new System.Drawing.Size(93, 26);
            ((Control)this.buttonCancel).TabIndex = 1;
            ((Control)this.buttonCancel).Text = "ABBRECHEN";
            this.buttonCancel.WantDrawFocusRectangle = true;
            ((DevExpress.XtraEditors.BaseStyleControl)this.buttonOK).Appearance.Font = new System.Drawing.Font("Segoe UI", 9f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            ((DevExpress.XtraEditors.BaseStyleControl)this.buttonOK).Appearance.Options.UseFont = true;
            ((DevExpress.XtraEditors.BaseButton)this.buttonOK).AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            ((DevExpress.XtraEditors.BaseButton)this.buttonOK).AppearanceDisabled.Options.UseForeColor = true;
            ((DevExpress.Utils.Layout.TablePanel)(object)this.tablePanel1).SetColumn(this.buttonOK, 1);
            ((DevExpress.XtraEditors.BaseButton)this.buttonOK).DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Dock = System.Windows.Forms.DockStyle.Fill;
            ((DevExpress.XtraEditors.SimpleButton)this.buttonOK).ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.buttonOK.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            this.buttonOK.InternalImageOffset = new System.Drawing.Point(0, 0);
            ((Control)this.buttonOK).Location = new System.Drawing.Point(112, 0);
            ((Control)this.buttonOK).Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            ((Control)this.buttonOK).Name = "buttonOK";
            ((DevExpress.Utils.Layout.TablePanel)(object)this.tablePanel1).SetRow(this.buttonOK, 0);
            ((Control)this.buttonOK).Size = new System.Drawing.Size(93, 26);
            ((Control)this.buttonOK).TabIndex = 0;
            ((Control)this.buttonOK).Text = "OK";
            this.buttonOK.WantDrawFocusRectangle = true;
            ((Control)this.buttonOK).Click += new System.EventHandler(buttonOK_Click);
            ((Control)this.formBottomPanel1).Controls.Add(this.tablePanel1);
            this.formBottomPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            ((Control)this.formBottomPanel1).Font = new System.Drawing.Font("Segoe UI", 13f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            ((Control)this.formBottomPanel1).Location = new System.Drawing.Point(0, 66);
            ((Control)this.formBottomPanel1).Name = "formBottomPanel1";
            ((Control)this.formBottomPanel1).Size = new System.Drawing.Size(333, 44);
            ((Control)this.formBottomPanel1).TabIndex = 1;
            ((DevExpress.XtraEditors.XtraScrollableControl)this.tablePanel1).Appearance.BackColor = System.Drawing.Color.Transparent;
            ((DevExpress.XtraEditors.XtraScrollableControl)this.tablePanel1).Appearance.Options.UseBackColor = true;
            ((Control)this.tablePanel1).AutoSize = false;
            ((DevExpress.Utils.Base.XtraCollection<DevExpress.Utils.Layout.TablePanelColumn>)(object)((DevExpress.Utils.Layout.TablePanel)(object)this.tablePanel1).Columns).AddRange(new DevExpress.Utils.Layout.TablePanelColumn[3]
            {
                new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100f),
                new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 98f),
                new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 93f)
            });
            ((Control)this.tablePanel1).Controls.Add(this.buttonOK);
            ((Control)this.tablePanel1).Controls.Add(this.buttonCancel);
            this.tablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            ((Control)this.tablePanel1).Location = new System.Drawing.Point(15, 9);
            ((Control)this.tablePanel1).Name = "tablePanel1";
            ((DevExpress.Utils.Base.XtraCollection<DevExpress.Utils.Layout.TablePanelRow>)(object)((DevExpress.Utils.Layout.TablePanel)(object)this.tablePanel1).Rows).AddRange(new DevExpress.Utils.Layout.TablePanelRow[2]
            {
                new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26f),
                new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100f)
            });
            ((Control)this.tablePanel1).Size = new System.Drawing.Size(303, 26);
            ((Control)this.tablePanel1).TabIndex = 0;
            this.formTopHorizontalLine.Dock = System.Windows.Forms.DockStyle.Top;
            ((Control)this.formTopHorizontalLine).Font = new System.Drawing.Font("Segoe UI Semibold", 13f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            ((Control)this.formTopHorizontalLine).Location = new System.Drawing.Point(0, 0);
            ((Control)this.formTopHorizontalLine).Name = "formTopHorizontalLine";
            ((Control)this.formTopHorizontalLine).Size = new System.Drawing.Size(333, 1);
            ((Control)this.formTopHorizontalLine).TabIndex = 9;
            ((DevExpress.Utils.Base.XtraCollection<DevExpress.Utils.Layout.TablePanelColumn>)(object)((DevExpress.Utils.Layout.TablePanel)(object)this.myFormMainContentTablePanel2).Columns).AddRange(new DevExpress.Utils.Layout.TablePanelColumn[1]
            {
                new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100f)
            });
            ((Control)this.myFormMainContentTablePanel2).Controls.Add(this.nameTextBox);
            this.myFormMainContentTablePanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            ((Control)this.myFormMainContentTablePanel2).Location = new System.Drawing.Point(0, 1);
            ((Control)this.myFormMainContentTablePanel2).Name = "myFormMainContentTablePanel2";
            ((DevExpress.Utils.Base.XtraCollection<DevExpress.Utils.Layout.TablePanelRow>)(object)((DevExpress.Utils.Layout.TablePanel)(object)this.myFormMainContentTablePanel2).Rows).AddRange(new DevExpress.Utils.Layout.TablePanelRow[3]
            {
                new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 50f),
                new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Auto, 100f),
                new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 50f)
            });
            ((Control)this.myFormMainContentTablePanel2).Size = new System.Drawing.Size(333, 65);
            ((Control)this.myFormMainContentTablePanel2).TabIndex = 0;
            base.AcceptButton = this.buttonOK;
            base.Appearance.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            base.Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            base.Appearance.Options.UseBackColor = true;
            base.Appearance.Options.UseFont = true;
            base.Appearance.Options.UseForeColor = true;
            base.AutoScaleDimensions = new System.Drawing.SizeF(7f, 17f);
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            base.CancelButton = this.buttonCancel;
            ((System.Windows.Forms.Control)(object)this).ClientSize = new System.Drawing.Size(333, 110);
            ((System.Windows.Forms.Control)(object)this).Controls.Add(this.myFormMainContentTablePanel2);
            ((System.Windows.Forms.Control)(object)this).Controls.Add(this.formBottomPanel1);
            ((System.Windows.Forms.Control)(object)this).Controls.Add(this.formTopHorizontalLine);
            ((System.Windows.Forms.Form)(object)this).FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            ((System.Windows.Forms.Form)(object)this).MaximizeBox = false;
            ((System.Windows.Forms.Form)(object)this).MinimizeBox = false;
            ((System.Windows.Forms.Control)(object)this).Name = "EditNameForm";
            ((System.Windows.Forms.Form)(object)this).ShowIcon = false;
            ((System.Windows.Forms.Form)(object)this).ShowInTaskbar = false;
            ((System.Windows.Forms.Form)(object)this).StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            base.Text = "Ordner umbenennen";
            base.FormClosing += new System.Windows.Forms.FormClosingEventHandler(EditNameForm_FormClosing);
            base.Load += new System.EventHandler(EditNameForm_Load);
            base.Shown += new System.EventHandler(EditNameForm_Shown);
            ((System.ComponentModel.ISupportInitialize)this.nameTextBox.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)(object)this.nameTextBox).EndInit();
            this.formBottomPanel1.ResumeLayout(false);
            this.formBottomPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)this.tablePanel1).EndInit();
            this.tablePanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.myFormMainContentTablePanel2).EndInit();
            this.myFormMainContentTablePanel2.ResumeLayout(false);
            this.myFormMainContentTablePanel2.PerformLayout();
            base.ResumeLayout(false);
        }
    }
}
