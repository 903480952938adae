/*
 * A fixed-height wizard header strip whose height, margin, padding, colours and font all come from
 * the current skin and the DPI-scaled wizard dimensions. Each of these properties is overridden so
 * that its setter ignores the passed value and stores the computed one instead. The colour and
 * font getters read the skin anew on every call. Minimum and maximum size pin the height as well,
 * leaving only the width free to change in layout.
 */
using System.Drawing;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;

using NorvoFen.ExtendedControls.Core.General.HighDpiHelper;
using NorvoFen.ExtendedControls.Core.Specialized.Custom;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomWizardHandMade
{
    public class MyWizardTopHeaderPanelControl : CustomUniColorPanel
    {
        /// <summary>
        /// Filled lazily by dimensionInfosScaled and kept afterwards; the constructor's call to
        /// calcHeight is the first use.
        /// </summary>
        private MyWizardDimensionsScaled? _dimensionInfosScaled;

        /// <summary>
        /// Height is set in every mode, while skin colours, padding and font are applied only
        /// outside design mode. Each assignment goes through the overriding properties below, so
        /// the base receives only the values those setters recompute.
        /// </summary>
        public MyWizardTopHeaderPanelControl()
        {
            this.Height = this.calcHeight();
            if (!DesignModeHelper.IsDesignMode)
            {
                this.BackColor = ProducerSkinManager.Instance.CurrentSkin.WizardAppearanceInfos.HeaderBackColor;
                this.ForeColor = ProducerSkinManager.Instance.CurrentSkin.WizardAppearanceInfos.HeaderForeColor;
                this.Padding = new System.Windows.Forms.Padding(this.dimensionInfosScaled.HeaderPaddingLeft,
                    this.dimensionInfosScaled.HeaderPaddingTop, this.dimensionInfosScaled.HeaderPaddingLeft, 0);
                this.Font = ProducerSkinManager.Instance.CurrentSkin.WizardAppearanceInfos.HeaderFont;
            }
        }

        private MyWizardDimensionsScaled? dimensionInfosScaled
        {
            get { return this._dimensionInfosScaled ??= MyWizardDimensions.GetScaled(this); }
        }

        /// <summary>
        /// Any assigned colour is replaced by the skin's header back colour, and hidden
        /// serialization keeps colours out of designer code.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [System.ComponentModel.DesignerSerializationVisibility(
            System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public override Color BackColor
        {
            get => ProducerSkinManager.Instance.CurrentSkin.WizardAppearanceInfos.HeaderBackColor;
            set => base.BackColor = ProducerSkinManager.Instance.CurrentSkin.WizardAppearanceInfos.HeaderBackColor;
        }

        /// <summary>
        /// Any assigned colour is replaced by the skin's header fore colour.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [System.ComponentModel.DesignerSerializationVisibility(
            System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public override Color ForeColor
        {
            get => ProducerSkinManager.Instance.CurrentSkin.WizardAppearanceInfos.HeaderForeColor;
            set => base.ForeColor = ProducerSkinManager.Instance.CurrentSkin.WizardAppearanceInfos.HeaderForeColor;
        }

        /// <summary>
        /// Hides the base Height. Reads return calcHeight and writes store calcHeight whatever the
        /// value, so this property cannot resize the header. A call through a Control reference
        /// reaches the base Height instead, but MinimumSize and MaximumSize still hold the height.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [System.ComponentModel.DesignerSerializationVisibility(
            System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public new int Height
        {
            get => this.calcHeight();
            set => base.Height = this.calcHeight();
        }

        /// <summary>
        /// Always zero on all sides, whatever is assigned.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [System.ComponentModel.DesignerSerializationVisibility(
            System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public new System.Windows.Forms.Padding Margin
        {
            get => new(0);
            set => base.Margin = new System.Windows.Forms.Padding(0);
        }

        /// <summary>
        /// Left and right padding are the scaled HeaderPaddingLeft, and top and bottom are zero; an
        /// assigned value is ignored.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [System.ComponentModel.DesignerSerializationVisibility(
            System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public new System.Windows.Forms.Padding Padding
        {
            get => new(this.dimensionInfosScaled.HeaderPaddingLeft, 0,
                this.dimensionInfosScaled.HeaderPaddingLeft, 0);
            set => base.Padding = new System.Windows.Forms.Padding(this.dimensionInfosScaled.HeaderPaddingLeft, 0,
                this.dimensionInfosScaled.HeaderPaddingLeft, 0);
        }

        /// <summary>
        /// Always the skin's header font, read anew on each get.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [System.ComponentModel.DesignerSerializationVisibility(
            System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public override Font Font
        {
            get => ProducerSkinManager.Instance.CurrentSkin.WizardAppearanceInfos.HeaderFont;
            set => base.Font = ProducerSkinManager.Instance.CurrentSkin.WizardAppearanceInfos.HeaderFont;
        }

        /// <summary>
        /// Minimum and maximum size share the same height, so only the width can vary, from 0 up to
        /// 16384.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [System.ComponentModel.DesignerSerializationVisibility(
            System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public override Size MinimumSize
        {
            get => new(0, this.calcHeight());
            set => base.MinimumSize = new Size(0, this.calcHeight());
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [System.ComponentModel.DesignerSerializationVisibility(
            System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public override Size MaximumSize
        {
            get => new(16384, this.calcHeight());
            set => base.MaximumSize = new Size(16384, this.calcHeight());
        }

        /// <summary>
        /// The first call fills the dimension cache.
        /// </summary>
        private int calcHeight()
        {
            // The scaled header height is already DPI-aware and is used as is.
            int calculatedHeight = this.dimensionInfosScaled.HeaderHeight;
            return calculatedHeight;
        }
    }
}
