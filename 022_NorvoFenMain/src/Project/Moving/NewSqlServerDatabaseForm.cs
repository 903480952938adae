/*
 * Dialog that asks for the name of a new SQL Server database and accepts it only if it passes a
 * fixed set of checks. Callers pass names to reject through Initialize before the form is shown,
 * because the name check walks that list and the list is null until then. Each text change calls
 * PerformUpdateUI, which reaches DoUpdateUI and enables OK only for an allowed name. After the
 * dialog closes, NewDatabaseName gives the trimmed name, or null if it is not allowed.
 */
using DevExpress.Utils;
using DevExpress.Utils.Layout;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Tools;

namespace NorvoFen.Main.Project.Moving
{
    public class NewSqlServerDatabaseForm : DevExpressXtraFormBase
    {
        #region Private methods

        /// <summary>
        /// Names that are rejected regardless of case; null until Initialize runs.
        /// </summary>
        List<string> _namesToIgnore;

        #endregion
        #region Designer methods

        private IContainer components = null;
        private MyTextEdit nameTextBox;
        private MyLabelControl labelForName;
        private MySimpleButton buttonCancel;
        private MySimpleButton buttonOK;
        private FormBottomPanel formBottomPanel1;
        private FormTopHorizontalLine formTopHorizontalLine;
        private MyFooterTablePanel tablePanel1;
        private MyFormMainContentTablePanel myFormMainContentTablePanel1;

        public NewSqlServerDatabaseForm()
        {
            InitializeComponent();
        }

        #endregion
        #region Public Methods

        /// <summary>
        /// Checks the trimmed text again rather than trusting the OK button state. For example, "
        /// Sales " gives "Sales", but it gives null when the ignore list holds "SALES".
        /// </summary>
        public string NewDatabaseName
        {
            get
            {
                if (!isAllowedName(nameTextBox.Text.Trim()))
                    return null;

                return nameTextBox.Text.Trim();
            }
        }

        public void Initialize(string[] namesToIgnore)
        {
            // A null or empty array becomes an empty list, so the check loop runs zero times
            // instead of failing.
            _namesToIgnore = null == namesToIgnore || namesToIgnore.Length <= 0 ? new List<string>() : namesToIgnore.ToList();
        }

        /// <summary>
        /// Rejects empty or whitespace-only input, any single quote or square bracket, and any
        /// ignored name matched ordinally without regard to case.
        /// </summary>
        bool isAllowedName(string name)
        {
            if (string.IsNullOrEmpty(name) || name.Trim().Length <= 0)
                return false;

            if (name.Contains("'") || name.Contains("[") || name.Contains("]"))
                return false;

            foreach (string nameToIgnore in _namesToIgnore)
                if (string.Compare(nameToIgnore, name.Trim(), StringComparison.OrdinalIgnoreCase) == 0)
                    return false;

            return true;
        }

        #endregion
        #region Overriden Methods

        public override void DoUpdateUI(UpdateUIInformation information)
        {
            // Skips the whole refresh when the update controller does not allow it, so OK keeps
            // its previous state.
            if (!information.CanDoUpdateUI(UuiController))
                return;

            base.DoUpdateUI(information);

            // OK stays disabled while the name fails the check, so the dialog can only close with
            // OK for an allowed name.
            buttonOK.Enabled = isAllowedName(nameTextBox.Text.Trim());
        }

        #endregion
        #region Private Methods

        /// <summary>
        /// Async void handler, so any exception is caught here and passed to the host's
        /// notification instead of escaping the event.
        /// </summary>
        async void NewSqlServerDatabaseFormLoad(object sender, EventArgs e)
        {
            try
            {
                CenterToParent();
                await InitiallyFillLists();
                await FillItemToControls();
                PerformUpdateUI(null);
            }
            catch (Exception ex)
            {
                MainHost.Instance.NotifyAboutException(ex);
            }
        }

        void NewSqlServerDatabaseFormFormClosing(object sender, FormClosingEventArgs e)
        {
        }

        /// <summary>
        /// Wired to both EditValueChanged and TextChanged, so the OK state is re-evaluated
        /// whichever event the editor raises.
        /// </summary>
        private void nameTextBox_TextChanged(object sender, EventArgs e)
        {
            PerformUpdateUI(null);
        }

        #endregion
        #region Private Methods

        /// <summary>
        /// Puts the caret in the name box once the dialog is visible.
        /// </summary>
        private void newSqlServerDatabaseFormShownControlOld(object sender, EventArgs e)
        {
            nameTextBox.Focus();
        }

        #endregion

