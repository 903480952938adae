/*
 * Shows a slider that previews a sharpen factor on the canvas and stores it on Apply. Positions
 * from −100 to 100 are mapped to a factor by adjustValue, and unadjustValue maps a stored factor
 * back to a position. Slider edits schedule a Replace render through ExecuteDelayedFunction. Apply
 * renders with Store and then calls the base Apply.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ImageEditing.Core.ImageOperations;
using NorvoFen.ImageEditing.Core.Store;
using NorvoFen.ImageEditing.UI.HeaderContainers;
using NorvoFen.ImageEditing.UI.HeaderEditControls.Base;

namespace NorvoFen.ImageEditing.UI.HeaderEditControls.Sharpen
{
    public class SharpenHeaderEditControl : BaseHeaderEditControl, IBaseHeaderEditControl
    {
        private System.ComponentModel.IContainer components;
        private ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl myLabelControl2;
        private ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl myLabelControl1;
        private ExtendedControls.Core.Skinning.CustomTrackBar.MyTrackBarControl sharpenSlider;
        private ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel myNormalTablePanel1;

        public SharpenHeaderEditControl()
        {
            InitializeComponent();

            if (!DesignModeHelper.IsDesignMode)
            {
                // Overrides the designer's starting value of −100 so that a new control begins at
                // no change.
                sharpenSlider.Value = 0;
            }
        }

        public override void Initialize(HeaderEditInitialInformation information)
        {
            base.Initialize(information);

            var information2 = information.UIController.StoreController.FindInformation(
                information.UIImageOperation.UnderlyingImageOperation.GetType());
            var oldValue = sharpenSlider.Value;
            sharpenSlider.Value = information2 == null
                ? 0
                : unadjustValue(SharpenImageOperation.ReadFactor(information2));
            // If the slider value did not change, the change handler is not relied on for a
            // preview, so doChange is called directly here. If it did change, the slider's change
            // event schedules the render.
            var hadSameValue = sharpenSlider.Value == oldValue;
            if (hadSameValue)
            {
                doChange(ImageOperationApplyStoreBehaviour.Replace);
            }
        }

        public override void Apply()
        {
            doChange(ImageOperationApplyStoreBehaviour.Store);
            base.Apply();
        }
        
        private void sharpenSlider_EditValueChanged(object sender, EventArgs e)
        {
           ExecuteDelayedFunction(() => doChange(ImageOperationApplyStoreBehaviour.Replace));
        }

        /// <summary>
        /// Reads the factor and the original image before the work starts. It replays every stored
        /// operation on the original and then appends the sharpen, so repeated previews never
        /// stack.
        /// </summary>
        private void doChange(ImageOperationApplyStoreBehaviour storeImageOperation)
        {
            Image newWorkingCopyImage = null;
            var value = adjustValue(sharpenSlider.Value);
            var originalImage = InitialInformation.UIController.CanvasControl.GetOriginalImage();
            using (InitialInformation.UIController.HeaderControl.GetUIProgressDelay(
                       () =>
                       {
                           var operation = (SharpenImageOperation) InitialInformation.UIImageOperation.UnderlyingImageOperation;
                           newWorkingCopyImage = InitialInformation.UIController.StoreController.ReplayStoredImageOperations(
                               originalImage,
                               InitialInformation.UIController.Parameters.UseEmbeddedColorManagement,
                               new AdditionalActionToPerform
                               {
                                   Operation = operation,
                                   Action = image => operation.Sharpen(image, value, storeImageOperation)
                               });
                       },
                       () =>
                       {
                           if (newWorkingCopyImage != null)
                           {
                               InitialInformation.UIController.SetImages(newWorkingCopyImage, null);
                               InitialInformation.UIController.NotifySomethingChanged();
                           }
                       }))
            {
            }
        }

        /// <summary>
        /// Scales the slider position toward a factor and truncates toward zero, with negatives
        /// scaled by 0.1 and positives by 0.6. For example, −100 gives −10, 100 gives 60, 7 gives
        /// 4.2 and so 4, and −5 gives −0.5 and so 0.
        /// </summary>
        private static int adjustValue(int value)
        {
            int adjusted;
            if (value < 0)
            {
                adjusted = (int) (value * 0.1f);
            }
            else if (value > 0)
            {
                adjusted = (int) (value * 0.6f);
            }
            else
            {
                adjusted = 0;
            }
            return adjusted;
        }

        /// <summary>
        /// Finds the slider position nearest zero whose adjusted factor is closest to the given factor.
        /// </summary>
        private static int unadjustValue(int factor)
        {
            var best = 0;
            // Candidates are tried as 0, 0, 1, −1, 2, −2 and so on. Because the test is strictly
            // less than, a tie keeps the earlier candidate, which has the smaller magnitude and is
            // positive before negative. Example: factor 4 ends at 7, since 6 gives 3 and 7 gives
            // 4. A factor above 60 ends at 100, which is the closest available.
            for (var i = 0; i <= 100; i++)
            {
                foreach (var candidate in new[] { i, -i })
                {
                    if (Math.Abs(adjustValue(candidate) - factor) < Math.Abs(adjustValue(best) - factor))
                    {
                        best = candidate;
                    }
                }
            }
            return best;
        }

        private void labelControl6_Click(object sender, EventArgs e)
        {
            sharpenSlider.Value = 0;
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
        /// The slider range here, −100 to 100, matches the range unadjustValue searches.
        /// </summary>
        private void InitializeComponent()
        {
            this.myLabelControl2 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            this.myLabelControl1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            this.sharpenSlider = new NorvoFen.ExtendedControls.Core.Skinning.CustomTrackBar.MyTrackBarControl();
            this.myNormalTablePanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();
            ((System.ComponentModel.ISupportInitialize)(this.sharpenSlider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sharpenSlider.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).BeginInit();
            this.myNormalTablePanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // myLabelControl2
            // 
            this.myLabelControl2.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.myLabelControl2.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.myLabelControl2.Appearance.Options.UseFont = true;
            this.myLabelControl2.Appearance.Options.UseForeColor = true;
            this.myNormalTablePanel1.SetColumn(this.myLabelControl2, 1);
            this.myLabelControl2.Dock = System.Windows.Forms.DockStyle.Top;
            this.myLabelControl2.IsGrayed = false;
            this.myLabelControl2.Location = new System.Drawing.Point(20, 30);
            this.myLabelControl2.Margin = new System.Windows.Forms.Padding(0);
            this.myLabelControl2.Name = "myLabelControl2";
            this.myNormalTablePanel1.SetRow(this.myLabelControl2, 1);
            this.myLabelControl2.Size = new System.Drawing.Size(35, 17);
            this.myLabelControl2.TabIndex = 15;
            this.myLabelControl2.Text = "Weich";
            // 
            // myLabelControl1
            // 
            this.myLabelControl1.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.myLabelControl1.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.myLabelControl1.Appearance.Options.UseFont = true;
            this.myLabelControl1.Appearance.Options.UseForeColor = true;
            this.myNormalTablePanel1.SetColumn(this.myLabelControl1, 3);
            this.myLabelControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.myLabelControl1.IsGrayed = false;
            this.myLabelControl1.Location = new System.Drawing.Point(342, 30);
            this.myLabelControl1.Margin = new System.Windows.Forms.Padding(0);
            this.myLabelControl1.Name = "myLabelControl1";
            this.myNormalTablePanel1.SetRow(this.myLabelControl1, 1);
            this.myLabelControl1.Size = new System.Drawing.Size(36, 17);
            this.myLabelControl1.TabIndex = 14;
            this.myLabelControl1.Text = "Scharf";
            // 
            // sharpenSlider
            // 
            this.myNormalTablePanel1.SetColumn(this.sharpenSlider, 2);
            this.sharpenSlider.Dock = System.Windows.Forms.DockStyle.Top;
            this.sharpenSlider.EditValue = -100;
            this.sharpenSlider.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.sharpenSlider.Location = new System.Drawing.Point(63, 30);
            this.sharpenSlider.Margin = new System.Windows.Forms.Padding(8, 0, 8, 0);
            this.sharpenSlider.Name = "sharpenSlider";
            this.sharpenSlider.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.sharpenSlider.Properties.Appearance.Options.UseFont = true;
            this.sharpenSlider.Properties.HighlightSelectedRange = false;
            this.sharpenSlider.Properties.Maximum = 100;
            this.sharpenSlider.Properties.Minimum = -100;
            this.sharpenSlider.Properties.TickStyle = System.Windows.Forms.TickStyle.None;
            this.myNormalTablePanel1.SetRow(this.sharpenSlider, 1);
            this.sharpenSlider.Size = new System.Drawing.Size(271, 45);
            this.sharpenSlider.TabIndex = 13;
            this.sharpenSlider.Value = -100;
            this.sharpenSlider.EditValueChanged += new System.EventHandler(this.sharpenSlider_EditValueChanged);
            // 
            // myNormalTablePanel1
            // 
            this.myNormalTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Separator, 50F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 5F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 50F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Separator, 50F)});
            this.myNormalTablePanel1.Controls.Add(this.sharpenSlider);
            this.myNormalTablePanel1.Controls.Add(this.myLabelControl1);
            this.myNormalTablePanel1.Controls.Add(this.myLabelControl2);
            this.myNormalTablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myNormalTablePanel1.Location = new System.Drawing.Point(0, 0);
            this.myNormalTablePanel1.Name = "myNormalTablePanel1";
            this.myNormalTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 50F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 50F)});
            this.myNormalTablePanel1.Size = new System.Drawing.Size(398, 104);
            this.myNormalTablePanel1.TabIndex = 16;
            // 
            // SharpenHeaderEditControl
            // 
            this.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(59)))), ((int)(((byte)(67)))));
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.myNormalTablePanel1);
            this.Name = "SharpenHeaderEditControl";
            this.Size = new System.Drawing.Size(398, 104);
            ((System.ComponentModel.ISupportInitialize)(this.sharpenSlider.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sharpenSlider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).EndInit();
            this.myNormalTablePanel1.ResumeLayout(false);
            this.myNormalTablePanel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
