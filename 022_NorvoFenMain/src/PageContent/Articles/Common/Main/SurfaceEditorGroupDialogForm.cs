/*
 * Hosts an ArticleSurfaceEditorUserControl in a fixed dialog and serves as that control's
 * IDynamicDialogPartOwner. Most owner queries are forwarded to an outer owner that is stored by
 * Initialize, and until then they return null, false or 0. Value changes from the editor are sent
 * to a new ControlValueLiveChangingController under an article context keyed by the edited
 * article's ID. Initialize connects the editor once. It also hooks the closing of the form found
 * from the outer owner's control, so that any close without OK resets the live changes.
 */
using DevExpress.Utils;
using DevExpress.Utils.Layout;
using DevExpress.XtraEditors;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomDropDownButton.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.Main.GlobalConfiguration;
using NorvoFen.Main.PageContent.Articles.Common.CombinedInformation;
using NorvoFen.Main.PageContent.Articles.Common.Creation.Impls;
using NorvoFen.Main.PageContent.Articles.Common.Layouting;
using NorvoFen.Main.PageContent.Articles.Common.LiveChanging;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;
using NorvoFen.RuntimeBusinessLogic.Webbing.Misc;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeGui.MiscControls;

namespace NorvoFen.Main.PageContent.Articles.Common.Main
{
    public class SurfaceEditorGroupDialogForm : DevExpressXtraFormBase, IDynamicDialogPartOwner, IModifyAware, ISurfaceEditorGroupControl
    {
        /// <summary>
        /// Set by an 'as' cast, so it is null when the incoming definition is not a style group;
        /// UpdateTitle then uses its default caption.
        /// </summary>
        private WebStyleFieldDefinitionStyleGroup _fieldDefinition;
        private IPseudoLayoutEngineHost _layoutEngineHost;
        /// <summary>
        /// Null until Initialize runs, which is why the forwarding members below use '?.' and fall
        /// back to null, false or 0.
        /// </summary>
        private IDynamicDialogPartOwner _owner;
        private UIOptimizedFieldDefinition _uiFieldDefinition;

        private IContainer components = null;
        private FormBottomPanel formBottomPanel1;
        private MyFooterTablePanel tablePanel2;
        private MySimpleButton buttonCancel;
        private MyFormMainContentTablePanel mainTablePanel;
        private ArticleSurfaceEditorUserControl dynamicDialogPartControl;

        public SurfaceEditorGroupDialogForm()
        {
            InitializeComponent();

            if (!DesignModeHelper.IsDesignMode)
            {
                // Whether the layout grid is drawn comes from configuration; this is skipped in
                // the designer.
                mainTablePanel.ShowGrid = FieldCreationImplTablePanel.ConfigShowGridTyped();
            }
        }

        #region IDynamicDialogPartOwner Members

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        Control IDynamicDialogPartOwner.OwningControl
        {
            get { return this; }
        }

