/*
 * Property grid that uses the dialog control font and paints the row header cells and indents of
 * focused or selected rows with the current skin's grid selection back color.
 */
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomPropertyGrid;

public class MyPropertyGridControl : PropertyGridControl
{
    protected override void OnCreateControl()
    {
        base.OnCreateControl();
        Font = ProducerSkinManager.Instance.Common.DialogNormalControlFont;
    }

    /// <summary>
    /// Only focused or selected cells are changed; other cells keep the appearance they came with.
    /// The color is set before the base call so the base drawing sees it.
    /// </summary>
    protected override void RaiseCustomDrawRowHeaderCell(CustomDrawRowHeaderCellEventArgs e)
    {
        if (e.Focused || e.Selected)
        {
            e.Appearance.BackColor =
                ProducerSkinManager.Instance.CurrentSkin.GridAppearanceInfos
                    .GridViewRowSelectedItemBackgroundColor;
            // Without this flag the assigned BackColor would not be applied.
            e.Appearance.Options.UseBackColor = true;
        }

        base.RaiseCustomDrawRowHeaderCell(e);
    }

    /// <summary>
    /// Same coloring as the header cell, but the state comes from e.Row, so indents match their
    /// row's cells.
    /// </summary>
    protected override void RaiseCustomDrawRowHeaderIndent(CustomDrawRowHeaderIndentEventArgs e)
    {
        if (e.Row.IsFocused || e.Row.IsSelected)
        {
            e.Appearance.BackColor =
                ProducerSkinManager.Instance.CurrentSkin.GridAppearanceInfos
                    .GridViewRowSelectedItemBackgroundColor;
            e.Appearance.Options.UseBackColor = true;
        }

        base.RaiseCustomDrawRowHeaderIndent(e);
    }

    #region props

    //ref: https://supportcenter.devexpress.com/ticket/details/t531648/propertygridcontrol-add-unnecessary-white-border-around

    protected override Padding DefaultMargin => new Padding(0, 0, 0, 0);

    #endregion
}
