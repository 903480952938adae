/*
 * Shows a log window: callers write messages through LogTarget into the logging control, and the
 * footer shows an average transfer rate next to a clear button and a close button. A close by the
 * user only hides the form, so one instance keeps its log, and CheckIsVisibleAndActivate finds
 * that instance among the open forms and raises it. On load the form restores its saved window
 * state, subscribes to log text changes and copies the project's write-log-file setting. Each text
 * change reruns the UI update, which shows the clear button's column only while the log holds
 * text. The write-to-disk flag is read again from the project settings on load, on each visibility
 * change and on each NotifyError call.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Linq;
using DevExpress.Utils;
using Zeta.VoyagerLibrary.Core.WinForms.Persistance;
using NorvoFen.CommonInterfaces;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Tools;

namespace NorvoFen.Main.BuildPublish.StatusIndicator
{
    public class BackgroundBuildPublishLogForm : DevExpressXtraFormBase
    {
        private System.ComponentModel.IContainer components = null;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton CmdClose;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormBottomPanel formBottomPanel1;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Footer.MyFormFooterSimpleButton buttonOptions;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl avgSpeedLabel;
        private NorvoFen.RuntimeGui.MiscControls.LoggingRichEditControl loggingControl;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormTopHorizontalLine formTopHorizontalLine;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyFooterTablePanel tablePanel2;

        public BackgroundBuildPublishLogForm()
        {
            InitializeComponent();
            // At design time the label keeps its "<AVG>" placeholder; at run time it starts empty
            // until a rate is set.
            if (!DesignModeHelper.IsDesignMode)
            {
                this.avgSpeedLabel.Text = string.Empty;
            }
        }

        /// <summary>
        /// Exposes the logging control itself as the sink, so writers need no reference to the
        /// form.
        /// </summary>
        public ILogTarget LogTarget
        {
            get { return this.loggingControl; }
        }

        public int ProgressMaximum { get; set; }
        public int ProgressMinimum { get; set; }

        public void SetAverageTransferRate(string avg)
        {
            // Null becomes empty and surrounding whitespace is dropped, so " 1.2 MB/s " shows as
            // "1.2 MB/s" and an empty string blanks the label.
            this.avgSpeedLabel.Text = (avg ?? string.Empty).Trim();
        }

        public override void DoUpdateUI(NorvoFen.ExtendedControls.Core.General.UIUpdating.UpdateUIInformation information)
        {
            // When CanDoUpdateUI refuses for this form's controller, both the base update and the
            // column toggle are skipped.
            if (information.CanDoUpdateUI(this.UuiController))
            {
                base.DoUpdateUI(information);

                // With a TextLength of 0 the clear button's column (column 0) is hidden, since
                // there is nothing to clear.
                this.buttonOptions.SetParentTablePanelColumnVisibility(this.loggingControl.TextLength > 0, true);
            }
        }

        /// <summary>
        /// Being async void, no caller can observe failures, so the catch below passes every
        /// exception to NotifyAboutException.
        /// </summary>
        private async void BackgroundBuildPublishLogForm_Load(object sender, System.EventArgs e)
        {
            try
            {
                if (!DesignModeHelper.IsDesignMode)
                {
                    WinFormsPersistanceHelper.RestoreState(MainHost.Instance.ApplicationLifetimeStorage, this, null);
                    // Centring runs after the restore, so the window ends up centred on screen.
                    CenterToScreen();
                    // Hooked here rather than in the designer, so design mode never subscribes.
                    this.loggingControl.TextChanged += new System.EventHandler(this.loggingControl_TextChanged);

                    this.loggingControl.WantWriteLogToDisk = MainHost.Instance.Project.SettingsGeneral.WantWriteLogFile;

                    await InitiallyFillLists();
                    await FillItemToControls();

                    // A final update after filling makes the clear button's visibility match the
                    // initial log content.
                    PerformUpdateUI(null);
                }
            }
            catch (Exception ex)
            {
                MainHost.Instance.NotifyAboutException(ex);
            }
        }

        private void BackgroundBuildPublishLogForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            switch(e.CloseReason)
            {                
                case CloseReason.UserClosing:
                    // A close by the user is cancelled and the form is only hidden, so the log and
                    // its contents survive; TopMost is cleared so the hidden form does not come
                    // back above other windows.
                    e.Cancel = true;
                    Hide();
                    TopMost = false;
                    break;
                case CloseReason.None:
                case CloseReason.MdiFormClosing:
                case CloseReason.WindowsShutDown:
                case CloseReason.FormOwnerClosing:
                case CloseReason.ApplicationExitCall:
                case CloseReason.TaskManagerClosing:
                    // Size and position are saved only on these paths, where the form really
                    // closes; the cancelled user close above never reaches this.
                    WinFormsPersistanceHelper.SaveState(MainHost.Instance.ApplicationLifetimeStorage, this, null);
                    break;
            }
        }

        private void loggingControl_TextChanged(object sender, System.EventArgs e)
        {
            PerformUpdateUI(null);
        }

        private void CmdClose_Click(object sender, System.EventArgs e)
        {
            // Hides instead of closing, matching the user-close path in FormClosing, so the log is
            // kept.
            Hide();
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);

            // Runs on both show and hide, so a changed project setting takes effect the next time
            // the window appears.
            this.loggingControl.WantWriteLogToDisk = MainHost.Instance.Project.SettingsGeneral.WantWriteLogFile;
        }

        public void NotifyError()
        {
            this.loggingControl.WantWriteLogToDisk = MainHost.Instance.Project.SettingsGeneral.WantWriteLogFile;
        }

        private void buttonOptions_Click(object sender, EventArgs e)
        {
            // The clear button resets the rate label, empties the log and then updates the UI,
            // which hides its own column because the text is now empty.
            SetAverageTransferRate(string.Empty);

            this.loggingControl.ClearLog();
            PerformUpdateUI(null);
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();

            // Applied once the control exists, so the current skin's text box colour replaces the
            // designer default.
            this.loggingControl.BackColor = ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.TextBoxAppearanceInfos.DialogTextBoxBackgroundColor;
        }

        public static bool CheckIsVisibleAndActivate()
        {
            // Matches the exact type only, so subclasses are not found, and takes the first match.
            var form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType()==typeof(BackgroundBuildPublishLogForm));
            if (form == null)
            {
                // False tells the caller that no instance is open and one has to be created.
                return false;
            }
            var logForm = (BackgroundBuildPublishLogForm)form;
            logForm.ShowIntelligent(wantTopMost: true);

            return true;
        }

        public void ShowIntelligent(bool wantTopMost)
        {
            // TopMost is set before Show, so the form appears above other windows; BringToFront
            // and Activate also raise and focus a form that is already visible.
            this.TopMost = wantTopMost;

            Show();
            BringToFront();
            Activate();
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Win-Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(BackgroundBuildPublishLogForm));
            CmdClose = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
            formBottomPanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormBottomPanel();
            tablePanel2 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyFooterTablePanel();
            buttonOptions = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Footer.MyFormFooterSimpleButton();
            avgSpeedLabel = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            loggingControl = new NorvoFen.RuntimeGui.MiscControls.LoggingRichEditControl();
            formTopHorizontalLine = new NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormTopHorizontalLine();
            this.formBottomPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tablePanel2)).BeginInit();
            this.tablePanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // CmdClose
            // 
            this.CmdClose.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.CmdClose.Appearance.Options.UseFont = true;
            this.CmdClose.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            this.CmdClose.AppearanceDisabled.Options.UseForeColor = true;
            this.tablePanel2.SetColumn(this.CmdClose, 2);
            this.CmdClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CmdClose.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CmdClose.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.CmdClose.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            this.CmdClose.InternalImageOffset = new System.Drawing.Point(0, 0);
            this.CmdClose.Location = new System.Drawing.Point(295, 0);
            this.CmdClose.Margin = new System.Windows.Forms.Padding(0);
            this.CmdClose.Name = "CmdClose";
            this.tablePanel2.SetRow(this.CmdClose, 0);
            this.CmdClose.Size = new System.Drawing.Size(93, 26);
            this.CmdClose.TabIndex = 0;
            this.CmdClose.Text = "SCHLIESSEN";
            this.CmdClose.WantDrawFocusRectangle = true;
            this.CmdClose.Click += new System.EventHandler(this.CmdClose_Click);
            // 
            // formBottomPanel1
            // 
            this.formBottomPanel1.Controls.Add(this.tablePanel2);
            this.formBottomPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.formBottomPanel1.Font = new System.Drawing.Font("Segoe UI", 13F);
            this.formBottomPanel1.Location = new System.Drawing.Point(0, 326);
            this.formBottomPanel1.Name = "formBottomPanel1";
            this.formBottomPanel1.Size = new System.Drawing.Size(418, 44);
            this.formBottomPanel1.TabIndex = 0;
            // 
            // tablePanel2
            // 
            this.tablePanel2.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.tablePanel2.Appearance.Options.UseBackColor = true;
            this.tablePanel2.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 31F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 93F)});
            this.tablePanel2.Controls.Add(this.buttonOptions);
            this.tablePanel2.Controls.Add(this.avgSpeedLabel);
            this.tablePanel2.Controls.Add(this.CmdClose);
            this.tablePanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tablePanel2.Location = new System.Drawing.Point(15, 9);
            this.tablePanel2.Name = "tablePanel2";
            this.tablePanel2.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.tablePanel2.Size = new System.Drawing.Size(388, 26);
            this.tablePanel2.TabIndex = 0;
            // 
            // buttonOptions
            // 
            this.buttonOptions.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.buttonOptions.Appearance.Options.UseFont = true;
            this.tablePanel2.SetColumn(this.buttonOptions, 0);
            this.buttonOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonOptions.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.buttonOptions.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.buttonOptions.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("buttonOptions.ImageOptions.SvgImage")));
            this.buttonOptions.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            this.buttonOptions.InternalImageOffset = new System.Drawing.Point(0, 0);
            this.buttonOptions.Location = new System.Drawing.Point(0, 0);
            this.buttonOptions.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.buttonOptions.Name = "buttonOptions";
            this.tablePanel2.SetRow(this.buttonOptions, 0);
            this.buttonOptions.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
            this.buttonOptions.Size = new System.Drawing.Size(26, 26);
            this.buttonOptions.TabIndex = 1;
            this.buttonOptions.TabStop = false;
            this.buttonOptions.ToolTip = "Löschen";
            this.buttonOptions.Click += new System.EventHandler(this.buttonOptions_Click);
            // 
            // avgSpeedLabel
            // 
            this.avgSpeedLabel.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.avgSpeedLabel.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.avgSpeedLabel.Appearance.Options.UseFont = true;
            this.avgSpeedLabel.Appearance.Options.UseForeColor = true;
            this.tablePanel2.SetColumn(this.avgSpeedLabel, 1);
            this.avgSpeedLabel.Dock = System.Windows.Forms.DockStyle.Left;
            this.avgSpeedLabel.IsGrayed = true;
            this.avgSpeedLabel.Location = new System.Drawing.Point(31, 3);
            this.avgSpeedLabel.Name = "avgSpeedLabel";
            this.tablePanel2.SetRow(this.avgSpeedLabel, 0);
            this.avgSpeedLabel.Size = new System.Drawing.Size(43, 20);
            this.avgSpeedLabel.TabIndex = 2;
            this.avgSpeedLabel.Text = "<AVG>";
            this.avgSpeedLabel.ToolTip = "Durchschnittliche Transferrate";
            // 
            // loggingControl
            // 
            this.loggingControl.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.loggingControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.loggingControl.GainFocus = false;
            this.loggingControl.Location = new System.Drawing.Point(0, 1);
            this.loggingControl.MinimumLogLevel = NorvoFen.CommonInterfaces.LogLevel.Information;
            this.loggingControl.Name = "loggingControl";
            this.loggingControl.ReadOnly = true;
            this.loggingControl.Size = new System.Drawing.Size(418, 325);
            this.loggingControl.TabIndex = 1;
            this.loggingControl.Text = "";
            this.loggingControl.UseColors = false;
            // 
            // formTopHorizontalLine
            // 
            this.formTopHorizontalLine.Dock = System.Windows.Forms.DockStyle.Top;
            this.formTopHorizontalLine.Font = new System.Drawing.Font("Segoe UI Semibold", 13F);
            this.formTopHorizontalLine.Location = new System.Drawing.Point(0, 0);
            this.formTopHorizontalLine.Name = "formTopHorizontalLine";
            this.formTopHorizontalLine.Size = new System.Drawing.Size(418, 1);
            this.formTopHorizontalLine.TabIndex = 3;
            // 
            // BackgroundBuildPublishLogForm
            // 
            this.AcceptButton = this.CmdClose;
            this.Appearance.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.CmdClose;
            this.ClientSize = new System.Drawing.Size(418, 370);
            this.Controls.Add(this.loggingControl);
            this.Controls.Add(this.formBottomPanel1);
            this.Controls.Add(this.formTopHorizontalLine);
            this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject("BackgroundBuildPublishLogForm.IconOptions.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(420, 402);
            this.Name = "BackgroundBuildPublishLogForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Protokoll";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.BackgroundBuildPublishLogForm_FormClosing);
            this.Load += new System.EventHandler(BackgroundBuildPublishLogForm_Load);
            this.formBottomPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tablePanel2)).EndInit();
            this.tablePanel2.ResumeLayout(false);
            this.tablePanel2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
