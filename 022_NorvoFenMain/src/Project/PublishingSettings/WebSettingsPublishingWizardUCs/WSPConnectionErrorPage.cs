/*
 * Shows the error from a failed connection test in a read-only memo, with two buttons below it
 * that hand control back to the caller through callbacks. The owning wizard passes the text and
 * both callbacks in through Connect. Connect can be called again to replace the text.
 */
using System;
using System.Collections.Generic;
using NorvoFen.ExtendedControls.Core;
using DevExpress.XtraEditors;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.RuntimeBusinessLogic;
using NorvoFen.RuntimeBusinessLogic.Publishing.Testing;
using NorvoFen.RuntimeBusinessLogic.Webbing.PublishingSettings;
using System.ComponentModel;
using Zeta.VoyagerLibrary.Core.Controls;
using NorvoFen.ExtendedControls.Core.Skinning;
using NorvoFen.ExtendedControls.Core.Skinning.CustomMemoEdit;


namespace NorvoFen.Main.Project.PublishingSettings.WebSettingsPublishingWizardUCs
{
    public class WSPConnectionErrorPage : DevExpressXtraUserControlBase, IWspWizardPageContent
    {
        /// <summary>
        /// Set by the first Connect call so the button handlers are attached only once. Without it,
        /// every later call would add another handler, and one click would run its callback several
        /// times.
        /// </summary>
        private bool _connectedEvents;

