/*
 * Shows an in-memory image in a picture box that fills the control, or, if assigning the image
 * throws, an error label whose balloon tooltip carries the exception message. The Image setter and
 * DisplayImage share one path, and null clears the picture. Whenever an image is set or the
 * picture box is resized, the size mode is chosen: centered if the image is smaller in both
 * dimensions, zoomed otherwise. A one-time setup docks the picture box and runs on Load outside
 * design mode or on the first DisplayImage, whichever comes first. Mouse events over the picture
 * box are raised again on the control itself.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using DevExpress.Utils.Extensions;
using NorvoFen.CommonInterfaces;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.Skinning;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.Main.Properties;

namespace NorvoFen.Main.Assets.Images.Main;

public class ImagePreviewUserControl : DevExpressXtraUserControlBase
{
    #region Fields
    #region Constants
    /// <summary>
    /// Held only around the one-time setup block in checkDoInitialize.
    /// </summary>
    private readonly Lock _thisLock = new();
    #endregion
    #region Vars
    /// <summary>
    /// True while checkDoInitialize docks the picture box, so the SizeChanged that docking raises
    /// does not run size-mode selection in the middle of setup.
    /// </summary>
    private bool _ignoreSizeChanged;
    /// <summary>
    /// Set on the first successful display and never cleared here, not even by HideImage; until
    /// then updateImageSizeMode does nothing.
    /// </summary>
    private bool _imageLoaded;
    private bool _initialized;
    #endregion
    #endregion
    #region Constructor
    public ImagePreviewUserControl()
    {
        InitializeComponent();
    }
    #endregion
    #region Public-section
    #region Properties
    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Image? Image
    {
        // Returns whatever the picture box holds, which is null after HideImage.
        get => pictureBox.Image;
        set
        {
            if (value == null)
            {
                HideImage();
            }
            else
            {
                DisplayImage(value);
            }
        }
    }

    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Control PictureBox => pictureBox;
    #endregion
    #region Methods

    /// <summary>
    /// Also replaces an error display, because the label is hidden and the picture box shown again;
    /// RemoveAll drops every tooltip, including the designer's "Image" tip.
    /// </summary>
    public void HideImage()
    {
        errorLabel.Visible = false;
        pictureBox.Visible = true;
        pictureBox.Image = null;
        infoToolTip.RemoveAll();
    }

    public void ResetError()
    {
        HideImage();
    }

    /// <summary>
    /// Returns the image's own pixel size on success and Size.Empty on null or failure. Example: an
    /// 800x600 image in a 107x44 box gets Zoom and returns 800x600.
    /// </summary>
    public Size DisplayImage(Image? image)
    {
        // Runs before any display so that docking has already happened when the size mode is
        // computed.
        checkDoInitialize();

        errorLabel.Visible = false;
        pictureBox.Visible = true;

        if (image == null)
        {
            HideImage();

            return Size.Empty;
        }

        try
        {
            pictureBox.Image = image;
            _imageLoaded = true;

            updateImageSizeMode();

            return image.Size;
        }
        catch (Exception x)
        {
            LogAndTraceHelper.LogError(x, "Error during displaying in-memory image.");
            ShowError(x);
            return Size.Empty;
        }
    }

    /// <summary>
    /// Swaps the picture box for the label and puts the exception message in the label's tooltip,
    /// clearing older tooltips first.
    /// </summary>
    private void ShowError(Exception x)
    {
        errorLabel.Visible = true;
        pictureBox.Visible = false;

        infoToolTip.RemoveAll();
        errorLabel.Text = Resources.ImagePreviewUserControl_ShowError_The_image_cannot_be_displayed;
        infoToolTip.SetToolTip(errorLabel, x.Message);
    }
    #endregion
    #endregion
    #region Non-Public-section
    #region Event-handlers
    private void ImagePreviewUserControl_Load(object? sender, EventArgs e)
    {
        if (DesignModeHelper.IsDesignMode)
        {
            return;
        }

        checkDoInitialize();
    }

    /// <summary>
    /// Each resize after setup re-evaluates the size mode against the new box size.
    /// </summary>
    private void pictureBox_SizeChanged(object sender, EventArgs e)
    {
        if (_ignoreSizeChanged)
        {
            return;
        }

        updateImageSizeMode();
    }
    #endregion
    #region Methods
    private void updateImageSizeMode()
    {
        if (!_imageLoaded)
        {
            return;
        }

        var image = pictureBox?.Image;
        if (image == null)
        {
            return;
        }

        // Both dimensions must be strictly smaller. Example: a 50x30 image in a 107x44 box is
        // centered; a 120x30 image is zoomed because its width is not smaller.
        if (image.Width < pictureBox.Width && image.Height < pictureBox.Height)
        {
            pictureBox.SizeMode = PictureBoxSizeMode.CenterImage;
        }
        else
        {
            pictureBox.SizeMode = PictureBoxSizeMode.Zoom;
        }
    }

    private void checkDoInitialize()
    {
        if (_initialized)
        {
            return;
        }

        _initialized = true;

        using (_thisLock.EnterScope())
        {
            _ignoreSizeChanged = true;

            try
            {
                // Fill makes the picture box occupy the client area inside the control's padding
                // of 10, 16, 16, 16.
                pictureBox.Dock = DockStyle.Fill;
                pictureBox.Visible = true;
                errorLabel.Visible = false;
            }
            finally
            {
                _ignoreSizeChanged = false;
            }
        }
    }
    /// <summary>
    /// These four handlers pass the picture box's mouse events on, so subscribers to the user
    /// control receive them.
    /// </summary>
    private void pictureBox_MouseMove(object sender, MouseEventArgs e)
    {
        OnMouseMove(e);
    }

    private void pictureBox_MouseLeave(object sender, EventArgs e)
    {
        OnMouseLeave(e);
    }

    private void pictureBox_MouseHover(object sender, EventArgs e)
    {
        OnMouseHover(e);
    }

    private void pictureBox_MouseEnter(object sender, EventArgs e)
    {
        OnMouseEnter(e);
    }
    #endregion
    #region Dispose
    ///// <summary>
    ///// Clean up any resources being used.
    ///// </summary>
    ///// <param name="disposing"></param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }
    ///// <summary>
    ///// Required method for Designer support - do not modify
    ///// the contents of this method with the code editor.
    ///// </summary>
    private void InitializeComponent()
    {
        components = new System.ComponentModel.Container();
        infoToolTip = new ToolTip(components);
        pictureBox = new CustomPictureBox.MyPictureBox();
        errorLabel = new CustomLabelEdit.MyLabelControl();
        ((System.ComponentModel.ISupportInitialize)pictureBox).BeginInit();
        SuspendLayout();
        // 
        // infoToolTip
        // 
        infoToolTip.IsBalloon = true;
        // 
        // pictureBox
        // 
        pictureBox.Location = new System.Drawing.Point(16, 0);
        pictureBox.Name = "pictureBox";
        pictureBox.Size = new System.Drawing.Size(107, 44);
        pictureBox.SizeMode = PictureBoxSizeMode.Zoom;
        pictureBox.TabIndex = 0;
        pictureBox.TabStop = false;
        infoToolTip.SetToolTip(pictureBox, "Image");
        pictureBox.SizeChanged += pictureBox_SizeChanged;
        pictureBox.MouseEnter += pictureBox_MouseEnter;
        pictureBox.MouseLeave += pictureBox_MouseLeave;
        pictureBox.MouseHover += pictureBox_MouseHover;
        pictureBox.MouseMove += pictureBox_MouseMove;
        // 
        // errorLabel
        // 
        errorLabel.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        errorLabel.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
        errorLabel.Appearance.Options.UseFont = true;
        errorLabel.Appearance.Options.UseForeColor = true;
        errorLabel.Appearance.Options.UseTextOptions = true;
        errorLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
        errorLabel.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
        errorLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
        errorLabel.IsGrayed = false;
        errorLabel.Location = new System.Drawing.Point(16, 0);
        errorLabel.Margin = new Padding(0);
        errorLabel.Name = "errorLabel";
        errorLabel.Size = new System.Drawing.Size(91, 19);
        errorLabel.TabIndex = 0;
        errorLabel.Text = "<ERRORTEXT>";
        errorLabel.ToolTip = "Fehler";
        infoToolTip.SetToolTip(errorLabel, "Fehler");
        // 
        // ImagePreviewUserControl
        // 
        Appearance.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
        Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
        Appearance.Options.UseBackColor = true;
        Appearance.Options.UseFont = true;
        Appearance.Options.UseForeColor = true;
        AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
        AutoScaleMode = AutoScaleMode.Font;
        Controls.Add(errorLabel);
        Controls.Add(pictureBox);
        Margin = new Padding(0);
        Name = "ImagePreviewUserControl";
        Padding = new Padding(10, 16, 16, 16);
        Size = new System.Drawing.Size(140, 57);
        Load += ImagePreviewUserControl_Load;
        ((System.ComponentModel.ISupportInitialize)pictureBox).EndInit();
        ResumeLayout(false);
    }
    #endregion
    #region Component-Designer-generated code
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components;

    private ToolTip infoToolTip;

    private CustomLabelEdit.MyLabelControl errorLabel;
    private CustomPictureBox.MyPictureBox pictureBox;
    #endregion
    #endregion
}
