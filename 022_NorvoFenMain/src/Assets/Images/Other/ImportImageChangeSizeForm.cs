/*
 * Shows a fixed dialog that lets the user pick a target size for an imported image, offering only
 * the preset sizes the image is larger than. The caller passes the image size to Initialize before
 * showing the form. On Load, InitiallyFillLists compares that size with three presets from
 * AssetManagementImagesUIHelper, tags and labels one button per exceeded preset, and makes the
 * next button the "original" choice. Every size button has DialogResult OK, so a click stores its
 * Tag in _resizeToSize and ends a modal ShowDialog, after which GetResizeSize returns the choice.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Layout;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;

namespace NorvoFen.Main.Assets.Images.Other
{
    public class ImportImageChangeSizeForm : NorvoFen.ExtendedControls.Core.Skinning.CustomForm.DevExpressXtraFormBase
    {
        /// <summary>
        /// Set only by Initialize; if it is still Size.Empty at Load, no preset is exceeded and
        /// InitiallyFillLists throws.
        /// </summary>
        private Size _imageSize;
        /// <summary>
        /// Stays Size.Empty (0,0) when the user cancels or closes the dialog without picking a
        /// size.
        /// </summary>
        private Size _resizeToSize;

        private IContainer components;
        private MySimpleButton buttonSize4;
        private MySimpleButton buttonSize3;
        private MySimpleButton buttonSize2;
        private MySimpleButton buttonSize1;
        private MySimpleButton buttonCancel;
        private FormBottomPanel formBottomPanel1;
        private FormTopHorizontalLine formTopHorizontalLine;
        private MyFooterTablePanel tablePanel1;
        private MyFormMainContentTablePanel myFormMainContentTablePanel2;

        public ImportImageChangeSizeForm() : base()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Presets are checked in order, and each check runs only if the previous preset was
        /// exceeded in width or height. For example, an image larger than presets 1 and 2 but not 3
        /// shows buttons 1 and 2, turns button 3 into "original" and hides button 4.
        /// </summary>
        protected override async Task InitiallyFillLists()
        {
            await base.InitiallyFillLists();
            {
                var imageSize = _imageSize;
                var imageScaleSize1 = AssetManagementImagesUIHelper.ImageScaleSize1;
                var imageScaleSize2 = AssetManagementImagesUIHelper.ImageScaleSize2;
                var imageScaleSize3 = AssetManagementImagesUIHelper.ImageScaleSize3;
                var imageSizeText1 = AssetManagementImagesUIHelper.ImageSizeText1;
                var imageSizeText2 = AssetManagementImagesUIHelper.ImageSizeText2;
                var imageSizeText3 = AssetManagementImagesUIHelper.ImageSizeText3;

                // If no dimension exceeds preset 1, there is nothing to offer; the Load handler
                // catches the exception and reports it.
                if (imageSize.Width > imageScaleSize1.Width || imageSize.Height > imageScaleSize1.Height)
                {
                    buttonSize1.Visible = true;
                    buttonSize1.Tag = imageScaleSize1;
                    buttonSize1.Text = imageSizeText1;

                    if (imageSize.Width > imageScaleSize2.Width || imageSize.Height > imageScaleSize2.Height)
                    {
                        buttonSize2.Visible = true;
                        buttonSize2.Tag = imageScaleSize2;
                        buttonSize2.Text = imageSizeText2;

                        if (imageSize.Width > imageScaleSize3.Width || imageSize.Height > imageScaleSize3.Height)
                        {
                            buttonSize3.Visible = true;
                            buttonSize3.Tag = imageScaleSize3;
                            buttonSize3.Text = imageSizeText3;

                            // size 4 shows the same as already shown above
                            makeOriginalAndHideOthers(buttonSize4);
                        }
                        else
                        {
                            makeOriginalAndHideOthers(buttonSize3, [buttonSize4]);
                        }
                    }
                    else
                    {
                        makeOriginalAndHideOthers(buttonSize2, [buttonSize3, buttonSize4]);
                    }
                }
                else
                {
                    // original is the smallest
                    throw new NorvoFen.Main.App.ZpMainException();
                }
            }
        }

        /// <summary>
        /// Tags the chosen button with Size(int.MaxValue, int.MaxValue) instead of a preset, so
        /// reading its Tag yields that size.
        /// </summary>
        private void makeOriginalAndHideOthers(System.Windows.Forms.Control buttonOriginal, params MySimpleButton[] hideButtons)
        {
            buttonOriginal.Visible = true;
            buttonOriginal.Tag = new Size(int.MaxValue, int.MaxValue);
            buttonOriginal.Text = NorvoFen.Main.Properties.Resources.ImportImageChangeSizeForm_InitiallyFillLists_Original;
            // Hidden buttons leave their rows empty, so the form loses the gap between the
            // original button's bottom and buttonSize4's bottom. At the designer positions,
            // buttonSize2 as original gives 144 - 78 = 66 pixels. No shrink is needed when
            // buttonSize4 is the original.
            if (hideButtons.Length > 0)
            {
                foreach (var button in hideButtons)
                {
                    button.Visible = false;
                }

                // hide empty space
                Height -= buttonSize4.Bottom - buttonOriginal.Bottom; // not PixelScalingFactoryAware
            }
        }

        /// <summary>
        /// The buttons must be filled before FillItemToControls and PerformUpdateUI run. Because
        /// this handler is async void, it has to catch exceptions itself.
        /// </summary>
        private async void ImportImageChangeSizeForm_Load(object sender, EventArgs e)
        {
            try
            {
                CenterToParent();
                await InitiallyFillLists();
                await FillItemToControls();
                PerformUpdateUI(null);
            }
            catch (Exception exc)
            {
                NorvoFen.Main.AppHost.MainHost.Instance.NotifyAboutException(exc);
            }
        }

        private void buttonSize1_Click(object sender, EventArgs e)
        {
            // The Tag must already hold a boxed Size, set by InitiallyFillLists or
            // makeOriginalAndHideOthers. The other three handlers work the same way.
            _resizeToSize = (Size)((System.Windows.Forms.Control)sender).Tag;
        }

        private void buttonSize2_Click(object sender, EventArgs e)
        {
            _resizeToSize = (Size)((System.Windows.Forms.Control)sender).Tag;
        }

        private void buttonSize3_Click(object sender, EventArgs e)
        {
            _resizeToSize = (Size)((System.Windows.Forms.Control)sender).Tag;
        }

        private void buttonSize4_Click(object sender, EventArgs e)
        {
            _resizeToSize = (Size)((System.Windows.Forms.Control)sender).Tag;
        }

        /// <summary>
        /// Must be called before the form loads, because Load reads the stored size.
        /// </summary>
        public void Initialize(Size imageSize)
        {
            _imageSize = imageSize;
        }

        /// <summary>
        /// Meaningful only after a size button was clicked; otherwise it returns Size.Empty.
        /// </summary>
        public Size GetResizeSize()
        {
            return _resizeToSize;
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
        /// The four size buttons sit in rows 1–4 of a six-row table whose relative first and last
        /// rows absorb the leftover height. buttonCancel is also the form's CancelButton, so Esc
        /// cancels.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonSize4 = new MySimpleButton();
            this.buttonSize3 = new MySimpleButton();
            this.buttonSize2 = new MySimpleButton();
            this.buttonSize1 = new MySimpleButton();
            this.buttonCancel = new MySimpleButton();
            this.formBottomPanel1 = new FormBottomPanel();
            this.formTopHorizontalLine = new FormTopHorizontalLine();
            this.tablePanel1 = new MyFooterTablePanel();
            this.myFormMainContentTablePanel2 = new MyFormMainContentTablePanel();
            this.formBottomPanel1.SuspendLayout();
            ((ISupportInitialize)this.tablePanel1).BeginInit();
            this.tablePanel1.SuspendLayout();
            ((ISupportInitialize)this.myFormMainContentTablePanel2).BeginInit();
            this.myFormMainContentTablePanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonSize4
            // 
            this.buttonSize4.Appearance.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point);
            this.buttonSize4.Appearance.Options.UseFont = true;
            this.buttonSize4.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            this.buttonSize4.AppearanceDisabled.Options.UseForeColor = true;
            this.myFormMainContentTablePanel2.SetColumn(this.buttonSize4, 0);
            this.buttonSize4.DialogResult = DialogResult.OK;
            this.buttonSize4.Dock = DockStyle.Fill;
            this.buttonSize4.ImageOptions.AllowGlyphSkinning = DefaultBoolean.True;
            this.buttonSize4.InternalCaptionOffset = new Point(0, 0);
            this.buttonSize4.InternalImageOffset = new Point(0, 0);
            this.buttonSize4.Location = new Point(16, 118);
            this.buttonSize4.Margin = new System.Windows.Forms.Padding(0);
            this.buttonSize4.Name = "buttonSize4";
            this.myFormMainContentTablePanel2.SetRow(this.buttonSize4, 4);
            this.buttonSize4.Size = new Size(206, 26);
            this.buttonSize4.TabIndex = 3;
            this.buttonSize4.Text = "SIZE 4";
            this.buttonSize4.WantDrawFocusRectangle = true;
            this.buttonSize4.Click += new EventHandler(this.buttonSize4_Click);
            // 
            // buttonSize3
            // 
            this.buttonSize3.Appearance.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point);
            this.buttonSize3.Appearance.Options.UseFont = true;
            this.buttonSize3.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            this.buttonSize3.AppearanceDisabled.Options.UseForeColor = true;
            this.myFormMainContentTablePanel2.SetColumn(this.buttonSize3, 0);
            this.buttonSize3.DialogResult = DialogResult.OK;
            this.buttonSize3.Dock = DockStyle.Fill;
            this.buttonSize3.ImageOptions.AllowGlyphSkinning = DefaultBoolean.True;
            this.buttonSize3.InternalCaptionOffset = new Point(0, 0);
            this.buttonSize3.InternalImageOffset = new Point(0, 0);
            this.buttonSize3.Location = new Point(16, 85);
            this.buttonSize3.Margin = new System.Windows.Forms.Padding(0, 0, 0, 7);
            this.buttonSize3.Name = "buttonSize3";
            this.myFormMainContentTablePanel2.SetRow(this.buttonSize3, 3);
            this.buttonSize3.Size = new Size(206, 26);
            this.buttonSize3.TabIndex = 2;
            this.buttonSize3.Text = "SIZE 3";
            this.buttonSize3.WantDrawFocusRectangle = true;
            this.buttonSize3.Click += new EventHandler(this.buttonSize3_Click);
            // 
            // buttonSize2
            // 
            this.buttonSize2.Appearance.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point);
            this.buttonSize2.Appearance.Options.UseFont = true;
            this.buttonSize2.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            this.buttonSize2.AppearanceDisabled.Options.UseForeColor = true;
            this.myFormMainContentTablePanel2.SetColumn(this.buttonSize2, 0);
            this.buttonSize2.DialogResult = DialogResult.OK;
            this.buttonSize2.Dock = DockStyle.Fill;
            this.buttonSize2.ImageOptions.AllowGlyphSkinning = DefaultBoolean.True;
            this.buttonSize2.InternalCaptionOffset = new Point(0, 0);
            this.buttonSize2.InternalImageOffset = new Point(0, 0);
            this.buttonSize2.Location = new Point(16, 52);
            this.buttonSize2.Margin = new System.Windows.Forms.Padding(0, 0, 0, 7);
            this.buttonSize2.Name = "buttonSize2";
            this.myFormMainContentTablePanel2.SetRow(this.buttonSize2, 2);
            this.buttonSize2.Size = new Size(206, 26);
            this.buttonSize2.TabIndex = 1;
            this.buttonSize2.Text = "SIZE 2";
            this.buttonSize2.WantDrawFocusRectangle = true;
            this.buttonSize2.Click += new EventHandler(this.buttonSize2_Click);
            // 
            // buttonSize1
            // 
            this.buttonSize1.Appearance.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point);
            this.buttonSize1.Appearance.Options.UseFont = true;
            this.buttonSize1.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            this.buttonSize1.AppearanceDisabled.Options.UseForeColor = true;
            this.myFormMainContentTablePanel2.SetColumn(this.buttonSize1, 0);
            this.buttonSize1.DialogResult = DialogResult.OK;
            this.buttonSize1.Dock = DockStyle.Fill;
            this.buttonSize1.ImageOptions.AllowGlyphSkinning = DefaultBoolean.True;
            this.buttonSize1.InternalCaptionOffset = new Point(0, 0);
            this.buttonSize1.InternalImageOffset = new Point(0, 0);
            this.buttonSize1.Location = new Point(16, 19);
            this.buttonSize1.Margin = new System.Windows.Forms.Padding(0, 0, 0, 7);
            this.buttonSize1.Name = "buttonSize1";
            this.myFormMainContentTablePanel2.SetRow(this.buttonSize1, 1);
            this.buttonSize1.Size = new Size(206, 26);
            this.buttonSize1.TabIndex = 0;
            this.buttonSize1.Text = "SIZE 1";
            this.buttonSize1.WantDrawFocusRectangle = true;
            this.buttonSize1.Click += new EventHandler(this.buttonSize1_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Appearance.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point);
            this.buttonCancel.Appearance.Options.UseFont = true;
            this.buttonCancel.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            this.buttonCancel.AppearanceDisabled.Options.UseForeColor = true;
            this.tablePanel1.SetColumn(this.buttonCancel, 1);
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Dock = DockStyle.Fill;
            this.buttonCancel.ImageOptions.AllowGlyphSkinning = DefaultBoolean.True;
            this.buttonCancel.InternalCaptionOffset = new Point(0, 0);
            this.buttonCancel.InternalImageOffset = new Point(0, 0);
            this.buttonCancel.Location = new Point(115, 0);
            this.buttonCancel.Margin = new System.Windows.Forms.Padding(0);
            this.buttonCancel.Name = "buttonCancel";
            this.tablePanel1.SetRow(this.buttonCancel, 0);
            this.buttonCancel.Size = new Size(93, 26);
            this.buttonCancel.TabIndex = 0;
            this.buttonCancel.Text = "ABBRECHEN";
            this.buttonCancel.WantDrawFocusRectangle = true;
            // 
            // formBottomPanel1
            // 
            this.formBottomPanel1.Controls.Add(this.tablePanel1);
            this.formBottomPanel1.Dock = DockStyle.Bottom;
            this.formBottomPanel1.Font = new Font("Segoe UI", 13F, FontStyle.Regular, GraphicsUnit.Point);
            this.formBottomPanel1.Location = new Point(0, 163);
            this.formBottomPanel1.Name = "formBottomPanel1";
            this.formBottomPanel1.Size = new Size(238, 44);
            this.formBottomPanel1.TabIndex = 1;
            // 
            // formTopHorizontalLine
            // 
            this.formTopHorizontalLine.Dock = DockStyle.Top;
            this.formTopHorizontalLine.Font = new Font("Segoe UI Semibold", 13F, FontStyle.Regular, GraphicsUnit.Point);
            this.formTopHorizontalLine.Location = new Point(0, 0);
            this.formTopHorizontalLine.Name = "formTopHorizontalLine";
            this.formTopHorizontalLine.Size = new Size(238, 1);
            this.formTopHorizontalLine.TabIndex = 3;
            // 
            // tablePanel1
            // 
            this.tablePanel1.Appearance.BackColor = Color.Transparent;
            this.tablePanel1.Appearance.Options.UseBackColor = true;
            this.tablePanel1.AutoSize = false;
            this.tablePanel1.Columns.AddRange(new TablePanelColumn[]
            {
                new TablePanelColumn(TablePanelEntityStyle.Relative, 100F),
                new TablePanelColumn(TablePanelEntityStyle.Absolute, 93F)
            });
            this.tablePanel1.Controls.Add(this.buttonCancel);
            this.tablePanel1.Dock = DockStyle.Fill;
            this.tablePanel1.Location = new Point(15, 9);
            this.tablePanel1.Name = "tablePanel1";
            this.tablePanel1.Rows.AddRange(new TablePanelRow[]
            {
                new TablePanelRow(TablePanelEntityStyle.Absolute, 26F),
                new TablePanelRow(TablePanelEntityStyle.Relative, 100F)
            });
            this.tablePanel1.Size = new Size(208, 26);
            this.tablePanel1.TabIndex = 0;
            // 
            // myFormMainContentTablePanel2
            // 
            this.myFormMainContentTablePanel2.Columns.AddRange(new TablePanelColumn[]
            {
                new TablePanelColumn(TablePanelEntityStyle.Relative, 100F)
            });
            this.myFormMainContentTablePanel2.Controls.Add(this.buttonSize4);
            this.myFormMainContentTablePanel2.Controls.Add(this.buttonSize1);
            this.myFormMainContentTablePanel2.Controls.Add(this.buttonSize3);
            this.myFormMainContentTablePanel2.Controls.Add(this.buttonSize2);
            this.myFormMainContentTablePanel2.Dock = DockStyle.Fill;
            this.myFormMainContentTablePanel2.Location = new Point(0, 1);
            this.myFormMainContentTablePanel2.Name = "myFormMainContentTablePanel2";
            this.myFormMainContentTablePanel2.Rows.AddRange(new TablePanelRow[]
            {
                new TablePanelRow(TablePanelEntityStyle.Relative, 100F),
                new TablePanelRow(TablePanelEntityStyle.Absolute, 33F),
                new TablePanelRow(TablePanelEntityStyle.Absolute, 33F),
                new TablePanelRow(TablePanelEntityStyle.Absolute, 33F),
                new TablePanelRow(TablePanelEntityStyle.Absolute, 26F),
                new TablePanelRow(TablePanelEntityStyle.Relative, 100F)
            });
            this.myFormMainContentTablePanel2.Size = new Size(238, 162);
            this.myFormMainContentTablePanel2.TabIndex = 0;
            // 
            // ImportImageChangeSizeForm
            // 
            this.Appearance.BackColor = Color.FromArgb(250, 250, 250);
            this.Appearance.ForeColor = Color.FromArgb(54, 59, 67);
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.AutoScaleDimensions = new SizeF(7F, 17F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(238, 207);
            this.Controls.Add(this.myFormMainContentTablePanel2);
            this.Controls.Add(this.formBottomPanel1);
            this.Controls.Add(this.formTopHorizontalLine);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ImportImageChangeSizeForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Größe ändern";
            this.Load += new EventHandler(this.ImportImageChangeSizeForm_Load);
            this.formBottomPanel1.ResumeLayout(false);
            this.formBottomPanel1.PerformLayout();
            ((ISupportInitialize)this.tablePanel1).EndInit();
            this.tablePanel1.ResumeLayout(false);
            ((ISupportInitialize)this.myFormMainContentTablePanel2).EndInit();
            this.myFormMainContentTablePanel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
