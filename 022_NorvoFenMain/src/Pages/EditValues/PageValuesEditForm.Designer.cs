using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.Utils;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomDropDownButton.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.Main.PageContent.Articles.Common.Main;
using NorvoFen.Main.PageContent.ParagraphColumns;
using NorvoFen.RuntimeBase.App;
using NorvoFen.RuntimeBusinessLogic.Layouts.Fonts.Usage;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Misc;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.Main.Pages.EditValues {
    public class PageValuesEditForm : ParagraphAndColumEditFormBase, IDynamicDialogPartOwner, ISimpleLiveNameValueStorage, IDynamicDialogPartOwnerForm {
        private WebPage _page;
        
        public void CheckApplyBorder() {
            if (Style is { UserCanResizeDialog: false }) {
                FormBorderStyle = FormBorderStyle.FixedDialog;
            }
        }
        
        private IArticleStyleLike Style { get; set; }
        
        public PageValuesEditForm() {
            InitializeComponent();

            if (!DesignModeHelper.IsDesignMode) {
                tempControl.BackColor = Color.Transparent;
            }
        }
        
        protected override async Task FillItemToControls() {
            await base.FillItemToControls();
            await tempControl.ExchangeControlsData(PageContent.Articles.Common.DataExchange.DataExchangeDirection.ToControlFromItem, false, true, this, null);
        }
        
        protected override async Task FillControlsToItem() {
            await base.FillControlsToItem();
            await tempControl.ExchangeControlsData(PageContent.Articles.Common.DataExchange.DataExchangeDirection.FromControlToItem, false, true, this, null);
        }

        public async Task Initialize(WebPage page) {
            _page =
                page;

            Style =
                ((IDynamicDialogPartProvider)page).ArticleStyle;

            if (!tempControl.HasEverConnected) {
                tempControl.Connect(this, _page, null);
            }

            tempControl.MinHeightOfHostControlSet +=
                (_, _) => {
                };
            
            await InitiallyFillLists();
            await FillItemToControls();
        }
        
        DynamicDialogPartConfigurationInformation IDynamicDialogPartOwner.AdditionalConfigurationInformation =>
            new DynamicDialogPartConfigurationInformation();
        
        private void PageValuesEditForm_Load(object? sender, EventArgs e) {
        }
        
        bool IDynamicDialogPartOwner.AllowChangeHeightOfHostControl => true;

        IDynamicDialogPartOwnerForm IDynamicDialogPartOwner.OwningForm => this;

        void IDynamicDialogPartOwnerForm.NotifyNeedUpdatePreview() {
        }

        Control IDynamicDialogPartOwner.OwningControl => this;

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        MyDropDownButton? IDynamicDialogPartOwner.DropDownButton => null;

        int IDynamicDialogPartOwner.WidestLabelWidth {
            get => 0;
            set {
            }
        }

        void IDynamicDialogPartOwner.NotifyControlValueChanged(WebStyleFieldDefinitionBase fieldDefinition,
            object? control, object? newControlValue, bool isLive) {
            new PageContent.Articles.Common.LiveChanging.ControlValueLiveChangingController().HandleControlValueChanged(
                new PageContent.Articles.Common.LiveChanging.LiveChangingContext {
                    ContextID =
                        _page.ID,
                    ContextType = PageContent.Articles.Common.LiveChanging.LiveChangingContextType.Page
                }, fieldDefinition, newControlValue, null);
        }

        bool IDynamicDialogPartOwner.WantSetFocus => false;

        WebProject IDynamicDialogPartOwner.WebProject => _page.WebProject;

        WebPage? IDynamicDialogPartOwner.Page => _page;

        WebArticle? IDynamicDialogPartOwner.ArticleToEdit => null;
        
        bool IDynamicDialogPartOwner.NoLabels => false;

        int IDynamicDialogPartOwner.AdditionalHeightDeltaAdd => 0;

        ISimpleLiveNameValueStorage? IDynamicDialogPartOwner.LiveStorage => this;

        Control? IDynamicDialogPartOwnerForm.OwnerControl => this;

        bool IDynamicDialogPartOwnerForm.CanAdjustControlHeight => true;

        string? IDynamicDialogPartOwnerForm.HeadlineText => string.Empty;

        ISimpleLiveNameValueStorage? ISimpleLiveNameValueStorage.Parent => null;

        ISimpleLiveNameValueStorage[]? ISimpleLiveNameValueStorage.Children => null;

        string? ISimpleLiveNameValueStorage.GetValueForKey(string key, string? fallBack) {
            tempControl.ReadControlData(key, out string? value, false, false,
                new PageContent.Articles.Common.DataExchange.AdditionalExchangeOptions());

            return value;
        }

        private async void buttonOK_Click(object? sender, EventArgs e) {
            DialogResult before =
                DialogResult;

            DialogResult =
                DialogResult.None;

            try {
                await FillControlsToItem();

                _page.Store();

                if (((IDynamicDialogPartOwnerForm)this).FontsChanged) {
                    new FontsUsageController(_page.WebProject)
                        .CheckNotifyPossibleWebFontsChanged(false, true);
                }

                DialogResult =
                    before;
            } catch (ValidationException) {
                DialogResult =
                    DialogResult.None;
                throw;
            }
        }

        private void PageValuesEditForm_FormClosing(object? sender, FormClosingEventArgs e) {
            if (DialogResult != DialogResult.OK) {
                new PageContent.Articles.Common.LiveChanging.ControlValueLiveChangingController().HandleWantReset(
                    new PageContent.Articles.Common.LiveChanging.LiveChangingContext {
                        ContextID =
                            _page.ID,
                        ContextType = PageContent.Articles.Common.LiveChanging.LiveChangingContextType.Page
                    });
            }
        }

        bool IDynamicDialogPartOwnerForm.FontsChanged { get; set; }

        private IContainer? components;
        private FormBottomPanel formBottomPanel1;
        private MySimpleButton buttonCancel;
        private MySimpleButton buttonOK;
        private MyPanelControl panelControl1;
        private ArticleSurfaceEditorUserControl tempControl;
        private FormTopHorizontalLine formTopHorizontalLine;
        private MyFooterTablePanel tablePanel1;

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            formBottomPanel1 = new FormBottomPanel();
            buttonCancel = new MySimpleButton();
            buttonOK = new MySimpleButton();
            panelControl1 = new MyPanelControl();
            tempControl = new ArticleSurfaceEditorUserControl();
            formTopHorizontalLine = new FormTopHorizontalLine();
            tablePanel1 = new MyFooterTablePanel();
            formBottomPanel1.SuspendLayout();
            ((ISupportInitialize)panelControl1).BeginInit();
            panelControl1.SuspendLayout();
            ((ISupportInitialize)tablePanel1).BeginInit();
            tablePanel1.SuspendLayout();
            SuspendLayout();
            // 
            // formBottomPanel1
            // 
            formBottomPanel1.Controls.Add(tablePanel1);
            formBottomPanel1.Dock = DockStyle.Bottom;
            formBottomPanel1.Font = new Font("Segoe UI", 13F, FontStyle.Regular, GraphicsUnit.Point);
            formBottomPanel1.Location = new Point(0, 407);
            formBottomPanel1.Name = "formBottomPanel1";
            formBottomPanel1.Size = new Size(544, 44);
            formBottomPanel1.TabIndex = 1;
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
            buttonCancel.ImeMode = ImeMode.NoControl;
            buttonCancel.InternalCaptionOffset = new Point(0, 0);
            buttonCancel.InternalImageOffset = new Point(0, 0);
            buttonCancel.Location = new Point(421, 0);
            buttonCancel.Margin = new Padding(0);
            buttonCancel.Name = "buttonCancel";
            tablePanel1.SetRow(buttonCancel, 0);
            buttonCancel.Size = new Size(93, 26);
            buttonCancel.TabIndex = 1;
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
            buttonOK.ImeMode = ImeMode.NoControl;
            buttonOK.InternalCaptionOffset = new Point(0, 0);
            buttonOK.InternalImageOffset = new Point(0, 0);
            buttonOK.Location = new Point(323, 0);
            buttonOK.Margin = new Padding(0, 0, 5, 0);
            buttonOK.Name = "buttonOK";
            tablePanel1.SetRow(buttonOK, 0);
            buttonOK.Size = new Size(93, 26);
            buttonOK.TabIndex = 0;
            buttonOK.Text = "OK";
            buttonOK.WantDrawFocusRectangle = true;
            buttonOK.Click += buttonOK_Click;
            // 
            // panelControl1
            // 
            panelControl1.Appearance.BackColor = Color.Transparent;
            panelControl1.Appearance.Options.UseBackColor = true;
            panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            panelControl1.Controls.Add(tempControl);
            panelControl1.Dock = DockStyle.Fill;
            panelControl1.Location = new Point(0, 1);
            panelControl1.Name = "panelControl1";
            panelControl1.Padding = new Padding(16);
            panelControl1.Size = new Size(544, 406);
            panelControl1.TabIndex = 0;
            // 
            // tempControl
            // 
            tempControl.Appearance.BackColor = Color.FromArgb(250, 250, 250);
            tempControl.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            tempControl.Appearance.ForeColor = Color.FromArgb(54, 59, 67);
            tempControl.Appearance.Options.UseBackColor = true;
            tempControl.Appearance.Options.UseFont = true;
            tempControl.Appearance.Options.UseForeColor = true;
            tempControl.AutoScrollPositionX = 0;
            tempControl.AutoScrollPositionY = 0;
            tempControl.Dock = DockStyle.Fill;
            tempControl.FontsChanged = false;
            tempControl.Location = new Point(16, 16);
            tempControl.Margin = new Padding(0);
            tempControl.Name = "tempControl";
            tempControl.Size = new Size(512, 374);
            tempControl.TabIndex = 0;
            // 
            // formTopHorizontalLine
            // 
            formTopHorizontalLine.Dock = DockStyle.Top;
            formTopHorizontalLine.Font = new Font("Segoe UI Semibold", 13F, FontStyle.Regular, GraphicsUnit.Point);
            formTopHorizontalLine.Location = new Point(0, 0);
            formTopHorizontalLine.Name = "formTopHorizontalLine";
            formTopHorizontalLine.Size = new Size(544, 1);
            formTopHorizontalLine.TabIndex = 3;
            // 
            // tablePanel1
            // 
            tablePanel1.Appearance.BackColor = Color.Transparent;
            tablePanel1.Appearance.Options.UseBackColor = true;
            tablePanel1.AutoSize = false;
            tablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
                new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F),
                new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 98F),
                new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 93F)
            });
            tablePanel1.Controls.Add(buttonOK);
            tablePanel1.Controls.Add(buttonCancel);
            tablePanel1.Dock = DockStyle.Fill;
            tablePanel1.Location = new Point(15, 9);
            tablePanel1.Name = "tablePanel1";
            tablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
                new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
                new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)
            });
            tablePanel1.Size = new Size(514, 26);
            tablePanel1.TabIndex = 0;
            // 
            // PageValuesEditForm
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
            ClientSize = new Size(544, 451);
            Controls.Add(panelControl1);
            Controls.Add(formBottomPanel1);
            Controls.Add(formTopHorizontalLine);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "PageValuesEditForm";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Seite";
            FormClosing += PageValuesEditForm_FormClosing;
            Load += PageValuesEditForm_Load;
            formBottomPanel1.ResumeLayout(false);
            formBottomPanel1.PerformLayout();
            ((ISupportInitialize)panelControl1).EndInit();
            panelControl1.ResumeLayout(false);
            ((ISupportInitialize)tablePanel1).EndInit();
            tablePanel1.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
