/*
 * A wizard page whose background is the current skin's dialog background colour and whose padding
 * is the DPI-scaled content padding. The setters for both ignore the value passed and reapply
 * these values. In design mode the page outlines its content area with a dashed line.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;

using Zeta.VoyagerLibrary.Core.WinForms;

using NorvoFen.ExtendedControls.Core.SkinningConfiguration;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomWizardHandMade
{
    public class MyWizardTabPage : DevExpress.XtraTab.XtraTabPage
    {
        /// <summary>
        /// Read once when the page is constructed, so a later skin switch does not change this
        /// page.
        /// </summary>
        private readonly Color _bgColor =
            ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.DialogBackgroundColor;

        private MyWizardDimensionsScaled? _dimensionInfosScaled;

        public MyWizardTabPage()
        {
            this.BackColor = this._bgColor;
            this.Padding = this.dimensionInfosScaled.ContentPadding;
            this.Appearance.PageClient.BackColor = this._bgColor;
            this.Appearance.PageClient.Options.UseBackColor = true;
        }

        /// <summary>
        /// Computed on first use from MyWizardDimensions.GetScaled(this) and cached for the page's
        /// lifetime.
        /// </summary>
        private MyWizardDimensionsScaled? dimensionInfosScaled
        {
            get { return this._dimensionInfosScaled ??= MyWizardDimensions.GetScaled(this); }
        }

        /// <summary>
        /// The page-client background is applied again after the base creation has run.
        /// </summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            this.Appearance.PageClient.BackColor = this._bgColor;
            this.Appearance.PageClient.Options.UseBackColor = true;
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new System.Windows.Forms.Padding Padding
        {
            get => this.dimensionInfosScaled.ContentPadding;
            set => base.Padding = this.dimensionInfosScaled.ContentPadding;
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Color BackColor
        {
            get => this._bgColor;
            set => base.BackColor = this._bgColor;
        }

        /// <summary>
        /// The outline is the client rectangle minus padding, shrunk by one pixel on each side. A
        /// 400x300 client area with padding 10 gives 380x280 at (10,10), drawn as 378x278 at
        /// (11,11).
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (DesignModeHelper.IsDesignMode)
            {
                using var hatchBrush = new HatchBrush(
                    HatchStyle.DashedVertical,
                    SystemColors.ControlDark);
                using var pen = new Pen(hatchBrush);
                Rectangle r = new(
                    this.ClientRectangle.Left + this.Padding.Left,
                    this.ClientRectangle.Top + this.Padding.Top,
                    this.ClientRectangle.Width - this.Padding.Horizontal,
                    this.ClientRectangle.Height - this.Padding.Vertical);
                r.Inflate(-1, -1);
                e.Graphics.DrawRectangle(pen, r);
            }
        }
    }
}
