/*
 * Modal dialog that edits one web attribute by hosting a content control that does the actual
 * field work, with this form forwarding setup, loading and saving to it. Callers run Initialize
 * before showing the dialog, because the Load handler fills the controls from whatever the content
 * control received there. Load restores the saved window state, fills the lists, copies the item
 * into the controls and refreshes the UI. The OK click copies the controls back into the item and
 * keeps the dialog open if that fails. Closing saves the window state and, unless the result is
 * OK, asks for a reset of live changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Layout;
using DevExpress.Utils.Svg;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Footer;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.PageContent.Articles.Common.LiveChanging;
using NorvoFen.RuntimeBase.App;
using NorvoFen.RuntimeBusinessLogic.Webbing.Attributes;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using Zeta.VoyagerLibrary.Core.WinForms.Persistance;

namespace NorvoFen.Main.Attributes.SimpleEditing
{
    public class SimpleAttributeEditForm : DevExpressXtraFormBase, IAttributeEditForm, IDisposable
    {
        #region Instance

        #region Constructor

        public SimpleAttributeEditForm()
        {
            InitializeComponent();
        }

        #endregion

        #region Public Interface

        /// <summary>
        /// The title is prefixed with the attribute's name when one exists, so a name "Farbe" and
        /// the default text "Attribut" give "Farbe – Attribut". The options button is shown only
        /// when allowMore is true.
        /// </summary>
        public void Initialize(WebAttribute attribute, List<string> forbiddenNames, bool allowNameChange, WebPage elementToEdit, bool isEntailedAttribute, bool allowMore)
        {
            this.contentControl.Initialize(this, attribute, forbiddenNames, allowNameChange, elementToEdit, isEntailedAttribute, allowMore);

            string attrName = attribute.UINameIntelligent;
            if (!string.IsNullOrEmpty(attrName))
            {
                this.Text = $"{attrName} – {this.Text}";
            }

            this.buttonOptions.Visible = allowMore;
        }

        public bool HasFieldStyleChanged
        {
            get { return this.contentControl.HasFieldStyleChanged; }
        }
        #endregion

        #region Virtual and Overridable

        /// <summary>
        /// Each of the three overrides lets the base form do its part first, then delegates to the
        /// content control.
        /// </summary>
        protected override async Task InitiallyFillLists()
        {
            await base.InitiallyFillLists();
            this.contentControl.InitiallyFillLists();
        }

        protected override async Task FillItemToControls()
        {
            await base.FillItemToControls();
            await this.contentControl.FillItemToControlsAsync();
        }

        protected override async Task FillControlsToItem()
        {
            await base.FillControlsToItem();
            await this.contentControl.FillControlsToItemAsync();
        }
        #endregion

        #region EventHandlers

        /// <summary>
        /// This is async void, so every failure is routed to NotifyAboutException instead of
        /// escaping to the message loop. Lists are filled before the item is copied into the
        /// controls, and the UI update runs last.
        /// </summary>
        private async void SimpleAttributeEditForm_Load(object sender, EventArgs e)
        {
            try
            {
                WinFormsPersistanceHelper.RestoreState(MainHost.Instance.ApplicationLifetimeStorage, this, null);
                CenterToParent();
                await InitiallyFillLists();
                await FillItemToControls();
                PerformUpdateUI(null);
            }
            catch (Exception exception)
            {
                MainHost.Instance.NotifyAboutException(exception);
            }
        }

        private void SimpleAttributeEditForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            WinFormsPersistanceHelper.SaveState(MainHost.Instance.ApplicationLifetimeStorage, this, null);
            // Any result other than OK, such as Cancel or the close box, sends a reset for the
            // attribute's live changes. The context ID falls back to 0 when no attribute is set.
            if (this.DialogResult != DialogResult.OK)
            {
                ControlValueLiveChangingController controller = new ControlValueLiveChangingController();
                controller.HandleWantReset(new LiveChangingContext() { ContextID = this.contentControl.AttributeToWork?.ID ?? 0, ContextType = LiveChangingContextType.Attribute });
            }
        }

        /// <summary>
        /// Because buttonOK carries DialogResult.OK, the click has already set the form's result.
        /// That result is parked as None during the awaited save so the modal form stays open. It
        /// is put back only on success, which then closes the form.
        /// </summary>
        private async void buttonOK_Click(object sender, EventArgs e)
        {
            try
            {
                DialogResult beforeResult = this.DialogResult;
                this.DialogResult = DialogResult.None;
                await FillControlsToItem();
                this.DialogResult = beforeResult;
            }
            catch (ValidationException ex)
            {
                this.DialogResult = DialogResult.None;
                MainHost.Instance.NotifyAboutException(ex);
            }
            catch (Exception exception)
            {
                MainHost.Instance.NotifyAboutException(exception);
            }
        }

        private void SimpleAttributeEditForm_Shown(object sender, EventArgs e)
        {
            this.contentControl.NotifyShown();
        }

        private async void buttonOptions_Click(object sender, EventArgs e)
        {
            try
            {
                await this.contentControl.ShowOptionsForm();
            }
            catch (Exception exception)
            {
                MainHost.Instance.NotifyAboutException(exception);
            }
        }
        #endregion

        #endregion

        #region Interface Implementation

        /// <summary>
        /// Explicit interface member that forwards to Form.ShowDialog with the given owner.
        /// </summary>
        DialogResult IAttributeEditForm.ShowDialog(IWin32Window owner)
        {
            return this.ShowDialog(owner);
        }

        /// <summary>
        /// Disposes the designer component container, when one exists, before the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region IComponent

        private IContainer components;

        #endregion

        private SimpleAttributeEditContentControl contentControl;
        private FormBottomPanel formBottomPanel1;
        private MyFooterTablePanel tablePanel2;
        private MyFormFooterSimpleButton buttonOptions;
        private MySimpleButton buttonCancel;
        private MySimpleButton buttonOK;
        private FormTopHorizontalLine formTopHorizontalLine;

        /// <summary>
        /// The footer table has four columns: 31 px for the options button, a relative filler, 98
        /// px for OK and 93 px for Cancel. AcceptButton and CancelButton bind Enter and Escape to
        /// OK and Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SimpleAttributeEditForm));
            contentControl = new SimpleAttributeEditContentControl();
            formBottomPanel1 = new FormBottomPanel();
            tablePanel2 = new MyFooterTablePanel();
            buttonOptions = new MyFormFooterSimpleButton();
            buttonCancel = new MySimpleButton();
            buttonOK = new MySimpleButton();
            formTopHorizontalLine = new FormTopHorizontalLine();
            formBottomPanel1.SuspendLayout();
            tablePanel2.BeginInit();
            tablePanel2.SuspendLayout();
            SuspendLayout();
            // 
            // contentControl
            // 
            contentControl.Appearance.BackColor = System.Drawing.Color.Transparent;
            contentControl.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            contentControl.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            contentControl.Appearance.Options.UseBackColor = true;
            contentControl.Appearance.Options.UseFont = true;
            contentControl.Appearance.Options.UseForeColor = true;
            contentControl.AutoScrollPositionX = 0;
            contentControl.AutoScrollPositionY = 0;
            contentControl.AutoSize = true;
            contentControl.Dock = DockStyle.Fill;
            contentControl.Location = new System.Drawing.Point(0, 0);
            contentControl.Margin = new Padding(0);
            contentControl.Name = "contentControl";
            contentControl.Padding = new Padding(17);
            contentControl.Size = new System.Drawing.Size(374, 208);
            contentControl.TabIndex = 0;
            // 
            // formBottomPanel1
            // 
            formBottomPanel1.Controls.Add(tablePanel2);
            formBottomPanel1.Dock = DockStyle.Bottom;
            formBottomPanel1.Font = new System.Drawing.Font("Segoe UI", 13F);
            formBottomPanel1.Location = new System.Drawing.Point(0, 208);
            formBottomPanel1.Name = "formBottomPanel1";
            formBottomPanel1.Size = new System.Drawing.Size(374, 44);
            formBottomPanel1.TabIndex = 2;
            // 
            // tablePanel2
            // 
            tablePanel2.Appearance.BackColor = System.Drawing.Color.Transparent;
            tablePanel2.Appearance.Options.UseBackColor = true;
            tablePanel2.Columns.AddRange(new TablePanelColumn[] { new TablePanelColumn(TablePanelEntityStyle.Absolute, 31F), new TablePanelColumn(TablePanelEntityStyle.Relative, 100F), new TablePanelColumn(TablePanelEntityStyle.Absolute, 98F), new TablePanelColumn(TablePanelEntityStyle.Absolute, 93F) });
            tablePanel2.Controls.Add(buttonOptions);
            tablePanel2.Controls.Add(buttonCancel);
            tablePanel2.Controls.Add(buttonOK);
            tablePanel2.Dock = DockStyle.Fill;
            tablePanel2.Location = new System.Drawing.Point(15, 9);
            tablePanel2.Name = "tablePanel2";
            tablePanel2.Rows.AddRange(new TablePanelRow[] { new TablePanelRow(TablePanelEntityStyle.Absolute, 26F), new TablePanelRow(TablePanelEntityStyle.Relative, 100F) });
            tablePanel2.Size = new System.Drawing.Size(344, 26);
            tablePanel2.TabIndex = 0;
            // 
            // buttonOptions
            // 
            buttonOptions.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            buttonOptions.Appearance.Options.UseFont = true;
            tablePanel2.SetColumn(buttonOptions, 0);
            buttonOptions.Dock = DockStyle.Fill;
            buttonOptions.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            buttonOptions.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            buttonOptions.ImageOptions.SvgImage = (SvgImage)resources.GetObject("buttonOptions.ImageOptions.SvgImage");
            buttonOptions.InternalCaptionOffset = new Point(0, 0);
            buttonOptions.InternalImageOffset = new Point(0, 0);
            buttonOptions.Location = new System.Drawing.Point(0, 0);
            buttonOptions.Margin = new Padding(0, 0, 5, 0);
            buttonOptions.Name = "buttonOptions";
            tablePanel2.SetRow(buttonOptions, 0);
            buttonOptions.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
            buttonOptions.Size = new System.Drawing.Size(26, 26);
            buttonOptions.TabIndex = 2;
            buttonOptions.TabStop = false;
            buttonOptions.Click += buttonOptions_Click;
            // 
            // buttonCancel
            // 
            buttonCancel.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            buttonCancel.Appearance.Options.UseFont = true;
            buttonCancel.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            buttonCancel.AppearanceDisabled.Options.UseForeColor = true;
            tablePanel2.SetColumn(buttonCancel, 3);
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.Dock = DockStyle.Fill;
            buttonCancel.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            buttonCancel.InternalCaptionOffset = new Point(0, 0);
            buttonCancel.InternalImageOffset = new Point(0, 0);
            buttonCancel.Location = new System.Drawing.Point(251, 0);
            buttonCancel.Margin = new Padding(0);
            buttonCancel.Name = "buttonCancel";
            tablePanel2.SetRow(buttonCancel, 0);
            buttonCancel.Size = new System.Drawing.Size(93, 26);
            buttonCancel.TabIndex = 1;
            buttonCancel.Text = "ABBRECHEN";
            buttonCancel.WantDrawFocusRectangle = true;
            // 
            // buttonOK
            // 
            buttonOK.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            buttonOK.Appearance.Options.UseFont = true;
            buttonOK.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            buttonOK.AppearanceDisabled.Options.UseForeColor = true;
            tablePanel2.SetColumn(buttonOK, 2);
            buttonOK.DialogResult = DialogResult.OK;
            buttonOK.Dock = DockStyle.Fill;
            buttonOK.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            buttonOK.InternalCaptionOffset = new Point(0, 0);
            buttonOK.InternalImageOffset = new Point(0, 0);
            buttonOK.Location = new System.Drawing.Point(153, 0);
            buttonOK.Margin = new Padding(0, 0, 5, 0);
            buttonOK.Name = "buttonOK";
            tablePanel2.SetRow(buttonOK, 0);
            buttonOK.Size = new System.Drawing.Size(93, 26);
            buttonOK.TabIndex = 0;
            buttonOK.Text = "OK";
            buttonOK.WantDrawFocusRectangle = true;
            buttonOK.Click += buttonOK_Click;
            // 
            // formTopHorizontalLine
            // 
            formTopHorizontalLine.Dock = DockStyle.Top;
            formTopHorizontalLine.Font = new System.Drawing.Font("Segoe UI Semibold", 13F);
            formTopHorizontalLine.Location = new System.Drawing.Point(0, 0);
            formTopHorizontalLine.Name = "formTopHorizontalLine";
            formTopHorizontalLine.Size = new System.Drawing.Size(374, 1);
            formTopHorizontalLine.TabIndex = 7;
            // 
            // SimpleAttributeEditForm
            // 
            AcceptButton = buttonOK;
            Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            Appearance.Options.UseFont = true;
            Appearance.Options.UseForeColor = true;
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = buttonCancel;
            ClientSize = new System.Drawing.Size(374, 252);
            Controls.Add(formTopHorizontalLine);
            Controls.Add(contentControl);
            Controls.Add(formBottomPanel1);
            IconOptions.ShowIcon = false;
            MaximizeBox = false;
            MinimizeBox = false;
            MinimumSize = new System.Drawing.Size(376, 284);
            Name = "SimpleAttributeEditForm";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Attribut";
            FormClosing += SimpleAttributeEditForm_FormClosing;
            Load += SimpleAttributeEditForm_Load;
            Shown += SimpleAttributeEditForm_Shown;
            formBottomPanel1.ResumeLayout(false);
            tablePanel2.EndInit();
            tablePanel2.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