        public WSPConnectionErrorPage()
        {
            InitializeComponent();
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public WebPublishingServer PublishingServer { get; set; }

        #region IExtendedWizardPageControl

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        IWwwAddressHolder IWspWizardPageContent.WwwAddressHolder { get; set; }

        public void Initialize()
        {
            base.InitiallyFillLists();
            base.FillItemToControls();
            PerformUpdateUI();
        }

        public bool OnWantNext()
        {
            return true;
        }
        #endregion



        /// <summary>
        /// A null error text shows as an empty memo. The text is replaced on every call, but only
        /// the callbacks from the first call are attached; actions passed later are not used. Null
        /// callbacks are allowed because the lambdas skip them.
        /// </summary>
        public void Connect(string errorText, Action showDetailsAction, Action storeAnywayAction)
        {
            errorTextMemoEdit.Text = errorText ?? string.Empty;

            if (!_connectedEvents)
            {
                _connectedEvents = true;

                buttonDetails.Click += (_, __) => showDetailsAction?.Invoke();
                storeAnywayButton.Click += (_, __) => storeAnywayAction?.Invoke();
            }
        }

        #region Component Designer generated code

        private System.ComponentModel.IContainer components = null;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.InDialog.MyInDialogButton storeAnywayButton;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.InDialog.MyInDialogButton buttonDetails;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomMemoEdit.MyMemoEdit errorTextMemoEdit;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel myNormalTablePanel1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a table of three columns and two rows. The columns are 93 px fixed, a stretching
        /// middle, and 145 px fixed; the rows are a stretching top and 26 px. The memo spans all
        /// three columns on top, the details button sits bottom left, and the store-anyway button
        /// bottom right.
        /// </summary>
        private void InitializeComponent()
        {
            this.storeAnywayButton = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.InDialog.MyInDialogButton();
            this.buttonDetails = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.InDialog.MyInDialogButton();
            this.errorTextMemoEdit = new NorvoFen.ExtendedControls.Core.Skinning.CustomMemoEdit.MyMemoEdit();
            this.myNormalTablePanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();
            ((System.ComponentModel.ISupportInitialize)(this.errorTextMemoEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorTextMemoEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).BeginInit();
            this.myNormalTablePanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // storeAnywayButton
            // 
            this.storeAnywayButton.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.storeAnywayButton.Appearance.Options.UseFont = true;
            this.myNormalTablePanel1.SetColumn(this.storeAnywayButton, 2);
            this.storeAnywayButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.storeAnywayButton.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.storeAnywayButton.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            this.storeAnywayButton.InternalImageOffset = new System.Drawing.Point(0, 0);
            this.storeAnywayButton.Location = new System.Drawing.Point(117, 81);
            this.storeAnywayButton.Margin = new System.Windows.Forms.Padding(0);
            this.storeAnywayButton.Name = "storeAnywayButton";
            this.myNormalTablePanel1.SetRow(this.storeAnywayButton, 1);
            this.storeAnywayButton.Size = new System.Drawing.Size(145, 26);
            this.storeAnywayButton.TabIndex = 12;
            this.storeAnywayButton.Text = "DENNOCH SPEICHERN";
            this.storeAnywayButton.WantDrawFocusRectangle = false;
            // 
            // buttonDetails
            // 
            this.buttonDetails.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.buttonDetails.Appearance.Options.UseFont = true;
            this.myNormalTablePanel1.SetColumn(this.buttonDetails, 0);
            this.buttonDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonDetails.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.buttonDetails.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            this.buttonDetails.InternalImageOffset = new System.Drawing.Point(0, 0);
            this.buttonDetails.Location = new System.Drawing.Point(0, 81);
            this.buttonDetails.Margin = new System.Windows.Forms.Padding(0);
            this.buttonDetails.Name = "buttonDetails";
            this.myNormalTablePanel1.SetRow(this.buttonDetails, 1);
            this.buttonDetails.Size = new System.Drawing.Size(93, 26);
            this.buttonDetails.TabIndex = 11;
            this.buttonDetails.Text = "DETAILS";
            this.buttonDetails.WantDrawFocusRectangle = false;
            // 
            // errorTextMemoEdit
            // 
            this.myNormalTablePanel1.SetColumn(this.errorTextMemoEdit, 0);
            this.myNormalTablePanel1.SetColumnSpan(this.errorTextMemoEdit, 3);
            this.errorTextMemoEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.errorTextMemoEdit.Location = new System.Drawing.Point(0, 0);
            this.errorTextMemoEdit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.errorTextMemoEdit.Name = "errorTextMemoEdit";
            this.errorTextMemoEdit.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.errorTextMemoEdit.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.errorTextMemoEdit.Properties.Appearance.Options.UseFont = true;
            this.errorTextMemoEdit.Properties.Appearance.Options.UseForeColor = true;
            this.errorTextMemoEdit.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            this.errorTextMemoEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.errorTextMemoEdit.Properties.NullValuePrompt = null;
            this.errorTextMemoEdit.Properties.ReadOnly = true;
            this.errorTextMemoEdit.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly | DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue;
            this.myNormalTablePanel1.SetRow(this.errorTextMemoEdit, 0);
            this.errorTextMemoEdit.Size = new System.Drawing.Size(262, 76);
            this.errorTextMemoEdit.TabIndex = 10;
            this.errorTextMemoEdit.TabStop = false;
            // 
            // myNormalTablePanel1
            // 
            this.myNormalTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
                new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 93F),
                new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F),
                new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 145F)});
            this.myNormalTablePanel1.Controls.Add(this.buttonDetails);
            this.myNormalTablePanel1.Controls.Add(this.storeAnywayButton);
            this.myNormalTablePanel1.Controls.Add(this.errorTextMemoEdit);
            this.myNormalTablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myNormalTablePanel1.Location = new System.Drawing.Point(0, 0);
            this.myNormalTablePanel1.Name = "myNormalTablePanel1";
            this.myNormalTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
                new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F),
                new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F)});
            this.myNormalTablePanel1.Size = new System.Drawing.Size(262, 107);
            this.myNormalTablePanel1.TabIndex = 0;
            // 
            // WSPConnectionErrorPage
            // 
            this.Appearance.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.myNormalTablePanel1);
            this.Name = "WSPConnectionErrorPage";
            this.Size = new System.Drawing.Size(262, 107);
            ((System.ComponentModel.ISupportInitialize)(this.errorTextMemoEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorTextMemoEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).EndInit();
            this.myNormalTablePanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
