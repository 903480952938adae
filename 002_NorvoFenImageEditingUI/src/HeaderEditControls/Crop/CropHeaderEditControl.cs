/*
 * Shows a crop editor for the image: it builds ratio tabs and a size input, attaches a crop
 * rectangle controller to the canvas, and shows the image without any earlier crop so the user can
 * crop it again. Initialize must run first, because control creation, the initial replay and the
 * tab list all read InitialInformation. Apply replays the stored operations with this crop added
 * and stores the result. Tab clicks, typed sizes and rectangle resizes on the canvas each update
 * the other two, and the shared _ignoreChecked flag stops those updates from feeding back into one
 * another.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core.General.HighDpiHelper;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;
using NorvoFen.ExtendedControls.Core.Specialized.ImageEditor.TextSelection;
using NorvoFen.ExtendedControls.Core.Specialized.TextTabs;
using NorvoFen.ImageEditing.Core.ImageOperations;
using NorvoFen.ImageEditing.Core.Store;
using NorvoFen.ImageEditing.UI.Helper.RealUISuspending;
using NorvoFen.ImageEditing.UI.HeaderContainers;
using NorvoFen.ImageEditing.UI.HeaderEditControls.Base;
using NorvoFen.ImageEditing.UI.UIImageOperations;
using Zeta.VoyagerLibrary.Core.Tools.Text;

namespace NorvoFen.ImageEditing.UI.HeaderEditControls.Crop
{
    /// <summary>
    /// Class of the <see cref="CropHeaderEditControl"/>.
    /// </summary>
    public partial class CropHeaderEditControl : BaseHeaderEditControl, IBaseHeaderEditControl
    {
        private HeaderEditBaseProvider _baseProvider;

        /// <summary>
        /// Set on the first call to checkCreateControls, so the controller and child controls are
        /// built only once even though both Initialize and OnCreateControl call it.
        /// </summary>
        private bool _controlsCreated;

        /// <summary>
        /// Created in checkCreateControls and null until then, which is why Initialize, Detach and
        /// Apply check it or use the null-conditional form.
        /// </summary>
        private CanvasCropRectangleController _cropRectangleController;

        /// <summary>
        /// Re-entrancy guard shared by handleChecked, handleManuallyChanged and
        /// cropRectangleController_RealSizeChanged; it is also true during createControls, so the
        /// initial tab selection does not move the rectangle.
        /// </summary>
        private bool _ignoreChecked;

        #region Constructors

        /// <summary>
        /// Constructor.
        /// Initialize a new instance of the <see cref="CropHeaderEditControl"/> class.
        /// </summary>
        public CropHeaderEditControl()
        {
            InitializeComponent();
                    
        }

        #endregion // Constructors

        #region Interface implementation and overrides

        /// <summary>
        /// Method of the initialization of the <see cref="CropHeaderEditControl"/>.
        /// <see cref="CropHeaderEditControl.Initialize"/>.
        /// </summary>
        /// <param name="information">The information.</param>
        public override void Initialize(HeaderEditInitialInformation information)
        {
            // Runs first so that InitialInformation is available to checkCreateControls and
            // doChangeInitial.
            base.Initialize(information);

            checkCreateControls();

            // Attach hooks the rectangle onto the canvas; Detach undoes it.
            if (_cropRectangleController != null)
            {
                _cropRectangleController.Attach();
            }

            // Any null link in the chain falls back to not using embedded color management.
            doChangeInitial(information?.UIController?.Parameters?.UseEmbeddedColorManagement ?? false);
        }

        /// <summary>
        /// Method to detach and clean up the <see cref="CropHeaderEditControl"/>.
        /// <see cref="BaseHeaderEditControl.Detach"/>.
        /// Detach() should set the state of the CanvasControl of the UIController
        /// to the stage before the call of the Initialize() method.
        /// </summary>
        public override void Detach()
        {
            // Undoes the Attach done in Initialize before the base class detaches.
            if (_cropRectangleController != null)
            {
                _cropRectangleController.Detach();
            }

            base.Detach();
        }

        /// <summary>
        /// Method to apply the HeaderEdit operation to the original
        /// of the UIController.
        /// <see cref="BaseHeaderEditControl.Apply"/>.
        /// The operation should be saved in the StoreController
        /// of the UIController.
        /// </summary>
        public override void Apply()
        {
            // Replays the stored operations from the original image with this crop added;
            // ReplaceOrAdd is passed through to CropImageOperation.Crop.
            doChange(ImageOperationApplyStoreBehaviour.ReplaceOrAdd, InitialInformation.UIController?.Parameters?.UseEmbeddedColorManagement ?? false);

            // Only this crop type sets NeedPng on the canvas; other crop types leave the flag
            // unchanged.
            if (_cropRectangleController?.CropType == CropImageOperation.CropType.AlphaTransparentWithCropRectangle)
            {
                if (InitialInformation.UIController != null
                    && InitialInformation.UIController.CanvasControl != null)
                {
                    InitialInformation.UIController.CanvasControl.NeedPng = true;
                }
            }

            base.Apply();
        }

        #endregion // Interface implementation and overrides

        #region Main methods

        /// <summary>
        /// Method called when the control is created.
        /// <see cref="Control.OnCreateControl"/>.
        /// </summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();

            // In the designer there is no InitialInformation or live skin, so setup is skipped.
            if (!DesignMode)
            {
                checkCreateControls();

                BackColor = ProducerSkinManager.Instance.CurrentSkin.ImageEditorAppearanceInfo.BackgroundColor;
            }
        }

        private void checkCreateControls()
        {
            if (!_controlsCreated)
            {
                _controlsCreated = true;

                // The canvas must already exist here, because the controller is bound to it when
                // it is built.
                _cropRectangleController = new CanvasCropRectangleController(InitialInformation.UIController.CanvasControl);
                // Lets rectangle size changes on the canvas show up in the size input.
                _cropRectangleController.RealSizeChanged += cropRectangleController_RealSizeChanged;

                createControls();
            }
        }

        /// <summary>
        /// Shows the image with every stored crop left out, sizes the input to it, and then either
        /// restores the stored crop rectangle or, if none is stored, selects the Custom ratio.
        /// </summary>
        private void doChangeInitial(bool useEmbeddedColorManagement)
        {
            Image newWorkingCopyImage = null;
            Image currentOriginalImage = InitialInformation.UIController.CanvasControl.GetOriginalImage();

            // The first delegate builds the image and the second applies it to the UI; the empty
            // using block disposes the returned object at once.
            using (InitialInformation.UIController.HeaderControl.GetUIProgressDelay(() =>
            {
                var underlyingOperation = (CropImageOperation)InitialInformation.UIImageOperation.UnderlyingImageOperation;

                newWorkingCopyImage = InitialInformation.UIController.StoreController.ReplayStoredImageOperations(currentOriginalImage, useEmbeddedColorManagement,
                    null, i =>
                    {
                        // Skips stored operations of the crop type, so an earlier crop is not
                        // baked into the image being cropped again.
                        return !i.Operation.IsSameType(underlyingOperation);
                    });

            }, () =>
            {
                if (newWorkingCopyImage != null)
                {
                    using (InitialInformation.UIController.CanvasControl.GetUISuspender())
                    {
                        InitialInformation.UIController.SetImages(newWorkingCopyImage, null, true, false);
                        InitialInformation.UIController.ZoomToFitWindow();

                        var r = CropImageOperation.ReadRectangle(InitialInformation.UIController.StoreController
                            .FindInformation(InitialInformation.UIImageOperation.UnderlyingImageOperation.GetType()));

                        Controls.OfType<CropHeaderSizeInputControl>()
                            .FirstOrDefault()?.Initialize(newWorkingCopyImage.Size);

                        // An empty rectangle read from the store means no crop was stored yet.
                        if (r == Rectangle.Empty)
                        {
                            checkControl(CropRatio.Custom);

                            return;
                        }

                        // In this branch checkControl is not called, so the tabs keep the
                        // selection made in createControls.
                        _cropRectangleController.RealSelectionRectangle = r;
                    }
                }
            }))
            {
            }
        }

        private void doChange(ImageOperationApplyStoreBehaviour storeOperation, bool useEmbeddedColorManagement)
        {
            Image newWorkingCopyImage = null;
            // These values are read before the delegates run, so the crop uses the rectangle and
            // crop type as they were at Apply time.
            var realSelectionRectangle = _cropRectangleController.RealSelectionRectangle;
            var cropType = _cropRectangleController.CropType;
            Image currentOriginalImage = InitialInformation.UIController.CanvasControl.GetOriginalImage();

            using (InitialInformation.UIController.HeaderControl.GetUIProgressDelay(() =>
            {
                var underlyingOperation = (CropImageOperation)InitialInformation.UIImageOperation.UnderlyingImageOperation;

                // The crop runs as an extra action during the replay instead of as a filter, so it
                // is applied on top of the other stored operations.
                newWorkingCopyImage = InitialInformation.UIController.StoreController.ReplayStoredImageOperations(currentOriginalImage, useEmbeddedColorManagement, 
                    new AdditionalActionToPerform()
                    {
                        Operation = underlyingOperation,
                        Action = image =>
                        {
                            // The float selection is turned into an integer rectangle for Crop.
                            return underlyingOperation.Crop(image, realSelectionRectangle.ToRectangle(), cropType, storeOperation);
                        }
                    }, null);

            }, () =>
            {
                if (newWorkingCopyImage != null)
                {
                    using (InitialInformation.UIController.CanvasControl.GetUISuspender())
                    {
                        InitialInformation.UIController.SetImages(newWorkingCopyImage, null, true, false);
                        InitialInformation.UIController.ZoomToFitWindow();

                        // Called only when the replay produced an image.
                        InitialInformation.UIController.NotifySomethingChanged();
                    }
                }
            }))
            {
            }
        }

        /// <summary>
        /// Selects the tab tagged with the ratio, stopping at the first match, and passes the ratio
        /// to the controller and the size input; if the tab control raises SelectedIndexChanged for
        /// this, handleChecked also repositions the rectangle.
        /// </summary>
        private void checkControl(CropRatio ratio)
        {
            var tabsControl = Controls.OfType<TextTabsImageEditingControl>()
                .FirstOrDefault();

            if (tabsControl != null)
            {
                for (int i = 0; i < tabsControl.ElementCount; i++)
                {
                    if ((CropRatio)tabsControl.GetElementAt(i).Tag == ratio)
                    {
                        tabsControl.SelectedIndex = i;

                        break;
                    }
                }
            }

            // Runs even when no tab carries this ratio, for example Circle when non-rectangular
            // crop is not allowed.
            _cropRectangleController.SetCropRatio(ratio);

            Controls.OfType<CropHeaderSizeInputControl>()
                .FirstOrDefault()?.SetCropRatio(ratio);
        }

        private void createControls()
        {
            _ignoreChecked = true;

            TextTabsImageEditingControl tabsControl = new TextTabsImageEditingControl();
            tabsControl.Dock = DockStyle.Fill;
            // 50 units scaled for the current DPI.
            tabsControl.ButtonHeight = HighDpiFormCalculationHelper.CalculateDpiAwareSize(this, 50F, 0F);
            tabsControl.SelectedIndexChanged += (c, e) =>
            {
                int selectedIndex = tabsControl.SelectedIndex;

                // A negative index means nothing is selected, so there is no Tag to read.
                if (selectedIndex >= 0)
                {
                    handleChecked((CropRatio)tabsControl.GetElementAt(selectedIndex).Tag);
                }
            };

            Controls.Add(tabsControl);

            CropHeaderSizeInputControl manualInputControl = new CropHeaderSizeInputControl();
            manualInputControl.Dock = DockStyle.Bottom;
            manualInputControl.ValueChanged += (c, e) =>
            {
                // Passes the typed size to handleManuallyChanged.
                handleManuallyChanged(manualInputControl.EnteredSize);
            };

            Controls.Add(manualInputControl);

            Array values = Enum.GetValues(typeof(CropRatio));
            List<TextTabElement> tabElements = new List<TextTabElement>();

            foreach (var value in values)
            {
                // Circle and Ellipse tabs appear only when AllowNonRectangularCrop is set;
                // otherwise the enum's other values become tabs in enum order.
                if (InitialInformation.UIController.Parameters.AllowNonRectangularCrop
                    || ((CropRatio)value != CropRatio.Circle && (CropRatio)value != CropRatio.Ellipse))
                {
                    tabElements.Add(new TextTabElement()
                    {
                        Tag = value,
                        Text = StringHelper.GetEnumDescription((Enum)value, true)
                    });
                }
            }

            // Selects the first tab; because _ignoreChecked is still true, the selection does not
            // reach handleChecked.
            tabsControl.Initialize(tabElements.ToArray(), 0);

            _ignoreChecked = false;
        }

        /// <summary>
        /// Moves the rectangle to the shape given by TranslateRatio, then passes the ratio to the
        /// controller and the size input; the guard makes any RealSizeChanged raised meanwhile
        /// leave the input unchanged.
        /// </summary>
        private void handleChecked(CropRatio ratio)
        {
            if (!_ignoreChecked)
            {
                _ignoreChecked = true;

                _cropRectangleController.PositionRectangle(_cropRectangleController.TranslateRatio(ratio), false);
                _cropRectangleController.SetCropRatio(ratio);

                Controls.OfType<CropHeaderSizeInputControl>()
                    .FirstOrDefault()?.SetCropRatio(ratio);

                _ignoreChecked = false;
            }
        }

        /// <summary>
        /// Keeps the rectangle's top-left corner and replaces only its size; for example, (10, 20,
        /// 100×50) with 200×150 entered becomes (10, 20, 200×150).
        /// </summary>
        private void handleManuallyChanged(SizeF size)
        {
            if (!_ignoreChecked)
            {
                _ignoreChecked = true;

                var realSelectionRectangle = _cropRectangleController.RealSelectionRectangle;

                var newRect = new RectangleF(realSelectionRectangle.Location, size);

                // The guard is set, so a RealSizeChanged raised here does not write the size back
                // into the input.
                _cropRectangleController.ExtendedPositionRectangle(newRect);

                _ignoreChecked = false;
            }
        }

        /// <summary>
        /// Copies the rectangle's real size into the size input; the guard stops
        /// handleManuallyChanged from repositioning the rectangle if the input raises ValueChanged
        /// for this.
        /// </summary>
        private void cropRectangleController_RealSizeChanged(object sender, RealSizeChangedEventArgs e)
        {
            if (!_ignoreChecked)
            {
                _ignoreChecked = true;

                var inputControl = Controls.OfType<CropHeaderSizeInputControl>()
                   .FirstOrDefault();

                if (inputControl != null)
                {
                    inputControl.EnteredSize = e.Size;
                }

                _ignoreChecked = false;
            }
        }

        #endregion Main methods
    }
}
