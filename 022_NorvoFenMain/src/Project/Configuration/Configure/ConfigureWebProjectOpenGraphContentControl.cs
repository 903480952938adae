/*
 * Edits the current web project's Open Graph title, description and image. FillItemToControls
 * reads the stored values through OpenGraphHelper for MainHost's current project and loads them
 * into the title edit, description memo and image control. FillControlsToItem trims the texts and
 * writes them back through a new helper, but only if the VisibleChanged handler has recorded that
 * the control was shown at least once. The header label's hyperlink is passed to
 * FieldCreationImplHtmlAnnotation.CheckHandleSpecialLink.
 */
using System;
using System.ComponentModel;

using DevExpress.Utils;

using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.Main.Pages.Counting;
using NorvoFen.Main.PageContent.Articles.Common.Creation.Impls;
using NorvoFen.Main.Tools;
using NorvoFen.RuntimeGui.ExtendedControls;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.ImageSelect;

using NorvoFen.RuntimeBusinessLogic.Webbing.OpenGraph;

namespace NorvoFen.Main.Project.Configuration.Configure;

public class ConfigureWebProjectOpenGraphContentControl : DevExpressXtraUserControlBase
{
    private ConfigureWebProjectForm _owner;
    /// <summary>
    /// Latched to true the first time the control becomes visible and never reset. It gates
    /// FillControlsToItem.
    /// </summary>
    private bool _everVisible;

    public ConfigureWebProjectOpenGraphContentControl()
    {
        InitializeComponent();

        _ = DesignModeHelper.IsDesignMode;
    }

    public void Initialize(ConfigureWebProjectForm owner)
    {
        _owner = owner;
    }

    public override void DoUpdateUI(UpdateUIInformation information)
    {
        // The base update runs only when the information allows it for this control's
        // UuiController. Otherwise the call does nothing.
        if (information.CanDoUpdateUI(UuiController))
        {
            base.DoUpdateUI(information);
        }
    }

    public override void InitiallyFillLists()
    {
        base.InitiallyFillLists();
    }

    public override void FillItemToControls()
    {
        base.FillItemToControls();

        // A new helper is created for each call, so the values always come from the project
        // MainHost currently holds.
        var values = new OpenGraphHelper(MainHost.Instance.Project).GetValues();

        titleComboBox.Text = values.Title;
        descriptionTextBox.Text = values.Description;
        imageControl.ControlValue = values.ImageOid;
    }

