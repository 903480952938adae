/*
 * Converts a field's UI definition into a pixel Size for its control inside a parent with the
 * given client size.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace NorvoFen.Main.PageContent.Articles.Common.Layouting
{
    public static class UIOptimizedFieldDefinitionController
    {
        public static Size GetControlSizeInPixel(Control owner, UIOptimizedFieldDefinition fieldDefinition, Creation.FieldCreationInformation creationInformation, Size parentClientSize)
        {
            BasicDimensions basicDimensions = BasicDimensionsAccessor.ScaleForDpi(owner);
            var newWidthType = fieldDefinition.WidthType;
            var newWidth = fieldDefinition.Width;

            // An absolute width is capped at the parent width, so 500 in a 400-wide parent gives
            // 400. A percentage scales the parent width, so 50 percent of 400 gives 200.
            var width = newWidthType == SizeType.Absolute ? Math.Min(newWidth, parentClientSize.Width) : 
                checkSetInfoTextWidth(basicDimensions, fieldDefinition, creationInformation, parentClientSize.Width) * newWidth / 100.0;

            var newHeightType = fieldDefinition.HeightSizeType;
            var newHeight = fieldDefinition.Height;
            var height = newHeightType == SizeType.Absolute ? newHeight : Math.Max(0 / 100.0,  newHeight);

            // Both values are truncated toward zero when cast to int; for example, 33 percent of
            // 250 is 82.5, which becomes 82.
            return new Size((int)width, (int)height);
        }

        private static int checkSetInfoTextWidth(BasicDimensions basicDimensions, UIOptimizedFieldDefinition fieldDefinition, Creation.FieldCreationInformation creationInformation, int width)
        {
            return width;
        }
    }
}