        /// <summary>
        /// Disposes the designer component container before the base form cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            nameTextBox = new MyTextEdit();
            labelForName = new MyLabelControl();
            buttonCancel = new MySimpleButton();
            buttonOK = new MySimpleButton();
            formBottomPanel1 = new FormBottomPanel();
            tablePanel1 = new MyFooterTablePanel();
            formTopHorizontalLine = new FormTopHorizontalLine();
            myFormMainContentTablePanel1 = new MyFormMainContentTablePanel();
            ((ISupportInitialize)nameTextBox).BeginInit();
            ((ISupportInitialize)nameTextBox.Properties).BeginInit();
            formBottomPanel1.SuspendLayout();
            ((ISupportInitialize)tablePanel1).BeginInit();
            tablePanel1.SuspendLayout();
            ((ISupportInitialize)myFormMainContentTablePanel1).BeginInit();
            myFormMainContentTablePanel1.SuspendLayout();
            SuspendLayout();
            // 
            // nameTextBox
            // 
            nameTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            myFormMainContentTablePanel1.SetColumn(nameTextBox, 0);
            nameTextBox.Location = new Point(16, 36);
            nameTextBox.Margin = new Padding(0);
            nameTextBox.Name = "nameTextBox";
            nameTextBox.Properties.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            nameTextBox.Properties.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            nameTextBox.Properties.Appearance.Options.UseFont = true;
            nameTextBox.Properties.Appearance.Options.UseForeColor = true;
            nameTextBox.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            nameTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            nameTextBox.Properties.AutoHeight = false;
            nameTextBox.Properties.NullValuePrompt = null;
            nameTextBox.Properties.ShowNullValuePrompt = ShowNullValuePromptOptions.EmptyValue | ShowNullValuePromptOptions.EditorFocused | ShowNullValuePromptOptions.EditorReadOnly;
            myFormMainContentTablePanel1.SetRow(nameTextBox, 1);
            nameTextBox.Size = new Size(337, 30);
            nameTextBox.TabIndex = 1;
            nameTextBox.EditValueChanged += nameTextBox_TextChanged;
            nameTextBox.TextChanged += nameTextBox_TextChanged;
            // 
            // labelForName
            // 
            labelForName.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            labelForName.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            labelForName.Appearance.Options.UseFont = true;
            labelForName.Appearance.Options.UseForeColor = true;
            myFormMainContentTablePanel1.SetColumn(labelForName, 0);
            labelForName.IsGrayed = false;
            labelForName.Location = new Point(16, 16);
            labelForName.Margin = new Padding(0, 0, 0, 3);
            labelForName.Name = "labelForName";
            myFormMainContentTablePanel1.SetRow(labelForName, 0);
            labelForName.Size = new Size(167, 17);
            labelForName.TabIndex = 0;
            labelForName.Text = "&Name der neuen Datenbank:";
            // 
            // buttonCancel
            // 
            buttonCancel.Appearance.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point);
            buttonCancel.Appearance.Options.UseFont = true;
            buttonCancel.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            buttonCancel.AppearanceDisabled.Options.UseForeColor = true;
            tablePanel1.SetColumn(buttonCancel, 2);
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.Dock = DockStyle.Fill;
            buttonCancel.ImageOptions.AllowGlyphSkinning = DefaultBoolean.True;
            buttonCancel.InternalCaptionOffset = new Point(0, 0);
            buttonCancel.InternalImageOffset = new Point(0, 0);
            buttonCancel.Location = new Point(246, 0);
            buttonCancel.Margin = new Padding(0);
            buttonCancel.Name = "buttonCancel";
            tablePanel1.SetRow(buttonCancel, 0);
            buttonCancel.Size = new Size(93, 26);
            buttonCancel.TabIndex = 3;
            buttonCancel.Text = "ABBRECHEN";
            buttonCancel.WantDrawFocusRectangle = true;
            // 
            // buttonOK
            // 
            buttonOK.Appearance.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point);
            buttonOK.Appearance.Options.UseFont = true;
            buttonOK.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            buttonOK.AppearanceDisabled.Options.UseForeColor = true;
            tablePanel1.SetColumn(buttonOK, 1);
            buttonOK.DialogResult = DialogResult.OK;
            buttonOK.Dock = DockStyle.Fill;
            buttonOK.ImageOptions.AllowGlyphSkinning = DefaultBoolean.True;
            buttonOK.InternalCaptionOffset = new Point(0, 0);
            buttonOK.InternalImageOffset = new Point(0, 0);
            buttonOK.Location = new Point(148, 0);
            buttonOK.Margin = new Padding(0, 0, 5, 0);
            buttonOK.Name = "buttonOK";
            tablePanel1.SetRow(buttonOK, 0);
            buttonOK.Size = new Size(93, 26);
            buttonOK.TabIndex = 2;
            buttonOK.Text = "OK";
            buttonOK.WantDrawFocusRectangle = true;
            // 
            // formBottomPanel1
            // 
            formBottomPanel1.Controls.Add(tablePanel1);
            formBottomPanel1.Dock = DockStyle.Bottom;
            formBottomPanel1.Font = new Font("Segoe UI", 13F, FontStyle.Regular, GraphicsUnit.Point);
            formBottomPanel1.Location = new Point(0, 88);
            formBottomPanel1.Name = "formBottomPanel1";
            formBottomPanel1.Size = new Size(369, 44);
            formBottomPanel1.TabIndex = 16;
            // 
            // tablePanel1
            // 
            tablePanel1.Appearance.BackColor = Color.Transparent;
            tablePanel1.Appearance.Options.UseBackColor = true;
            tablePanel1.AutoSize = false;
            tablePanel1.Columns.AddRange(new TablePanelColumn[] { new TablePanelColumn(TablePanelEntityStyle.Relative, 100F), new TablePanelColumn(TablePanelEntityStyle.Absolute, 98F), new TablePanelColumn(TablePanelEntityStyle.Absolute, 93F) });
            tablePanel1.Controls.Add(buttonOK);
            tablePanel1.Controls.Add(buttonCancel);
            tablePanel1.Dock = DockStyle.Fill;
            tablePanel1.Location = new Point(15, 9);
            tablePanel1.Name = "tablePanel1";
            tablePanel1.Rows.AddRange(new TablePanelRow[] { new TablePanelRow(TablePanelEntityStyle.Absolute, 26F), new TablePanelRow(TablePanelEntityStyle.Relative, 100F) });
            tablePanel1.Size = new Size(339, 26);
            tablePanel1.TabIndex = 0;
            // 
            // formTopHorizontalLine
            // 
            formTopHorizontalLine.Dock = DockStyle.Top;
            formTopHorizontalLine.Font = new Font("Segoe UI Semibold", 13F, FontStyle.Regular, GraphicsUnit.Point);
            formTopHorizontalLine.Location = new Point(0, 0);
            formTopHorizontalLine.Name = "formTopHorizontalLine";
            formTopHorizontalLine.Size = new Size(369, 1);
            formTopHorizontalLine.TabIndex = 17;
            // 
            // myFormMainContentTablePanel1
            // 
            myFormMainContentTablePanel1.AutoSize = true;
            myFormMainContentTablePanel1.Columns.AddRange(new TablePanelColumn[] { new TablePanelColumn(TablePanelEntityStyle.Relative, 100F) });
            myFormMainContentTablePanel1.Controls.Add(labelForName);
            myFormMainContentTablePanel1.Controls.Add(nameTextBox);
            myFormMainContentTablePanel1.Dock = DockStyle.Fill;
            myFormMainContentTablePanel1.Location = new Point(0, 1);
            myFormMainContentTablePanel1.Name = "myFormMainContentTablePanel1";
            myFormMainContentTablePanel1.Rows.AddRange(new TablePanelRow[] { new TablePanelRow(TablePanelEntityStyle.AutoSize, 26F), new TablePanelRow(TablePanelEntityStyle.AutoSize, 26F), new TablePanelRow(TablePanelEntityStyle.Relative, 100F) });
            myFormMainContentTablePanel1.Size = new Size(369, 87);
            myFormMainContentTablePanel1.TabIndex = 0;
            // 
            // NewSqlServerDatabaseForm
            // 
            AcceptButton = buttonOK;
            Appearance.BackColor = Color.FromArgb(250, 250, 250);
            Appearance.ForeColor = Color.FromArgb(54, 59, 67);
            Appearance.Options.UseBackColor = true;
            Appearance.Options.UseFont = true;
            Appearance.Options.UseForeColor = true;
            AutoScaleDimensions = new SizeF(7F, 17F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = buttonCancel;
            ClientSize = new Size(369, 132);
            Controls.Add(myFormMainContentTablePanel1);
            Controls.Add(formBottomPanel1);
            Controls.Add(formTopHorizontalLine);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "NewSqlServerDatabaseForm";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Neue Datenbank erstellen";
            FormClosing += NewSqlServerDatabaseFormFormClosing;
            Load += NewSqlServerDatabaseFormLoad;
            Shown += newSqlServerDatabaseFormShownControlOld;
            ((ISupportInitialize)nameTextBox.Properties).EndInit();
            ((ISupportInitialize)nameTextBox).EndInit();
            formBottomPanel1.ResumeLayout(false);
            formBottomPanel1.PerformLayout();
            ((ISupportInitialize)tablePanel1).EndInit();
            tablePanel1.ResumeLayout(false);
            ((ISupportInitialize)myFormMainContentTablePanel1).EndInit();
            myFormMainContentTablePanel1.ResumeLayout(false);
            myFormMainContentTablePanel1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
