/*
 * Produces a rotated working copy of an image. Initialize loads the original and replays its
 * stored operations. GetResult strips the rotation entries from the stored operations and adds a
 * quarter turn to their total. It then replays the remaining operations on the original with that
 * rotation and saves the image to the working-copy path. The controller owns both loaded images
 * and frees them through Dispose or the finalizer.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using ZetaShortPaths;
using NorvoFen.BaseImaging;
using NorvoFen.ImageEditing.UIFull.Parameters;
using NorvoFen.ImageEditing.Core.Store;
using NorvoFen.ImageEditing.Core.ImageOperations;
using NorvoFen.ImageEditing.Core.Helper;

namespace NorvoFen.ImageEditing.UIFull.Utility
{
		internal sealed class RotateImageController : IDisposable
    {
        private RotateImageParameters _parameters;

        private Image _originalImage;
        private Image _workingCopyImage;
        #region Dispose
        /// <summary>
        /// Destructor
        /// </summary>
        ~RotateImageController()
        {
            this.doDispose();
        }

        /// <summary>
        /// Dispose the controller
        /// </summary>
        void IDisposable.Dispose()
        {
            this.doDispose();
            // After an explicit Dispose the finalizer is not run, so doDispose runs once along
            // that path.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// performs the dispose work
        /// </summary>
        private void doDispose()
        {
            this.disposeImages();
        }
        #endregion

        public void Initialize(RotateImageParameters parameters)
        {
            this._parameters = parameters;
            // Loads the original as 32-bit ARGB, honouring embedded colour management if the
            // parameters ask for it.
            Image originalImage = CoreImageHelper.LoadImage(_parameters.OriginalImageFilePath, _parameters.UseEmbeddedColorManagement, PixelFormat.Format32bppArgb);
            // The replay works on a clone, leaving _originalImage unchanged.
            Image workingCopyImage = new StoreController().SetAllStoredImageOperations(_parameters.StoreInformations)
                .ReplayStoredImageOperations((Image)originalImage.Clone(), this._parameters.UseEmbeddedColorManagement);

            this._originalImage = originalImage;
            this._workingCopyImage = workingCopyImage;
        }

        /// <summary>
        /// Disposes the content images
        /// </summary>
        private void disposeImages()
        {
            if (_workingCopyImage != null)
            {
                // Each field is cleared before its image is disposed, so a repeated call finds
                // null and skips it.
                Image oldWork = this._workingCopyImage;
                this._workingCopyImage = null;
                oldWork.Dispose();
            }

            if (_originalImage != null)
            {
                Image oldSource = this._originalImage;
                this._originalImage = null;
                oldSource.Dispose();
            }
        }

        public void Rotate()
        {
        }

        public RotateImageResult GetResult()
        {
            // Make the final rotate
            int totalRotate;
            // Overwrites the parameters' StoreInformations with the list stripped of rotations,
            // and hands back their rotation as totalRotate.
            this._parameters.StoreInformations = OperationIntelligence.StripRotateInformations(this._parameters.StoreInformations, out totalRotate);
            StoreController storeController = new StoreController().SetAllStoredImageOperations(this._parameters.StoreInformations);
            RotateImageOperation rotateOp = new RotateImageOperation(storeController);
            // For example, a stripped total of 90 with Clockwise set gives 180; a total of 0
            // counter-clockwise gives -90.
            totalRotate += this._parameters.Clockwise ? 90 : -90;
            // Replays the stored operations on the original image and runs the combined rotation
            // as an extra action. That action uses DoNotFillStore.
            Image workingCopy = storeController
                .ReplayStoredImageOperations(this._originalImage, this._parameters.UseEmbeddedColorManagement,
                new AdditionalActionToPerform
                {
                    Operation = rotateOp,
                    Action = image =>
                        rotateOp.Rotate(image, totalRotate, ImageOperationApplyStoreBehaviour.DoNotFillStore)
                });

            try
            {
                // The old working-copy file is deleted before the new image is saved to the same
                // path. The finally block disposes the replayed image even when saving throws.
                ZspSafeFileOperations.SafeDeleteFile(this._parameters.WorkingCopyImageFilePath);
                new ZetaImagingLoaderSaver().SaveImage(new FileInfo(this._parameters.WorkingCopyImageFilePath), workingCopy);
            }
            finally
            {
                workingCopy?.Dispose();
            }

            // The operations returned come from the store built from the stripped list.
            return new RotateImageResult
            {
                StoreInformations = storeController.GetAllStoredImageOperations(),
                WorkingCopyImageFilePath = this._parameters.WorkingCopyImageFilePath
            };
        }
    }
}
