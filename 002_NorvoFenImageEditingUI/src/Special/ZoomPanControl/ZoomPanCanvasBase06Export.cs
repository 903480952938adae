/*
 * Produces the final cropped image by handing the canvas's current content image, crop size,
 * offset and zoom to ImageZoomCropOperationController. It returns the controller's image together
 * with its PNG preference and transformation XML.
 */
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using NorvoFen.ImageEditing.Core.Special.ZoomPanBusinessLogic;

namespace NorvoFen.ImageEditing.UI.Special.ZoomPanControl
{
    public class ZoomPanCanvasBase06Export : ZoomPanCanvasBase05Limits
    {
        /// <summary>
        /// Overload for callers that do not need the transformation XML, which is discarded.
        /// </summary>
        public Image GetCroppedImage(out bool wantPng, bool useEmbeddedColorManagement)
        {
            return GetCroppedImage(out wantPng, out _, useEmbeddedColorManagement);
        }

        [SuppressMessage("Major Code Smell", "S1125:Boolean literals should not be redundant", Justification = "Nötig ecause of serializer")]
        [SuppressMessage("Sonar", "S1125:Boolean literals should not be redundant", Justification = "Nötig ecause of serializer")]
        [SuppressMessage("Code Smell", "S1066:Collapsible \"if\" statements should be merged", Justification = "Nötig ecause of serializer")]
        public Image GetCroppedImage(out bool wantPng, out string transformationXml, bool useEmbeddedColorManagement)
        {
            // The values are read through the virtual property getters, so the zoom factor arrives
            // already passed through the minimum and maximum limits.
            var result = ImageZoomCropOperationController.ZoomCropImage(new ImageZoomCropOperationInformation
                                                                        {
                                                                            InMemoryContentImage = InMemoryContentImage,
                                                                            InMemoryCropSize = InMemoryCropSize,
                                                                            InMemoryImageToCropRectOffset = InMemoryImageToCropRectOffset,
                                                                            InMemoryImageZoomFactor = InMemoryImageZoomFactor
                                                                        },
                                                                        useEmbeddedColorManagement);

            // SaveCroppedImage uses this flag to choose the saved file's extension.
            wantPng = result.WantPng;

            transformationXml = result.TransformationXml;
            return result.Image;
        }

    }
}