    public override void FillControlsToItem()
    {
        base.FillControlsToItem();

        // If this page was never shown, saving is skipped and the project's stored Open Graph
        // values stay as they were.
        if (_everVisible)
        {
            // Trim strips surrounding spaces, so a title of "  My Site " is saved as "My Site".
            // The image value is read with "as string", so a non-string value is saved as null.
            var values = new OpenGraphValuesModel
            {
                Title = titleComboBox.Text.Trim(),
                Description = descriptionTextBox.Text.Trim(),
                ImageOid = imageControl.ControlValue as string
            };
            new OpenGraphHelper(MainHost.Instance.Project).SetValues(values);
        }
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

    private void ConfigureWebProjectOpenGraphContentControl_Load(object sender, EventArgs e)
    {
    }

    private void ConfigureWebProjectOpenGraphContentControl_VisibleChanged(object sender, EventArgs e)
    {
        // Hiding the control does not clear the flag. Once it has been shown, every later
        // FillControlsToItem saves.
        if (Visible)
        {
            _everVisible = true;
        }
    }

    private void extendedHtmlLabel2_HyperlinkClick(object sender, HyperlinkClickEventArgs e)
    {
        // The link from the label's markup is forwarded, with null for the other two arguments.
        FieldCreationImplHtmlAnnotation.CheckHandleSpecialLink(e.Link, null, null);
    }

    protected override void Dispose(bool disposing)
    {
        // components is never assigned in InitializeComponent, so this check keeps it from being
        // disposed while null.
        if (disposing && (components is not null))
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    private IContainer components;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomMemoEdit.MyMemoEdit descriptionTextBox;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl labelControl14;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl labelControl2;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit titleComboBox;
    private CountingLabelControl descriptionCountingLabel;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl labelControl1;
    private CountingLabelControl titleCountingLabelControl;
    private ImageEnterUserControlNew imageControl;
    private ExtendedHtmlLabelAlternative extendedHtmlLabel2;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel myNormalTablePanel1;

    /// <summary>
    /// Builds a table panel with three columns (auto-sized label, stretching editor, auto-sized
    /// counter) and five rows. Every BeginInit and SuspendLayout call is matched by an EndInit or
    /// ResumeLayout at the end.
    /// </summary>
    private void InitializeComponent()
    {
        descriptionTextBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomMemoEdit.MyMemoEdit();
        labelControl14 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
        labelControl2 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
        titleComboBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit();
        descriptionCountingLabel = new CountingLabelControl();
        labelControl1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
        titleCountingLabelControl = new CountingLabelControl();
        imageControl = new ImageEnterUserControlNew();
        extendedHtmlLabel2 = new ExtendedHtmlLabelAlternative();
        myNormalTablePanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();
        ((ISupportInitialize)descriptionTextBox).BeginInit();
        ((ISupportInitialize)descriptionTextBox.Properties).BeginInit();
        ((ISupportInitialize)titleComboBox).BeginInit();
        ((ISupportInitialize)titleComboBox.Properties).BeginInit();
        ((ISupportInitialize)descriptionCountingLabel).BeginInit();
        ((ISupportInitialize)titleCountingLabelControl).BeginInit();
        ((ISupportInitialize)myNormalTablePanel1).BeginInit();
        myNormalTablePanel1.SuspendLayout();
        SuspendLayout();
        
        // 
        // descriptionTextBox
        // 
        myNormalTablePanel1.SetColumn(descriptionTextBox, 1);
        descriptionTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
        descriptionTextBox.Location = new System.Drawing.Point(88, 80);
        descriptionTextBox.Margin = new System.Windows.Forms.Padding(0, 0, 4, 6);
        descriptionTextBox.Name = "descriptionTextBox";
        descriptionTextBox.Properties.AcceptsReturn = false;
        descriptionTextBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
        descriptionTextBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
        descriptionTextBox.Properties.Appearance.Options.UseFont = true;
        descriptionTextBox.Properties.Appearance.Options.UseForeColor = true;
        descriptionTextBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
        descriptionTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
        descriptionTextBox.Properties.NullValuePrompt = null;
        descriptionTextBox.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
        descriptionTextBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly | DevExpress.XtraEditors.ShowNullValuePromptOptions.NullValue;
        myNormalTablePanel1.SetRow(descriptionTextBox, 2);
        descriptionTextBox.Size = new System.Drawing.Size(303, 41);
        descriptionTextBox.TabIndex = 4;
        // 
        // labelControl14
        // 
        labelControl14.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
        labelControl14.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
        labelControl14.Appearance.Options.UseFont = true;
        labelControl14.Appearance.Options.UseForeColor = true;
        myNormalTablePanel1.SetColumn(labelControl14, 0);
        labelControl14.Dock = System.Windows.Forms.DockStyle.Top;
        labelControl14.IsGrayed = false;
        labelControl14.Location = new System.Drawing.Point(0, 130);
        labelControl14.Margin = new System.Windows.Forms.Padding(0, 3, 7, 3);
        labelControl14.Name = "labelControl14";
        myNormalTablePanel1.SetRow(labelControl14, 3);
        labelControl14.Size = new System.Drawing.Size(81, 17);
        labelControl14.TabIndex = 5;
        labelControl14.Text = "Bild:";
        // 
        // labelControl2
        // 
        labelControl2.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
        labelControl2.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
        labelControl2.Appearance.Options.UseFont = true;
        labelControl2.Appearance.Options.UseForeColor = true;
        myNormalTablePanel1.SetColumn(labelControl2, 0);
        labelControl2.IsGrayed = false;
        labelControl2.Location = new System.Drawing.Point(0, 84);
        labelControl2.Margin = new System.Windows.Forms.Padding(0, 3, 7, 3);
        labelControl2.Name = "labelControl2";
        myNormalTablePanel1.SetRow(labelControl2, 2);
        labelControl2.Size = new System.Drawing.Size(81, 17);
        labelControl2.TabIndex = 3;
        labelControl2.Text = "&Beschreibung:";
        // 
        // titleComboBox
        // 
        titleComboBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        myNormalTablePanel1.SetColumn(titleComboBox, 1);
        titleComboBox.Location = new System.Drawing.Point(88, 44);
        titleComboBox.Margin = new System.Windows.Forms.Padding(0, 0, 4, 6);
        titleComboBox.Name = "titleComboBox";
        titleComboBox.Properties.AllowFocused = true;
        titleComboBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
        titleComboBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
        titleComboBox.Properties.Appearance.Options.UseFont = true;
        titleComboBox.Properties.Appearance.Options.UseForeColor = true;
        titleComboBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
        titleComboBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
        titleComboBox.Properties.AutoHeight = false;
        titleComboBox.Properties.MaxLength = 255;
        titleComboBox.Properties.NullValuePrompt = null;
        titleComboBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly | DevExpress.XtraEditors.ShowNullValuePromptOptions.NullValue;
        myNormalTablePanel1.SetRow(titleComboBox, 1);
        titleComboBox.Size = new System.Drawing.Size(303, 30);
        titleComboBox.TabIndex = 2;
        // 
        // descriptionCountingLabel
        // 
        descriptionCountingLabel.BackColor = System.Drawing.Color.Transparent;
        myNormalTablePanel1.SetColumn(descriptionCountingLabel, 2);
        descriptionCountingLabel.Dock = System.Windows.Forms.DockStyle.Top;
        descriptionCountingLabel.Location = new System.Drawing.Point(395, 83);
        descriptionCountingLabel.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
        descriptionCountingLabel.Name = "descriptionCountingLabel";
        myNormalTablePanel1.SetRow(descriptionCountingLabel, 2);
        descriptionCountingLabel.Size = new System.Drawing.Size(18, 14);
        descriptionCountingLabel.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
        descriptionCountingLabel.TabIndex = 34;
        descriptionCountingLabel.TabStop = false;
        descriptionCountingLabel.Type = CountingLabelControl.CountingType.MetaDescription;
        // 
        // labelControl1
        // 
        labelControl1.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
        labelControl1.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
        labelControl1.Appearance.Options.UseFont = true;
        labelControl1.Appearance.Options.UseForeColor = true;
        myNormalTablePanel1.SetColumn(labelControl1, 0);
        labelControl1.IsGrayed = false;
        labelControl1.Location = new System.Drawing.Point(0, 50);
        labelControl1.Margin = new System.Windows.Forms.Padding(0, 3, 7, 3);
        labelControl1.Name = "labelControl1";
        myNormalTablePanel1.SetRow(labelControl1, 1);
        labelControl1.Size = new System.Drawing.Size(27, 17);
        labelControl1.TabIndex = 1;
        labelControl1.Text = "&Titel:";
        // 
        // titleCountingLabelControl
        // 
        titleCountingLabelControl.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
        titleCountingLabelControl.BackColor = System.Drawing.Color.Transparent;
        myNormalTablePanel1.SetColumn(titleCountingLabelControl, 2);
        titleCountingLabelControl.Location = new System.Drawing.Point(395, 55);
        titleCountingLabelControl.Name = "titleCountingLabelControl";
        myNormalTablePanel1.SetRow(titleCountingLabelControl, 1);
        titleCountingLabelControl.Size = new System.Drawing.Size(18, 14);
        titleCountingLabelControl.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
        titleCountingLabelControl.TabIndex = 33;
        titleCountingLabelControl.TabStop = false;
        titleCountingLabelControl.Type = CountingLabelControl.CountingType.Title;
        // 
        // imageControl
        // 
        imageControl.Appearance.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
        imageControl.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
        imageControl.Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
        imageControl.Appearance.Options.UseBackColor = true;
        imageControl.Appearance.Options.UseFont = true;
        imageControl.Appearance.Options.UseForeColor = true;
        imageControl.AutoScrollPositionX = 0;
        imageControl.AutoScrollPositionY = 0;
        imageControl.AutoSize = true;
        myNormalTablePanel1.SetColumn(imageControl, 1);
        imageControl.Dock = System.Windows.Forms.DockStyle.Top;
        imageControl.IsModified = false;
        imageControl.Location = new System.Drawing.Point(88, 127);
        imageControl.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
        imageControl.MinimumSize = new System.Drawing.Size(0, 133);
        imageControl.Name = "imageControl";
        imageControl.OwnsImage = true;
        myNormalTablePanel1.SetRow(imageControl, 3);
        imageControl.Size = new System.Drawing.Size(303, 133);
        imageControl.TabIndex = 6;
        // 
        // extendedHtmlLabel2
        // 
        extendedHtmlLabel2.AllowHtmlString = true;
        extendedHtmlLabel2.Appearance.BackColor = System.Drawing.Color.Transparent;
        extendedHtmlLabel2.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
        extendedHtmlLabel2.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
        extendedHtmlLabel2.Appearance.Options.UseBackColor = true;
        extendedHtmlLabel2.Appearance.Options.UseFont = true;
        extendedHtmlLabel2.Appearance.Options.UseForeColor = true;
        extendedHtmlLabel2.Appearance.Options.UseTextOptions = true;
        extendedHtmlLabel2.Appearance.TextOptions.HAlignment = HorzAlignment.Near;
        extendedHtmlLabel2.Appearance.TextOptions.VAlignment = VertAlignment.Top;
        extendedHtmlLabel2.Appearance.TextOptions.WordWrap = WordWrap.Wrap;
        extendedHtmlLabel2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
        myNormalTablePanel1.SetColumn(extendedHtmlLabel2, 0);
        myNormalTablePanel1.SetColumnSpan(extendedHtmlLabel2, 3);
        extendedHtmlLabel2.ControlValue = "<size=-1>Konfigurieren Sie das Erscheinungsbild Ihrer Website auf Social Media. <a href=\"{online-command-OpenGraph}\">Weitere Infos</a></size>";
        extendedHtmlLabel2.Dock = System.Windows.Forms.DockStyle.Top;
        extendedHtmlLabel2.IsGrayed = false;
        extendedHtmlLabel2.Location = new System.Drawing.Point(0, 0);
        extendedHtmlLabel2.Margin = new System.Windows.Forms.Padding(0, 0, 0, 14);
        extendedHtmlLabel2.Name = "extendedHtmlLabel2";
        myNormalTablePanel1.SetRow(extendedHtmlLabel2, 0);
        extendedHtmlLabel2.Size = new System.Drawing.Size(413, 30);
        extendedHtmlLabel2.TabIndex = 0;
        extendedHtmlLabel2.Text = "<size=-1>Konfigurieren Sie das Erscheinungsbild Ihrer Website auf Social Media. <a href=\"{online-command-OpenGraph}\">Weitere Infos</a></size>";
        extendedHtmlLabel2.HyperlinkClick += extendedHtmlLabel2_HyperlinkClick;
        // 
        // myNormalTablePanel1
        // 
        myNormalTablePanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
        myNormalTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 5F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 50F)});
        myNormalTablePanel1.Controls.Add(extendedHtmlLabel2);
        myNormalTablePanel1.Controls.Add(labelControl1);
        myNormalTablePanel1.Controls.Add(labelControl2);
        myNormalTablePanel1.Controls.Add(imageControl);
        myNormalTablePanel1.Controls.Add(labelControl14);
        myNormalTablePanel1.Controls.Add(descriptionTextBox);
        myNormalTablePanel1.Controls.Add(titleCountingLabelControl);
        myNormalTablePanel1.Controls.Add(titleComboBox);
        myNormalTablePanel1.Controls.Add(descriptionCountingLabel);
        myNormalTablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
        myNormalTablePanel1.Location = new System.Drawing.Point(0, 0);
        myNormalTablePanel1.Name = "myNormalTablePanel1";
        myNormalTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
        myNormalTablePanel1.Size = new System.Drawing.Size(413, 260);
        myNormalTablePanel1.TabIndex = 35;
        // 
        // ConfigureWebProjectOpenGraphContentControl
        // 
        Appearance.BackColor = System.Drawing.Color.Transparent;
        Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
        Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
        Appearance.Options.UseBackColor = true;
        Appearance.Options.UseFont = true;
        Appearance.Options.UseForeColor = true;
        AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
        Controls.Add(myNormalTablePanel1);
        Name = "ConfigureWebProjectOpenGraphContentControl";
        Size = new System.Drawing.Size(413, 260);
        Load += ConfigureWebProjectOpenGraphContentControl_Load;
        VisibleChanged += ConfigureWebProjectOpenGraphContentControl_VisibleChanged;
        ((ISupportInitialize)descriptionTextBox.Properties).EndInit();
        ((ISupportInitialize)descriptionTextBox).EndInit();
        ((ISupportInitialize)titleComboBox.Properties).EndInit();
        ((ISupportInitialize)titleComboBox).EndInit();
        ((ISupportInitialize)descriptionCountingLabel).EndInit();
        ((ISupportInitialize)titleCountingLabelControl).EndInit();
        ((ISupportInitialize)myNormalTablePanel1).EndInit();
        myNormalTablePanel1.ResumeLayout(false);
        myNormalTablePanel1.PerformLayout();
        ResumeLayout(false);
    }

}