        /// <summary>
        /// This dialog exposes no drop-down button to the hosted control.
        /// </summary>
        MyDropDownButton IDynamicDialogPartOwner.DropDownButton
        {
            get { return null; }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        int IDynamicDialogPartOwner.AdditionalHeightDeltaAdd
        {
            get { return 0; }
        }

        IDynamicDialogPartOwnerForm IDynamicDialogPartOwner.OwningForm
        {
            get { return null; }
        }

        /// <summary>
        /// The hosted control may not resize this dialog; the layout relies on docking instead.
        /// </summary>
        bool IDynamicDialogPartOwner.AllowChangeHeightOfHostControl
        {
            get { return false; }
        }

        int IDynamicDialogPartOwner.WidestLabelWidth
        {
            get { return 0; }
            set { }
        }

        /// <summary>
        /// A new controller handles each change. The context ID is the article ID, or 0 when there
        /// is no owner or article. The control and isLive arguments are not passed on, and the last
        /// argument is always null.
        /// </summary>
        void IDynamicDialogPartOwner.NotifyControlValueChanged(WebStyleFieldDefinitionBase fieldDefinition, object control, object newControlValue, bool isLive)
        {
            var controller = new ControlValueLiveChangingController();

            controller.HandleControlValueChanged(
                new LiveChangingContext()
                {
                    ContextID = _owner?.ArticleToEdit?.ID ?? 0,
                    ContextType = LiveChangingContextType.Article,
                },
                fieldDefinition,
                newControlValue,
                null);
        }

        DynamicDialogPartConfigurationInformation IDynamicDialogPartOwner.AdditionalConfigurationInformation
        {
            get { return _owner?.AdditionalConfigurationInformation; }
        }

        bool IDynamicDialogPartOwner.WantSetFocus
        {
            get { return _owner?.WantSetFocus ?? false; }
        }

        WebArticle IDynamicDialogPartOwner.ArticleToEdit
        {
            get { return _owner?.ArticleToEdit; }
        }

        WebPage IDynamicDialogPartOwner.Page
        {
            get { return _owner?.Page; }
        }

        WebProject IDynamicDialogPartOwner.WebProject
        {
            get { return _owner?.WebProject; }
        }

        bool IDynamicDialogPartOwner.NoLabels
        {
            get { return _owner?.NoLabels ?? false; }
        }

        ISimpleLiveNameValueStorage IDynamicDialogPartOwner.LiveStorage
        {
            get { return _owner?.LiveStorage; }
        }

        #endregion IDynamicDialogPartOwner Members

        #region IModifyAware Members

        /// <summary>
        /// Modification state lives entirely in the hosted editor control; this dialog keeps no
        /// flag of its own.
        /// </summary>
        bool IModifyAware.IsModified
        {
            get { return ((IModifyAware)dynamicDialogPartControl).IsModified; }
            set { ((IModifyAware)dynamicDialogPartControl).IsModified = value; }
        }

        #endregion IModifyAware Members

        public ArticleSurfaceEditorUserControl SurfaceControl
        {
            get { return dynamicDialogPartControl; }
        }

        #region ISurfaceEditorGroupControl Members

        void ISurfaceEditorGroupControl.Initialize(
            IDynamicDialogPartOwner owner,
            IDynamicDialogPartProvider provider,
            IPseudoLayoutEngineHost layoutEngineHost,
            FieldCreationAndExchangeCombinedInformation combinedInformation)
        {
            // The fields are assigned before Connect, so the forwarding owner members already
            // reach the outer owner when the editor is connected with this dialog as its owner.
            _owner = owner;
            _layoutEngineHost = layoutEngineHost;
            _fieldDefinition = combinedInformation.FieldDefinition as WebStyleFieldDefinitionStyleGroup;
            _uiFieldDefinition = combinedInformation.UIOptimizedFieldDefinition;

            // Repeated calls connect only once. Later calls still replace the stored fields, but
            // the editor keeps the field definition from its first connection.
            if (!dynamicDialogPartControl.HasEverConnected)
            {
                dynamicDialogPartControl.Connect(
                    this,
                    provider,
                    _fieldDefinition);
            }

            // owner must be non-null, because OwningControl is read here without a null check.
            var form = _owner.OwningControl.FindForm();

            if (form != null)
            {
                // Each call to Initialize subscribes another handler to the same form.
                form.FormClosing += (a, b) =>
                {
                    // Any result other than OK triggers the reset, including Cancel from the close
                    // button, Esc, or the title-bar close box. The article ID falls back to 0 here
                    // as it does in NotifyControlValueChanged.
                    if (form.DialogResult != DialogResult.OK)
                    {
                        var controller = new ControlValueLiveChangingController();

                        controller.HandleWantReset(
                            new LiveChangingContext()
                            {
                                ContextID = _owner.ArticleToEdit?.ID ?? 0,
                                ContextType = LiveChangingContextType.Article,
                            }
                        );
                    }
                };
            }
        }

        #endregion ISurfaceEditorGroupControl Members

        /// <summary>
        /// The group's dialog caption is used when set; a null field definition or an empty caption
        /// falls back to "Bearbeiten".
        /// </summary>
        public void UpdateTitle()
        {
            var titleToUse = _fieldDefinition?.DialogTitleCaption;

            if (string.IsNullOrEmpty(titleToUse))
            {
                titleToUse = "Bearbeiten";
            }

            Text = titleToUse;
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
        /// Designer layout: the main panel fills the area above a 44-pixel footer, whose right-hand
        /// 93-pixel absolute column holds the single close button. That button is both AcceptButton
        /// and CancelButton, so Enter and Esc both close the dialog with DialogResult.Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            this.formBottomPanel1 = new FormBottomPanel();
            this.tablePanel2 = new MyFooterTablePanel();
            this.buttonCancel = new MySimpleButton();
            this.mainTablePanel = new MyFormMainContentTablePanel();
            this.dynamicDialogPartControl = new ArticleSurfaceEditorUserControl();
            this.formBottomPanel1.SuspendLayout();
            ((ISupportInitialize)(this.tablePanel2)).BeginInit();
            this.tablePanel2.SuspendLayout();
            ((ISupportInitialize)(this.mainTablePanel)).BeginInit();
            this.mainTablePanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // formBottomPanel1
            // 
            this.formBottomPanel1.Controls.Add(this.tablePanel2);
            this.formBottomPanel1.Dock = DockStyle.Bottom;
            this.formBottomPanel1.Font = new Font("Segoe UI", 13F);
            this.formBottomPanel1.Location = new Point(0, 404);
            this.formBottomPanel1.Name = "formBottomPanel1";
            this.formBottomPanel1.Size = new Size(478, 44);
            this.formBottomPanel1.TabIndex = 1;
            // 
            // tablePanel2
            // 
            this.tablePanel2.Appearance.BackColor = Color.Transparent;
            this.tablePanel2.Appearance.Options.UseBackColor = true;
            this.tablePanel2.Columns.AddRange(new TablePanelColumn[] {
                new TablePanelColumn(TablePanelEntityStyle.Relative, 100F),
                new TablePanelColumn(TablePanelEntityStyle.Absolute, 93F)});
            this.tablePanel2.Controls.Add(this.buttonCancel);
            this.tablePanel2.Dock = DockStyle.Fill;
            this.tablePanel2.Location = new Point(15, 9);
            this.tablePanel2.Name = "tablePanel2";
            this.tablePanel2.Rows.AddRange(new TablePanelRow[] {
                new TablePanelRow(TablePanelEntityStyle.Absolute, 26F),
                new TablePanelRow(TablePanelEntityStyle.Relative, 100F)});
            this.tablePanel2.Size = new Size(448, 26);
            this.tablePanel2.TabIndex = 0;
            // 
            // buttonCancel
            // 
            this.buttonCancel.Appearance.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
            this.buttonCancel.Appearance.Options.UseFont = true;
            this.buttonCancel.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            this.buttonCancel.AppearanceDisabled.Options.UseForeColor = true;
            this.tablePanel2.SetColumn(this.buttonCancel, 1);
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Dock = DockStyle.Fill;
            this.buttonCancel.ImageOptions.AllowGlyphSkinning = DefaultBoolean.True;
            this.buttonCancel.InternalCaptionOffset = new Point(0, 0);
            this.buttonCancel.InternalImageOffset = new Point(0, 0);
            this.buttonCancel.Location = new Point(355, 0);
            this.buttonCancel.Margin = new Padding(0);
            this.buttonCancel.Name = "buttonCancel";
            this.tablePanel2.SetRow(this.buttonCancel, 0);
            this.buttonCancel.Size = new Size(93, 26);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "SCHLIESSEN";
            this.buttonCancel.WantDrawFocusRectangle = true;
            // 
            // mainTablePanel
            // 
            this.mainTablePanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.mainTablePanel.Columns.AddRange(new TablePanelColumn[] {
                new TablePanelColumn(TablePanelEntityStyle.Relative, 100F)});
            this.mainTablePanel.Controls.Add(this.dynamicDialogPartControl);
            this.mainTablePanel.Dock = DockStyle.Fill;
            this.mainTablePanel.Location = new Point(0, 0);
            this.mainTablePanel.Name = "mainTablePanel";
            this.mainTablePanel.Rows.AddRange(new TablePanelRow[] {
                new TablePanelRow(TablePanelEntityStyle.Relative, 100F)});
            this.mainTablePanel.Size = new Size(478, 404);
            this.mainTablePanel.TabIndex = 0;
            // 
            // dynamicDialogPartControl
            // 
            this.dynamicDialogPartControl.Appearance.BackColor = Color.Transparent;
            this.dynamicDialogPartControl.Appearance.Font = new Font("Segoe UI", 10F);
            this.dynamicDialogPartControl.Appearance.Options.UseBackColor = true;
            this.dynamicDialogPartControl.Appearance.Options.UseFont = true;
            this.dynamicDialogPartControl.AutoScrollPositionX = 0;
            this.dynamicDialogPartControl.AutoScrollPositionY = 0;
            this.mainTablePanel.SetColumn(this.dynamicDialogPartControl, 0);
            this.dynamicDialogPartControl.Dock = DockStyle.Fill;
            this.dynamicDialogPartControl.FontsChanged = false;
            this.dynamicDialogPartControl.Location = new Point(16, 16);
            this.dynamicDialogPartControl.Margin = new Padding(0);
            this.dynamicDialogPartControl.Name = "dynamicDialogPartControl";
            this.mainTablePanel.SetRow(this.dynamicDialogPartControl, 0);
            this.dynamicDialogPartControl.Size = new Size(446, 372);
            this.dynamicDialogPartControl.TabIndex = 0;
            // 
            // SurfaceEditorGroupDialogForm
            // 
            this.AcceptButton = this.buttonCancel;
            this.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.AutoScaleDimensions = new SizeF(7F, 17F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(478, 448);
            this.Controls.Add(this.mainTablePanel);
            this.Controls.Add(this.formBottomPanel1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SurfaceEditorGroupDialogForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "<TITLE>";
            this.formBottomPanel1.ResumeLayout(false);
            ((ISupportInitialize)(this.tablePanel2)).EndInit();
            this.tablePanel2.ResumeLayout(false);
            ((ISupportInitialize)(this.mainTablePanel)).EndInit();
            this.mainTablePanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
