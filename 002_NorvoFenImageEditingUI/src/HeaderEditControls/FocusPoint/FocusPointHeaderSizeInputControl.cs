/*
 * Lets the user enter a focus point as two integer values, horizontal and vertical, each in its
 * own spin editor, and keeps the current pair in two float fields. An edit in either editor only
 * restarts that axis's timer. When the timer ticks, the editor value is clamped to the editor's
 * Min/Max range, stored, and announced through ValueChanged. DoUpdateUI copies the stored pair
 * back into the editors. The _insideUpdateUI counter is raised around every write, so that editor
 * events caused by the control's own writes are ignored instead of starting another round.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;

namespace NorvoFen.ImageEditing.UI.HeaderEditControls.FocusPoint {
    public class FocusPointHeaderSizeInputControl: DevExpressXtraUserControlBase {
        #region engine fields
        float _currentVerticalValue;
        float _currentHorizontalValue;
        /// <summary>
        /// Re-entry depth: every path increments it before touching editors or timers and
        /// decrements it afterwards, and every handler does nothing while it is above zero.
        /// </summary>
        int _insideUpdateUI;
        #endregion

        #region Constructor
        public FocusPointHeaderSizeInputControl() {
            this.InitializeComponent();
            if (!DesignModeHelper.IsDesignMode) {
                // The debounce interval is the system hover time but never below 400 ms; a hover
                // time of 300 gives 400, and 500 gives 500.
                int _delay = Math.Max(SystemInformation.MouseHoverTime, 400);
                horizontalTimer.Interval = _delay;
                verticalTimer.Interval = _delay;
                // Default firing mode makes the editors raise EditValueChanged without buffering
                // it themselves, so the timers alone decide when a change is processed.
                this.focusPointHorizontalControl.Properties.EditValueChangedFiringMode = EditValueChangedFiringMode.Default;
                this.focusPointVerticalControl.Properties.EditValueChangedFiringMode = EditValueChangedFiringMode.Default;
            }
        }

        /// <summary>
        /// The getter returns the skin's dialog footer colour, and the setter ignores the assigned
        /// value and applies that same colour.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override System.Drawing.Color BackColor {
            get {
                return ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.DialogFooterBackgroundColor;
            }
            set {
                base.BackColor = ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.DialogFooterBackgroundColor;
            }
        }
        #endregion

        /// <summary>
        /// Writes the stored floats into the editors. This is skipped in design mode, when the UI
        /// controller declines the request, or while a handler or tick is already running.
        /// </summary>
        public override void DoUpdateUI(UpdateUIInformation information) {
            if (!base.DesignMode && base.UuiController.ShouldProcess(information) && _insideUpdateUI <= 0) {
                _insideUpdateUI++;
                this.focusPointHorizontalControl.Value = new decimal(_currentHorizontalValue);
                this.focusPointVerticalControl.Value = new decimal(_currentVerticalValue);
                _insideUpdateUI--;
            }
        }

        /// <summary>
        /// Stores the point and then restarts the horizontal timer, so that one interval later the
        /// horizontal editor value is read back, clamped and announced.
        /// </summary>
        public void Initialize(PointF initialFocusPoint) {
            this.EnteredFocusPoint = initialFocusPoint;
            this.horizontalControl_EditValueChanged(null, EventArgs.Empty);
        }

        void doSetCurrentHorizontalValue(float horizontalValue) {
            this._currentHorizontalValue = horizontalValue;
        }
        void doSetCurrentVerticalValue(float verticalValue) {
            this._currentVerticalValue = verticalValue;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public PointF EnteredFocusPoint {
            get {
                return new PointF(_currentHorizontalValue, _currentVerticalValue);
            }
            set {
                doSetCurrentHorizontalValue(value.X);
                doSetCurrentVerticalValue(value.Y);
                this.PerformUpdateUI(null);
            }
        }
        /// <summary>
        /// Raised once per processed timer tick, whether or not the new value was stored.
        /// </summary>
        public event EventHandler ValueChanged;

        #region Event handlers
        /// <summary>
        /// Ignores changes that the control itself caused while the counter is raised; otherwise it
        /// only restarts the timer.
        /// </summary>
        private void horizontalControl_EditValueChanged(object sender, EventArgs e) {
            if (_insideUpdateUI <= 0) {
                _insideUpdateUI++;
                doWidthValueChanged();
                _insideUpdateUI--;
            }
        }
        private void verticalControl_EditValueChanged(object sender, EventArgs e) {
            if (_insideUpdateUI <= 0) {
                _insideUpdateUI++;
                doHeightValueChanged();
                _insideUpdateUI--;
            }
        }
        #endregion

        #region Event handlers for event-timers (making it more responsive for long hardware event-streams)
        /// <summary>
        /// Stop followed by Start restarts the interval, so a burst of changes yields a single
        /// tick. For example, ten spin steps 100 ms apart with a 400 ms interval are processed
        /// once, 400 ms after the last step.
        /// </summary>
        void doWidthValueChanged() {
            this.horizontalTimer.Stop();
            this.horizontalTimer.Start();
        }
        void doHeightValueChanged() {
            this.verticalTimer.Stop();
            this.verticalTimer.Start();
        }

        /// <summary>
        /// Clamps, stores and notifies for the horizontal axis. A typed value of 130 with MaxValue
        /// 100 is written back to the editor as 100 and stored as 100f. The raised counter keeps
        /// that write-back from restarting the timer.
        /// </summary>
        void coreDoWidthValueChanged() {
            if (_insideUpdateUI <= 0) {
                _insideUpdateUI++;
                decimal _newValue = this.focusPointHorizontalControl.Value;
                decimal _newMaximumValue = this.focusPointHorizontalControl.Properties.MaxValue;
                decimal _newMinimumValue = this.focusPointHorizontalControl.Properties.MinValue;
                if (_newValue > _newMaximumValue) {
                    _newValue = _newMaximumValue;
                    this.focusPointHorizontalControl.Value = _newValue;
                }
                if (_newValue < _newMinimumValue) {
                    _newValue = _newMinimumValue;
                    this.focusPointHorizontalControl.Value = _newValue;
                }
                // A value below zero is neither stored nor pushed to the UI, but ValueChanged is
                // still raised.
                if (_newValue >= 0) {
                    doSetCurrentHorizontalValue((float)_newValue);
                    this.PerformUpdateUI(null);
                }
                ValueChanged?.Invoke(this, EventArgs.Empty);
                _insideUpdateUI--;
            }
        }
        /// <summary>
        /// Vertical counterpart of the horizontal processing, using the vertical editor and field.
        /// </summary>
        void coreDoHeightValueChanged() {
            if (_insideUpdateUI <= 0) {
                _insideUpdateUI++;
                decimal _newValue = this.focusPointVerticalControl.Value;
                decimal _newMaximumValue = this.focusPointVerticalControl.Properties.MaxValue;
                decimal _newMinimumValue = this.focusPointVerticalControl.Properties.MinValue;
                if (_newValue > _newMaximumValue) {
                    _newValue = _newMaximumValue;
                    this.focusPointVerticalControl.Value = _newValue;
                }
                if (_newValue < _newMinimumValue) {
                    _newValue = _newMinimumValue;
                    this.focusPointVerticalControl.Value = _newValue;
                }
                if (_newValue >= 0) {
                    doSetCurrentVerticalValue((float)_newValue);
                    this.PerformUpdateUI(null);
                }
                ValueChanged?.Invoke(this, EventArgs.Empty);
                _insideUpdateUI--;
            }
        }

        /// <summary>
        /// Stopping first makes the timer one-shot. Processing is skipped if the window handle does
        /// not exist yet or an update is already in progress.
        /// </summary>
        private void horizontalTimer_Tick(object sender, EventArgs e) {
            this.horizontalTimer.Stop();
            if (this.IsHandleCreated && _insideUpdateUI <= 0) {
                coreDoWidthValueChanged();
            }
        }
        private void verticalTimer_Tick(object sender, EventArgs e) {
            this.verticalTimer.Stop();
            if (this.IsHandleCreated && _insideUpdateUI <= 0) {
                coreDoHeightValueChanged();
            }
        }
        #endregion

        #region InitializeComponent
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl label4;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomSpinEdit.MySpinEdit focusPointVerticalControl;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomSpinEdit.MySpinEdit focusPointHorizontalControl;
        /// <summary>
        /// Both timers are created inside the components container, so Dispose releases them
        /// through that container.
        /// </summary>
        private System.Windows.Forms.Timer verticalTimer;
        private System.Windows.Forms.Timer horizontalTimer;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl label2;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl myLabelControl2;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl myLabelControl3;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel myNormalTablePanel1;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: row 0 holds the two captions and row 1 holds the editors, each followed
        /// by a "%" label. Both editors start at 50, accept whole numbers up to 100, and are wired
        /// to the EditValueChanged handlers.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.label4 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            this.focusPointVerticalControl = new NorvoFen.ExtendedControls.Core.Skinning.CustomSpinEdit.MySpinEdit();
            this.focusPointHorizontalControl = new NorvoFen.ExtendedControls.Core.Skinning.CustomSpinEdit.MySpinEdit();
            this.verticalTimer = new System.Windows.Forms.Timer(this.components);
            this.horizontalTimer = new System.Windows.Forms.Timer(this.components);
            this.label2 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            this.myLabelControl2 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            this.myLabelControl3 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            this.myNormalTablePanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();
            ((System.ComponentModel.ISupportInitialize)(this.focusPointVerticalControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.focusPointVerticalControl.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.focusPointHorizontalControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.focusPointHorizontalControl.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).BeginInit();
            this.myNormalTablePanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label4
            // 
            this.label4.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.label4.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.label4.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.label4.Appearance.Options.UseFont = true;
            this.label4.Appearance.Options.UseForeColor = true;
            this.myNormalTablePanel1.SetColumn(this.label4, 1);
            this.myNormalTablePanel1.SetColumnSpan(this.label4, 2);
            this.label4.IsGrayed = false;
            this.label4.Location = new System.Drawing.Point(34, 0);
            this.label4.Margin = new System.Windows.Forms.Padding(0, 0, 8, 3);
            this.label4.Name = "label4";
            this.myNormalTablePanel1.SetRow(this.label4, 0);
            this.label4.Size = new System.Drawing.Size(130, 17);
            this.label4.TabIndex = 0;
            this.label4.Text = "Fokuspunkt horizontal:";
            // 
            // focusPointVerticalControl
            // 
            this.myNormalTablePanel1.SetColumn(this.focusPointVerticalControl, 4);
            this.focusPointVerticalControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.focusPointVerticalControl.EditValue = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.focusPointVerticalControl.Location = new System.Drawing.Point(192, 20);
            this.focusPointVerticalControl.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.focusPointVerticalControl.Name = "focusPointVerticalControl";
            this.focusPointVerticalControl.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.focusPointVerticalControl.Properties.Appearance.Options.UseFont = true;
            this.focusPointVerticalControl.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.focusPointVerticalControl.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.focusPointVerticalControl.Properties.AutoHeight = false;
            this.focusPointVerticalControl.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(ButtonPredefines.Combo)});
            this.focusPointVerticalControl.Properties.EditValueChangedDelay = 200;
            this.focusPointVerticalControl.Properties.IsFloatValue = false;
            this.focusPointVerticalControl.Properties.MaskSettings.Set("mask", "f00");
            this.focusPointVerticalControl.Properties.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.myNormalTablePanel1.SetRow(this.focusPointVerticalControl, 1);
            this.focusPointVerticalControl.Size = new System.Drawing.Size(64, 30);
            this.focusPointVerticalControl.TabIndex = 4;
            this.focusPointVerticalControl.EditValueChanged += new System.EventHandler(this.verticalControl_EditValueChanged);
            // 
            // focusPointHorizontalControl
            // 
            this.myNormalTablePanel1.SetColumn(this.focusPointHorizontalControl, 1);
            this.focusPointHorizontalControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.focusPointHorizontalControl.EditValue = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.focusPointHorizontalControl.Location = new System.Drawing.Point(34, 20);
            this.focusPointHorizontalControl.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.focusPointHorizontalControl.Name = "focusPointHorizontalControl";
            this.focusPointHorizontalControl.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.focusPointHorizontalControl.Properties.Appearance.Options.UseFont = true;
            this.focusPointHorizontalControl.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.focusPointHorizontalControl.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.focusPointHorizontalControl.Properties.AutoHeight = false;
            this.focusPointHorizontalControl.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(ButtonPredefines.Combo)});
            this.focusPointHorizontalControl.Properties.EditValueChangedDelay = 200;
            this.focusPointHorizontalControl.Properties.IsFloatValue = false;
            this.focusPointHorizontalControl.Properties.MaskSettings.Set("mask", "f00");
            this.focusPointHorizontalControl.Properties.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.myNormalTablePanel1.SetRow(this.focusPointHorizontalControl, 1);
            this.focusPointHorizontalControl.Size = new System.Drawing.Size(64, 30);
            this.focusPointHorizontalControl.TabIndex = 1;
            this.focusPointHorizontalControl.EditValueChanged += new System.EventHandler(this.horizontalControl_EditValueChanged);
            // 
            // verticalTimer
            // 
            this.verticalTimer.Tick += new System.EventHandler(this.verticalTimer_Tick);
            // 
            // horizontalTimer
            // 
            this.horizontalTimer.Tick += new System.EventHandler(this.horizontalTimer_Tick);
            // 
            // label2
            // 
            this.label2.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.label2.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.label2.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.label2.Appearance.Options.UseFont = true;
            this.label2.Appearance.Options.UseForeColor = true;
            this.myNormalTablePanel1.SetColumn(this.label2, 4);
            this.myNormalTablePanel1.SetColumnSpan(this.label2, 2);
            this.label2.IsGrayed = false;
            this.label2.Location = new System.Drawing.Point(192, 0);
            this.label2.Margin = new System.Windows.Forms.Padding(0, 0, 8, 3);
            this.label2.Name = "label2";
            this.myNormalTablePanel1.SetRow(this.label2, 0);
            this.label2.Size = new System.Drawing.Size(113, 17);
            this.label2.TabIndex = 3;
            this.label2.Text = "Fokuspunkt vertikal:";
            // 
            // myLabelControl2
            // 
            this.myLabelControl2.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.myLabelControl2.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.myLabelControl2.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.myLabelControl2.Appearance.Options.UseFont = true;
            this.myLabelControl2.Appearance.Options.UseForeColor = true;
            this.myNormalTablePanel1.SetColumn(this.myLabelControl2, 2);
            this.myLabelControl2.IsGrayed = false;
            this.myLabelControl2.Location = new System.Drawing.Point(103, 26);
            this.myLabelControl2.Name = "myLabelControl2";
            this.myNormalTablePanel1.SetRow(this.myLabelControl2, 1);
            this.myLabelControl2.Size = new System.Drawing.Size(11, 17);
            this.myLabelControl2.TabIndex = 2;
            this.myLabelControl2.Text = "%";
            // 
            // myLabelControl3
            // 
            this.myLabelControl3.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.myLabelControl3.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.myLabelControl3.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.myLabelControl3.Appearance.Options.UseFont = true;
            this.myLabelControl3.Appearance.Options.UseForeColor = true;
            this.myNormalTablePanel1.SetColumn(this.myLabelControl3, 5);
            this.myLabelControl3.IsGrayed = false;
            this.myLabelControl3.Location = new System.Drawing.Point(261, 26);
            this.myLabelControl3.Name = "myLabelControl3";
            this.myNormalTablePanel1.SetRow(this.myLabelControl3, 1);
            this.myLabelControl3.Size = new System.Drawing.Size(11, 17);
            this.myLabelControl3.TabIndex = 5;
            this.myLabelControl3.Text = "%";
            // 
            // myNormalTablePanel1
            // 
            this.myNormalTablePanel1.AutoSize = true;
            this.myNormalTablePanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.myNormalTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 50F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 5F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 50F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Separator, 50F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 50F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 50F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 50F)});
            this.myNormalTablePanel1.Controls.Add(this.label4);
            this.myNormalTablePanel1.Controls.Add(this.myLabelControl3);
            this.myNormalTablePanel1.Controls.Add(this.label2);
            this.myNormalTablePanel1.Controls.Add(this.myLabelControl2);
            this.myNormalTablePanel1.Controls.Add(this.focusPointHorizontalControl);
            this.myNormalTablePanel1.Controls.Add(this.focusPointVerticalControl);
            this.myNormalTablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myNormalTablePanel1.Location = new System.Drawing.Point(0, 0);
            this.myNormalTablePanel1.Name = "myNormalTablePanel1";
            this.myNormalTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.myNormalTablePanel1.Size = new System.Drawing.Size(346, 67);
            this.myNormalTablePanel1.TabIndex = 12;
            // 
            // FocusPointHeaderSizeInputControl
            // 
            this.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Appearance.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 19F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.myNormalTablePanel1);
            this.Name = "FocusPointHeaderSizeInputControl";
            this.Size = new System.Drawing.Size(346, 67);
            ((System.ComponentModel.ISupportInitialize)(this.focusPointVerticalControl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.focusPointVerticalControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.focusPointHorizontalControl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.focusPointHorizontalControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).EndInit();
            this.myNormalTablePanel1.ResumeLayout(false);
            this.myNormalTablePanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }

    /// <summary>
    /// Wraps one PointF given to the constructor; the get-only property keeps the point fixed after
    /// construction.
    /// </summary>
    sealed class RealPointChangedEventArgs: EventArgs {
        public RealPointChangedEventArgs(PointF pointPercentage) {
            this.PointPercentage = pointPercentage;
        }

        #region Properties

        public PointF PointPercentage {
            get;
        }

        #endregion

    }

}
