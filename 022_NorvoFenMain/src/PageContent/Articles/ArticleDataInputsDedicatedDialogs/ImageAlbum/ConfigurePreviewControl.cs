/*
 * Edits an image album article's preview settings (thumbnail size, spacing, images per page,
 * description position, mouse-over effect and item template) and copies them between the article's
 * Values dictionary and the editors. Call Initialize first: it stores the article that every other
 * method reads, fills the combo boxes and records the starting thumbnail size. FillItemToControls
 * loads the editors from the article, and FillControlsToItem writes them back under the same keys.
 * WasThumbnailSizeChanged compares the current spinners against the recorded size. GetGap measures
 * the spare vertical space below the last control.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using NorvoFen.ExtendedControls.Core.General.HighDpiHelper;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.ItemTemplateSelect;
using NorvoFen.RuntimeBusinessLogic.Definitions.DefinitionTypes;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using Zeta.VoyagerLibrary.Core.Common;

namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputsDedicatedDialogs.ImageAlbum
{
    public class ConfigurePreviewControl : DevExpressXtraUserControlBase
    {
        /// <summary>
        /// Article being edited; stays null until Initialize runs, so other members fail before
        /// that call.
        /// </summary>
        private WebArticle _article;
        /// <summary>
        /// Width and height recorded once in Initialize and never updated, so changes are measured
        /// against the values at load time.
        /// </summary>
        private Size _initialThumbnailSize;
        private System.ComponentModel.IContainer components;

        public ConfigurePreviewControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Lists are filled before the size is recorded, so the combo items exist before
        /// FillItemToControls tries to select from them.
        /// </summary>
        public void Initialize(WebArticle article)
        {
            _article = article;

            InitiallyFillLists();

            var style = (WebArticleStyle)_article.ArticleStyle;

            // For stored width 200 and height 150 this records Size(200, 150).
            _initialThumbnailSize = new Size(_article.Values.GetValueOrDefault("width", style).ToInt32(), _article.Values.GetValueOrDefault("height", style).ToInt32());
        }

        /// <summary>
        /// Each list is cleared before refilling, so calling this again replaces the items instead
        /// of adding duplicates.
        /// </summary>
        public override void InitiallyFillLists()
        {
            base.InitiallyFillLists();

            itemTemplateControl.Initialize(_article);

            var style = (WebArticleStyle)_article.ArticleStyle;

            descriptionComboBox.Properties.Items.Clear();

            foreach (var pair in StyleDefaultHelper.GetDefaultList(style, "_thumbtitleposition_values"))
            {
                descriptionComboBox.Properties.Items.Add(pair);
            }

            mouseOverComboBox.Properties.Items.Clear();

            foreach (var pair in StyleDefaultHelper.GetDefaultList(style, "_effect_values"))
            {
                mouseOverComboBox.Properties.Items.Add(pair);
            }

        }

        /// <summary>
        /// Spinner decimals are cast to int; the spin edits are integer-only. With a recorded
        /// 200×150, a width of 250 gives true, and setting it back to 200 gives false again.
        /// </summary>
        public bool WasThumbnailSizeChanged
        {
            get
            {
                var newThumbnailSize = new Size((int)thumbWidthSpinEdit.Value, (int)thumbHeightSpinEdit.Value);
          
                return newThumbnailSize != _initialThumbnailSize;
            }
        }

        /// <summary>
        /// Combo selection matches on pair values, so the lists must already be filled by
        /// InitiallyFillLists.
        /// </summary>
        public override void FillItemToControls()
        {
            base.FillItemToControls();

            var style = (WebArticleStyle)_article.ArticleStyle;

            descriptionComboBox.SelectByPairValue(_article.Values.GetValueOrDefault("thumbtitleposition", style));
            mouseOverComboBox.SelectByPairValue(_article.Values.GetValueOrDefault("effect", style));

            // Height and width spinners allow 6 to 1000, margin up to 100 and images per page up
            // to 10000; per the tooltip, 0 images per page shows all images on one page.
            thumbHeightSpinEdit.Value = _article.Values.GetValueOrDefault("height", style).ToInt32();
            thumbWidthSpinEdit.Value = _article.Values.GetValueOrDefault("width", style).ToInt32();
            thumbDistanceSpinEdit.Value = _article.Values.GetValueOrDefault("margin", style).ToInt32();
            imagesPerPageSpinEdit.Value = _article.Values.GetValueOrDefault("imagesPerPage", style).ToInt32();

            itemTemplateControl.ControlValue = _article.ItemTemplateName;
        }

        /// <summary>
        /// Writes the same keys FillItemToControls reads, storing the spinner values as decimals
        /// rather than ints.
        /// </summary>
        public override void FillControlsToItem()
        {
            base.FillControlsToItem();

            _article.Values["thumbtitleposition"] = descriptionComboBox.ReadSelectedPairValue();
            _article.Values["effect"] = mouseOverComboBox.ReadSelectedPairValue();

            _article.Values["height"] = thumbHeightSpinEdit.Value;
            _article.Values["width"] = thumbWidthSpinEdit.Value;
            _article.Values["margin"] = thumbDistanceSpinEdit.Value;
            _article.Values["imagesPerPage"] = imagesPerPageSpinEdit.Value;

            _article.ItemTemplateName = (string)itemTemplateControl.ControlValue;
        }

        /// <summary>
        /// Pushes the current template choice into the article so the next dialog starts from what
        /// the user has picked here.
        /// </summary>
        public void HandleBeforeMoreDialog()
        {
            _article.ItemTemplateName = (string)itemTemplateControl.ControlValue;
        }

        /// <summary>
        /// Reads the template name back only on OK; on any other result the control keeps its own
        /// value.
        /// </summary>
        public void HandleAfterMoreDialog(DialogResult dialogResult)
        {
            if (dialogResult == DialogResult.OK)
            {
                itemTemplateControl.ControlValue = _article.ItemTemplateName;
            }
        }

        /// <summary>
        /// components holds the tooltip controller created in InitializeComponent.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays the editors out in a three-column table (label, editor, unit or hint) across rows 0
        /// to 6, with a final relative row that takes the leftover height.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigurePreviewControl));
            thumbHeightSpinEdit = new ExtendedControls.Core.Skinning.CustomSpinEdit.MySpinEdit();
            thumbWidthSpinEdit = new ExtendedControls.Core.Skinning.CustomSpinEdit.MySpinEdit();
            myLabelControl4 = new ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            myLabelControl2 = new ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            myLabelControl1 = new ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            myLabelControl3 = new ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            myLabelControl5 = new ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            myLabelControl6 = new ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            thumbDistanceSpinEdit = new ExtendedControls.Core.Skinning.CustomSpinEdit.MySpinEdit();
            descriptionComboBox = new ExtendedControls.Core.Skinning.CustomComboBoxEdit.MyComboBoxEdit();
            myLabelControl7 = new ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            myLabelControl8 = new ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            imagesPerPageSpinEdit = new ExtendedControls.Core.Skinning.CustomSpinEdit.MySpinEdit();
            mySimpleSvgPictureControl2 = new ExtendedControls.Core.Skinning.CustomPictureBox.MySimpleSvgPictureControl();
            toolTipController1 = new ExtendedControls.Core.Skinning.CustomToolTip.MyToolTipController(components);
            mouseOverComboBox = new ExtendedControls.Core.Skinning.CustomComboBoxEdit.MyComboBoxEdit();
            myLabelControl9 = new ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            myLabelControl10 = new ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            itemTemplateControl = new ItemTemplateSelectUserControl();
            mainTablePanel = new ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();
            ((System.ComponentModel.ISupportInitialize)thumbHeightSpinEdit).BeginInit();
            ((System.ComponentModel.ISupportInitialize)thumbHeightSpinEdit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)thumbWidthSpinEdit).BeginInit();
            ((System.ComponentModel.ISupportInitialize)thumbWidthSpinEdit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)thumbDistanceSpinEdit).BeginInit();
            ((System.ComponentModel.ISupportInitialize)thumbDistanceSpinEdit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)descriptionComboBox.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)imagesPerPageSpinEdit).BeginInit();
            ((System.ComponentModel.ISupportInitialize)imagesPerPageSpinEdit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)mouseOverComboBox.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)mainTablePanel).BeginInit();
            mainTablePanel.SuspendLayout();
            SuspendLayout();
            // 
            // thumbHeightSpinEdit
            // 
            this.mainTablePanel.SetColumn(this.thumbHeightSpinEdit, 1);
            thumbHeightSpinEdit.Dock = DockStyle.Top;
            thumbHeightSpinEdit.EditValue = new decimal(new int[] { 150, 0, 0, 0 });
            thumbHeightSpinEdit.Location = new Point(101, 112);
            thumbHeightSpinEdit.Margin = new Padding(0, 0, 7, 7);
            thumbHeightSpinEdit.MinWidth = 10;
            thumbHeightSpinEdit.Name = "thumbHeightSpinEdit";
            thumbHeightSpinEdit.Properties.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            thumbHeightSpinEdit.Properties.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            thumbHeightSpinEdit.Properties.Appearance.Options.UseFont = true;
            thumbHeightSpinEdit.Properties.Appearance.Options.UseForeColor = true;
            thumbHeightSpinEdit.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            thumbHeightSpinEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
            thumbHeightSpinEdit.Properties.AutoHeight = false;
            thumbHeightSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            thumbHeightSpinEdit.Properties.IsFloatValue = false;
            thumbHeightSpinEdit.Properties.Mask.EditMask = "N00";
            thumbHeightSpinEdit.Properties.MaxValue = new decimal(new int[] { 1000, 0, 0, 0 });
            thumbHeightSpinEdit.Properties.MinValue = new decimal(new int[] { 6, 0, 0, 0 });
            this.mainTablePanel.SetRow(this.thumbHeightSpinEdit, 3);
            thumbHeightSpinEdit.Size = new Size(61, 30);
            thumbHeightSpinEdit.TabIndex = 8;
            // 
            // thumbWidthSpinEdit
            // 
            this.mainTablePanel.SetColumn(this.thumbWidthSpinEdit, 1);
            thumbWidthSpinEdit.Dock = DockStyle.Top;
            thumbWidthSpinEdit.EditValue = new decimal(new int[] { 200, 0, 0, 0 });
            thumbWidthSpinEdit.Location = new Point(101, 75);
            thumbWidthSpinEdit.Margin = new Padding(0, 0, 7, 7);
            thumbWidthSpinEdit.MinWidth = 10;
            thumbWidthSpinEdit.Name = "thumbWidthSpinEdit";
            thumbWidthSpinEdit.Properties.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            thumbWidthSpinEdit.Properties.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            thumbWidthSpinEdit.Properties.Appearance.Options.UseFont = true;
            thumbWidthSpinEdit.Properties.Appearance.Options.UseForeColor = true;
            thumbWidthSpinEdit.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            thumbWidthSpinEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
            thumbWidthSpinEdit.Properties.AutoHeight = false;
            thumbWidthSpinEdit.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            thumbWidthSpinEdit.Properties.IsFloatValue = false;
            thumbWidthSpinEdit.Properties.Mask.EditMask = "N00";
            thumbWidthSpinEdit.Properties.MaxValue = new decimal(new int[] { 1000, 0, 0, 0 });
            thumbWidthSpinEdit.Properties.MinValue = new decimal(new int[] { 6, 0, 0, 0 });
            this.mainTablePanel.SetRow(this.thumbWidthSpinEdit, 2);
            thumbWidthSpinEdit.Size = new Size(61, 30);
            thumbWidthSpinEdit.TabIndex = 5;
            // 
            // myLabelControl4
            // 
            myLabelControl4.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            myLabelControl4.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            myLabelControl4.Appearance.Options.UseFont = true;
            myLabelControl4.Appearance.Options.UseForeColor = true;
            this.mainTablePanel.SetColumn(this.myLabelControl4, 2);
            myLabelControl4.Dock = DockStyle.Top;
            this.myLabelControl4.IsGrayed = false;
            myLabelControl4.Location = new Point(169, 117);
            myLabelControl4.Margin = new Padding(0, 5, 0, 0);
            myLabelControl4.Name = "myLabelControl4";
            this.mainTablePanel.SetRow(this.myLabelControl4, 3);
            myLabelControl4.Size = new Size(206, 17);
            myLabelControl4.TabIndex = 9;
            myLabelControl4.Text = "Pixel";
            // 
            // myLabelControl2
            // 
            myLabelControl2.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            myLabelControl2.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            myLabelControl2.Appearance.Options.UseFont = true;
            myLabelControl2.Appearance.Options.UseForeColor = true;
            this.mainTablePanel.SetColumn(this.myLabelControl2, 2);
            myLabelControl2.Dock = DockStyle.Top;
            this.myLabelControl2.IsGrayed = false;
            myLabelControl2.Location = new Point(169, 80);
            myLabelControl2.Margin = new Padding(0, 5, 0, 0);
            myLabelControl2.Name = "myLabelControl2";
            this.mainTablePanel.SetRow(this.myLabelControl2, 2);
            myLabelControl2.Size = new Size(206, 17);
            myLabelControl2.TabIndex = 6;
            myLabelControl2.Text = "Pixel";
            // 
            // myLabelControl1
            // 
            myLabelControl1.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            myLabelControl1.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            myLabelControl1.Appearance.Options.UseFont = true;
            myLabelControl1.Appearance.Options.UseForeColor = true;
            this.mainTablePanel.SetColumn(this.myLabelControl1, 0);
            myLabelControl1.Dock = DockStyle.Top;
            this.myLabelControl1.IsGrayed = false;
            myLabelControl1.Location = new Point(0, 80);
            myLabelControl1.Margin = new Padding(0, 5, 8, 3);
            myLabelControl1.Name = "myLabelControl1";
            this.mainTablePanel.SetRow(this.myLabelControl1, 2);
            myLabelControl1.Size = new Size(93, 17);
            myLabelControl1.TabIndex = 4;
            myLabelControl1.Text = "Breite:";
            // 
            // myLabelControl3
            // 
            myLabelControl3.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            myLabelControl3.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            myLabelControl3.Appearance.Options.UseFont = true;
            myLabelControl3.Appearance.Options.UseForeColor = true;
            this.mainTablePanel.SetColumn(this.myLabelControl3, 0);
            myLabelControl3.Dock = DockStyle.Top;
            this.myLabelControl3.IsGrayed = false;
            myLabelControl3.Location = new Point(0, 117);
            myLabelControl3.Margin = new Padding(0, 5, 8, 3);
            myLabelControl3.Name = "myLabelControl3";
            this.mainTablePanel.SetRow(this.myLabelControl3, 3);
            myLabelControl3.Size = new Size(93, 17);
            myLabelControl3.TabIndex = 7;
            myLabelControl3.Text = "Höhe:";
            // 
            // myLabelControl5
            // 
            myLabelControl5.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            myLabelControl5.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            myLabelControl5.Appearance.Options.UseFont = true;
            myLabelControl5.Appearance.Options.UseForeColor = true;
            this.mainTablePanel.SetColumn(this.myLabelControl5, 0);
            myLabelControl5.Dock = DockStyle.Top;
            this.myLabelControl5.IsGrayed = false;
            myLabelControl5.Location = new Point(0, 154);
            myLabelControl5.Margin = new Padding(0, 5, 8, 3);
            myLabelControl5.Name = "myLabelControl5";
            this.mainTablePanel.SetRow(this.myLabelControl5, 4);
            myLabelControl5.Size = new Size(93, 17);
            myLabelControl5.TabIndex = 10;
            myLabelControl5.Text = "Abstand:";
            // 
            // myLabelControl6
            // 
            myLabelControl6.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            myLabelControl6.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            myLabelControl6.Appearance.Options.UseFont = true;
            myLabelControl6.Appearance.Options.UseForeColor = true;
            this.mainTablePanel.SetColumn(this.myLabelControl6, 2);
            myLabelControl6.Dock = DockStyle.Top;
            this.myLabelControl6.IsGrayed = false;
            myLabelControl6.Location = new Point(169, 154);
            myLabelControl6.Margin = new Padding(0, 5, 0, 0);
            myLabelControl6.Name = "myLabelControl6";
            this.mainTablePanel.SetRow(this.myLabelControl6, 4);
            myLabelControl6.Size = new Size(206, 17);
            myLabelControl6.TabIndex = 12;
            myLabelControl6.Text = "Pixel";
            // 
            // thumbDistanceSpinEdit
            // 
            this.mainTablePanel.SetColumn(this.thumbDistanceSpinEdit, 1);
            thumbDistanceSpinEdit.Dock = DockStyle.Top;
            thumbDistanceSpinEdit.EditValue = new decimal(new int[] { 1, 0, 0, 0 });
            thumbDistanceSpinEdit.Location = new Point(101, 149);
            thumbDistanceSpinEdit.Margin = new Padding(0, 0, 7, 7);
            thumbDistanceSpinEdit.MinWidth = 10;
            thumbDistanceSpinEdit.Name = "thumbDistanceSpinEdit";
            thumbDistanceSpinEdit.Properties.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            thumbDistanceSpinEdit.Properties.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            thumbDistanceSpinEdit.Properties.Appearance.Options.UseFont = true;
            thumbDistanceSpinEdit.Properties.Appearance.Options.UseForeColor = true;
            thumbDistanceSpinEdit.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            thumbDistanceSpinEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
            thumbDistanceSpinEdit.Properties.AutoHeight = false;
            thumbDistanceSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            thumbDistanceSpinEdit.Properties.IsFloatValue = false;
            thumbDistanceSpinEdit.Properties.Mask.EditMask = "N00";
            thumbDistanceSpinEdit.Properties.MaxValue = new decimal(new int[] { 100, 0, 0, 0 });
            this.mainTablePanel.SetRow(this.thumbDistanceSpinEdit, 4);
            thumbDistanceSpinEdit.Size = new Size(61, 30);
            thumbDistanceSpinEdit.TabIndex = 11;
            // 
            // descriptionComboBox
            // 
            this.mainTablePanel.SetColumn(this.descriptionComboBox, 1);
            this.mainTablePanel.SetColumnSpan(this.descriptionComboBox, 2);
            descriptionComboBox.DisplayMember = null;
            descriptionComboBox.Dock = DockStyle.Top;
            descriptionComboBox.Location = new Point(101, 38);
            descriptionComboBox.Name = "descriptionComboBox";
            descriptionComboBox.Properties.AllowFocused = false;
            descriptionComboBox.Properties.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            descriptionComboBox.Properties.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            descriptionComboBox.Properties.Appearance.Options.UseFont = true;
            descriptionComboBox.Properties.Appearance.Options.UseForeColor = true;
            descriptionComboBox.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            descriptionComboBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            descriptionComboBox.Properties.AutoHeight = false;
            descriptionComboBox.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            descriptionComboBox.Properties.DropDownRows = 20;
            descriptionComboBox.Properties.NullValuePrompt = null;
            descriptionComboBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly;
            descriptionComboBox.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            this.mainTablePanel.SetRow(this.descriptionComboBox, 1);
            descriptionComboBox.Size = new Size(274, 30);
            descriptionComboBox.TabIndex = 3;
            // 
            // myLabelControl7
            // 
            myLabelControl7.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            myLabelControl7.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            myLabelControl7.Appearance.Options.UseFont = true;
            myLabelControl7.Appearance.Options.UseForeColor = true;
            this.mainTablePanel.SetColumn(this.myLabelControl7, 0);
            myLabelControl7.Dock = DockStyle.Top;
            this.myLabelControl7.IsGrayed = false;
            myLabelControl7.Location = new Point(0, 43);
            myLabelControl7.Margin = new Padding(0, 5, 8, 3);
            myLabelControl7.Name = "myLabelControl7";
            this.mainTablePanel.SetRow(this.myLabelControl7, 1);
            myLabelControl7.Size = new Size(93, 17);
            myLabelControl7.TabIndex = 2;
            myLabelControl7.Text = "Beschreibung:";
            // 
            // myLabelControl8
            // 
            myLabelControl8.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            myLabelControl8.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            myLabelControl8.Appearance.Options.UseFont = true;
            myLabelControl8.Appearance.Options.UseForeColor = true;
            this.mainTablePanel.SetColumn(this.myLabelControl8, 0);
            myLabelControl8.Dock = DockStyle.Top;
            this.myLabelControl8.IsGrayed = false;
            myLabelControl8.Location = new Point(0, 191);
            myLabelControl8.Margin = new Padding(0, 5, 8, 3);
            myLabelControl8.Name = "myLabelControl8";
            this.mainTablePanel.SetRow(this.myLabelControl8, 5);
            myLabelControl8.Size = new Size(93, 17);
            myLabelControl8.TabIndex = 13;
            myLabelControl8.Text = "Bilder pro Seite:";
            // 
            // imagesPerPageSpinEdit
            // 
            this.mainTablePanel.SetColumn(this.imagesPerPageSpinEdit, 1);
            imagesPerPageSpinEdit.Dock = DockStyle.Top;
            imagesPerPageSpinEdit.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            imagesPerPageSpinEdit.Location = new Point(101, 186);
            imagesPerPageSpinEdit.Margin = new Padding(0, 0, 7, 7);
            imagesPerPageSpinEdit.MinWidth = 10;
            imagesPerPageSpinEdit.Name = "imagesPerPageSpinEdit";
            imagesPerPageSpinEdit.Properties.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            imagesPerPageSpinEdit.Properties.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            imagesPerPageSpinEdit.Properties.Appearance.Options.UseFont = true;
            imagesPerPageSpinEdit.Properties.Appearance.Options.UseForeColor = true;
            imagesPerPageSpinEdit.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            imagesPerPageSpinEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
            imagesPerPageSpinEdit.Properties.AutoHeight = false;
            imagesPerPageSpinEdit.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            imagesPerPageSpinEdit.Properties.IsFloatValue = false;
            imagesPerPageSpinEdit.Properties.Mask.EditMask = "N00";
            imagesPerPageSpinEdit.Properties.MaxValue = new decimal(new int[] { 10000, 0, 0, 0 });
            this.mainTablePanel.SetRow(this.imagesPerPageSpinEdit, 5);
            imagesPerPageSpinEdit.Size = new Size(61, 30);
            imagesPerPageSpinEdit.TabIndex = 14;
            // 
            // mySimpleSvgPictureControl2
            // 
            this.mainTablePanel.SetColumn(this.mySimpleSvgPictureControl2, 2);
            mySimpleSvgPictureControl2.Cursor = Cursors.Hand;
            mySimpleSvgPictureControl2.Dock = DockStyle.Top;
            mySimpleSvgPictureControl2.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            mySimpleSvgPictureControl2.ImageBackColor = Color.FromArgb(250, 250, 250);
            mySimpleSvgPictureControl2.ImageForeColor = Color.FromArgb(106, 106, 106);
            mySimpleSvgPictureControl2.Location = new Point(169, 191);
            mySimpleSvgPictureControl2.Margin = new Padding(0, 5, 0, 0);
            mySimpleSvgPictureControl2.Name = "mySimpleSvgPictureControl2";
            this.mainTablePanel.SetRow(this.mySimpleSvgPictureControl2, 5);
            mySimpleSvgPictureControl2.Size = new Size(206, 16);
            mySimpleSvgPictureControl2.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("mySimpleSvgPictureControl2.SvgImage");
            mySimpleSvgPictureControl2.TabIndex = 15;
            mySimpleSvgPictureControl2.Text = "mySimpleSvgPictureControl1";
            toolTipController1.SetToolTip(mySimpleSvgPictureControl2, "0 = Alle Bilder auf einer Seite anzeigen");
            // 
            // mouseOverComboBox
            // 
            this.mainTablePanel.SetColumn(this.mouseOverComboBox, 1);
            this.mainTablePanel.SetColumnSpan(this.mouseOverComboBox, 2);
            mouseOverComboBox.DisplayMember = null;
            mouseOverComboBox.Dock = DockStyle.Top;
            mouseOverComboBox.EditValue = "";
            mouseOverComboBox.Location = new Point(101, 223);
            mouseOverComboBox.Margin = new Padding(0);
            mouseOverComboBox.Name = "mouseOverComboBox";
            mouseOverComboBox.Properties.AllowFocused = false;
            mouseOverComboBox.Properties.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            mouseOverComboBox.Properties.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            mouseOverComboBox.Properties.Appearance.Options.UseFont = true;
            mouseOverComboBox.Properties.Appearance.Options.UseForeColor = true;
            mouseOverComboBox.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            mouseOverComboBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            mouseOverComboBox.Properties.AutoHeight = false;
            mouseOverComboBox.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            mouseOverComboBox.Properties.DropDownRows = 20;
            mouseOverComboBox.Properties.NullValuePrompt = null;
            mouseOverComboBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly;
            mouseOverComboBox.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            this.mainTablePanel.SetRow(this.mouseOverComboBox, 6);
            mouseOverComboBox.Size = new Size(274, 30);
            mouseOverComboBox.TabIndex = 17;
            // 
            // myLabelControl9
            // 
            myLabelControl9.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            myLabelControl9.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            myLabelControl9.Appearance.Options.UseFont = true;
            myLabelControl9.Appearance.Options.UseForeColor = true;
            this.mainTablePanel.SetColumn(this.myLabelControl9, 0);
            myLabelControl9.Dock = DockStyle.Top;
            this.myLabelControl9.IsGrayed = false;
            myLabelControl9.Location = new Point(0, 228);
            myLabelControl9.Margin = new Padding(0, 5, 8, 3);
            myLabelControl9.Name = "myLabelControl9";
            this.mainTablePanel.SetRow(this.myLabelControl9, 6);
            myLabelControl9.Size = new Size(93, 17);
            myLabelControl9.TabIndex = 16;
            myLabelControl9.Tag = "";
            myLabelControl9.Text = "Animation:";
            // 
            // myLabelControl10
            // 
            myLabelControl10.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            myLabelControl10.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            myLabelControl10.Appearance.Options.UseFont = true;
            myLabelControl10.Appearance.Options.UseForeColor = true;
            this.mainTablePanel.SetColumn(this.myLabelControl10, 0);
            myLabelControl10.Dock = DockStyle.Top;
            this.myLabelControl10.IsGrayed = false;
            myLabelControl10.Location = new Point(0, 5);
            myLabelControl10.Margin = new Padding(0, 5, 8, 3);
            myLabelControl10.Name = "myLabelControl10";
            this.mainTablePanel.SetRow(this.myLabelControl10, 0);
            myLabelControl10.Size = new Size(93, 17);
            myLabelControl10.TabIndex = 0;
            myLabelControl10.Text = "Darstellung:";
            // 
            // itemTemplateControl
            // 
            itemTemplateControl.Appearance.BackColor = Color.Transparent;
            itemTemplateControl.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            itemTemplateControl.Appearance.ForeColor = Color.FromArgb(54, 59, 67);
            itemTemplateControl.Appearance.Options.UseBackColor = true;
            itemTemplateControl.Appearance.Options.UseFont = true;
            itemTemplateControl.Appearance.Options.UseForeColor = true;
            itemTemplateControl.AutoScrollPositionX = 0;
            itemTemplateControl.AutoScrollPositionY = 0;
            itemTemplateControl.AutoSize = true;
            itemTemplateControl.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.mainTablePanel.SetColumn(this.itemTemplateControl, 1);
            this.mainTablePanel.SetColumnSpan(this.itemTemplateControl, 2);
            itemTemplateControl.ControlValue = null;
            itemTemplateControl.Dock = DockStyle.Top;
            itemTemplateControl.IsModified = false;
            itemTemplateControl.Location = new Point(101, 0);
            itemTemplateControl.Margin = new Padding(0, 0, 0, 8);
            itemTemplateControl.MinimumSize = new Size(100, 30);
            itemTemplateControl.Name = "itemTemplateControl";
            this.mainTablePanel.SetRow(this.itemTemplateControl, 0);
            itemTemplateControl.Size = new Size(274, 30);
            itemTemplateControl.TabIndex = 1;
            // 
            // mainTablePanel
            // 
            this.mainTablePanel.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 5F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 50F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.mainTablePanel.Controls.Add(itemTemplateControl);
            this.mainTablePanel.Controls.Add(myLabelControl10);
            this.mainTablePanel.Controls.Add(myLabelControl7);
            this.mainTablePanel.Controls.Add(myLabelControl1);
            this.mainTablePanel.Controls.Add(myLabelControl3);
            this.mainTablePanel.Controls.Add(descriptionComboBox);
            this.mainTablePanel.Controls.Add(mouseOverComboBox);
            this.mainTablePanel.Controls.Add(myLabelControl5);
            this.mainTablePanel.Controls.Add(mySimpleSvgPictureControl2);
            this.mainTablePanel.Controls.Add(myLabelControl9);
            this.mainTablePanel.Controls.Add(myLabelControl8);
            this.mainTablePanel.Controls.Add(imagesPerPageSpinEdit);
            this.mainTablePanel.Controls.Add(thumbWidthSpinEdit);
            this.mainTablePanel.Controls.Add(myLabelControl6);
            this.mainTablePanel.Controls.Add(thumbDistanceSpinEdit);
            this.mainTablePanel.Controls.Add(myLabelControl4);
            this.mainTablePanel.Controls.Add(myLabelControl2);
            this.mainTablePanel.Controls.Add(thumbHeightSpinEdit);
            this.mainTablePanel.Dock = DockStyle.Fill;
            this.mainTablePanel.Location = new Point(16, 16);
            this.mainTablePanel.Name = "mainTablePanel";
            this.mainTablePanel.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            mainTablePanel.Size = new Size(375, 259);
            mainTablePanel.TabIndex = 18;
            // 
            // ConfigurePreviewControl
            // 
            Appearance.BackColor = Color.Transparent;
            Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            Appearance.ForeColor = Color.FromArgb(54, 59, 67);
            Appearance.Options.UseBackColor = true;
            Appearance.Options.UseFont = true;
            Appearance.Options.UseForeColor = true;
            AutoScaleDimensions = new SizeF(7F, 17F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(mainTablePanel);
            Margin = new Padding(0);
            Name = "ConfigurePreviewControl";
            Padding = new Padding(16);
            Size = new Size(407, 291);
            ((System.ComponentModel.ISupportInitialize)thumbHeightSpinEdit.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)thumbHeightSpinEdit).EndInit();
            ((System.ComponentModel.ISupportInitialize)thumbWidthSpinEdit.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)thumbWidthSpinEdit).EndInit();
            ((System.ComponentModel.ISupportInitialize)thumbDistanceSpinEdit.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)thumbDistanceSpinEdit).EndInit();
            ((System.ComponentModel.ISupportInitialize)descriptionComboBox.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)imagesPerPageSpinEdit.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)imagesPerPageSpinEdit).EndInit();
            ((System.ComponentModel.ISupportInitialize)mouseOverComboBox.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)mainTablePanel).EndInit();
            mainTablePanel.ResumeLayout(false);
            mainTablePanel.PerformLayout();
            ResumeLayout(false);
        }

        private ExtendedControls.Core.Skinning.CustomSpinEdit.MySpinEdit thumbHeightSpinEdit;
        private ExtendedControls.Core.Skinning.CustomSpinEdit.MySpinEdit thumbWidthSpinEdit;
        private ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl myLabelControl4;
        private ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl myLabelControl2;
        private ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl myLabelControl1;
        private ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl myLabelControl3;
        private ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl myLabelControl5;
        private ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl myLabelControl6;
        private ExtendedControls.Core.Skinning.CustomSpinEdit.MySpinEdit thumbDistanceSpinEdit;
        private ExtendedControls.Core.Skinning.CustomComboBoxEdit.MyComboBoxEdit descriptionComboBox;
        private ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl myLabelControl7;
        private ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl myLabelControl8;
        private ExtendedControls.Core.Skinning.CustomSpinEdit.MySpinEdit imagesPerPageSpinEdit;
        private ExtendedControls.Core.Skinning.CustomPictureBox.MySimpleSvgPictureControl mySimpleSvgPictureControl2;
        private ExtendedControls.Core.Skinning.CustomToolTip.MyToolTipController toolTipController1;
        private ExtendedControls.Core.Skinning.CustomComboBoxEdit.MyComboBoxEdit mouseOverComboBox;
        private ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl myLabelControl9;
        private ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl myLabelControl10;
        private ItemTemplateSelectUserControl itemTemplateControl;

        private MyNormalTablePanel mainTablePanel;

        /// <summary>
        /// Works in screen coordinates so the panel and the child controls are compared on one
        /// scale; returns 0 when the panel has no bottommost control.
        /// </summary>
        public int GetGap()
        {
            var containerBottom = mainTablePanel.RectangleToScreen(mainTablePanel.ClientRectangle).Bottom;

            var bottomPadding = mainTablePanel.Padding.Bottom;

            // Bottom padding is DPI-scaled before subtracting. For example, with a panel bottom at
            // 500 and scaled padding 10, containerBottom becomes 490.
            containerBottom = containerBottom - HighDpiFormCalculationHelper.CalculateDpiAwareSize(this, bottomPadding);

            var bottommostControl = mainTablePanel.GetBottommostControl();

            if (bottommostControl == null)
            {
                return 0;
            }
            var bottom = bottommostControl.RectangleToScreen(bottommostControl.ClientRectangle).Bottom;

            // Continuing the example, a bottom control ending at 460 leaves a gap of 30.
            var bigSpace = containerBottom - bottom;

            return bigSpace;
        }
    }
}
