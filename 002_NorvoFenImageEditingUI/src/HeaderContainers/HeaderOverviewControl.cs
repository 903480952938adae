/*
 * Builds the image editor's row of operation tabs and drives editing from whichever tab is
 * selected. Initialize must supply the UIControlsController before the control is created.
 * Creating the control builds one header item per permitted image operation, with a Home item at
 * index 0, and tags each item with its BaseUIImageOperation. Selecting an item commits any pending
 * edit in the shared edit container, starts editing with the new operation and raises
 * StartedEditing. Applying or cancelling inside that container raises FinishedEditing.
 * GetUIProgressDelay runs long work behind a delayed progress overlay shown in the same container.
 */
using System;
using System.ComponentModel;
using System.Linq;
using NorvoFen.ExtendedControls.Core.Specialized.GeneralChildTabHeaderControl;
using NorvoFen.ExtendedControls.Core.Specialized.InDialogTabHeaderControl;
using NorvoFen.ExtendedControls.Core.Specialized.ImageEditor;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;
using NorvoFen.ImageEditing.Core.ImageOperations;
using NorvoFen.ImageEditing.UI.HeaderEditControls.Base;
using NorvoFen.ImageEditing.UI.UIImageOperations;

namespace NorvoFen.ImageEditing.UI.HeaderContainers
{
    public partial class HeaderOverviewControl : MyInDialogTabHeaderControl
    {
        /// <summary>
        /// Set once the container's apply and cancel handlers are attached, so repeated tab changes
        /// never subscribe them twice, which would raise FinishedEditing more than once per user
        /// action.
        /// </summary>
        private bool _addedEditingEvents;

        /// <summary>
        /// Guards createControls so the header items are built only the first time the control is
        /// created.
        /// </summary>
        private bool _controlsCreated;

        /// <summary>
        /// Operation of the most recently selected tab; null until a tab has been selected. IsHome
        /// reads it.
        /// </summary>
        private BaseUIImageOperation _currentImageOperation;

        /// <summary>
        /// Supplies the parameters, canvas, store and edit container. It stays null until
        /// Initialize runs, and most members dereference it without a check.
        /// </summary>
        private UIControlsController _uiController;

        public HeaderOverviewControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// True only while the selected tab is the Home item that createControls inserts at index
        /// 0; false before any selection.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsHome => _currentImageOperation is HomeUIImageOperation;

        /// <summary>
        /// Built anew on every read from the current skin, so a changed skin shows up the next time
        /// the header asks for its colors.
        /// </summary>
        protected override IMyGeneralChildTabHeaderCoreControlAppearanceInfos AppearanceInfos
        {
            get
            {
                var overviewHeaderColorInfo =
                    ProducerSkinManager.Instance.CurrentSkin.ImageEditorAppearanceInfo;
                return new MyAdHocAppearanceInfos
                {
                    LineColorUnselected = overviewHeaderColorInfo.LineColorUnselected,
                    BackgroundColor = overviewHeaderColorInfo.BackgroundColor
                };
            }
        }

        public event EventHandler StartedEditing;

        public event EventHandler FinishedEditing;

        /// <summary>
        /// Must run before the control is created and before SelectInitialTabPage, because both
        /// read the controller.
        /// </summary>
        internal void Initialize(UIControlsController uiController)
        {
            _uiController = uiController;
        }

        /// <summary>
        /// Index 0 is always the Home item, since createControls inserts it ahead of all other
        /// operations.
        /// </summary>
        public void ClickHome()
        {
            SelectItemAt(0);
        }

