/*
 * Lets the user set an image's focus point either on the canvas, through a rectangle controller,
 * or in a point input control, and keeps the two in step. Initialize creates and attaches the
 * canvas controller, rebuilds the working image by replaying stored operations without any
 * focus-point operation, and then seeds the controller from the stored focus-point information.
 * Apply replays all stored operations again, with this operation's SetFocusPoint injected, and
 * shows the result. The shared _ignoreChecked flag stops the canvas and the input control from
 * echoing each other's updates back and forth.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils.Layout;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;
using NorvoFen.ImageEditing.Core.ImageOperations;
using NorvoFen.ImageEditing.Core.Store;
using NorvoFen.ImageEditing.UI.Helper.RealUISuspending;
using NorvoFen.ImageEditing.UI.HeaderContainers;
using NorvoFen.ImageEditing.UI.HeaderEditControls.Base;

namespace NorvoFen.ImageEditing.UI.HeaderEditControls.FocusPoint
{
    public partial class FocusPointHeaderEditControl : BaseHeaderEditControl, IBaseHeaderEditControl
    {
        #region locals

        private HeaderEditBaseProvider _baseProvider;
        private bool _controlsCreated;
        private CanvasFocusPointRectangleController _focusPointRectangleController;
        /// <summary>
        /// True while one side is pushing a value to the other, so the change event that push
        /// raises is dropped instead of being sent back.
        /// </summary>
        private bool _ignoreChecked;

        #endregion

        public FocusPointHeaderEditControl()
        {
            InitializeComponent();
        }

        #region Overrides of BaseHeaderEditControl

        /// <summary>
        /// base.Initialize runs first because checkCreateControls reads InitialInformation, and the
        /// controller it creates must exist before Attach.
        /// </summary>
        public override void Initialize(HeaderEditInitialInformation information)
        {
            base.Initialize(information);
            checkCreateControls();
            _focusPointRectangleController.Attach();
            doChangeInitial(information.UIController.Parameters.UseEmbeddedColorManagement);
        }

        public override void Detach()
        {
            // Null-conditional because the controller only exists once checkCreateControls has
            // run.
            _focusPointRectangleController?.Detach();
            base.Detach();
        }

        public override void Apply()
        {
            // Uses the controller's current percentage and stores it with StoreJustInformation
            // before the base Apply runs.
            doChange(ImageOperationApplyStoreBehaviour.StoreJustInformation, InitialInformation.UIController.Parameters.UseEmbeddedColorManagement);
            base.Apply();
        }

        #endregion

        #region Event Handling

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            // Skipped in design mode, where there is no canvas or skin to read from.
            if (!DesignMode)
            {
                checkCreateControls();
                BackColor =
                    ProducerSkinManager.Instance.CurrentSkin.ImageEditorAppearanceInfo
                        .BackgroundColor;
            }
        }

        #endregion

        #region Methods

        private void checkCreateControls()
        {
            // OnCreateControl and Initialize both call this, so the flag makes sure only one
            // controller is created and subscribed.
            if (!_controlsCreated)
            {
                _controlsCreated = true;
                _focusPointRectangleController = new CanvasFocusPointRectangleController(InitialInformation.UIController.CanvasControl);
                _focusPointRectangleController.RealPointChanged +=
                    FocusPointRectangleControllerRealPointChanged;
            }
        }
        
        private void doChangeInitial(bool useEmbeddedColorManagement)
        {
            Image newWorkingCopyImage = null;
            var originalImage = InitialInformation.UIController.CanvasControl.GetOriginalImage();
            // The first delegate builds the new working image and the second pushes it to the
            // canvas; the using block body is empty and only scopes the returned object.
            using (InitialInformation.UIController.HeaderControl.GetUIProgressDelay(() =>
            {
                var op =
                    (FocusPointImageOperation)InitialInformation.UIImageOperation.UnderlyingImageOperation;
                var image = InitialInformation.UIController.StoreController.ReplayStoredImageOperations(
                    originalImage,
                    useEmbeddedColorManagement,
                    null,
                    i =>
                    {
                        // The predicate keeps every stored operation whose type differs from this
                        // focus-point operation, so any earlier focus point is left out of the
                        // replayed image.
                        var b = !i.Operation.IsSameType(op);
                        return b;
                    });
                newWorkingCopyImage = image;
            }, () =>
            {
                // If the replay yields no image, the canvas keeps what it already shows.
                if (newWorkingCopyImage != null)
                {
                    using (InitialInformation.UIController.CanvasControl.GetUISuspender())
                    {
                        InitialInformation.UIController.SetImages(newWorkingCopyImage, null, true, false);
                        InitialInformation.UIController.ZoomToFitWindow();

                        // Reads the percentage stored for this operation type, so reopening the
                        // editor shows the previously chosen focus point on the canvas.
                        var p = FocusPointImageOperation.ReadInMemoryFocusPointPercentage(
                            InitialInformation.UIController.StoreController.FindInformation(
                                InitialInformation.UIImageOperation.UnderlyingImageOperation.GetType()));
                        Controls.OfType<FocusPointHeaderSizeInputControl>().FirstOrDefault()?.Initialize(new PointF(50f, 50f));
                        _focusPointRectangleController.RealFocusPointPercentage = p;
                    }
                }
            }))
            {

            }
        }

        private void doChange(ImageOperationApplyStoreBehaviour storeOperation, bool useEmbeddedColorManagement)
        {
            Image newWorkingCopyImage = null;
            // Captured before the delegates run, so the replay uses the point as it was when
            // doChange was called.
            var p = _focusPointRectangleController.RealFocusPointPercentage;
            var originalImage = InitialInformation.UIController.CanvasControl.GetOriginalImage();
            using (InitialInformation.UIController.HeaderControl.GetUIProgressDelay(() =>
            {
                var op = (FocusPointImageOperation)InitialInformation.UIImageOperation.UnderlyingImageOperation;
                // The null filter replays every stored operation, and the additional action runs
                // SetFocusPoint with the captured point and store behaviour.
                newWorkingCopyImage =
                    InitialInformation.UIController.StoreController.ReplayStoredImageOperations(
                        originalImage, useEmbeddedColorManagement,
                        new AdditionalActionToPerform
                        {
                            Operation = op,
                            Action = image => op.SetFocusPoint(image, p, storeOperation)
                        }, null);
            }, () =>
            {
                if (newWorkingCopyImage != null)
                {
                    using (InitialInformation.UIController.CanvasControl.GetUISuspender())
                    {
                        InitialInformation.UIController.SetImages(newWorkingCopyImage, null, true, false);
                        InitialInformation.UIController.ZoomToFitWindow();
                        // Unlike the initial rebuild, an applied change is reported to the
                        // controller as a real edit.
                        InitialInformation.UIController.NotifySomethingChanged();
                    }
                }
            }))
            {

            }
        }

        private void handleManuallyChanged(PointF point)
        {
            // Raising the flag first means the RealPointChanged event that the controller call may
            // raise is ignored instead of writing back into the input control.
            if (!_ignoreChecked)
            {
                _ignoreChecked = true;
                _focusPointRectangleController.ExtendedPositionFocusPointPercentage(point);
                _ignoreChecked = false;
            }
        }

        #endregion

        #region Event Handling

        private void FocusPointRectangleControllerRealPointChanged(object sender, RealPointChangedEventArgs e)
        {
            // The reverse direction of handleManuallyChanged: a canvas move updates the input
            // control, and the flag suppresses the ValueChanged that this assignment may raise.
            if (!_ignoreChecked)
            {
                _ignoreChecked = true;
                // Looks the input control up inside the table panel, which is where the designer
                // adds it; nothing is updated if it is not found.
                var c = myNormalTablePanel1.Controls.OfType<FocusPointHeaderSizeInputControl>().FirstOrDefault();
                if (c != null)
                {
                    c.EnteredFocusPoint = e.PointPercentage;
                }
                _ignoreChecked = false;
            }
        }

        /// <summary>
        /// Wired to the input control's ValueChanged in InitializeComponent.
        /// </summary>
        private void focusPointHeaderSizeInputControl1_ValueChanged(object sender, EventArgs e)
        {
            handleManuallyChanged(focusPointHeaderSizeInputControl1.EnteredFocusPoint);
        }

        #endregion
    }
}
