/*
 * Shows a centered loading animation with a wait label, colored with the current skin's
 * image-editor background. Outside design mode the constructor turns on double-buffered,
 * user-drawn painting. OnCreateControl then reapplies the skin color to the DevExpress appearance,
 * which the designer sets to transparent.
 */
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;

namespace NorvoFen.ImageEditing.UI.HeaderContainers
{
    public partial class HeaderOverviewProgressControl : DevExpressXtraUserControlBase
    {
        public HeaderOverviewProgressControl()
        {
            InitializeComponent();

            // Painting everything in WM_PAINT into an optimized double buffer avoids flicker while
            // the animation redraws. UpdateStyles applies the changed styles.
            if (!DesignModeHelper.IsDesignMode)
            {
                DoubleBuffered = true;
                SetStyle(ControlStyles.AllPaintingInWmPaint, true);
                SetStyle(ControlStyles.ResizeRedraw, true);
                SetStyle(ControlStyles.UserPaint, true);
                SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
                UpdateStyles();
            }

            // The picture box gets the same background so the animation blends into the control.
            processingPictureBox.BackColor = ProducerSkinManager.Instance.CurrentSkin.ImageEditorAppearanceInfo.BackgroundColor;
            this.BackColor = ProducerSkinManager.Instance.CurrentSkin.ImageEditorAppearanceInfo.BackgroundColor;
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();

            if (!DesignModeHelper.IsDesignMode)
            {
                BackColor = ProducerSkinManager.Instance.CurrentSkin.ImageEditorAppearanceInfo.BackgroundColor;
                Appearance.BackColor = ProducerSkinManager.Instance.CurrentSkin.ImageEditorAppearanceInfo.BackgroundColor;
                Appearance.Options.UseBackColor = true;
            }
        }
    }
}
