/*
 * Turns a field's style definition into a width, a height and their unit types, used to place the
 * field's control at the owner control's DPI. In expression mode, the definition's width and
 * height expressions are evaluated and resolved against the created control and its parent.
 * Otherwise, style groups, a pixel height supplied at creation, and the definition's own values
 * decide the result. Width and Height are recomputed on every read, so they follow IsExpanded and
 * the control's current size.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using Zeta.VoyagerLibrary.Core.Common;
using NorvoFen.ExtendedControls.Core.General.HighDpiHelper;
using NorvoFen.Main.PageContent.Articles.Common.Creation;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Core;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;

namespace NorvoFen.Main.PageContent.Articles.Common.Layouting
{
    [DebuggerDisplay("{DebuggerInfo}")]
    public sealed class UIOptimizedFieldDefinition
    {
        private readonly                        BasicDimensions         _basicDimensions;
        private readonly                        Control                 _ownerControl;
        public WebStyleFieldDefinitionBase      FieldDefinition { get; }
        /// <summary>
        /// Shows text such as "Height: 75px" for an absolute height and "Height: 100%" for a
        /// percentage.
        /// </summary>
        private                                 string DebuggerInfo => $"Height: {Height}{(HeightSizeType == SizeType.Absolute ? "px" : "%")}";
        
        public UIOptimizedFieldDefinition(Control ownerControl, WebStyleFieldDefinitionBase fieldDefinition, FieldCreationInformation creationInformation, IFieldLayoutSimpleExpressionEvaluator evaluator)
        {
            FieldDefinition = fieldDefinition;
            CreationInformation = creationInformation;
            Evaluator = evaluator;
            _ownerControl = ownerControl;
            // The dimensions are captured once here from the owner control and reused by every
            // Height read.
            _basicDimensions = BasicDimensionsAccessor.ScaleForDpi(ownerControl);

            if (FieldDefinition is WebStyleFieldDefinitionStyleGroup g)
            {
                IsExpanded = g.InitiallyExpanded;
            }
        }

        public SizeType   WidthType
        {
            get
            {
                // Expression mode always gives pixels, and groups always give a percentage.
                // Otherwise, a value below 1 is a fraction, such as 0.5, and a value of 1 or more
                // is a pixel count.
                if (FieldDefinition.LayoutMode == FieldLayoutMode.Expression)
                {
                    return SizeType.Absolute;
                }
                if (FieldDefinition is WebStyleFieldDefinitionStyleGroup)
                {
                    return SizeType.Percentage;
                }
                return FieldDefinition.Width < 1 ? SizeType.Percentage : SizeType.Absolute;
            }
        }

        public int        Width
        {
            get
            {
                if (FieldDefinition.LayoutMode == FieldLayoutMode.Expression)
                {
                    // The evaluated expression (0 if it yields null) is resolved using the
                    // control's current width as the automatic value. The parent's client width is
                    // the 100 percent value, or 0 when there is no control or no parent.
                    return (int)resolveMagics(_ownerControl, FieldDefinition.GetWidth(Evaluator)??0, CreationInformation.Control?.Width ?? 0, CreationInformation.Control?.Parent?.ClientSize.Width.ToDouble()??0);
                }
                if (FieldDefinition is WebStyleFieldDefinitionStyleGroup)
                {
                    return 100;
                }
                // Fractions become whole percents: 0.5 gives 50, 0.999 truncates to 99, and 250
                // stays 250 pixels. A percentage of 0 or less, or of 100 or more, becomes 100, so
                // a width of 0 fills the row.
                var widthValue = (int)(FieldDefinition.Width < 1 ? FieldDefinition.Width * 100 : FieldDefinition.Width);
                var widthTypeIsPercentage = WidthType == SizeType.Percentage;
                return widthTypeIsPercentage && (widthValue <= 0 || widthValue >= 100) ? 100 : widthValue;
            }
        }

        public SizeType   HeightSizeType
        {
            get
            {
                if (FieldDefinition.LayoutMode == FieldLayoutMode.Expression)
                {
                    return SizeType.Absolute;
                }
                if (CreationInformation.OwnHeightInPixel != null)
                {
                    return SizeType.Absolute;
                }
                if (FieldDefinition is WebStyleFieldDefinitionStyleGroup)
                {
                    return SizeType.Absolute;
                }

                // A field treated as a single line, or one that cannot be resized vertically, gets
                // a fixed height; any other field takes a percentage.
                return FieldDefinition.TreatAsSingleLine || !FieldDefinition.IsCapableOfBeingResizedInY ?SizeType.Absolute: SizeType.Percentage;
            }
        }

        public int Height
        {
            get
            {
                if (FieldDefinition.LayoutMode == FieldLayoutMode.Expression)
                {
                    // Unlike Width, when there is no parent the 100 percent value falls back to
                    // the control's own height, and only then to 0.
                    return (int)resolveMagics(_ownerControl, FieldDefinition.GetHeight(Evaluator)??0, CreationInformation.Control?.Height ?? 0, CreationInformation.Control?.Parent?.ClientSize.Height??CreationInformation.Control?.Height??0);
                }
                if (CreationInformation.OwnHeightInPixel != null)
                {
                    return (int)CreationInformation.OwnHeightInPixel;
                }
                if (FieldDefinition is WebStyleFieldDefinitionStyleGroup g)
                {
                    // Popup and dialog groups take one button-line height, whatever IsExpanded
                    // says.
                    if (g.ShowAsPopup || g.ShowAsDialog)
                    {
                        return  _basicDimensions.OneButtonLineHeight;
                    }
                    if (IsExpanded)
                    {
                        // Expanded lines plus the group's extra lines, times the line height:
                        // ExpandedHeight 4 plus 3.3 extra lines at a 30-pixel line height gives
                        // 7.3 × 30 = 219 pixels. With TreatExpandedHeightAsPixel, the scaled
                        // ExpandedHeight is used directly as pixels and no extra lines are added.
                        var height = HighDpiFormCalculationHelper.CalculateDpiAwareSizeF(CreationInformation.Control, g.ExpandedHeight) + _basicDimensions.GroupControlHeightAdditionInLines;
                        return (int)(g.TreatExpandedHeightAsPixel ? HighDpiFormCalculationHelper.CalculateDpiAwareSizeF(CreationInformation.Control, g.ExpandedHeight) : height * _basicDimensions.OneLineHeight);
                    }
                    return _basicDimensions.OneLineHeight;
                }
                // An absolute height is computed below; a percentage height fills the full 100%.
                switch (HeightSizeType)
                {
                    case SizeType.Absolute:
                        // The definition's Height is taken as raw pixels, truncated, with no DPI
                        // conversion applied here.
                        if (FieldDefinition.TreatHeightAsPixel)
                        {
                            return (int)FieldDefinition.Height;
                        }
                        // In small-label-above mode, the control's current height is used as is,
                        // or 0 if no control exists yet.
                        if (useRealControlHeightInSmallLabelAboveMode)
                        {
                            return (CreationInformation.Control?.Height ?? 0);
                        }
                        // Lines times the scaled line height, truncated: 2.5 lines at 30 pixels
                        // gives 75.
                        return (int)(FieldDefinition.Height * _basicDimensions.OneLineHeight); // is dpi aware
                    case SizeType.Percentage:
                        return 100;
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }
        }

        public bool useRealControlHeightInSmallLabelAboveMode => CreationInformation.UseRealControlHeightInSmallLabelAboveMode;

        private static double resolveMagics(Control owner, double rawValue, double autoValue, double oneHunderedPercentValue)
        {
            return FieldCreationInformation.ResolveMagics(owner, rawValue, autoValue, oneHunderedPercentValue);
        }

        /// <summary>
        /// Setting this changes a style group's Height on its next read; for other fields it has no
        /// effect.
        /// </summary>
        public bool            IsExpanded     { get; set; }
        public FieldCreationInformation    CreationInformation { get; }
        public IFieldLayoutSimpleExpressionEvaluator Evaluator { get; set; }
        public int             YPaddingAddTop { get; set; }
    }
}
