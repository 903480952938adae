/*
 * Single-line button editor with a fixed, DPI-scaled height and a font and colors taken from the
 * skin. If its border skin info is not empty, the constructor replaces the view info with one from
 * RepositoryItemMyButtonEdit, which draws borders through MySkinTextBorderPainter. Height,
 * MinimumSize and MaximumSize all resolve to calcHeight. Outside design mode, OnPaint fills the
 * view bounds with the back brush before base painting. Button state changes found by
 * MyButtonEditViewInfo come back through NotifyAboutButtonStateChange and are raised as
 * EditorButtonStateChanged.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using NorvoFen.ExtendedControls.Core.General;
using NorvoFen.ExtendedControls.Core.General.HighDpiHelper;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.BorderSkinning;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomButtonEdit
{
    [System.ComponentModel.Designer(typeof(MySingleLineInputCustomerDesigner))]
    public class MyButtonEdit : ExtendedManagedCueButtonEdit, ISupportInitialize, IMyBorderSkinInfoProvider
    {
        public MyBorderSkinInfo BorderSkinInfo { get; }

        [DefaultValue(true)]
        public bool WantHoverBorder { get; set; }

        [DefaultValue(true)]
        public bool WantFocusBorder { get; set; }

        [DefaultValue(true)]
        public bool WantDisabledBorder { get; set; }

        /// <summary>
        /// Set by DoHideCaret and cleared by DoShowCaret; OnGotFocus checks it so the caret stays
        /// hidden after the editor regains focus.
        /// </summary>
        private bool _wantHideCaret;

        public void DoHideCaret()
        {
            HideCaret();
            _wantHideCaret = true;
        }

        public void DoShowCaret()
        {
            ShowCaret();
            _wantHideCaret = false;
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            if (_wantHideCaret)
            {
                HideCaret();
            }
        }

        protected override Padding DefaultMargin => MyTextEdit.DefMargin;

        public MyButtonEdit() : this(MyBorderSkinInfo.Default) { }

        public MyButtonEdit(MyBorderSkinInfo skinInfo)
        {
            WantHoverBorder = true;
            WantFocusBorder = true;
            WantDisabledBorder = true;
            this.BorderSkinInfo = skinInfo;

            // The view info is swapped only for a non-empty border skin info, the only case where
            // MyButtonEditViewInfo uses its own border painter. BorderSkinInfo is assigned first
            // so it is in place before the new view info is built.
            if (!DesignModeHelper.IsDesignMode && !this.BorderSkinInfo.IsEmpty())
            {
                this.SetField("_viewInfo", this.Properties.CreateViewInfo());
            }
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            // Font and colors are applied once the control is created. AutoHeight is turned off so
            // the editor no longer sizes its own height, and the height is then forced to
            // calcHeight.
            ViewInfo.Appearance.Font = ProducerSkinManager.Instance.Common.DialogNormalControlFont;
            ViewInfo.AppearanceDisabled.ForeColor = ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.DisabledTextColor;
            ViewInfo.AppearanceDisabled.Options.UseForeColor = true;
            Properties.AutoHeight = false;
            Properties.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            base.Height = calcHeight();
            this.ForeColor = ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.DialogElementTextColor;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public new int Height
        {
            // The getter ignores the actual control height and the setter discards value. Any
            // assignment, including one from the designer, leaves the height at calcHeight.
            get => calcHeight();
            set => base.Height = calcHeight();
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public override Size MinimumSize
        {
            // Width limits are fixed at 10 and 16384. Minimum and maximum height are both
            // calcHeight, which keeps the height fixed when the control is resized.
            get => new(10, this.calcHeight());
            set => base.MinimumSize = new Size(10, calcHeight());
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public override Size MaximumSize
        {
            get => new(16384, this.calcHeight());
            set => base.MaximumSize = new Size(16384, calcHeight());
        }

        private int calcHeight()
        {
            // Example: a skin height of 24 stays 24 with a border and becomes 22 with NoBorder.
            // CalculateDpiAwareSize then scales that value for this control.
            var beforeDpiHeight = ProducerSkinManager.Instance.Common.TextBoxSingleLineHeightPixel - (BorderStyle == DevExpress.XtraEditors.Controls.BorderStyles.NoBorder ? 2 : 0);
            var result = HighDpiFormCalculationHelper.CalculateDpiAwareSize(this, beforeDpiHeight);
            return result;
        }

        static MyButtonEdit()
        {
            // Registers the editor class before the first instance is created.
            // RepositoryItemMyButtonEdit's static constructor calls Register as well.
            RepositoryItemMyButtonEdit.Register();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (DesignModeHelper.IsDesignMode)
            {
                base.OnPaint(e);
                return;
            }

            // The view bounds are filled with the appearance back brush first, so base painting
            // draws on top of the editor's back color.
            var brush = this.ViewInfo.PaintAppearance.GetBackBrush(this.ViewInfo.GInfo.Cache);
            var rec = ViewInfo.Bounds;
            e.Graphics.FillRectangle(brush, rec);
            base.OnPaint(e);
        }

        public override string EditorTypeName => "MyButtonEdit";

        /// <summary>
        /// The cast uses as, so this returns null if the repository item is not a
        /// RepositoryItemMyButtonEdit.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemMyButtonEdit Properties => base.Properties as RepositoryItemMyButtonEdit;

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }

        public event EventHandler<EditorButtonStateChangedEventArgs> EditorButtonStateChanged;

        /// <summary>
        /// Raises EditorButtonStateChanged on the calling thread; nothing happens if no handler is
        /// attached.
        /// </summary>
        public void NotifyAboutButtonStateChange(EditorButtonStateChangedEventArgs args)
        {
            EditorButtonStateChanged?.Invoke(this, args);
        }
    }
}
