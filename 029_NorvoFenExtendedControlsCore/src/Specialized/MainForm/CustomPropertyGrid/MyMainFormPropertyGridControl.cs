/*
 * A property grid with no default margin. On creation it applies the skin's dialog font, removes
 * the border, turns off resizing of row headers and values, and hides both sets of grid lines.
 * Painting goes through MyMainFormVGridPainter. The view-info factory overrides only pass their
 * arguments to the base implementation.
 */
using System.Windows.Forms;

using DevExpress.XtraVerticalGrid;
using DevExpress.XtraVerticalGrid.Painters;
using DevExpress.XtraVerticalGrid.Rows;
using DevExpress.XtraVerticalGrid.ViewInfo;
using MyColors = NorvoFen.ExtendedControls.Core.SkinningConfiguration.ProducerSkinManager;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.ViewInfo;

namespace NorvoFen.ExtendedControls.Core.Specialized.MainForm.CustomPropertyGrid;

public class MyMainFormPropertyGridControl : PropertyGridControl
{
    /// <summary>
    /// This value is used only when no Margin is set explicitly, so the grid sits flush against its
    /// neighbours.
    /// </summary>
    protected override Padding DefaultMargin => new Padding(0, 0, 0, 0);


    protected override void OnCreateControl()
    {
        base.OnCreateControl();

        // The font comes from the shared skin settings, not from the current skin.
        Font = MyColors.Instance.Common.DialogNormalControlFont;

        BorderStyle = BorderStyles.NoBorder;

        OptionsBehavior.ResizeRowHeaders = false;
        OptionsBehavior.ResizeRowValues = false;

        OptionsView.ShowHorzLines = false;
        OptionsView.ShowVertLines = false;
    }


    /// <summary>
    /// The grid calls this factory to get its painter and passes its paint event helper through to
    /// it.
    /// </summary>
    protected override VGridPainter CreatePainterCore(PaintEventHelper eventHelper)
    {
        return new MyMainFormVGridPainter(eventHelper);
    }

    protected override BaseViewInfo CreateViewInfo(bool isPrinting)
    {
        return base.CreateViewInfo(isPrinting);
    }

    protected override BaseEditViewInfo CreateEditorViewInfo(RowProperties properties, int recordIndex)
    {
        return base.CreateEditorViewInfo(properties, recordIndex);
    }

    protected override VGridViewInfoHelper CreateViewInfoHelper()
    {
        return base.CreateViewInfoHelper();
    }
}
