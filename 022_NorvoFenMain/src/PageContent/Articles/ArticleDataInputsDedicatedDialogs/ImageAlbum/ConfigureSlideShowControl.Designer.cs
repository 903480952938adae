using NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPictureBox;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomMemoEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomSpinEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.RuntimeBase.Dialogs.Panels.ListsPanel;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTabControl;
using NorvoFen.Main.Tools;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputsDedicatedDialogs.ImageAlbum
{
    public class ConfigureSlideShowControl : NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl.DevExpressXtraUserControlBase
    {
        private NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core.WebArticle _article;

        private System.ComponentModel.IContainer components;

        public ConfigureSlideShowControl()
        {
            InitializeComponent();
        }

        public void Initialize(NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core.WebArticle article)
        {
            this._article = article;
            InitiallyFillLists();
            PerformUpdateUI();
        }

        public override void DoUpdateUI(NorvoFen.ExtendedControls.Core.General.UIUpdating.UpdateUIInformation information)
        {
            if (information.CanDoUpdateUI(base.UuiController))
            {
                base.DoUpdateUI(information);
            }
        }

        public override void InitiallyFillLists()
        {
            base.InitiallyFillLists();

            var wa = (NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles.WebArticleStyle)_article.ArticleStyle;

            this.templateComboBox.Properties.Items.Clear();
            foreach (var pair in NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.StyleDefaultHelper.GetDefaultList(wa, "_slideshowtemplate_values"))
            {
                this.templateComboBox.Properties.Items.Add(pair);
            }
        }

        public override void FillItemToControls()
        {
            base.FillItemToControls();

            var wa = (NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles.WebArticleStyle)_article.ArticleStyle;

            this.templateComboBox.SelectByPairValue(_article.Values.GetValueOrDefault("slideshowtemplate", wa));
            this.durationSpinEdit.Value = Zeta.VoyagerLibrary.Core.Common.ConvertHelper.ToInt32(_article.Values.GetValueOrDefault("slideshowinterval", wa));
        }

        public override void FillControlsToItem()
        {
            base.FillControlsToItem();

            _article.Values["slideshowtemplate"] = this.templateComboBox.ReadSelectedPairValue();
            _article.Values["slideshowinterval"] = this.durationSpinEdit.Value;
        }

        public int GetGap()
        {
            var gap = this.mainTablePanel.RectangleToScreen(this.mainTablePanel.ClientRectangle).Bottom;
            gap -= NorvoFen.ExtendedControls.Core.General.HighDpiHelper.HighDpiFormCalculationHelper.CalculateDpiAwareSize(
                this, this.mainTablePanel.Padding.Bottom);

            var bc = this.mainTablePanel.GetBottommostControl();
            if (bc == null)
            {
                return 0;
            }

            var bottommostControlEnd = bc.RectangleToScreen(bc.ClientRectangle).Bottom;
            var difference = gap - bottommostControlEnd;
            return difference;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.myLabelControl1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            this.templateComboBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit.MyComboBoxEdit();
            this.durationSpinEdit = new NorvoFen.ExtendedControls.Core.Skinning.CustomSpinEdit.MySpinEdit();
            this.myLabelControl6 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            this.myLabelControl3 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            this.mainTablePanel = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();
            ((System.ComponentModel.ISupportInitialize)(this.templateComboBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.durationSpinEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.durationSpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainTablePanel)).BeginInit();
            this.mainTablePanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // myLabelControl1
            // 
            this.myLabelControl1.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.myLabelControl1.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.myLabelControl1.Appearance.Options.UseFont = true;
            this.myLabelControl1.Appearance.Options.UseForeColor = true;
            this.mainTablePanel.SetColumn(this.myLabelControl1, 0);
            this.myLabelControl1.IsGrayed = false;
            this.myLabelControl1.Location = new System.Drawing.Point(0, 6);
            this.myLabelControl1.Name = "myLabelControl1";
            this.mainTablePanel.SetRow(this.myLabelControl1, 0);
            this.myLabelControl1.Size = new System.Drawing.Size(69, 17);
            this.myLabelControl1.TabIndex = 0;
            this.myLabelControl1.Text = "Darstellung:";
            // 
            // templateComboBox
            // 
            this.mainTablePanel.SetColumn(this.templateComboBox, 1);
            this.mainTablePanel.SetColumnSpan(this.templateComboBox, 2);
            this.templateComboBox.DisplayMember = null;
            this.templateComboBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.templateComboBox.Location = new System.Drawing.Point(77, 0);
            this.templateComboBox.Name = "templateComboBox";
            this.templateComboBox.Properties.AllowFocused = false;
            this.templateComboBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.templateComboBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.templateComboBox.Properties.Appearance.Options.UseFont = true;
            this.templateComboBox.Properties.Appearance.Options.UseForeColor = true;
            this.templateComboBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.templateComboBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.templateComboBox.Properties.AutoHeight = false;
            this.templateComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.templateComboBox.Properties.DropDownRows = 20;
            this.templateComboBox.Properties.NullValuePrompt = null;
            this.templateComboBox.Properties.ShowNullValuePrompt = ((DevExpress.XtraEditors.ShowNullValuePromptOptions)(((DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused) 
            | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly)));
            this.templateComboBox.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.mainTablePanel.SetRow(this.templateComboBox, 0);
            this.templateComboBox.Size = new System.Drawing.Size(203, 30);
            this.templateComboBox.TabIndex = 1;
            // 
            // durationSpinEdit
            // 
            this.mainTablePanel.SetColumn(this.durationSpinEdit, 1);
            this.durationSpinEdit.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.durationSpinEdit.Location = new System.Drawing.Point(77, 37);
            this.durationSpinEdit.Margin = new System.Windows.Forms.Padding(0, 0, 7, 0);
            this.durationSpinEdit.MinWidth = 10;
            this.durationSpinEdit.Name = "durationSpinEdit";
            this.durationSpinEdit.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.durationSpinEdit.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.durationSpinEdit.Properties.Appearance.Options.UseFont = true;
            this.durationSpinEdit.Properties.Appearance.Options.UseForeColor = true;
            this.durationSpinEdit.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.durationSpinEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.durationSpinEdit.Properties.AutoHeight = false;
            this.durationSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.durationSpinEdit.Properties.IsFloatValue = false;
            this.durationSpinEdit.Properties.Mask.EditMask = "N00";
            this.durationSpinEdit.Properties.MaxValue = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.durationSpinEdit.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.mainTablePanel.SetRow(this.durationSpinEdit, 1);
            this.durationSpinEdit.Size = new System.Drawing.Size(61, 30);
            this.durationSpinEdit.TabIndex = 3;
            // 
            // myLabelControl6
            // 
            this.myLabelControl6.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.myLabelControl6.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.myLabelControl6.Appearance.Options.UseFont = true;
            this.myLabelControl6.Appearance.Options.UseForeColor = true;
            this.mainTablePanel.SetColumn(this.myLabelControl6, 2);
            this.myLabelControl6.IsGrayed = false;
            this.myLabelControl6.Location = new System.Drawing.Point(145, 43);
            this.myLabelControl6.Name = "myLabelControl6";
            this.mainTablePanel.SetRow(this.myLabelControl6, 1);
            this.myLabelControl6.Size = new System.Drawing.Size(106, 17);
            this.myLabelControl6.TabIndex = 4;
            this.myLabelControl6.Text = "Sekunden pro Bild";
            // 
            // myLabelControl3
            // 
            this.myLabelControl3.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.myLabelControl3.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.myLabelControl3.Appearance.Options.UseFont = true;
            this.myLabelControl3.Appearance.Options.UseForeColor = true;
            this.mainTablePanel.SetColumn(this.myLabelControl3, 0);
            this.myLabelControl3.IsGrayed = false;
            this.myLabelControl3.Location = new System.Drawing.Point(0, 43);
            this.myLabelControl3.Name = "myLabelControl3";
            this.mainTablePanel.SetRow(this.myLabelControl3, 1);
            this.myLabelControl3.Size = new System.Drawing.Size(38, 17);
            this.myLabelControl3.TabIndex = 2;
            this.myLabelControl3.Text = "Dauer:";
            // 
            // mainTablePanel
            // 
            this.mainTablePanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.mainTablePanel.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 5F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 50F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.mainTablePanel.Controls.Add(this.myLabelControl1);
            this.mainTablePanel.Controls.Add(this.myLabelControl3);
            this.mainTablePanel.Controls.Add(this.templateComboBox);
            this.mainTablePanel.Controls.Add(this.myLabelControl6);
            this.mainTablePanel.Controls.Add(this.durationSpinEdit);
            this.mainTablePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainTablePanel.Location = new System.Drawing.Point(16, 16);
            this.mainTablePanel.Name = "mainTablePanel";
            this.mainTablePanel.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.mainTablePanel.Size = new System.Drawing.Size(280, 72);
            this.mainTablePanel.TabIndex = 12;
            // 
            // ConfigureSlideShowControl
            // 
            this.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(59)))), ((int)(((byte)(67)))));
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.mainTablePanel);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "ConfigureSlideShowControl";
            this.Padding = new System.Windows.Forms.Padding(16);
            this.Size = new System.Drawing.Size(312, 104);
            ((System.ComponentModel.ISupportInitialize)(this.templateComboBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.durationSpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.durationSpinEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainTablePanel)).EndInit();
            this.mainTablePanel.ResumeLayout(false);
            this.mainTablePanel.PerformLayout();
            this.ResumeLayout(false);
        }

        private MyLabelControl myLabelControl1;
        private MyComboBoxEdit templateComboBox;
        private MySpinEdit durationSpinEdit;
        private MyLabelControl myLabelControl6;
        private MyLabelControl myLabelControl3;
        private MyNormalTablePanel mainTablePanel;
    }
}