        /// <summary>
        /// For CropZoom the items are scanned for the first whose underlying operation is a
        /// CropZoomImageOperation. If crop-zoom is not allowed, createControls has filtered that
        /// item out, so this method selects nothing. Any other enum value throws.
        /// </summary>
        public void SelectInitialTabPage()
        {
            var initialTabPage = _uiController.Parameters.InitialTabPage;

            switch (initialTabPage)
            {
                case InitialTabPage.Home:
                    SelectItemAt(0);
                    break;

                case InitialTabPage.CropZoom:
                    if (_uiController.Parameters.AllowCropZoom)
                    {
                        for (var i = 0; i < ItemCount; i++)
                        {
                            var uiImageOperation = (BaseUIImageOperation)GetHeaderItemAt(i).Tag;

                            if (uiImageOperation.UnderlyingImageOperation is CropZoomImageOperation)
                            {
                                SelectItemAt(i);

                                break;
                            }
                        }
                    }

                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Attaches to the edit container lazily, because it may still be null when earlier
        /// selections occur. The flag is set only once attaching has actually happened, so a later
        /// call can still attach.
        /// </summary>
        private void ensureEditContainerControl()
        {
            if (!_addedEditingEvents && _uiController.HeaderEditContainerControl != null)
            {
                _addedEditingEvents = true;

                _uiController.HeaderEditContainerControl.UserHasApplied += containerEditControl_UserHasApplied;
                _uiController.HeaderEditContainerControl.UserHasCancelled += containerEditControl_UserHasCancelled;
            }
        }

        /// <summary>
        /// Commits whatever the edit container holds, skipping that step if there is no container,
        /// and then raises FinishedEditing in either case.
        /// </summary>
        internal void ApplyEditing()
        {
            _uiController.HeaderEditContainerControl?.ApplyEditing();

            FinishedEditing?.Invoke(this, EventArgs.Empty);
        }

        private void containerEditControl_UserHasApplied(object sender, EventArgs e)
        {
            FinishedEditing?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Raises FinishedEditing first, then has the canvas recalculate its working copy using the
        /// embedded color-management setting.
        /// </summary>
        private void containerEditControl_UserHasCancelled(object sender, EventArgs e)
        {
            FinishedEditing?.Invoke(this, EventArgs.Empty);

            _uiController.CanvasControl.RecalculateWorkingCopy(_uiController.Parameters.UseEmbeddedColorManagement);
        }

        /// <summary>
        /// Item creation is skipped at design time. At run time it happens here, which is why
        /// Initialize has to come first.
        /// </summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();

            if (!DesignMode)
            {
                ensureControlsCreated();
            }
        }

        private void ensureControlsCreated()
        {
            if (!_controlsCreated)
            {
                _controlsCreated = true;

                createControls();
            }
        }

        /// <summary>
        /// Filter example: with AllowResize false, the Resize, Crop and Rotate operations are all
        /// dropped, even if AllowCrop or AllowRotate is true. With AllowResize true and AllowRotate
        /// false, only Rotate is dropped by those two clauses. Each other flag removes just its own
        /// operation type. Types are compared exactly, so subclasses of these operations pass the
        /// filter.
        /// </summary>
        private void createControls()
        {
            var uiImageOperations = UIImageOperationFactory.CreateAll(_uiController.StoreController)
                                                           .Where(
                                                               x =>
                                                                   (_uiController.Parameters.AllowResize ||
                                                                    x.UnderlyingImageOperation.GetType() != typeof(ResizeImageOperation) &&
                                                                    x.UnderlyingImageOperation.GetType() != typeof(CropImageOperation) &&
                                                                    x.UnderlyingImageOperation.GetType() != typeof(RotateImageOperation)) &&
                                                                   (_uiController.Parameters.AllowRotate ||
                                                                    x.UnderlyingImageOperation.GetType() != typeof(RotateImageOperation)) &&
                                                                   (_uiController.Parameters.AllowFilter ||
                                                                    x.UnderlyingImageOperation.GetType() != typeof(FilterImageOperation)) &&
                                                                   (_uiController.Parameters.AllowFrames ||
                                                                    x.UnderlyingImageOperation.GetType() != typeof(FrameImageOperation)) &&
                                                                   (_uiController.Parameters.AllowCrop ||
                                                                    x.UnderlyingImageOperation.GetType() != typeof(CropImageOperation)) &&
                                                                   (_uiController.Parameters.AllowCropZoom ||
                                                                    x.UnderlyingImageOperation.GetType() != typeof(CropZoomImageOperation)))
                                                           .ToList();
            // Home goes first, which ClickHome and the Home case of SelectInitialTabPage rely on
            // when they select index 0.
            uiImageOperations.Insert(0, new HomeUIImageOperation(_uiController.StoreController));

            // Each header item carries its operation in Tag. Selection handling casts Tag back to
            // BaseUIImageOperation, so every item must be tagged this way.
            SetItems(uiImageOperations.Select(
                                          uiImageOperation =>
                                          {
                                              var headerItemInfo =
                                                  new BaseHeaderItemInfo();
                                              headerItemInfo.Tag = uiImageOperation;
                                              headerItemInfo.Title = uiImageOperation.HeaderText.Trim();
                                              return headerItemInfo;
                                          }).ToArray());
        }

        protected override void OnSelectedHeaderItemChanging(SelectedHeaderItemChangingEventArgs args)
        {
            base.OnSelectedHeaderItemChanging(args);
        }

        protected override void OnSelectedHeaderItemChanged(SelectedHeaderItemChangedEventArgs args)
        {
            base.OnSelectedHeaderItemChanged(args);

            // A negative index means no item is selected, so there is no Tag to act on.
            if (GetSelectedHeaderItemIndex() >= 0)
            {
                handleClick((BaseUIImageOperation)GetHeaderItemAt(GetSelectedHeaderItemIndex()).Tag);
            }
        }

        /// <summary>
        /// Records the operation even when there is no image. Only when the canvas has an image
        /// does it zoom to fit, commit the previous operation's pending edit through ApplyEditing,
        /// start editing with the new operation, and raise StartedEditing. Switching tabs therefore
        /// raises FinishedEditing followed by StartedEditing.
        /// </summary>
        private void handleClick(BaseUIImageOperation uiImageOperation)
        {
            _currentImageOperation = uiImageOperation;

            ensureEditContainerControl();

            if (_uiController.CanvasControl.HasImage)
            {
                _uiController.CanvasControl.ZoomToFitWindow();

                ApplyEditing();
                _uiController.HeaderEditContainerControl.InitializeEditing(
                    new HeaderEditInitialInformation
                    {
                        UIController = _uiController,
                        UIImageOperation = uiImageOperation
                    },
                    _uiController.Parameters.UseEmbeddedColorManagement);
                StartedEditing?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// The helper's constructor runs worker on a background thread and returns only after the
        /// work and finished have completed, so the caller gets the IDisposable afterward.
        /// Disposing it removes the progress overlay if one was shown.
        /// </summary>
        public IDisposable GetUIProgressDelay(UIProgressDelayWorkerInBackgroundThreadDelegate worker,
                                              UIProgressDelayFinishedInForegroundThreadDelegate finished)
        {
            return new UIProgressDelayHelper(this, _uiController.HeaderEditContainerControl, worker, finished);
        }
    }
}
