/*
 * A modal crop dialog for a layout logo. The caller first calls Initialize, which reads the target
 * width and height from two layout items, loads the source image into the crop canvas at that size
 * and wires the zoom track bar to it. OK saves the crop into the variant's assets folder, and the
 * "no image" button clears the result. In both cases ImageUrl carries the result back to the
 * caller. DoCopyImage is a static path that copies the source file into the same folder without
 * cropping.
 */
#region

using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.Utils.Layout;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTrackBar;
using NorvoFen.ImageEditing.UIFull.Forms;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Tools;
using NorvoFen.RuntimeBase.Sys;
using NorvoFen.RuntimeBusinessLogic.Layouts.Core;
using NorvoFen.RuntimeBusinessLogic.Layouts.Stocks;
using NorvoFen.RuntimeBusinessLogic.Layouts.Tools;
using NorvoFen.RuntimeBusinessLogic.Layouts.Variants;
using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.WinForms.Common;
using ZetaShortPaths;

#endregion

namespace NorvoFen.Main.Layout.LayoutDesigner.Main.Editors.SingleEditors;

public class LogoSelectionForm : DevExpressXtraFormBase
{
    private readonly string _initialCaption;

    private string _heightUniqueID;

    private FileInfo _imageFilePath;

    private RuntimeBusinessLogic.Layouts.Core.Layout _layout;

    private LayoutVariant _variant;

    private string _widthUniqueID;

    private IContainer components;

    private MySimpleButton buttonOK;

    private MySimpleButton buttonCancel;

    private MySimpleButton buttonNoImage;

    private ImageCropControlNew imageCropControl1;

    private FormBottomPanel formBottomPanel1;

    private MyZoomTrackBarControl zoomTrackBar;

    private FormTopHorizontalLine formTopHorizontalLine;

    private MyFooterTablePanel tablePanel1;

    private MyFormMainContentTablePanel myFormMainContentTablePanel1;

    public LogoSelectionForm()
    {
        InitializeComponent();
        _initialCaption = Text;
    }

    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public string ImageUrl { get; private set; }

    /// <summary>
    /// Each read builds a fresh controller and looks up the item again, so the value reflects the
    /// layout's current content rather than a cached size.
    /// </summary>
    private int logoWidth => new LayoutItemReadWriterHelperController(_layout, _variant)
        .GetItemFromLayout(_widthUniqueID).ToInt32();

    private int logoHeight => new LayoutItemReadWriterHelperController(_layout, _variant)
        .GetItemFromLayout(_heightUniqueID).ToInt32();

    /// <summary>
    /// Must run before the form is shown, because buttonOK_Click depends on _variant and on the
    /// canvas contents. Returns whether the loaded image already matches the target size: for a
    /// 300×100 target, a 300×100 result returns true and 280×100 returns false.
    /// </summary>
    public bool Initialize(RuntimeBusinessLogic.Layouts.Core.Layout layout, LayoutVariant variant,
        string sourceFilePathToImportFrom, string widthUniqueID, string heightUniqueID, bool allowNoImage)
    {
        _layout = layout;
        _variant = variant;
        ImageUrl = sourceFilePathToImportFrom;
        // ImageUrl starts as the raw source path and stays that way if the dialog is cancelled, so
        // callers must check DialogResult before using it.
        _imageFilePath = new FileInfo(sourceFilePathToImportFrom);

        _widthUniqueID = widthUniqueID;
        _heightUniqueID = heightUniqueID;

        int width = logoWidth;

        int height = logoHeight;

        // With no usable target size, it returns true before loading anything. The caption and the
        // "no image" button's visibility then stay as the designer set them.
        if (width <= 0 || height <= 0)
        {
            return true;
        }

        Size imageSize = imageCropControl1.Canvas.ComfortableLoadInMemoryContentImage(_imageFilePath.FullName,
            width,
            height,
            zoomTrackBar);
        // For example, this produces "Zuschneiden — 300×100".
        Text =
            $"{_initialCaption} — {imageSize.Width}×{imageSize.Height}";

        buttonNoImage.Visible = allowNoImage;

        return imageSize.Width == width && imageSize.Height == height;
    }

    /// <summary>
    /// UI updates reach the base form only while the UuiController allows them.
    /// </summary>
    public override void DoUpdateUI(UpdateUIInformation information)
    {
        if (information.CanDoUpdateUI(UuiController))
        {
            base.DoUpdateUI(information);
        }
    }

