/*
 * Holds the fonts, colours and flags used to style an image list and its Details view. Every
 * property is required, so an object initializer must supply all of them. Most properties are
 * init-only; SelectedDescriptionTextColor, UnFocusedBorderColor and DetailsOverallBackgroundColor
 * also have setters and can be changed after construction.
 */
using System.Drawing;
using DevExpress.Utils.DPI;

namespace NorvoFen.ExtendedControls.Core.Specialized.AssetManagementImages.ImageList
{
    public class MyImageListAppearanceInfo
    {
        public required Font CaptionFont { get; init; }

        public required Color CaptionTextColor { get; init; }

        public required Color SelectedCaptionTextColor { get; init; }

        public required Color DefaultImageColor { get; init; }

        public required Color ErrorImageColor { get; init; }

        public required Font DescriptionFont { get; init; }

        public required Color DescriptionTextColor { get; init; }

        /// <summary>
        /// Unlike most properties here, this one can be reassigned after the object is built.
        /// </summary>
        public required Color SelectedDescriptionTextColor { get; set; }

        public required Color UnFocusedBorderColor { get; set; }

        public required Color SelectionRectangleBorderColor { get; init; }

        public required Color SelectionRectangleBackgroundColor { get; init; }

        public required Color IconNormalForegroundColor { get; init; }

        public required Color IconHoverForegroundColor { get; init; }

        public required Color SelectedItemRectangleBorderColor { get; init; }

        public required Color SelectedItemRectangleBackgroundColor { get; init; }

        /// <summary>
        /// Font used for Details header captions; MyDetailsListRenderer reads a property of this
        /// name to size and draw headers.
        /// </summary>
        public required Font DetailsHeaderFont { get; init; }

        public required Font DetailsFont { get; init; }

        public required Color DetailsHeaderBorderColor { get; init; }

        public required Color CaptionBackgroundColor { get; init; }

        public required Color CaptionBackgroundHoverColor { get; init; }

        /// <summary>
        /// Flag that switches on a separate background colour for alternating Details rows.
        /// </summary>
        public required bool DetailsWantAlternatingRows { get; init; }

        /// <summary>
        /// Flag that switches on a hover fill over Details rows.
        /// </summary>
        public required bool DetailsWantDrawHover { get; init; }

        public required Color DetailsContentSelectedBackgroundColor { get; init; }

        public required Color DetailsContentHoverBackgroundColor { get; init; }

        /// <summary>
        /// Can be reassigned after construction, like the two other settable colours.
        /// </summary>
        public required Color DetailsOverallBackgroundColor { get; set; }

        public required Color DetailsContentNormalBackgroundColor { get; init; }

        public required Color DetailsContentNormalAlternatingBackgroundColor { get; init; }

        public required Color DetailsContentNormalForegroundColor { get; init; }

        public required Color DetailsContentSelectedForegroundColor { get; init; }

        public required Color DetailsContentDisabledForegroundColor { get; init; }

        public required Color DetailsLineColorBetweenRows { get; init; }
    }
}
