/*
 * Opens the alpha-capable color form as a modal dialog and turns its outcome into a
 * ColorSelectionDialogResult. It also swaps a designer placeholder for a color editor control that
 * takes over its layout and table cell. Both methods read the color scheme through a delegate and
 * accept optional callbacks around the dialog.
 */
using System;
using System.Windows.Forms;
using TellaRa.ColorSelectionNewControlsWithAlpha.FullFeaturedColorSelectForm;
using TellaRa.ColorSelectionNewControlsWithAlpha.Swatches.Frontend;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.Main.ColorSelection.Environment;

namespace NorvoFen.Main.ColorSelection
{
    internal static class ColorSelectHelper
    {

        /// <summary>
        /// A null initialColor reaches the form as Color.Empty, and an OK close holding Color.Empty
        /// is turned back into null. So ClosedWithOK can be true while SelectedColor is null, and
        /// any other close gives ClosedWithOK false.
        /// </summary>
        public static ColorSelectionDialogResult DoSelectColorWithDialog(IWin32Window owner,
            System.Drawing.Color? initialColor,
            IColorScheme? colorScheme = null,
            Action<CustomColorEditWithAlphaForm, MySimpleButton?>? prepareAdditionalButton = null,
            bool allowAlpha = true,
            System.Drawing.Point? recommendedPosition = null,
            Action<System.Drawing.Color>? colorChanged = null,
            Action? beforeColorSelectDialog = null,
            Action? afterColorSelectDialog = null)
        {
            using var colorSelectForm = new CustomColorEditWithAlphaForm();

            // The scheme is picked each time the form calls the lambda: colorScheme if given,
            // otherwise the current central scheme.
            colorSelectForm.SetColorScheme(() => colorScheme ?? ColorSchemeCentral.GetCurrentColorScheme(), allowAlpha);

            if (prepareAdditionalButton != null)
            {
                prepareAdditionalButton(colorSelectForm, colorSelectForm.AdditionalButton);
            }

            colorSelectForm.SelectedColor = initialColor ?? System.Drawing.Color.Empty;
            colorSelectForm.RecommendedPosition = recommendedPosition;

            if (colorChanged != null)
            {
                // Subscribed after SelectedColor is assigned, so the initial color never reaches
                // colorChanged.
                colorSelectForm.SelectedColorChanged += (_, args) =>
                {
                    colorChanged(args.Color);
                };
            }

            // Called outside the try block, so if it throws, the dialog is not shown and
            // afterColorSelectDialog is skipped.
            if (beforeColorSelectDialog != null)
            {
                beforeColorSelectDialog();
            }

            try
            {
                if (colorSelectForm.ShowDialog(owner) == DialogResult.OK)
                {
                    var selectedColor = colorSelectForm.SelectedColor;
                    return new ColorSelectionDialogResult() { ClosedWithOK = true, SelectedColor = selectedColor == System.Drawing.Color.Empty ? null : selectedColor };
                }

                return new ColorSelectionDialogResult() { ClosedWithOK = false, SelectedColor = null };
            }
            finally
            {
                // Placed in finally so it also runs when ShowDialog throws.
                if (afterColorSelectDialog != null)
                {
                    afterColorSelectDialog();
                }
            }
        }

        /// <summary>
        /// The new control copies the placeholder's tab order, bounds, anchoring, spacing and size
        /// limits. If placeholder has no parent, newControl is still created and returned but is
        /// not added anywhere.
        /// </summary>
        public static void CreateColorEditor(Control placeholder, out ColorSelectWithFormUserControl newControl,
            Action? beforeColorSelectDialog = null,
            Action? afterColorSelectDialog = null)
        {
            newControl = new ColorSelectWithFormUserControl
            {
                TabIndex = placeholder.TabIndex,
                Location = placeholder.Location,
                Size = placeholder.Size,
                Anchor = placeholder.Anchor,
                Margin = placeholder.Margin,
                Padding = placeholder.Padding,
                MinimumSize = placeholder.MinimumSize,
                MaximumSize = placeholder.MaximumSize,
            };

            if (beforeColorSelectDialog != null)
            {
                newControl.BeforeShowAdditionalDialog += (_, _) => beforeColorSelectDialog();
            }

            if (afterColorSelectDialog != null)
            {
                newControl.AfterShowAdditionalDialog += (_, _) => afterColorSelectDialog();
            }

            // These values are read while the placeholder is still in its parent. They are applied
            // to the new control only after it has been added there.
            var tableRow = placeholder.GetParentTableColumnIndex();
            var tableColumn = placeholder.GetParentTableRowIndex();
            var tableSpanX = placeholder.GetParentTableColumnSpan();
            var tableSpanY = placeholder.GetParentTableRowSpan();

            newControl.SetColorScheme(ColorSchemeCentral.GetCurrentColorScheme);

            var parent = placeholder.Parent;

            parent?.Controls.Remove(placeholder);
            parent?.Controls.Add(newControl);

            newControl.SetParentTableColumnIndex(tableRow);
            newControl.SetParentTableRowIndex(tableColumn);
            newControl.SetParentTableColumnSpan(tableSpanX);
            newControl.SetParentTableRowSpan(tableSpanY);
        }

    }
}