    /// <summary>
    /// Because this handler is async void, exceptions from the awaited steps are caught and
    /// reported here. The designer skips this work.
    /// </summary>
    private async void LogoSelectionForm_Load(object sender, EventArgs e)
    {
        try
        {
            if (!DesignModeHelper.IsDesignMode)
            {
                CenterToParent();

                await InitiallyFillLists();
                await FillItemToControls();
                PerformUpdateUI(null);
            }
        }
        catch (Exception x)
        {
            MainHost.Instance.NotifyAboutException(x);
        }
    }

    #region

    /// <summary>
    /// The button's DialogResult is OK, so the form closes once this handler returns. The saved
    /// file name is made valid with '-' allowed, and ImageUrl becomes the path relative to the
    /// stock image.
    /// </summary>
    private void buttonOK_Click(object sender, EventArgs e)
    {
        using WaitCursor waitCursor = new();

        _imageFilePath = new FileInfo(imageCropControl1.Canvas.SaveCroppedImage(
            _variant.AssetsFolderPath.CheckCreate().FullName,
            name => name.MakeValidFileName(new ValidFileOrFolderNameParameters { AdditionalValidChars = ['-'] }),
            MainHost.Instance.Project.SettingsImages.LoadImagesWithColorProfile)
        );
        LayoutStockImage stockItem = new(_imageFilePath);
        ImageUrl = stockItem.RelativeFilePath;
    }

    /// <summary>
    /// Uses the same folder and file-name rules as the OK button but copies the file unchanged. It
    /// returns the relative path that ImageUrl would hold.
    /// </summary>
    public static string DoCopyImage(RuntimeBusinessLogic.Layouts.Core.Layout layout, LayoutVariant variant,
        string sourceFilePathToImportFrom)
    {
        string assetsPath = variant.AssetsFolderPath.CheckCreate().FullName;
        string name = sourceFilePathToImportFrom.GetFileNameFromFilePath();
        string susccessfulFileName =
            assetsPath.Combine(name.MakeValidFileName(new ValidFileOrFolderNameParameters { AdditionalValidChars = ['-'] }));
        sourceFilePathToImportFrom.SafeCopyFile(susccessfulFileName, true);

        LayoutStockImage stockItem = new(new FileInfo(susccessfulFileName));

        return stockItem.RelativeFilePath;
    }

    /// <summary>
    /// This button has no designer DialogResult, so it closes the dialog itself. A null ImageUrl
    /// with OK means the logo is removed.
    /// </summary>
    private void buttonNoImage_Click(object sender, EventArgs e)
    {
        ImageUrl = null;
        DialogResult = DialogResult.OK;
    }

