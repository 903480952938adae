/*
 * Provides a width and height entry pair for cropping that can keep the two values locked to an
 * aspect ratio. An edit in either spin box only restarts that box's timer. When the timer ticks,
 * the value is clamped to the box's range and stored, the other side is derived from the ratio
 * factor, an UI update is requested and ValueChanged is raised. The _insideUpdateUI counter is
 * shared by every path, so values written by the control itself are not handled again as user
 * edits. Initialize supplies the image size that bounds both maxima.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.ExtendedControls.Core.Skinning.CustomSpinEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;

namespace NorvoFen.ImageEditing.UI.HeaderEditControls.Crop
{
	public class CropHeaderSizeInputControl : DevExpressXtraUserControlBase
	{
		/// <summary>
		/// Selects the width/height factor returned by getFactor.
		/// </summary>
		private UIImageOperations.CropRatio _cropRatio;
		/// <summary>
		/// Stored size read by EnteredSize and pushed into the spin boxes by DoUpdateUI.
		/// </summary>
		private float _currentHeight;
		private float _currentWidth;
		/// <summary>
		/// Reentrancy counter: while it is above zero, edit handlers and timer ticks do nothing.
		/// </summary>
		private int _insideUpdateUI;
		/// <summary>
		/// Image size used as the upper bound for both spin boxes.
		/// </summary>
		private SizeF _initialDimensions;

		/// <summary>
		/// Bounds the boxes so that a ratio-locked crop fits inside the image.
		/// maximumWidthFromBaseHeight holds the height that goes with full width. Example: for a
		/// 1000×500 image at 4:3, 1000/1.3333 = 750 exceeds 500, so height max becomes 500 and
		/// width max becomes 1000/(750/500) ≈ 666.7. For a 1000×1000 image at 16:9, 562.5 fits, so
		/// height max becomes 562.5.
		/// </summary>
		private void adjustMaxValues()
		{
			widthControl.Properties.MaxValue = (decimal)_initialDimensions.Width;
			float? factor = getFactor();
			if (factor == null)
			{
				heightControl.Properties.MaxValue = (decimal)_initialDimensions.Height;
				return;
			}
			float factorValue = factor.Value;
			decimal maximumWidthFromBaseHeight = widthControl.Properties.MaxValue / (decimal)factorValue;
			if (maximumWidthFromBaseHeight > (decimal)_initialDimensions.Height)
			{
				heightControl.Properties.MaxValue = (decimal)_initialDimensions.Height;
				float newWidthFactor = (float)maximumWidthFromBaseHeight / _initialDimensions.Height;
				widthControl.Properties.MaxValue /= (decimal)newWidthFactor;
			}
			else
			{
				heightControl.Properties.MaxValue = maximumWidthFromBaseHeight;
			}
		}

		/// <summary>
		/// Writes the stored size into the boxes with the counter raised, so the resulting
		/// EditValueChanged events are ignored.
		/// </summary>
		public override void DoUpdateUI(UpdateUIInformation information)
		{
			if (!DesignMode && base.UuiController.ShouldProcess(information) && _insideUpdateUI <= 0)
			{
				_insideUpdateUI++;
				widthControl.Value = (decimal)_currentWidth;
				heightControl.Value = (decimal)_currentHeight;
				_insideUpdateUI--;
			}
		}

		public void Initialize(SizeF initialDimensions)
		{
			_initialDimensions = initialDimensions;
			adjustMaxValues();
		}

		public event EventHandler ValueChanged;

		private void doSetCurrentWidth(float width)
		{
			_currentWidth = width;
		}

		private void doSetCurrentHeight(float height)
		{
			_currentHeight = height;
		}

		/// <summary>
		/// Only restarts the width timer, so typing is applied after a pause rather than on each
		/// keystroke.
		/// </summary>
		private void widthControl_EditValueChanged(object sender, EventArgs e)
		{
			if (_insideUpdateUI <= 0)
			{
				_insideUpdateUI++;
				doWidthValueChanged();
				_insideUpdateUI--;
			}
		}

		private void heightControl_EditValueChanged(object sender, EventArgs e)
		{
			if (_insideUpdateUI <= 0)
			{
				_insideUpdateUI++;
				doHeightValueChanged();
				_insideUpdateUI--;
			}
		}

		/// <summary>
		/// Stop followed by Start resets the countdown, so a run of quick edits ends in a single
		/// tick.
		/// </summary>
		private void doWidthValueChanged()
		{
			widthTimer.Stop();
			widthTimer.Start();
		}

		private void doHeightValueChanged()
		{
			heightTimer.Stop();
			heightTimer.Start();
		}

		/// <summary>
		/// After clamping, a locked ratio derives height as width divided by the factor. For
		/// example, width 300 at 3:2 gives height 200. ValueChanged is raised even when no value
		/// was stored.
		/// </summary>
		private void coreDoWidthValueChanged()
		{
			if (_insideUpdateUI <= 0)
			{
				_insideUpdateUI++;
				decimal value = widthControl.Value;
				decimal max = widthControl.Properties.MaxValue;
				decimal min = widthControl.Properties.MinValue;
				if (value > max)
				{
					value = max;
					widthControl.Value = value;
				}
				if (value < min)
				{
					value = min;
					widthControl.Value = value;
				}
				if (value >= 1)
				{
					doSetCurrentWidth((float)value);
					float? factor = getFactor();
					if (factor != null)
					{
						doSetCurrentHeight((float)(value / (decimal)factor.Value));
					}
					PerformUpdateUI();
				}
				ValueChanged?.Invoke(this, EventArgs.Empty);
				_insideUpdateUI--;
			}
		}

		/// <summary>
		/// Mirrors the width path, with width set to height times the factor. For example, height
		/// 90 at 16:9 gives width 160.
		/// </summary>
		private void coreDoHeightValueChanged()
		{
			if (_insideUpdateUI <= 0)
			{
				_insideUpdateUI++;
				decimal value = heightControl.Value;
				decimal max = heightControl.Properties.MaxValue;
				decimal min = heightControl.Properties.MinValue;
				if (value > max)
				{
					value = max;
					heightControl.Value = value;
				}
				if (value < min)
				{
					value = min;
					heightControl.Value = value;
				}
				if (value >= 1)
				{
					doSetCurrentHeight((float)value);
					float? factor = getFactor();
					if (factor != null)
					{
						doSetCurrentWidth((float)(value * (decimal)factor.Value));
					}
					PerformUpdateUI();
				}
				ValueChanged?.Invoke(this, EventArgs.Empty);
				_insideUpdateUI--;
			}
		}

		/// <summary>
		/// Returns width divided by height for the current ratio, or null where the two sides are
		/// free. An unlisted ratio throws.
		/// </summary>
		private float? getFactor()
		{
			switch (_cropRatio)
			{
				case UIImageOperations.CropRatio.Custom:
					return null;
				case UIImageOperations.CropRatio.Square:
					return 1f;
				case UIImageOperations.CropRatio.Ratio3To2:
					return 1.5f;
				case UIImageOperations.CropRatio.Ratio4To3:
					return 1.3333334f;
				case UIImageOperations.CropRatio.Ratio16To9:
					return 1.7777778f;
				case UIImageOperations.CropRatio.Circle:
					return 1f;
				case UIImageOperations.CropRatio.Ellipse:
					return null;
				default:
					throw new ArgumentOutOfRangeException("_cropRatio", _cropRatio, null);
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public SizeF EnteredSize
		{
			get
			{
				return new SizeF(_currentWidth, _currentHeight);
			}
			// Stores both sides as given, without clamping, ratio enforcement or raising
			// ValueChanged.
			set
			{
				doSetCurrentWidth(value.Width);
				doSetCurrentHeight(value.Height);
				PerformUpdateUI();
			}
		}

		/// <summary>
		/// Changing the ratio leaves the stored size as it is and recomputes only the maxima.
		/// </summary>
		public void SetCropRatio(UIImageOperations.CropRatio value)
		{
			_cropRatio = value;
			PerformUpdateUI();
			adjustMaxValues();
		}

		/// <summary>
		/// Both accessors ignore the passed value and use the skin's dialog footer colour.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public override Color BackColor
		{
			get
			{
				return ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.DialogFooterBackgroundColor;
			}
			set
			{
				base.BackColor = ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.DialogFooterBackgroundColor;
			}
		}

		public CropHeaderSizeInputControl()
		{
			InitializeComponent();
			if (!DesignModeHelper.IsDesignMode)
			{
				// The debounce delay is the system hover time, but never less than 400 ms.
				int interval = Math.Max(SystemInformation.MouseHoverTime, 400);
				widthTimer.Interval = interval;
				heightTimer.Interval = interval;
				widthControl.Properties.EditValueChangedFiringMode = EditValueChangedFiringMode.Default;
				heightControl.Properties.EditValueChangedFiringMode = EditValueChangedFiringMode.Default;
			}
		}

		/// <summary>
		/// Stopping first makes the timer fire once per burst of edits. Nothing is applied if the
		/// control has no window handle.
		/// </summary>
		private void widthTimer_Tick(object sender, EventArgs e)
		{
			widthTimer.Stop();
			if (IsHandleCreated && _insideUpdateUI <= 0)
			{
				coreDoWidthValueChanged();
			}
		}

		private void heightTimer_Tick(object sender, EventArgs e)
		{
			heightTimer.Stop();
			if (IsHandleCreated && _insideUpdateUI <= 0)
			{
				coreDoHeightValueChanged();
			}
		}

		protected override void Dispose(bool disposing)
		{
			// Disposing components also disposes both timers, which were created inside it.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Both boxes start at 100, hold whole numbers and range from 1 to 10000 until
		/// adjustMaxValues replaces the maxima.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.widthControl = new NorvoFen.ExtendedControls.Core.Skinning.CustomSpinEdit.MySpinEdit();
			this.label4 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
			this.heightControl = new NorvoFen.ExtendedControls.Core.Skinning.CustomSpinEdit.MySpinEdit();
			this.heightTimer = new System.Windows.Forms.Timer(this.components);
			this.widthTimer = new System.Windows.Forms.Timer(this.components);
			this.myNormalTablePanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();
			((System.ComponentModel.ISupportInitialize)(this.widthControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.widthControl.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.heightControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.heightControl.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).BeginInit();
			this.myNormalTablePanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// widthControl
			// 
			this.myNormalTablePanel1.SetColumn(this.widthControl, 1);
			this.widthControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.widthControl.EditValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
			this.widthControl.Location = new System.Drawing.Point(120, 0);
			this.widthControl.Margin = new System.Windows.Forms.Padding(0);
			this.widthControl.Name = "widthControl";
			this.widthControl.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
			this.widthControl.Properties.Appearance.Options.UseFont = true;
			this.widthControl.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
			this.widthControl.Properties.AppearanceDisabled.Options.UseForeColor = true;
			this.widthControl.Properties.AutoHeight = false;
			this.widthControl.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.widthControl.Properties.EditValueChangedDelay = 200;
			this.widthControl.Properties.IsFloatValue = false;
			this.widthControl.Properties.Mask.EditMask = "f00";
			this.widthControl.Properties.MaxValue = new decimal(new int[] {
            10000,
            0,
            0,
            0});
			this.widthControl.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.myNormalTablePanel1.SetRow(this.widthControl, 0);
			this.widthControl.Size = new System.Drawing.Size(56, 30);
			this.widthControl.TabIndex = 0;
			this.widthControl.EditValueChanged += new System.EventHandler(this.widthControl_EditValueChanged);
			// 
			// label4
			// 
			this.label4.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
			this.label4.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
			this.label4.Appearance.Options.UseFont = true;
			this.label4.Appearance.Options.UseForeColor = true;
			this.myNormalTablePanel1.SetColumn(this.label4, 2);
			this.label4.Dock = System.Windows.Forms.DockStyle.Fill;
			this.label4.IsGrayed = false;
			this.label4.Location = new System.Drawing.Point(183, 0);
			this.label4.Margin = new System.Windows.Forms.Padding(7, 0, 7, 0);
			this.label4.Name = "label4";
			this.myNormalTablePanel1.SetRow(this.label4, 0);
			this.label4.Size = new System.Drawing.Size(9, 30);
			this.label4.TabIndex = 1;
			this.label4.Text = "×";
			// 
			// heightControl
			// 
			this.myNormalTablePanel1.SetColumn(this.heightControl, 3);
			this.heightControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.heightControl.EditValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
			this.heightControl.Location = new System.Drawing.Point(199, 0);
			this.heightControl.Margin = new System.Windows.Forms.Padding(0);
			this.heightControl.Name = "heightControl";
			this.heightControl.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
			this.heightControl.Properties.Appearance.Options.UseFont = true;
			this.heightControl.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
			this.heightControl.Properties.AppearanceDisabled.Options.UseForeColor = true;
			this.heightControl.Properties.AutoHeight = false;
			this.heightControl.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.heightControl.Properties.EditValueChangedDelay = 200;
			this.heightControl.Properties.IsFloatValue = false;
			this.heightControl.Properties.Mask.EditMask = "f00";
			this.heightControl.Properties.MaxValue = new decimal(new int[] {
            10000,
            0,
            0,
            0});
			this.heightControl.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.myNormalTablePanel1.SetRow(this.heightControl, 0);
			this.heightControl.Size = new System.Drawing.Size(56, 30);
			this.heightControl.TabIndex = 2;
			this.heightControl.EditValueChanged += new System.EventHandler(this.heightControl_EditValueChanged);
			// 
			// heightTimer
			// 
			this.heightTimer.Tick += new System.EventHandler(this.heightTimer_Tick);
			// 
			// widthTimer
			// 
			this.widthTimer.Tick += new System.EventHandler(this.widthTimer_Tick);
			// 
			// myNormalTablePanel1
			// 
			this.myNormalTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 50F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 50F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 50F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 50F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 50F)});
			this.myNormalTablePanel1.Controls.Add(this.widthControl);
			this.myNormalTablePanel1.Controls.Add(this.label4);
			this.myNormalTablePanel1.Controls.Add(this.heightControl);
			this.myNormalTablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.myNormalTablePanel1.Location = new System.Drawing.Point(0, 0);
			this.myNormalTablePanel1.Name = "myNormalTablePanel1";
			this.myNormalTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
			this.myNormalTablePanel1.Size = new System.Drawing.Size(374, 35);
			this.myNormalTablePanel1.TabIndex = 0;
			// 
			// CropHeaderSizeInputControl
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
			this.MaximumSize = new System.Drawing.Size(3584, 35);
			this.MinimumSize = new System.Drawing.Size(143, 35);
			this.Name = "CropHeaderSizeInputControl";
			this.Size = new System.Drawing.Size(374, 35);
			((System.ComponentModel.ISupportInitialize)(this.widthControl.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.widthControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.heightControl.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.heightControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).EndInit();
			this.myNormalTablePanel1.ResumeLayout(false);
			this.myNormalTablePanel1.PerformLayout();
			this.ResumeLayout(false);

		}

		private IContainer components;
		private MySpinEdit widthControl;
		private MyLabelControl label4;
		private MySpinEdit heightControl;
		private System.Windows.Forms.Timer heightTimer;
		private System.Windows.Forms.Timer widthTimer;
		private MyNormalTablePanel myNormalTablePanel1;
	}
}
