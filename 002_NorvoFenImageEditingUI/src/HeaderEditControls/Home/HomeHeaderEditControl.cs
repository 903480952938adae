/*
 * Ties a zoom slider, a percent label and a reset button to the canvas UI controller. Moving the
 * slider zooms the canvas, and the controller's Zoomed event moves the slider back. Initialize
 * turns on mouse pan and zoom and fits the image to the window. Clicking the label fits the image
 * again, and reset restores the image and then requests garbage collection.
 */
using System;
using System.Windows.Forms;
using NorvoFen.ImageEditing.UI.Canvas;
using NorvoFen.ImageEditing.UI.HeaderEditControls.Base;

namespace NorvoFen.ImageEditing.UI.HeaderEditControls.Home
{
    public partial class HomeHeaderEditControl : BaseHeaderEditControl, IBaseHeaderEditControl
    {
        /// <summary>
        /// True only while the Zoomed handler writes the slider, so the resulting change updates
        /// the label without calling Zoom again and looping.
        /// </summary>
        bool _ignoreSlider = false;

        bool _wasInitialized = false;

        public HomeHeaderEditControl()
        {
            InitializeComponent();
        }

        public override void Initialize(HeaderEditInitialInformation information)
        {
            base.Initialize(information);

            // If Initialize runs again, this flag keeps the Zoomed handler from being added a
            // second time.
            if (!_wasInitialized)
            {
                _wasInitialized = true;

                information.UIController.Zoomed += (sender, e) =>
                {
                    _ignoreSlider = true;
                    zoomSlider.Value = e.Percentage;
                    _ignoreSlider = false;
                };
            }

           
            information.UIController.CanvasControl.AllowPanWithMouse = true;

            information.UIController.CanvasControl.AllowZoomWithMouse = true;

            // Unlike the Zoomed handler, this write leaves _ignoreSlider false, so any change
            // event it raises passes the fitted percentage on to UIController.Zoom.
            zoomSlider.Value = information.UIController.CanvasControl.ZoomToFitWindow();
        }

        private void zoomSlider_EditValueChanged(object sender, EventArgs e)
        {
            int percentage = zoomSlider.Value;

            // Updated before the ignore check, so the label follows every slider value, including
            // those set from the Zoomed event.
            zoomPercentLabel.Text = $"{percentage}%";

            if (_ignoreSlider)
            {
                return;
            }

            InitialInformation.UIController.Zoom(percentage);
        }

        private void zoomPercentLabel_Click(object sender, EventArgs e)
        {
            InitialInformation.UIController.CanvasControl.ZoomToFitWindow();
        }

        private void buttonReset_Click(object sender, EventArgs e)
        {
            InitialInformation.UIController.ResetImage();
            ZetaShortPaths.ZspSimpleFileAccessProtector.DoGarbageCollect(true, true);
        }
    }
}
