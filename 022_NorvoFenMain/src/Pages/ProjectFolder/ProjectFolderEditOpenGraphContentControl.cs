/*
 * A user control that edits the title, description and image that OpenGraphHelper stores for the
 * folder its owner form is editing. FillItemToControls loads those values into the editors, and
 * FillControlsToItem writes trimmed values back. FillControlsToItem writes nothing unless the
 * control has been visible at least once. Initialize must run before either fill method, because
 * both read _owner.ProjectFolderToEdit. Edits in any of the three editors call PerformUpdateUI,
 * and DoUpdateUI then shows the reset button whenever a value is present.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.ExtendedControls.Core.Skinning.CustomMemoEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Footer;
using NorvoFen.RuntimeBusinessLogic.Webbing.OpenGraph;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeGui.ExtendedControls;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Pages.Counting;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.ImageSelect;
using NorvoFen.Main.PageContent.Articles.Common.Creation.Impls;
using NorvoFen.Main.PageContent.Articles.Common.DataExchange;
using NorvoFen.Main.Tools;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using DevExpress.Utils;
using MyNormalTablePanel = NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel;

namespace NorvoFen.Main.Pages.ProjectFolder
{
    public class ProjectFolderEditOpenGraphContentControl : MyUserControl
    {
        WebProjectFolder _elementToEdit;
        ProjectFolderEditForm _owner;
        /// <summary>
        /// Stays false until VisibleChanged fires while Visible is true, and nothing sets it back
        /// to false, so one display is enough to enable writing back.
        /// </summary>
        bool _everVisible;


        public ProjectFolderEditOpenGraphContentControl()
        {
            InitializeComponent();

            if (DesignModeHelper.IsDesignMode)
            {
                return;
            }
        }

        /// <summary>
        /// <para>This method is used to initialize the UserControl with its owner form, after initialization has completed.</para>
        /// </summary>
        public void Initialize(ProjectFolderEditForm owner)
        {
            _owner = owner;
        }


        public override void DoUpdateUI(UpdateUIInformation information)
        {
            // The reset button appears if any one of the three values is non-empty. For example,
            // with an empty title and description but an image set, the image check alone makes it
            // visible.
            if (information.CanDoUpdateUI(UuiController))
            {
                base.DoUpdateUI(information);

                buttonReset.Visible =
                    !string.IsNullOrEmpty(titleComboBox.Text)
                    || !string.IsNullOrEmpty(descriptionTextBox.Text)
                    || !string.IsNullOrEmpty(imageControl.ControlValue as string);
            }
        }


        public override void InitiallyFillLists()
        {
            base.InitiallyFillLists();
        }

        public override void FillItemToControls()
        {
            base.FillItemToControls();

            // Reads the stored values for the owner's folder. OwnsImage is copied onto the image
            // control together with the image reference.
            var openGraph = new OpenGraphHelper(MainHost.Instance.Project).GetValues(
                _owner.ProjectFolderToEdit);

            titleComboBox.Text = openGraph.Title;
            descriptionTextBox.Text = openGraph.Description;
            imageControl.ControlValue = openGraph.ImageOid;
            imageControl.OwnsImage = openGraph.OwnsImage;
        }

        public override void FillControlsToItem()
        {
            base.FillControlsToItem();

            // If the control was never shown, the stored values are left untouched instead of
            // being replaced by whatever the editors hold.
            if (_everVisible == false)
            {
                return;
            }

            // Title and description are trimmed, so "  Start " is saved as "Start". ImageOid
            // becomes null whenever ControlValue is not a string. OwnsImage is not included in
            // this write.
            var openGraph = new OpenGraphValuesModel
            {
                Title = titleComboBox.Text.Trim(),
                Description = descriptionTextBox.Text.Trim(),
                ImageOid = imageControl.ControlValue as string

            };

            new OpenGraphHelper(MainHost.Instance.Project).SetValues(
                openGraph, _owner.ProjectFolderToEdit);
        }

        public void NotifyLoad()
        {
        }


        public void NotifyAfterOKClick()
        {
        }

        public void NotifyNameChanged(string name)
        {
        }

        public void SetElementToEdit(WebProjectFolder value)
        {
            _elementToEdit = value;
        }

        private void ProjectFolderEditOpenGraphContentControl_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Hiding the control does not clear the flag, so switching tabs away keeps writing
        /// enabled.
        /// </summary>
        private void ProjectFolderEditOpenGraphContentControl_VisibleChanged(object sender, EventArgs e)
        {
            if (Visible)
            {
                _everVisible = true;
            }
        }


        /// <summary>
        /// Clears all three values, so the next FillControlsToItem passes empty values to
        /// SetValues. The following update then hides the reset button, because all three values
        /// are empty.
        /// </summary>
        private void buttonReset_Click(object sender, EventArgs e)
        {
            titleComboBox.Text = null;
            descriptionTextBox.Text = null;
            imageControl.ControlValue = null;

            PerformUpdateUI();
        }

        /// <summary>
        /// Typing in the title or description refreshes the reset button's visibility on each
        /// change.
        /// </summary>
        private void titleComboBox_EditValueChanged(object sender, EventArgs e)
        {
            PerformUpdateUI();
        }

        private void descriptionTextBox_EditValueChanged(object sender, EventArgs e)
        {
            PerformUpdateUI();
        }


        /// <summary>
        /// The image control raises both a value-changed event and its own NeedUpdateUI event, and
        /// both lead to the same refresh.
        /// </summary>
        private void imageControl_EditControlValueChanged(object sender, EditControlValueChangedEventArgs e)
        {
            PerformUpdateUI();
        }

        private void imageControl_NeedUpdateUI(object sender, EventArgs e)
        {
            PerformUpdateUI();
        }

        /// <summary>
        /// The label's only link is a placeholder command, which is handed to
        /// CheckHandleSpecialLink rather than opened directly.
        /// </summary>
        private void extendedHtmlLabel2_HyperlinkClick(object sender, HyperlinkClickEventArgs e)
        {
            FieldCreationImplHtmlAnnotation.CheckHandleSpecialLink(e.Link);
        }

        private IContainer components;
        private MyMemoEdit descriptionTextBox;
        private MyLabelControl labelControl14;
        private MyLabelControl labelControl2;
        private MyTextEdit titleComboBox;
        private CountingLabelControl descriptionCountingLabel;
        private MyLabelControl labelControl1;
        private CountingLabelControl titleCountingLabelControl;
        private ImageEnterUserControlNew imageControl;
        private ExtendedHtmlLabelAlternative extendedHtmlLabel2;
        private MyFormFooterSimpleButton buttonReset;
        private MyNormalTablePanel myNormalTablePanel1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a four-column table. Labels sit in column 0, the editors span columns 1 and 2,
        /// the counting labels sit in column 3, and the reset button sits in column 2 of row 4. The
        /// event subscriptions that drive this control's handlers are also wired here.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(ProjectFolderEditOpenGraphContentControl));
            this.descriptionTextBox = new MyMemoEdit();
            this.labelControl14 = new MyLabelControl();
            this.labelControl2 = new MyLabelControl();
            this.titleComboBox = new MyTextEdit();
            this.descriptionCountingLabel = new CountingLabelControl();
            this.labelControl1 = new MyLabelControl();
            this.titleCountingLabelControl = new CountingLabelControl();
            this.imageControl = new ImageEnterUserControlNew();
            this.extendedHtmlLabel2 = new ExtendedHtmlLabelAlternative();
            this.buttonReset = new MyFormFooterSimpleButton();
            this.myNormalTablePanel1 = new MyNormalTablePanel();
            ((ISupportInitialize)(this.descriptionTextBox)).BeginInit();
            ((ISupportInitialize)(this.descriptionTextBox.Properties)).BeginInit();
            ((ISupportInitialize)(this.titleComboBox)).BeginInit();
            ((ISupportInitialize)(this.titleComboBox.Properties)).BeginInit();
            ((ISupportInitialize)(this.descriptionCountingLabel)).BeginInit();
            ((ISupportInitialize)(this.titleCountingLabelControl)).BeginInit();
            ((ISupportInitialize)(this.myNormalTablePanel1)).BeginInit();
            this.myNormalTablePanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // descriptionTextBox
            // 
            this.myNormalTablePanel1.SetColumn(this.descriptionTextBox, 1);
            this.myNormalTablePanel1.SetColumnSpan(this.descriptionTextBox, 2);
            this.descriptionTextBox.Dock = DockStyle.Top;
            this.descriptionTextBox.Location = new Point(88, 66);
            this.descriptionTextBox.Margin = new Padding(0, 0, 5, 7);
            this.descriptionTextBox.Name = "descriptionTextBox";
            this.descriptionTextBox.Properties.AcceptsReturn = false;
            this.descriptionTextBox.Properties.Appearance.Font = new Font("Segoe UI", 10F);
            this.descriptionTextBox.Properties.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            this.descriptionTextBox.Properties.Appearance.Options.UseFont = true;
            this.descriptionTextBox.Properties.Appearance.Options.UseForeColor = true;
            this.descriptionTextBox.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            this.descriptionTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.descriptionTextBox.Properties.NullValuePrompt = null;
            this.descriptionTextBox.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.descriptionTextBox.Properties.ShowNullValuePrompt = ShowNullValuePromptOptions.NullValue
                | ShowNullValuePromptOptions.EmptyValue
                | ShowNullValuePromptOptions.EditorFocused;
            this.myNormalTablePanel1.SetRow(this.descriptionTextBox, 2);
            this.descriptionTextBox.Size = new Size(379, 41);
            this.descriptionTextBox.TabIndex = 4;
            this.descriptionTextBox.EditValueChanged += new EventHandler(this.descriptionTextBox_EditValueChanged);
            // 
            // labelControl14
            // 
            this.labelControl14.Appearance.Font = new Font("Segoe UI", 10F);
            this.labelControl14.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            this.labelControl14.Appearance.Options.UseFont = true;
            this.labelControl14.Appearance.Options.UseForeColor = true;
            this.myNormalTablePanel1.SetColumn(this.labelControl14, 0);
            this.labelControl14.Dock = DockStyle.Top;
            this.labelControl14.IsGrayed = false;
            this.labelControl14.Location = new Point(0, 117);
            this.labelControl14.Margin = new Padding(0, 3, 7, 3);
            this.labelControl14.Name = "labelControl14";
            this.myNormalTablePanel1.SetRow(this.labelControl14, 3);
            this.labelControl14.Size = new Size(81, 17);
            this.labelControl14.TabIndex = 5;
            this.labelControl14.Text = "Bild:";
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Font = new Font("Segoe UI", 10F);
            this.labelControl2.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            this.labelControl2.Appearance.Options.UseFont = true;
            this.labelControl2.Appearance.Options.UseForeColor = true;
            this.myNormalTablePanel1.SetColumn(this.labelControl2, 0);
            this.labelControl2.IsGrayed = false;
            this.labelControl2.Location = new Point(0, 70);
            this.labelControl2.Margin = new Padding(0, 3, 7, 3);
            this.labelControl2.Name = "labelControl2";
            this.myNormalTablePanel1.SetRow(this.labelControl2, 2);
            this.labelControl2.Size = new Size(81, 17);
            this.labelControl2.TabIndex = 3;
            this.labelControl2.Text = "&Beschreibung:";
            // 
            // titleComboBox
            // 
            this.myNormalTablePanel1.SetColumn(this.titleComboBox, 1);
            this.myNormalTablePanel1.SetColumnSpan(this.titleComboBox, 2);
            this.titleComboBox.Dock = DockStyle.Top;
            this.titleComboBox.Location = new Point(88, 29);
            this.titleComboBox.Margin = new Padding(0, 0, 5, 7);
            this.titleComboBox.Name = "titleComboBox";
            this.titleComboBox.Properties.AllowFocused = false;
            this.titleComboBox.Properties.Appearance.Font = new Font("Segoe UI", 10F);
            this.titleComboBox.Properties.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            this.titleComboBox.Properties.Appearance.Options.UseFont = true;
            this.titleComboBox.Properties.Appearance.Options.UseForeColor = true;
            this.titleComboBox.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            this.titleComboBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.titleComboBox.Properties.AutoHeight = false;
            this.titleComboBox.Properties.MaxLength = 255;
            this.titleComboBox.Properties.NullValuePrompt = null;
            this.titleComboBox.Properties.ShowNullValuePrompt = ShowNullValuePromptOptions.NullValue
                | ShowNullValuePromptOptions.EmptyValue
                | ShowNullValuePromptOptions.EditorFocused;
            this.myNormalTablePanel1.SetRow(this.titleComboBox, 1);
            this.titleComboBox.Size = new Size(379, 30);
            this.titleComboBox.TabIndex = 2;
            this.titleComboBox.EditValueChanged += new EventHandler(this.titleComboBox_EditValueChanged);
            // 
            // descriptionCountingLabel
            // 
            this.descriptionCountingLabel.BackColor = Color.Transparent;
            this.myNormalTablePanel1.SetColumn(this.descriptionCountingLabel, 3);
            this.descriptionCountingLabel.Dock = DockStyle.Top;
            this.descriptionCountingLabel.Location = new Point(472, 70);
            this.descriptionCountingLabel.Margin = new Padding(0, 4, 0, 0);
            this.descriptionCountingLabel.Name = "descriptionCountingLabel";
            this.myNormalTablePanel1.SetRow(this.descriptionCountingLabel, 2);
            this.descriptionCountingLabel.Size = new Size(18, 14);
            this.descriptionCountingLabel.SizeMode = PictureBoxSizeMode.CenterImage;
            this.descriptionCountingLabel.TabIndex = 34;
            this.descriptionCountingLabel.TabStop = false;
            this.descriptionCountingLabel.Type = CountingLabelControl.CountingType.MetaDescription;
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new Font("Segoe UI", 10F);
            this.labelControl1.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            this.labelControl1.Appearance.Options.UseFont = true;
            this.labelControl1.Appearance.Options.UseForeColor = true;
            this.myNormalTablePanel1.SetColumn(this.labelControl1, 0);
            this.labelControl1.IsGrayed = false;
            this.labelControl1.Location = new Point(0, 35);
            this.labelControl1.Margin = new Padding(0, 3, 7, 3);
            this.labelControl1.Name = "labelControl1";
            this.myNormalTablePanel1.SetRow(this.labelControl1, 1);
            this.labelControl1.Size = new Size(27, 17);
            this.labelControl1.TabIndex = 1;
            this.labelControl1.Text = "&Titel:";
            // 
            // titleCountingLabelControl
            // 
            this.titleCountingLabelControl.BackColor = Color.Transparent;
            this.myNormalTablePanel1.SetColumn(this.titleCountingLabelControl, 3);
            this.titleCountingLabelControl.Dock = DockStyle.Top;
            this.titleCountingLabelControl.Location = new Point(472, 33);
            this.titleCountingLabelControl.Margin = new Padding(0, 4, 0, 0);
            this.titleCountingLabelControl.Name = "titleCountingLabelControl";
            this.myNormalTablePanel1.SetRow(this.titleCountingLabelControl, 1);
            this.titleCountingLabelControl.Size = new Size(18, 14);
            this.titleCountingLabelControl.SizeMode = PictureBoxSizeMode.CenterImage;
            this.titleCountingLabelControl.TabIndex = 33;
            this.titleCountingLabelControl.TabStop = false;
            this.titleCountingLabelControl.Type = CountingLabelControl.CountingType.Title;
            // 
            // imageControl
            // 
            this.imageControl.Appearance.BackColor = Color.FromArgb(250, 250, 250);
            this.imageControl.Appearance.Font = new Font("Segoe UI", 10F);
            this.imageControl.Appearance.ForeColor = Color.FromArgb(54, 59, 67);
            this.imageControl.Appearance.Options.UseBackColor = true;
            this.imageControl.Appearance.Options.UseFont = true;
            this.imageControl.Appearance.Options.UseForeColor = true;
            this.imageControl.AutoScrollPositionX = 0;
            this.imageControl.AutoScrollPositionY = 0;
            this.imageControl.AutoSize = true;
            this.myNormalTablePanel1.SetColumn(this.imageControl, 1);
            this.myNormalTablePanel1.SetColumnSpan(this.imageControl, 2);
            this.imageControl.Dock = DockStyle.Top;
            this.imageControl.IsModified = false;
            this.imageControl.Location = new Point(88, 114);
            this.imageControl.Margin = new Padding(0, 0, 5, 5);
            this.imageControl.MinimumSize = new Size(0, 133);
            this.imageControl.Name = "imageControl";
            this.imageControl.OwnsImage = true;
            this.myNormalTablePanel1.SetRow(this.imageControl, 3);
            this.imageControl.Size = new Size(379, 133);
            this.imageControl.TabIndex = 6;
            this.imageControl.EditControlValueChanged += new EventHandler<EditControlValueChangedEventArgs>(this.imageControl_EditControlValueChanged);
            this.imageControl.NeedUpdateUI += new EventHandler(this.imageControl_NeedUpdateUI);
            // 
            // extendedHtmlLabel2
            // 
            this.extendedHtmlLabel2.AllowHtmlString = true;
            this.extendedHtmlLabel2.Appearance.BackColor = Color.Transparent;
            this.extendedHtmlLabel2.Appearance.Font = new Font("Segoe UI", 10F);
            this.extendedHtmlLabel2.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            this.extendedHtmlLabel2.Appearance.Options.UseBackColor = true;
            this.extendedHtmlLabel2.Appearance.Options.UseFont = true;
            this.extendedHtmlLabel2.Appearance.Options.UseForeColor = true;
            this.extendedHtmlLabel2.Appearance.Options.UseTextOptions = true;
            this.extendedHtmlLabel2.Appearance.TextOptions.HAlignment = HorzAlignment.Near;
            this.extendedHtmlLabel2.Appearance.TextOptions.VAlignment = VertAlignment.Top;
            this.extendedHtmlLabel2.Appearance.TextOptions.WordWrap = WordWrap.NoWrap;
            this.extendedHtmlLabel2.AutoSizeMode = LabelAutoSizeMode.None;
            this.myNormalTablePanel1.SetColumn(this.extendedHtmlLabel2, 0);
            this.myNormalTablePanel1.SetColumnSpan(this.extendedHtmlLabel2, 4);
            this.extendedHtmlLabel2.ControlValue = "<size=-1>Konfigurieren Sie das Erscheinungsbild Ihrer Website auf Social Media. <a href=\"{online-command-OpenGraph}\">Weitere Infos</a></size>";
            this.extendedHtmlLabel2.IsGrayed = false;
            this.extendedHtmlLabel2.Location = new Point(0, 0);
            this.extendedHtmlLabel2.Margin = new Padding(0, 0, 0, 14);
            this.extendedHtmlLabel2.Name = "extendedHtmlLabel2";
            this.myNormalTablePanel1.SetRow(this.extendedHtmlLabel2, 0);
            this.extendedHtmlLabel2.Size = new Size(490, 15);
            this.extendedHtmlLabel2.TabIndex = 0;
            this.extendedHtmlLabel2.Text = "<size=-1>Konfigurieren Sie das Erscheinungsbild Ihrer Website auf Social Media. <a href=\"{online-command-OpenGraph}\">Weitere Infos</a></size>";
            this.extendedHtmlLabel2.HyperlinkClick += new HyperlinkClickEventHandler(this.extendedHtmlLabel2_HyperlinkClick);
            // 
            // buttonReset
            // 
            this.buttonReset.Appearance.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
            this.buttonReset.Appearance.Options.UseFont = true;
            this.myNormalTablePanel1.SetColumn(this.buttonReset, 2);
            this.buttonReset.Dock = DockStyle.Fill;
            this.buttonReset.ImageOptions.AllowGlyphSkinning = DefaultBoolean.True;
            this.buttonReset.ImageOptions.Location = ImageLocation.MiddleCenter;
            this.buttonReset.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("buttonReset.ImageOptions.SvgImage");
            this.buttonReset.InternalCaptionOffset = new Point(0, 0);
            this.buttonReset.InternalImageOffset = new Point(0, 0);
            this.buttonReset.Location = new Point(441, 252);
            this.buttonReset.Margin = new Padding(0, 0, 5, 0);
            this.buttonReset.Name = "buttonReset";
            this.myNormalTablePanel1.SetRow(this.buttonReset, 4);
            this.buttonReset.ShowFocusRectangle = DefaultBoolean.False;
            this.buttonReset.Size = new Size(26, 26);
            this.buttonReset.TabIndex = 7;
            this.buttonReset.TabStop = false;
            this.buttonReset.ToolTip = "Zurücksetzen auf globale Werte";
            this.buttonReset.Click += new EventHandler(this.buttonReset_Click);
            // 
            // myNormalTablePanel1
            // 
            this.myNormalTablePanel1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.myNormalTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
                new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 5F),
                new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F),
                new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 31F),
                new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 50F)});
            this.myNormalTablePanel1.Controls.Add(this.extendedHtmlLabel2);
            this.myNormalTablePanel1.Controls.Add(this.labelControl1);
            this.myNormalTablePanel1.Controls.Add(this.titleComboBox);
            this.myNormalTablePanel1.Controls.Add(this.buttonReset);
            this.myNormalTablePanel1.Controls.Add(this.titleCountingLabelControl);
            this.myNormalTablePanel1.Controls.Add(this.imageControl);
            this.myNormalTablePanel1.Controls.Add(this.labelControl2);
            this.myNormalTablePanel1.Controls.Add(this.labelControl14);
            this.myNormalTablePanel1.Controls.Add(this.descriptionTextBox);
            this.myNormalTablePanel1.Controls.Add(this.descriptionCountingLabel);
            this.myNormalTablePanel1.Dock = DockStyle.Fill;
            this.myNormalTablePanel1.Location = new Point(0, 0);
            this.myNormalTablePanel1.Name = "myNormalTablePanel1";
            this.myNormalTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
                new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
                new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
                new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
                new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
                new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
                new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.myNormalTablePanel1.Size = new Size(490, 177);
            this.myNormalTablePanel1.TabIndex = 35;
            // 
            // ProjectFolderEditOpenGraphContentControl
            // 
            this.Appearance.BackColor = Color.Transparent;
            this.Appearance.Font = new Font("Segoe UI", 10F);
            this.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.AutoScaleDimensions = new SizeF(7F, 17F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.myNormalTablePanel1);
            this.Name = "ProjectFolderEditOpenGraphContentControl";
            this.Size = new Size(490, 177);
            this.Load += new EventHandler(this.ProjectFolderEditOpenGraphContentControl_Load);
            this.VisibleChanged += new EventHandler(this.ProjectFolderEditOpenGraphContentControl_VisibleChanged);
            ((ISupportInitialize)(this.descriptionTextBox.Properties)).EndInit();
            ((ISupportInitialize)(this.descriptionTextBox)).EndInit();
            ((ISupportInitialize)(this.titleComboBox.Properties)).EndInit();
            ((ISupportInitialize)(this.titleComboBox)).EndInit();
            ((ISupportInitialize)(this.descriptionCountingLabel)).EndInit();
            ((ISupportInitialize)(this.titleCountingLabelControl)).EndInit();
            ((ISupportInitialize)(this.myNormalTablePanel1)).EndInit();
            this.myNormalTablePanel1.ResumeLayout(false);
            this.myNormalTablePanel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
