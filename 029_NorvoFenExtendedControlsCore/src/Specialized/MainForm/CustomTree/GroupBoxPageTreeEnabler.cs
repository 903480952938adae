/*
 * Applies the current skin's dialog colors and DPI-scaled row metrics to a DevExpress TreeList,
 * and can put its border back afterwards. SetTreeColors reads the colors from the skin's dialog
 * appearance once, then writes one text and background pair for the plain states and another for
 * the focused and selected states. EnableBorder only undoes the NoBorder that SetTreeColors sets,
 * so it matters only when called after it.
 */
using System.Drawing;

using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTreeList;
using NorvoFen.ExtendedControls.Core.General.HighDpiHelper;
using NorvoFen.ExtendedControls.Core.Skinning;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration.Skins;

namespace NorvoFen.ExtendedControls.Core.Specialized.MainForm.CustomTree
{
    public class GroupBoxPageTreeEnabler
    {
        public static void SetTreeColors(TreeList treeView)
        {
            MyDialogElementAppearanceInfos color = ProducerSkinManager.Instance.CurrentSkin?.DialogElementAppearanceInfos;
            // With no skin loaded, the tree keeps whatever appearance, border and row height it
            // already has.
            if (color == null)
            {
                return;
            }

            Color normalTextColor = color.DialogElementTextColor;
            Color backColor = color.TextBoxAppearanceInfos.TextEditBackgroundColor;
            Color focusedTextBackColor = color.SelectedItemTextColor;
            Color focusedBackColor = color.SelectedItemBackgroundColor;
            treeView.ForeColor = normalTextColor;
            treeView.BackColor = backColor;
            // HideSelectionRow gets the normal colors, so when the tree loses focus its selected
            // row looks like an ordinary row.
            treeView.Appearance.HideSelectionRow.ForeColor = normalTextColor;
            treeView.Appearance.HideSelectionRow.BackColor = backColor;
            // Each color is paired with its Use flag set to true, so the assigned value takes
            // precedence over the painter's default for that state.
            treeView.Appearance.HideSelectionRow.Options.UseForeColor = true;
            treeView.Appearance.HideSelectionRow.Options.UseBackColor = true;
            treeView.Appearance.Empty.ForeColor = normalTextColor;
            treeView.Appearance.Empty.BackColor = backColor;
            treeView.Appearance.Empty.Options.UseForeColor = true;
            treeView.Appearance.Empty.Options.UseBackColor = true;
            treeView.Appearance.Row.ForeColor = normalTextColor;
            treeView.Appearance.Row.BackColor = backColor;
            treeView.Appearance.Row.Options.UseForeColor = true;
            treeView.Appearance.Row.Options.UseBackColor = true;
            // The focused cell, focused row and selected row all share the selected-item text and
            // background pair.
            treeView.Appearance.FocusedCell.ForeColor = focusedTextBackColor;
            treeView.Appearance.FocusedCell.BackColor = focusedBackColor;
            treeView.Appearance.FocusedCell.Options.UseForeColor = true;
            treeView.Appearance.FocusedCell.Options.UseBackColor = true;
            treeView.Appearance.FocusedRow.ForeColor = focusedTextBackColor;
            treeView.Appearance.FocusedRow.BackColor = focusedBackColor;
            treeView.Appearance.FocusedRow.Options.UseForeColor = true;
            treeView.Appearance.FocusedRow.Options.UseBackColor = true;
            treeView.Appearance.SelectedRow.ForeColor = focusedTextBackColor;
            treeView.Appearance.SelectedRow.BackColor = focusedBackColor;
            treeView.Appearance.SelectedRow.Options.UseForeColor = true;
            treeView.Appearance.SelectedRow.Options.UseBackColor = true;
            // The base sizes 17 and 28 are passed to the DPI helper together with the tree, rather
            // than being used as raw pixel values.
            treeView.TreeLevelWidth = HighDpiFormCalculationHelper.CalculateDpiAwareSize(treeView, 17f);
            treeView.RowHeight = HighDpiFormCalculationHelper.CalculateDpiAwareSize(treeView, 28f);
            treeView.OptionsView.AllowGlyphSkinning = true;
            treeView.BorderStyle = BorderStyles.NoBorder;
        }

        /// <summary>
        /// Restores the default border after SetTreeColors; a later SetTreeColors call removes it
        /// again.
        /// </summary>
        public static void EnableBorder(TreeList treeView)
        {
            treeView.BorderStyle = BorderStyles.Default;
        }
    }
}
