/*
 * Hosts an image editing dialog. Initialize passes the caller's parameters to a UI controller that
 * ties the overview header, the edit container and the canvas together. Load then reads the
 * original file and replays the stored operations onto a copy. OK writes the canvas image to the
 * working-copy path, changing the extension when the image format calls for it. The controller's
 * events track whether an edit is open and trigger UI refreshes. After the dialog closes,
 * GetResult returns the stored operations and the path that was written.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using DevExpress.Utils.Layout;
using NorvoFen.BaseImaging;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.ImageEditing.Core;
using NorvoFen.ImageEditing.UI;
using NorvoFen.ImageEditing.UIFull.Parameters;
using ZetaShortPaths;
using Zeta.VoyagerLibrary.Core.WinForms.Persistance;

namespace NorvoFen.ImageEditing.UIFull.Forms
{
    internal class EditImageForm : DevExpressXtraFormBase
    {
        private readonly NorvoFen.ImageEditing.UI.UIControlsController _controlsController;

        /// <summary>
        /// Set by the controller's StartedEditing event and cleared by FinishedEditing; OK reads it
        /// to apply an edit that is still open before saving.
        /// </summary>
        private bool _isDuringEditing;

        private EditImageParameters _parameters;

        /// <summary>
        /// The path OK actually saved to, after any extension change; it stays null until OK is
        /// clicked.
        /// </summary>
        private string _wcImageFilePath;

        private System.ComponentModel.IContainer components;

        private NorvoFen.ImageEditing.UI.HeaderContainers.HeaderOverviewControl headerOverviewControl;

        private NorvoFen.ImageEditing.UI.Canvas.ImageCanvasControl canvasControl;

        private NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormBottomPanel formBottomPanel1;

        private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton buttonCancel;

        private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton buttonOK;

        private NorvoFen.ImageEditing.UI.HeaderContainers.HeaderEditContainerControl headerEditContainerControl;

        private NorvoFen.ExtendedControls.Core.Specialized.ImageEditor.OnePixelHorizontalSeparatorTop onePixelHorizontalSeparatorTop2;

        private NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormTopHorizontalLine formTopHorizontalLine;

        private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyFooterTablePanel tablePanel1;

        public EditImageForm()
        {

            this.InitializeComponent();
            // In design mode the constructor returns here, so the controller is never created and
            // stays null; the null-conditional calls elsewhere then do nothing.
            if (DesignModeHelper.IsDesignMode)
            {
                return;
            }
            base.DoubleBuffered = true;
            base.SetStyle(ControlStyles.OptimizedDoubleBuffer, value: true);
            base.SetStyle(ControlStyles.AllPaintingInWmPaint, value: true);
            base.SetStyle(ControlStyles.UserPaint, value: true);
            base.SetStyle(ControlStyles.ResizeRedraw, value: true);
            base.UpdateStyles();
            this._controlsController = new NorvoFen.ImageEditing.UI.UIControlsController();
            this._controlsController.Connect(this.headerOverviewControl, this.headerEditContainerControl, this.canvasControl);
            this._controlsController.StartedEditing += delegate
            {
                this._isDuringEditing = true;
            };
            this._controlsController.FinishedEditing += delegate
            {
                this._isDuringEditing = false;
            };
            this._controlsController.SomethingChanged += delegate
            {
                base.PerformUpdateUI();
            };
            this.headerOverviewControl.SelectedHeaderItemChanged += delegate
            {
                base.PerformUpdateUI();
            };
        }

        public override void DoUpdateUI(UpdateUIInformation information)
        {
            if (!base.UuiController.ShouldProcess(information))
            {
                return;
            }
            base.DoUpdateUI(information);
            // Each processed update enables OK, and nothing in this form disables it again.
            this.buttonOK.Enabled = true;
        }

        private void SingleImageGraphicalEditingForm_Load(object sender, EventArgs e)
        {
            WinFormsPersistanceHelper.ZoomForm(this, new Zeta.VoyagerLibrary.Core.WinForms.Persistance.RestoreInformation
            {
                SuggestZoomPercent = 80
            });
            base.CenterToParent();
            // Load reads _parameters, so Initialize has to run before the form is shown.
            string originalImageFilePath = this._parameters?.OriginalImageFilePath;
            Image image = ImageEditing.Core.Helper.CoreImageHelper.LoadImage(originalImageFilePath, this._parameters?.UseEmbeddedColorManagement ?? false, PixelFormat.Format32bppArgb);
            // The stored operations replay onto a clone of the loaded image, so the controller
            // receives both the untouched original and the edited copy.
            Image image2 = this._controlsController?.StoreController?.SetAllStoredImageOperations(this._parameters?.StoreInformations).ReplayStoredImageOperations((Image)image.Clone(), this._parameters.UseEmbeddedColorManagement, null);
            this._controlsController?.SetImages(image2, image, false, true);
            this.headerOverviewControl.SelectInitialTabPage();
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Applies an edit that is still open, so its result is part of the image saved below.
            if (this._isDuringEditing)
            {
                this._controlsController?.ApplyEditing();
            }
            string wcImageFilePath = this._parameters?.WorkingCopyImageFilePath;
            // With NeedPng set, any non-.png path gets .png, e.g. wc.bmp becomes wc.png. Otherwise
            // the extension follows a .jpg or .jpeg original, e.g. wc.png with original photo.jpg
            // becomes wc.jpg. In every other case the path is kept as it is.
            wcImageFilePath = ((!this.canvasControl.NeedPng) ? ((!wcImageFilePath.EndsWithNoCase(".jpg") && (this._parameters?.OriginalImageFilePath?.EndsWithNoCase(".jpg") ?? false)) ? ZspPathHelper.ChangeExtension(wcImageFilePath, ".jpg") : ((!wcImageFilePath.EndsWithNoCase(".jpeg") && (this._parameters?.OriginalImageFilePath?.EndsWithNoCase(".jpeg") ?? false)) ? ZspPathHelper.ChangeExtension(wcImageFilePath, ".jpeg") : wcImageFilePath)) : (wcImageFilePath.EndsWithNoCase(".png") ? wcImageFilePath : ZspPathHelper.ChangeExtension(wcImageFilePath, ".png")));
            this._wcImageFilePath = wcImageFilePath;
            new ZetaImagingLoaderSaver().SaveImage(new FileInfo(wcImageFilePath), this.canvasControl.GetImage());
            base.DialogResult = DialogResult.OK;
            base.Close();
        }

        public void Initialize(EditImageParameters parameters)
        {
            this._parameters = parameters;
            this._controlsController?.Initialize(new NorvoFen.ImageEditing.UI.UIControlsControllerParameters
            {
                AllowResize = parameters.AllowResize,
                AllowRotate = parameters.AllowRotate,
                AllowFrames = parameters.AllowFrames,
                AllowFilter = parameters.AllowFilter,
                AllowFocusPoint = parameters.AllowFocusPoint,
                AllowCrop = parameters.AllowCrop,
                AllowCropZoom = parameters.AllowCropZoom,
                ForceCropZoomSize = parameters.ForceCropZoomSize,
                AllowNonRectangularCrop = parameters.AllowNonRectangularCrop,
                InitialTabPage = parameters.InitialTabPage,
                UseEmbeddedColorManagement = parameters.UseEmbeddedColorManagement,
                HandleInfoLinkClick = parameters.HandleInfoLinkClick
            });
            // Only ever turns the taskbar entry on; the designer sets it off.
            if (parameters.ShowInTaskbar)
            {
                base.ShowInTaskbar = true;
            }
        }

        public EditImageResult GetResult()
        {
            // Falls back to the path from the parameters when OK was never clicked, for example
            // after Cancel.
            return new EditImageResult
            {
                StoreInformations = this._controlsController?.StoreController?.GetAllStoredImageOperations(),
                WorkingCopyImageFilePath = (this._wcImageFilePath ?? this._parameters.WorkingCopyImageFilePath)
            };
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            base.DialogResult = DialogResult.Cancel;
            base.Close();
        }

        private void EditImageForm_SizeChanged(object sender, EventArgs e)
        {
            // The image is refitted to the window only in the home state with an image loaded;
            // otherwise the current zoom is left unchanged.
            if ((this._controlsController?.IsHome ?? false) && this.canvasControl.HasImage)
            {
                this.canvasControl.ZoomToFitWindow();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// OK and Cancel fill the two fixed-width columns placed to the right of a relative-width
        /// column. AcceptButton and CancelButton bind those buttons to Enter and Escape.
        /// </summary>
        private void InitializeComponent()
        {
            this.headerOverviewControl = new NorvoFen.ImageEditing.UI.HeaderContainers.HeaderOverviewControl();
            this.canvasControl = new NorvoFen.ImageEditing.UI.Canvas.ImageCanvasControl();
            this.formBottomPanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormBottomPanel();
            this.tablePanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyFooterTablePanel();
            this.buttonCancel = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
            this.buttonOK = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
            this.headerEditContainerControl = new NorvoFen.ImageEditing.UI.HeaderContainers.HeaderEditContainerControl();
            this.onePixelHorizontalSeparatorTop2 = new NorvoFen.ExtendedControls.Core.Specialized.ImageEditor.OnePixelHorizontalSeparatorTop();
            this.formTopHorizontalLine = new NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormTopHorizontalLine();
            this.formBottomPanel1.SuspendLayout();
            this.tablePanel1.BeginInit();
            this.tablePanel1.SuspendLayout();
            base.SuspendLayout();
            this.headerOverviewControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.headerOverviewControl.EmptyText = null;
            this.headerOverviewControl.Location = new System.Drawing.Point(0, 1);
            this.headerOverviewControl.MaximumSize = new System.Drawing.Size(4096, 42);
            this.headerOverviewControl.MinimumSize = new System.Drawing.Size(20, 42);
            this.headerOverviewControl.Name = "headerOverviewControl";
            this.headerOverviewControl.Size = new System.Drawing.Size(784, 42);
            this.headerOverviewControl.TabIndex = 46;
            this.canvasControl.AllowPanWithMouse = true;
            this.canvasControl.AllowZoomWithMouse = false;
            this.canvasControl.Appearance.Font = new System.Drawing.Font("Segoe UI", 10f);
            this.canvasControl.Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            this.canvasControl.Appearance.Options.UseFont = true;
            this.canvasControl.Appearance.Options.UseForeColor = true;
            this.canvasControl.AutoScrollPositionX = 0;
            this.canvasControl.AutoScrollPositionY = 0;
            this.canvasControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.canvasControl.Location = new System.Drawing.Point(0, 161);
            this.canvasControl.Name = "canvasControl";
            this.canvasControl.Size = new System.Drawing.Size(784, 456);
            this.canvasControl.TabIndex = 18;
            this.canvasControl.ZoomWheelMaximumValue = 0;
            this.canvasControl.ZoomWheelMinimumValue = 0;
            this.formBottomPanel1.Controls.Add(this.tablePanel1);
            this.formBottomPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.formBottomPanel1.Font = new System.Drawing.Font("Segoe UI", 10f);
            this.formBottomPanel1.Location = new System.Drawing.Point(0, 617);
            this.formBottomPanel1.Name = "formBottomPanel1";
            this.formBottomPanel1.Size = new System.Drawing.Size(784, 44);
            this.formBottomPanel1.TabIndex = 16;
            this.tablePanel1.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.tablePanel1.Appearance.Options.UseBackColor = true;
            this.tablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[3]
            {
                new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100f),
                new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 98f),
                new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 93f)
            });
            this.tablePanel1.Controls.Add(this.buttonOK);
            this.tablePanel1.Controls.Add(this.buttonCancel);
            this.tablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tablePanel1.Location = new System.Drawing.Point(15, 9);
            this.tablePanel1.Name = "tablePanel1";
            this.tablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[2]
            {
                new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26f),
                new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100f)
            });
            this.tablePanel1.Size = new System.Drawing.Size(754, 26);
            this.tablePanel1.TabIndex = 0;
            this.buttonCancel.Appearance.Font = new System.Drawing.Font("Segoe UI", 9f, System.Drawing.FontStyle.Bold);
            this.buttonCancel.Appearance.Options.UseFont = true;
            this.buttonCancel.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            this.buttonCancel.AppearanceDisabled.Options.UseForeColor = true;
            this.tablePanel1.SetColumn(this.buttonCancel, 2);
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonCancel.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.buttonCancel.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            this.buttonCancel.InternalImageOffset = new System.Drawing.Point(0, 0);
            this.buttonCancel.Location = new System.Drawing.Point(661, 0);
            this.buttonCancel.Margin = new System.Windows.Forms.Padding(0);
            this.buttonCancel.Name = "buttonCancel";
            this.tablePanel1.SetRow(this.buttonCancel, 0);
            this.buttonCancel.Size = new System.Drawing.Size(93, 26);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "ABBRECHEN";
            this.buttonCancel.WantDrawFocusRectangle = true;
            this.buttonCancel.Click += new System.EventHandler(buttonCancel_Click);
            this.buttonOK.Appearance.Font = new System.Drawing.Font("Segoe UI", 9f, System.Drawing.FontStyle.Bold);
            this.buttonOK.Appearance.Options.UseFont = true;
            this.buttonOK.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            this.buttonOK.AppearanceDisabled.Options.UseForeColor = true;
            this.tablePanel1.SetColumn(this.buttonOK, 1);
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonOK.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.buttonOK.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            this.buttonOK.InternalImageOffset = new System.Drawing.Point(0, 0);
            this.buttonOK.Location = new System.Drawing.Point(563, 0);
            this.buttonOK.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.buttonOK.Name = "buttonOK";
            this.tablePanel1.SetRow(this.buttonOK, 0);
            this.buttonOK.Size = new System.Drawing.Size(93, 26);
            this.buttonOK.TabIndex = 0;
            this.buttonOK.Text = "OK";
            this.buttonOK.WantDrawFocusRectangle = true;
            this.buttonOK.Click += new System.EventHandler(buttonOK_Click);
            this.headerEditContainerControl.Appearance.BackColor = System.Drawing.Color.FromArgb(211, 212, 215);
            this.headerEditContainerControl.Appearance.Font = new System.Drawing.Font("Segoe UI", 10f);
            this.headerEditContainerControl.Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            this.headerEditContainerControl.Appearance.Options.UseBackColor = true;
            this.headerEditContainerControl.Appearance.Options.UseFont = true;
            this.headerEditContainerControl.Appearance.Options.UseForeColor = true;
            this.headerEditContainerControl.AutoScrollPositionX = 0;
            this.headerEditContainerControl.AutoScrollPositionY = 0;
            this.headerEditContainerControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.headerEditContainerControl.Location = new System.Drawing.Point(0, 43);
            this.headerEditContainerControl.Name = "headerEditContainerControl";
            this.headerEditContainerControl.Size = new System.Drawing.Size(784, 118);
            this.headerEditContainerControl.TabIndex = 28;
            this.onePixelHorizontalSeparatorTop2.Dock = System.Windows.Forms.DockStyle.Top;
            this.onePixelHorizontalSeparatorTop2.Font = new System.Drawing.Font("Segoe UI Semibold", 13f);
            this.onePixelHorizontalSeparatorTop2.ForeColor = System.Drawing.Color.FromArgb(16, 16, 16);
            this.onePixelHorizontalSeparatorTop2.Location = new System.Drawing.Point(0, 161);
            this.onePixelHorizontalSeparatorTop2.Name = "onePixelHorizontalSeparatorTop2";
            this.onePixelHorizontalSeparatorTop2.Size = new System.Drawing.Size(784, 1);
            this.onePixelHorizontalSeparatorTop2.TabIndex = 50;
            this.formTopHorizontalLine.Dock = System.Windows.Forms.DockStyle.Top;
            this.formTopHorizontalLine.Font = new System.Drawing.Font("Segoe UI Semibold", 13f);
            this.formTopHorizontalLine.Location = new System.Drawing.Point(0, 0);
            this.formTopHorizontalLine.Name = "formTopHorizontalLine";
            this.formTopHorizontalLine.Size = new System.Drawing.Size(784, 1);
            this.formTopHorizontalLine.TabIndex = 51;
            base.AcceptButton = this.buttonOK;
            base.Appearance.BackColor = System.Drawing.Color.FromArgb(247, 247, 247);
            base.Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            base.Appearance.Options.UseBackColor = true;
            base.Appearance.Options.UseFont = true;
            base.Appearance.Options.UseForeColor = true;
            base.AutoScaleDimensions = new System.Drawing.SizeF(7f, 17f);
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            base.CancelButton = this.buttonCancel;
            base.ClientSize = new System.Drawing.Size(784, 661);
            base.Controls.Add(this.onePixelHorizontalSeparatorTop2);
            base.Controls.Add(this.canvasControl);
            base.Controls.Add(this.headerEditContainerControl);
            base.Controls.Add(this.formBottomPanel1);
            base.Controls.Add(this.headerOverviewControl);
            base.Controls.Add(this.formTopHorizontalLine);
            base.IconOptions.ShowIcon = false;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.MinimumSize = new System.Drawing.Size(786, 693);
            base.Name = "EditImageForm";
            base.ShowInTaskbar = false;
            base.ShowIcon = false;
            base.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Bild";
            base.Load += new System.EventHandler(SingleImageGraphicalEditingForm_Load);
            base.SizeChanged += new System.EventHandler(EditImageForm_SizeChanged);
            this.formBottomPanel1.ResumeLayout(false);
            this.tablePanel1.EndInit();
            this.tablePanel1.ResumeLayout(false);
            base.ResumeLayout(false);
        }
    }
}
