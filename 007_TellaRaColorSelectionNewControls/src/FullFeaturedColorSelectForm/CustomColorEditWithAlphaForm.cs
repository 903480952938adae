/*
 * Hosts a color editor control in a fixed-size dialog with OK, cancel and an optional extra
 * button. The constructor forwards each editor color change as this form's SelectedColorChanged
 * event, and SelectedColor reads and writes straight through to the editor. SetColorScheme stores
 * the scheme provider and passes it, with the alpha setting, to the editor. On load the form grows
 * by the editor's size adjustments and then positions itself. An OK click adds the chosen color to
 * the scheme, capped at MaxSwatches.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils.Layout;
using TellaRa.ColorSelectionNewControlsWithAlpha.FullFeaturedColorSelectControl.Frontend;
using TellaRa.ColorSelectionNewControlsWithAlpha.Swatches.Frontend;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;

namespace TellaRa.ColorSelectionNewControlsWithAlpha.FullFeaturedColorSelectForm
{
    public sealed class ColorChangedEventArgs : EventArgs
    {
        public ColorChangedEventArgs(Color color)
        {
            Color = color;
        }

        public Color Color { get; }
    }

    public class CustomColorEditWithAlphaForm : DevExpressXtraFormBase
    {
        /// <summary>
        /// Stays null until SetColorScheme is called, and while null an OK click adds nothing to
        /// any scheme.
        /// </summary>
        private Func<IColorScheme> _colorScheme;

        private System.ComponentModel.IContainer components;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyPanelControl panelControl1;
        private CustomColorEditorUserControl colorEditControl;
        private FormBottomPanel formBottomPanel1;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton buttonCancel;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton buttonOK;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton buttonAdditional;
        private FormTopHorizontalLine formTopHorizontalLine;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyFooterTablePanel tablePanel1;

        public CustomColorEditWithAlphaForm()
        {
            InitializeComponent();
            // The handler is left unattached in the designer, so design-time color edits raise no
            // event and run no UI update.
            if (DesignModeHelper.IsDesignMode)
                return;

            colorEditControl.SelectedColorChanged += (_, _) =>
            {
                // The event is raised first and carries the editor's current color at that moment,
                // then the UI refresh follows.
                notifyEditControlLiveValueChanged();
                PerformUpdateUI(null);
            };
        }

        public int MaxSwatches => colorEditControl.MaxSwatches;

        public event EventHandler<ColorChangedEventArgs> SelectedColorChanged;

        private void notifyEditControlLiveValueChanged()
        {
            SelectedColorChanged?.Invoke(this, new ColorChangedEventArgs(SelectedColor));
        }

        [System.ComponentModel.DesignerSerializationVisibility(
            System.ComponentModel.DesignerSerializationVisibility.Visible)]
        public Color SelectedColor
        {
            get => colorEditControl.SelectedColor;
            set => colorEditControl.SelectedColor = value;
        }

        /// <summary>
        /// Call this before showing the form so the editor and the OK handler use the same
        /// provider.
        /// </summary>
        public void SetColorScheme(Func<IColorScheme> colorScheme, bool allowAlpha = true)
        {
            _colorScheme = colorScheme;

            colorEditControl.SetColorScheme(colorScheme);
            colorEditControl.SetAllowAlpha(allowAlpha);
        }

        private void CustomColorEditWithAlphaForm_Load(object sender, EventArgs e)
        {
            // The form grows before it is positioned, so placement uses the final size; for
            // example, w = 20 and h = 0 make the form 20 pixels wider.
            colorEditControl.GetSizeAdjustments(out int w, out int h);
            Width += w;
            Height += h;
            CheckDoPositionAtRecommendedPositionOrCenterToParent();
        }

        /// <summary>
        /// This button starts hidden and returns DialogResult.Retry, so callers must make it
        /// visible and caption it themselves.
        /// </summary>
        public NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton AdditionalButton =>
            buttonAdditional;

        public NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton MyOKButton => buttonOK;

        public NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton MyCancelButton =>
            buttonCancel;

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // The provider is invoked on each click, so the scheme current at that moment receives
            // the color. Closing the dialog comes from the button's DialogResult.OK, not from this
            // handler.
            _colorScheme?.Invoke().AddColor(SelectedColor, MaxSwatches);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            panelControl1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyPanelControl();
            colorEditControl = new CustomColorEditorUserControl();
            formBottomPanel1 = new FormBottomPanel();
            tablePanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyFooterTablePanel();
            buttonAdditional = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
            buttonCancel = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
            buttonOK = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
            formTopHorizontalLine = new FormTopHorizontalLine();
            ((System.ComponentModel.ISupportInitialize)panelControl1).BeginInit();
            panelControl1.SuspendLayout();
            formBottomPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)tablePanel1).BeginInit();
            tablePanel1.SuspendLayout();
            SuspendLayout();
            // 
            // panelControl1
            // 
            panelControl1.Appearance.BackColor = Color.Transparent;
            panelControl1.Appearance.Options.UseBackColor = true;
            panelControl1.AutoSize = true;
            panelControl1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            panelControl1.Controls.Add(colorEditControl);
            panelControl1.Dock = DockStyle.Fill;
            panelControl1.Location = new Point(0, 1);
            panelControl1.Name = "panelControl1";
            panelControl1.Padding = new Padding(16);
            panelControl1.Size = new Size(451, 342);
            panelControl1.TabIndex = 0;
            // 
            // colorEditControl
            // 
            colorEditControl.AllowOKCancelButtons = false;
            colorEditControl.Appearance.BackColor = Color.FromArgb(247, 247, 247);
            colorEditControl.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            colorEditControl.Appearance.ForeColor = Color.FromArgb(54, 59, 67);
            colorEditControl.Appearance.Options.UseBackColor = true;
            colorEditControl.Appearance.Options.UseFont = true;
            colorEditControl.Appearance.Options.UseForeColor = true;
            colorEditControl.AutoScrollPositionX = 0;
            colorEditControl.AutoScrollPositionY = 0;
            colorEditControl.AutoSize = true;
            colorEditControl.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            colorEditControl.Dock = DockStyle.Fill;
            colorEditControl.Location = new Point(16, 16);
            colorEditControl.Margin = new Padding(0);
            colorEditControl.MaximumSize = new Size(422, 305);
            colorEditControl.MinimumSize = new Size(422, 305);
            colorEditControl.Name = "colorEditControl";
            colorEditControl.SelectedColor = Color.FromArgb(0, 0, 0, 0);
            colorEditControl.Size = new Size(422, 305);
            colorEditControl.TabIndex = 0;
            // 
            // formBottomPanel1
            // 
            formBottomPanel1.Controls.Add(tablePanel1);
            formBottomPanel1.Dock = DockStyle.Bottom;
            formBottomPanel1.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            formBottomPanel1.Location = new Point(0, 343);
            formBottomPanel1.Name = "formBottomPanel1";
            formBottomPanel1.Size = new Size(451, 44);
            formBottomPanel1.TabIndex = 1;
            // 
            // tablePanel1
            // 
            tablePanel1.Appearance.BackColor = Color.Transparent;
            tablePanel1.Appearance.Options.UseBackColor = true;
            tablePanel1.AutoSize = true;
            tablePanel1.Columns.AddRange(new TablePanelColumn[]
            {
                new TablePanelColumn(TablePanelEntityStyle.Relative, 100F),
                new TablePanelColumn(TablePanelEntityStyle.Absolute, 98F),
                new TablePanelColumn(TablePanelEntityStyle.Absolute, 98F),
                new TablePanelColumn(TablePanelEntityStyle.Absolute, 93F)
            });
            tablePanel1.Controls.Add(buttonAdditional);
            tablePanel1.Controls.Add(buttonCancel);
            tablePanel1.Controls.Add(buttonOK);
            tablePanel1.Dock = DockStyle.Fill;
            tablePanel1.Location = new Point(15, 9);
            tablePanel1.Name = "tablePanel1";
            tablePanel1.Rows.AddRange(new TablePanelRow[]
            {
                new TablePanelRow(TablePanelEntityStyle.Absolute, 26F),
                new TablePanelRow(TablePanelEntityStyle.Relative, 100F)
            });
            tablePanel1.Size = new Size(421, 26);
            tablePanel1.TabIndex = 5;
            // 
            // buttonAdditional
            // 
            buttonAdditional.Appearance.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point);
            buttonAdditional.Appearance.Options.UseFont = true;
            buttonAdditional.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            buttonAdditional.AppearanceDisabled.Options.UseForeColor = true;
            tablePanel1.SetColumn(buttonAdditional, 1);
            buttonAdditional.DialogResult = DialogResult.Retry;
            buttonAdditional.Dock = DockStyle.Fill;
            buttonAdditional.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            buttonAdditional.InternalCaptionOffset = new Point(0, 0);
            buttonAdditional.InternalImageOffset = new Point(0, 0);
            buttonAdditional.Location = new Point(132, 0);
            buttonAdditional.Margin = new Padding(0, 0, 5, 0);
            buttonAdditional.Name = "buttonAdditional";
            tablePanel1.SetRow(buttonAdditional, 0);
            buttonAdditional.Size = new Size(93, 26);
            buttonAdditional.TabIndex = 0;
            buttonAdditional.Text = "ADDITIONAL";
            buttonAdditional.Visible = false;
            buttonAdditional.WantDrawFocusRectangle = true;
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
            buttonCancel.Location = new Point(328, 0);
            buttonCancel.Margin = new Padding(0);
            buttonCancel.Name = "buttonCancel";
            tablePanel1.SetRow(buttonCancel, 0);
            buttonCancel.Size = new Size(93, 26);
            buttonCancel.TabIndex = 2;
            buttonCancel.Text = "ABBRECHEN";
            buttonCancel.WantDrawFocusRectangle = true;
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
            buttonOK.Location = new Point(230, 0);
            buttonOK.Margin = new Padding(0, 0, 5, 0);
            buttonOK.Name = "buttonOK";
            tablePanel1.SetRow(buttonOK, 0);
            buttonOK.Size = new Size(93, 26);
            buttonOK.TabIndex = 1;
            buttonOK.Text = "OK";
            buttonOK.WantDrawFocusRectangle = true;
            buttonOK.Click += buttonOK_Click;
            // 
            // formTopHorizontalLine
            // 
            formTopHorizontalLine.Dock = DockStyle.Top;
            formTopHorizontalLine.Font = new Font("Segoe UI Semibold", 13F, FontStyle.Regular, GraphicsUnit.Point);
            formTopHorizontalLine.Location = new Point(0, 0);
            formTopHorizontalLine.Name = "formTopHorizontalLine";
            formTopHorizontalLine.Size = new Size(451, 1);
            formTopHorizontalLine.TabIndex = 3;
            // 
            // CustomColorEditWithAlphaForm
            // 
            AcceptButton = buttonOK;
            Appearance.BackColor = Color.FromArgb(247, 247, 247);
            Appearance.ForeColor = Color.FromArgb(54, 59, 67);
            Appearance.Options.UseBackColor = true;
            Appearance.Options.UseFont = true;
            Appearance.Options.UseForeColor = true;
            AutoScaleDimensions = new SizeF(7F, 17F);
            AutoScaleMode = AutoScaleMode.Font;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            CancelButton = buttonCancel;
            ClientSize = new Size(451, 387);
            Controls.Add(panelControl1);
            Controls.Add(formBottomPanel1);
            Controls.Add(formTopHorizontalLine);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "CustomColorEditWithAlphaForm";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Farbe";
            Load += CustomColorEditWithAlphaForm_Load;
            ((System.ComponentModel.ISupportInitialize)panelControl1).EndInit();
            panelControl1.ResumeLayout(false);
            panelControl1.PerformLayout();
            formBottomPanel1.ResumeLayout(false);
            formBottomPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)tablePanel1).EndInit();
            tablePanel1.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