    #endregion

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    /// <summary>
    /// The footer's first relative column pushes the three fixed-width buttons to the right. OK is
    /// the AcceptButton and Cancel is the CancelButton. The zoom bar's range of 1 to 10000 is
    /// handed to the canvas in Initialize.
    /// </summary>
    private void InitializeComponent()
    {
        buttonOK = new MySimpleButton();
        buttonCancel = new MySimpleButton();
        buttonNoImage = new MySimpleButton();
        zoomTrackBar = new MyZoomTrackBarControl();
        imageCropControl1 = new ImageCropControlNew();
        formBottomPanel1 = new FormBottomPanel();
        formTopHorizontalLine = new FormTopHorizontalLine();
        tablePanel1 = new MyFooterTablePanel();
        myFormMainContentTablePanel1 = new MyFormMainContentTablePanel();
        ((ISupportInitialize)zoomTrackBar).BeginInit();
        ((ISupportInitialize)zoomTrackBar.Properties).BeginInit();
        ((ISupportInitialize)imageCropControl1).BeginInit();
        formBottomPanel1.SuspendLayout();
        ((ISupportInitialize)tablePanel1).BeginInit();
        tablePanel1.SuspendLayout();
        ((ISupportInitialize)myFormMainContentTablePanel1).BeginInit();
        myFormMainContentTablePanel1.SuspendLayout();
        SuspendLayout();
        // 
        // buttonOK
        // 
        buttonOK.Appearance.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point);
        buttonOK.Appearance.Options.UseFont = true;
        buttonOK.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
        buttonOK.AppearanceDisabled.Options.UseForeColor = true;
        tablePanel1.SetColumn(buttonOK, 2);
        buttonOK.DialogResult = DialogResult.OK;
        buttonOK.Dock = DockStyle.Fill;
        buttonOK.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
        buttonOK.InternalCaptionOffset = new Point(0, 0);
        buttonOK.InternalImageOffset = new Point(0, 0);
        buttonOK.Location = new Point(473, 0);
        buttonOK.Margin = new Padding(0, 0, 5, 0);
        buttonOK.Name = "buttonOK";
        tablePanel1.SetRow(buttonOK, 0);
        buttonOK.Size = new Size(93, 26);
        buttonOK.TabIndex = 0;
        buttonOK.Text = "OK";
        buttonOK.WantDrawFocusRectangle = true;
        buttonOK.Click += buttonOK_Click;
        // 
        // buttonCancel
        // 
        buttonCancel.Appearance.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point);
        buttonCancel.Appearance.Options.UseFont = true;
        buttonCancel.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
        buttonCancel.AppearanceDisabled.Options.UseForeColor = true;
        tablePanel1.SetColumn(buttonCancel, 3);
        buttonCancel.DialogResult = DialogResult.Cancel;
        buttonCancel.Dock = DockStyle.Fill;
        buttonCancel.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
        buttonCancel.InternalCaptionOffset = new Point(0, 0);
        buttonCancel.InternalImageOffset = new Point(0, 0);
        buttonCancel.Location = new Point(571, 0);
        buttonCancel.Margin = new Padding(0);
        buttonCancel.Name = "buttonCancel";
        tablePanel1.SetRow(buttonCancel, 0);
        buttonCancel.Size = new Size(93, 26);
        buttonCancel.TabIndex = 1;
        buttonCancel.Text = "ABBRECHEN";
        buttonCancel.WantDrawFocusRectangle = true;
        // 
        // buttonNoImage
        // 
        buttonNoImage.Appearance.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point);
        buttonNoImage.Appearance.Options.UseFont = true;
        buttonNoImage.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
        buttonNoImage.AppearanceDisabled.Options.UseForeColor = true;
        tablePanel1.SetColumn(buttonNoImage, 1);
        buttonNoImage.Dock = DockStyle.Fill;
        buttonNoImage.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
        buttonNoImage.InternalCaptionOffset = new Point(0, 0);
        buttonNoImage.InternalImageOffset = new Point(0, 0);
        buttonNoImage.Location = new Point(375, 0);
        buttonNoImage.Margin = new Padding(0, 0, 5, 0);
        buttonNoImage.Name = "buttonNoImage";
        tablePanel1.SetRow(buttonNoImage, 0);
        buttonNoImage.Size = new Size(93, 26);
        buttonNoImage.TabIndex = 3;
        buttonNoImage.Text = "&KEIN BILD";
        buttonNoImage.WantDrawFocusRectangle = true;
        buttonNoImage.Click += buttonNoImage_Click;
        // 
        // zoomTrackBar
        // 
        myFormMainContentTablePanel1.SetColumn(zoomTrackBar, 0);
        zoomTrackBar.Dock = DockStyle.Top;
        zoomTrackBar.EditValue = 1;
        zoomTrackBar.Location = new Point(37, 483);
        zoomTrackBar.Margin = new Padding(21, 7, 21, 0);
        zoomTrackBar.Name = "zoomTrackBar";
        zoomTrackBar.Properties.AllowFocused = false;
        zoomTrackBar.Properties.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
        zoomTrackBar.Properties.Appearance.Options.UseFont = true;
        zoomTrackBar.Properties.AutoSize = false;
        zoomTrackBar.Properties.HighlightSelectedRange = false;
        zoomTrackBar.Properties.LargeChange = 1;
        zoomTrackBar.Properties.Maximum = 10000;
        zoomTrackBar.Properties.Middle = 5000;
        zoomTrackBar.Properties.Minimum = 1;
        zoomTrackBar.Properties.SmallChange = 100;
        myFormMainContentTablePanel1.SetRow(zoomTrackBar, 1);
        zoomTrackBar.Size = new Size(620, 28);
        zoomTrackBar.TabIndex = 1;
        zoomTrackBar.Value = 1;
        // 
        // imageCropControl1
        // 
        imageCropControl1.BackColor = Color.FromArgb(210, 210, 210);
        myFormMainContentTablePanel1.SetColumn(imageCropControl1, 0);
        imageCropControl1.Dock = DockStyle.Fill;
        imageCropControl1.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
        imageCropControl1.Location = new Point(16, 16);
        imageCropControl1.Name = "imageCropControl1";
        imageCropControl1.Padding = new Padding(1);
        myFormMainContentTablePanel1.SetRow(imageCropControl1, 0);
        imageCropControl1.Size = new Size(662, 460);
        imageCropControl1.TabIndex = 0;
        // 
        // formBottomPanel1
        // 
        formBottomPanel1.Controls.Add(tablePanel1);
        formBottomPanel1.Dock = DockStyle.Bottom;
        formBottomPanel1.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
        formBottomPanel1.Location = new Point(0, 528);
        formBottomPanel1.Name = "formBottomPanel1";
        formBottomPanel1.Size = new Size(694, 44);
        formBottomPanel1.TabIndex = 1;
        // 
        // formTopHorizontalLine
        // 
        formTopHorizontalLine.Dock = DockStyle.Top;
        formTopHorizontalLine.Font = new Font("Segoe UI Semibold", 13F, FontStyle.Regular, GraphicsUnit.Point);
        formTopHorizontalLine.Location = new Point(0, 0);
        formTopHorizontalLine.Name = "formTopHorizontalLine";
        formTopHorizontalLine.Size = new Size(694, 1);
        formTopHorizontalLine.TabIndex = 3;
        // 
        // tablePanel1
        // 
        tablePanel1.Appearance.BackColor = Color.Transparent;
        tablePanel1.Appearance.Options.UseBackColor = true;
        tablePanel1.AutoSize = false;
        tablePanel1.Columns.AddRange(new TablePanelColumn[]
        {
            new(TablePanelEntityStyle.Relative, 100F),
            new(TablePanelEntityStyle.Absolute, 98F),
            new(TablePanelEntityStyle.Absolute, 98F),
            new(TablePanelEntityStyle.Absolute, 93F)
        });
        tablePanel1.Controls.Add(buttonNoImage);
        tablePanel1.Controls.Add(buttonCancel);
        tablePanel1.Controls.Add(buttonOK);
        tablePanel1.Dock = DockStyle.Fill;
        tablePanel1.Location = new Point(15, 9);
        tablePanel1.Name = "tablePanel1";
        tablePanel1.Rows.AddRange(new TablePanelRow[]
        {
            new(TablePanelEntityStyle.Absolute, 26F),
            new(TablePanelEntityStyle.Relative, 100F)
        });
        tablePanel1.Size = new Size(664, 26);
        tablePanel1.TabIndex = 5;
        // 
        // myFormMainContentTablePanel1
        // 
        myFormMainContentTablePanel1.AutoSize = true;
        myFormMainContentTablePanel1.Columns.AddRange(new TablePanelColumn[]
        {
            new(TablePanelEntityStyle.Relative, 100F)
        });
        myFormMainContentTablePanel1.Controls.Add(imageCropControl1);
        myFormMainContentTablePanel1.Controls.Add(zoomTrackBar);
        myFormMainContentTablePanel1.Dock = DockStyle.Fill;
        myFormMainContentTablePanel1.Location = new Point(0, 1);
        myFormMainContentTablePanel1.Name = "myFormMainContentTablePanel1";
        myFormMainContentTablePanel1.Rows.AddRange(new TablePanelRow[]
        {
            new(TablePanelEntityStyle.Relative, 100F),
            new(TablePanelEntityStyle.AutoSize, 26F)
        });
        myFormMainContentTablePanel1.Size = new Size(694, 527);
        myFormMainContentTablePanel1.TabIndex = 0;
        // 
        // LogoSelectionForm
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
        ClientSize = new Size(694, 572);
        Controls.Add(myFormMainContentTablePanel1);
        Controls.Add(formBottomPanel1);
        Controls.Add(formTopHorizontalLine);
        FormBorderStyle = FormBorderStyle.FixedDialog;
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "LogoSelectionForm";
        ShowIcon = false;
        ShowInTaskbar = false;
        StartPosition = FormStartPosition.CenterParent;
        Text = "Zuschneiden";
        Load += LogoSelectionForm_Load;
        ((ISupportInitialize)zoomTrackBar.Properties).EndInit();
        ((ISupportInitialize)zoomTrackBar).EndInit();
        ((ISupportInitialize)imageCropControl1).EndInit();
        formBottomPanel1.ResumeLayout(false);
        formBottomPanel1.PerformLayout();
        ((ISupportInitialize)tablePanel1).EndInit();
        tablePanel1.ResumeLayout(false);
        ((ISupportInitialize)myFormMainContentTablePanel1).EndInit();
        myFormMainContentTablePanel1.ResumeLayout(false);
        myFormMainContentTablePanel1.PerformLayout();
        ResumeLayout(false);
        PerformLayout();
    }
}
