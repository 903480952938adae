/*
 * Shows a modal dialog that edits one web attribute by hosting an AttributeEditContentControl and
 * passing the form's lifecycle steps to it. On Load it restores the saved window state, fills
 * lists, copies the item into the controls and refreshes the UI. OK copies the controls back into
 * the item. Closing without OK tells the live-changing controller to reset the attribute's
 * context. As owner of dynamic dialog parts, the form sends each control value change to
 * live-changing handling, keyed by the attribute ID, and most other owner members return fixed
 * values.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Layout;
using DevExpress.Utils.Svg;
using DevExpress.XtraEditors;
using Zeta.VoyagerLibrary.Core.WinForms.Persistance;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Footer;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.PageContent.Articles.Common.LiveChanging;
using NorvoFen.Main.PageContent.Articles.Common.Main;
using NorvoFen.RuntimeBase.App;
using NorvoFen.RuntimeBusinessLogic.Layouts.Fonts.Usage;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Attributes;
using NorvoFen.RuntimeBusinessLogic.Webbing.Misc;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.Main.Attributes.FullEditing
{
    public class AttributeEditForm : DevExpressXtraFormBase,
        IDynamicDialogPartOwner,
        IDynamicDialogPartOwnerForm,
        SimpleEditing.IAttributeEditForm
    {
        private IContainer components;
        private MySimpleButton buttonCancel;
        private MySimpleButton buttonOK;
        private FormBottomPanel formBottomPanel1;
        private MyFormFooterSimpleButton buttonOptions;
        private AttributeEditContentControl contentControl;
        private MyFooterTablePanel tablePanel2;
        private FormTopHorizontalLine formTopHorizontalLine;

        public
            AttributeEditForm()
        {
            this.InitializeComponent();

            if (!DesignModeHelper.IsDesignMode)
            {
                // Subscribed only outside the designer; whenever the content control raises
                // NeedUpdateUI, the whole form's UI state is refreshed through PerformUpdateUI
                // with a null argument.
                this.contentControl.NeedUpdateUI += (sender, args) => this.PerformUpdateUI(null);
            }
        }

        #region Properties

        /// <summary>
        /// Reads straight through to the content control, so it reflects whatever that control
        /// tracks at the moment of the call.
        /// </summary>
        public bool HasFieldStyleChanged
        {
            get
            {
                return this.contentControl.HasFieldStyleChanged;
            }
        }


        #endregion

        /// <summary>
        /// Passes every argument on to the content control, with this form as owner, then adjusts
        /// the caption. With the designer caption "Attribut" and a UI name of "Color", the title
        /// becomes "Color – Attribut". An empty or null name leaves the caption unchanged. The
        /// options button is shown only when allowMore is true.
        /// </summary>
        public void Initialize(WebAttribute attribute,
            List<string> forbiddenNames,
            bool allowNameChange,
            WebPage elementToEdit,
            bool isEntailedAttribute,
            bool allowMore)
        {
            this.contentControl.Initialize(
                this,
                attribute,
                forbiddenNames,
                allowNameChange,
                elementToEdit,
                isEntailedAttribute,
                allowMore);

            string StrAttributeUIName = attribute.UINameIntelligent;
            if (!string.IsNullOrEmpty(StrAttributeUIName))
            {
                Text = StrAttributeUIName + " – " + Text;
            }

            this.buttonOptions.Visible = allowMore;
        }

        /// <summary>
        /// The base lists are filled first, then the content control's; the content control's fill
        /// is synchronous and is not awaited.
        /// </summary>
        protected override async Task InitiallyFillLists()
        {
            await base.InitiallyFillLists();
            this.contentControl.InitiallyFillLists();
        }

        /// <summary>
        /// The base values are filled first, and the content control's async fill is awaited only
        /// after that, so both complete before Load goes on.
        /// </summary>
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

        /// <summary>
        /// Fixed load sequence: restore persisted state, center, fill lists, fill item values,
        /// refresh UI. The handler is async void, so any exception is reported through the host
        /// here instead of being thrown to the message loop.
        /// </summary>
        async void attributeEditForm_Load(object sender, System.EventArgs e)
        {
            try
            {
                WinFormsPersistanceHelper.RestoreState(MainHost.Instance.ApplicationLifetimeStorage, this, null);

                // Centering runs after the restore, so the form is placed over its parent whatever
                // location the restore applied.
                this.CenterToParent();
                await this.InitiallyFillLists();
                await this.FillItemToControls();
                this.PerformUpdateUI(null);
            }
            catch (System.Exception Ex)
            {
                MainHost.Instance.NotifyAboutException(Ex);
            }
        }

        /// <summary>
        /// Window state is saved on every close. For any result other than OK, for example Cancel,
        /// Escape or the close box, live changes are reset for the attribute context, with ID 0
        /// when there is no attribute.
        /// </summary>
        void attributeEditForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            WinFormsPersistanceHelper.SaveState(MainHost.Instance.ApplicationLifetimeStorage, this, null);

            if (this.DialogResult != DialogResult.OK)
            {
                new ControlValueLiveChangingController().HandleWantReset(
                    new LiveChangingContext()
                    {
                        ContextID = this.contentControl.AttributeToWork?.ID ?? 0,
                        ContextType = LiveChangingContextType.Attribute
                    });
            }
        }

        /// <summary>
        /// Because buttonOK has DialogResult.OK, the result is already OK when this runs. It is set
        /// to None so the modal dialog stays open while the async copy is awaited, then restored so
        /// the form closes. If FillControlsToItem throws, the restore is skipped, the result stays
        /// None and the dialog stays open.
        /// </summary>
        async void buttonOK_Click(object sender, System.EventArgs e)
        {
            try
            {
                DialogResult ExistingDialogResult = this.DialogResult;
                this.DialogResult = DialogResult.None;
                await this.FillControlsToItem();
                this.DialogResult = ExistingDialogResult;

                // FontsChanged is the explicitly implemented flag further down; it is false unless
                // something sets it through the interface.
                if (((IDynamicDialogPartOwnerForm)this).FontsChanged)
                {
                    new FontsUsageController(this.contentControl.WebProject).CheckNotifyPossibleWebFontsChanged(false, true);
                }
            }
            catch (ValidationException Ex)
            {
                // Set again to None so the dialog stays open after a failed validation, even if
                // the exception came after the result was restored.
                this.DialogResult = DialogResult.None;
                MainHost.Instance.NotifyAboutException(Ex);
            }
            catch (System.Exception Ex)
            {
                MainHost.Instance.NotifyAboutException(Ex);
            }
        }

        /// <summary>
        /// Forwarded only once the form is actually visible, which happens after Load has finished
        /// its synchronous part.
        /// </summary>
        void AttributeEditForm_Shown(object sender, System.EventArgs e)
        {
            this.contentControl.NotifyShown();
        }

        #region Implementation of IDynamicDialogPartOwner

        /// <summary>
        /// The owner members below are mostly constants: no drop-down button, article, page or live
        /// storage (null), a zero height delta, and labels turned off.
        /// </summary>
        bool IDynamicDialogPartOwner.AllowChangeHeightOfHostControl
        {
            get
            {
                return true;
            }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        Control IDynamicDialogPartOwner.OwningControl
        {
            get
            {
                return this;
            }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        ExtendedControls.Core.Skinning.CustomDropDownButton.Normal.MyDropDownButton IDynamicDialogPartOwner.DropDownButton
        {
            get
            {
                return null;
            }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        IDynamicDialogPartOwnerForm IDynamicDialogPartOwner.OwningForm
        {
            get
            {
                return this;
            }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        int IDynamicDialogPartOwner.AdditionalHeightDeltaAdd
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// The getter always returns 0 and the setter throws away any value it is given.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        int IDynamicDialogPartOwner.WidestLabelWidth { get { return 0; } set { } }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        DynamicDialogPartConfigurationInformation IDynamicDialogPartOwner.AdditionalConfigurationInformation
        {
            get
            {
                // A new instance is built on every read, so changes made to a returned object are
                // not kept.
                return new DynamicDialogPartConfigurationInformation();
            }
        }


        /// <summary>
        /// The control and isLive arguments are ignored. Every change goes to the live-changing
        /// controller in the same attribute context that the closing handler resets, so changes
        /// made before a cancel are covered by that reset.
        /// </summary>
        void IDynamicDialogPartOwner.NotifyControlValueChanged(WebStyleFieldDefinitionBase fieldDefinition, object control, object newControlValue, bool isLive)
        {
            new ControlValueLiveChangingController().HandleControlValueChanged(
                new LiveChangingContext()
                {
                    ContextID = this.contentControl.AttributeToWork?.ID ?? 0,
                    ContextType = LiveChangingContextType.Attribute
                },
                fieldDefinition,
                newControlValue,
                null);
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        bool IDynamicDialogPartOwner.WantSetFocus
        {
            get
            {
                return true;
            }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        WebArticle IDynamicDialogPartOwner.ArticleToEdit
        {
            get
            {
                return null;
            }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        WebPage IDynamicDialogPartOwner.Page
        {
            get
            {
                return null;
            }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        WebProject IDynamicDialogPartOwner.WebProject
        {
            get
            {
                // The same project object is used by the web fonts check after OK.
                return this.contentControl.WebProject;
            }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        bool IDynamicDialogPartOwner.NoLabels
        {
            get
            {
                return true;
            }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        ISimpleLiveNameValueStorage IDynamicDialogPartOwner.LiveStorage
        {
            get
            {
                return null;
            }
        }

        #endregion

        #region Implementation of IDynamicDialogPartOwnerForm
        string IDynamicDialogPartOwnerForm.HeadlineText
        {
            get { return null; }
        }

        Control IDynamicDialogPartOwnerForm.OwnerControl
        {
            get
            {
                return this;
            }
        }

        bool IDynamicDialogPartOwnerForm.CanAdjustControlHeight
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Auto-property with a default of false; inside this form it is only read by the OK
        /// handler.
        /// </summary>
        bool IDynamicDialogPartOwnerForm.FontsChanged { get; set; }

        /// <summary>
        /// Preview update requests have no effect on this form.
        /// </summary>
        void IDynamicDialogPartOwnerForm.NotifyNeedUpdatePreview()
        {
        }

        #endregion


        /// <summary>
        /// Errors from the options form are reported instead of thrown, as this is an async void
        /// handler.
        /// </summary>
        async void buttonOptions_Click(object sender, System.EventArgs e)
        {
            try
            {
                await this.contentControl.ShowOptionsForm();
            }
            catch (System.Exception ex)
            {
                MainHost.Instance.NotifyAboutException(ex);
            }
        }

        /// <summary>
        /// Disposes the designer component container, if any, before the base disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The footer columns are 31 px for the options button, a relative spacer,
        /// 98 px for OK (93 px plus a 5 px right margin) and 93 px for Cancel. AcceptButton sends
        /// Enter through the OK click path and CancelButton maps Escape to Cancel. The Load, Shown
        /// and FormClosing handlers are attached here.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(AttributeEditForm));
            this.contentControl = new AttributeEditContentControl();
            this.buttonCancel = new MySimpleButton();
            this.buttonOK = new MySimpleButton();
            this.formBottomPanel1 = new FormBottomPanel();
            this.tablePanel2 = new MyFooterTablePanel();
            this.buttonOptions = new MyFormFooterSimpleButton();
            this.formTopHorizontalLine = new FormTopHorizontalLine();
            this.formBottomPanel1.SuspendLayout();
            ((ISupportInitialize)this.tablePanel2).BeginInit();
            this.tablePanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // contentControl
            // 
            this.contentControl.Appearance.BackColor = Color.Transparent;
            this.contentControl.Appearance.Font = new Font("Segoe UI", 10F);
            this.contentControl.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            this.contentControl.Appearance.Options.UseBackColor = true;
            this.contentControl.Appearance.Options.UseFont = true;
            this.contentControl.Appearance.Options.UseForeColor = true;
            this.contentControl.AutoScrollPositionX = 0;
            this.contentControl.AutoScrollPositionY = 0;
            this.contentControl.AutoSize = true;
            this.contentControl.Dock = DockStyle.Fill;
            this.contentControl.Location = new Point(0, 0);
            this.contentControl.Margin = new Padding(0);
            this.contentControl.Name = "contentControl";
            this.contentControl.Padding = new Padding(17);
            this.contentControl.Size = new Size(374, 208);
            this.contentControl.TabIndex = 0;
            // 
            // buttonCancel
            // 
            this.buttonCancel.Appearance.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
            this.buttonCancel.Appearance.Options.UseFont = true;
            this.buttonCancel.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            this.buttonCancel.AppearanceDisabled.Options.UseForeColor = true;
            this.tablePanel2.SetColumn(this.buttonCancel, 3);
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Dock = DockStyle.Fill;
            this.buttonCancel.ImageOptions.AllowGlyphSkinning = DefaultBoolean.True;
            this.buttonCancel.InternalCaptionOffset = new Point(0, 0);
            this.buttonCancel.InternalImageOffset = new Point(0, 0);
            this.buttonCancel.Location = new Point(251, 0);
            this.buttonCancel.Margin = new Padding(0);
            this.buttonCancel.Name = "buttonCancel";
            this.tablePanel2.SetRow(this.buttonCancel, 0);
            this.buttonCancel.Size = new Size(93, 26);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "ABBRECHEN";
            this.buttonCancel.WantDrawFocusRectangle = true;
            // 
            // buttonOK
            // 
            this.buttonOK.Appearance.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
            this.buttonOK.Appearance.Options.UseFont = true;
            this.buttonOK.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            this.buttonOK.AppearanceDisabled.Options.UseForeColor = true;
            this.tablePanel2.SetColumn(this.buttonOK, 2);
            this.buttonOK.DialogResult = DialogResult.OK;
            this.buttonOK.Dock = DockStyle.Fill;
            this.buttonOK.ImageOptions.AllowGlyphSkinning = DefaultBoolean.True;
            this.buttonOK.InternalCaptionOffset = new Point(0, 0);
            this.buttonOK.InternalImageOffset = new Point(0, 0);
            this.buttonOK.Location = new Point(153, 0);
            this.buttonOK.Margin = new Padding(0, 0, 5, 0);
            this.buttonOK.Name = "buttonOK";
            this.tablePanel2.SetRow(this.buttonOK, 0);
            this.buttonOK.Size = new Size(93, 26);
            this.buttonOK.TabIndex = 0;
            this.buttonOK.Text = "OK";
            this.buttonOK.WantDrawFocusRectangle = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // formBottomPanel1
            // 
            this.formBottomPanel1.Controls.Add(this.tablePanel2);
            this.formBottomPanel1.Dock = DockStyle.Bottom;
            this.formBottomPanel1.Font = new Font("Segoe UI", 13F);
            this.formBottomPanel1.Location = new Point(0, 208);
            this.formBottomPanel1.Name = "formBottomPanel1";
            this.formBottomPanel1.Size = new Size(374, 44);
            this.formBottomPanel1.TabIndex = 1;
            // 
            // tablePanel2
            // 
            this.tablePanel2.Appearance.BackColor = Color.Transparent;
            this.tablePanel2.Appearance.Options.UseBackColor = true;
            this.tablePanel2.Columns.AddRange(new TablePanelColumn[]
            {
                new TablePanelColumn(TablePanelEntityStyle.Absolute, 31F),
                new TablePanelColumn(TablePanelEntityStyle.Relative, 100F),
                new TablePanelColumn(TablePanelEntityStyle.Absolute, 98F),
                new TablePanelColumn(TablePanelEntityStyle.Absolute, 93F)
            });
            this.tablePanel2.Controls.Add(this.buttonOptions);
            this.tablePanel2.Controls.Add(this.buttonCancel);
            this.tablePanel2.Controls.Add(this.buttonOK);
            this.tablePanel2.Dock = DockStyle.Fill;
            this.tablePanel2.Location = new Point(15, 9);
            this.tablePanel2.Name = "tablePanel2";
            this.tablePanel2.Rows.AddRange(new TablePanelRow[]
            {
                new TablePanelRow(TablePanelEntityStyle.Absolute, 26F),
                new TablePanelRow(TablePanelEntityStyle.Relative, 100F)
            });
            this.tablePanel2.Size = new Size(344, 26);
            this.tablePanel2.TabIndex = 0;
            // 
            // buttonOptions
            // 
            this.buttonOptions.Appearance.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
            this.buttonOptions.Appearance.Options.UseFont = true;
            this.tablePanel2.SetColumn(this.buttonOptions, 0);
            this.buttonOptions.Dock = DockStyle.Fill;
            this.buttonOptions.ImageOptions.AllowGlyphSkinning = DefaultBoolean.True;
            this.buttonOptions.ImageOptions.Location = ImageLocation.MiddleCenter;
            this.buttonOptions.ImageOptions.SvgImage = (SvgImage)resources.GetObject("buttonOptions.ImageOptions.SvgImage");
            this.buttonOptions.InternalCaptionOffset = new Point(0, 0);
            this.buttonOptions.InternalImageOffset = new Point(0, 0);
            this.buttonOptions.Location = new Point(0, 0);
            this.buttonOptions.Margin = new Padding(0, 0, 5, 0);
            this.buttonOptions.Name = "buttonOptions";
            this.tablePanel2.SetRow(this.buttonOptions, 0);
            this.buttonOptions.ShowFocusRectangle = DefaultBoolean.False;
            this.buttonOptions.Size = new Size(26, 26);
            this.buttonOptions.TabIndex = 2;
            this.buttonOptions.TabStop = false;
            this.buttonOptions.Click += new System.EventHandler(this.buttonOptions_Click);
            // 
            // formTopHorizontalLine
            // 
            this.formTopHorizontalLine.Dock = DockStyle.Top;
            this.formTopHorizontalLine.Font = new Font("Segoe UI Semibold", 13F);
            this.formTopHorizontalLine.Location = new Point(0, 0);
            this.formTopHorizontalLine.Name = "formTopHorizontalLine";
            this.formTopHorizontalLine.Size = new Size(374, 1);
            this.formTopHorizontalLine.TabIndex = 7;
            // 
            // AttributeEditForm
            // 
            this.AcceptButton = this.buttonOK;
            this.Appearance.BackColor = Color.FromArgb(250, 250, 250);
            this.Appearance.ForeColor = Color.FromArgb(54, 59, 67);
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.AutoScaleDimensions = new SizeF(7F, 17F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(374, 252);
            this.Controls.Add(this.formTopHorizontalLine);
            this.Controls.Add(this.contentControl);
            this.Controls.Add(this.formBottomPanel1);
            this.IconOptions.ShowIcon = false;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new Size(376, 284);
            this.Name = "AttributeEditForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Attribut";
            this.FormClosing += new FormClosingEventHandler(this.attributeEditForm_FormClosing);
            this.Load += new System.EventHandler(this.attributeEditForm_Load);
            this.Shown += new System.EventHandler(this.AttributeEditForm_Shown);
            this.formBottomPanel1.ResumeLayout(false);
            ((ISupportInitialize)this.tablePanel2).EndInit();
            this.tablePanel2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #region Implementation of IAttributeEditForm

        /// <summary>
        /// The interface method simply calls the base ShowDialog with the given owner, so the modal
        /// flow above applies in full.
        /// </summary>
        DialogResult SimpleEditing.IAttributeEditForm.ShowDialog(IWin32Window owner)
        {
            return base.ShowDialog(owner);
        }

        #endregion
    }
}
