using System;
using DevExpress.Utils.Layout;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core.General.HighDpiHelper;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;

/// <summary>
/// A regular table panel for the footer.
/// </summary>
public class MyFooterTablePanel : MyTablePanel
{
    public MyFooterTablePanel()
    {
        // This class does not hide UseSkinIndents, so this turns off the TablePanel setting
        // itself. It is set again before creation.
        this.UseSkinIndents = false;
    }

    /// <inheritdoc />
    protected override void OnCreateControl()
    {
        this.UseSkinIndents = false;
        base.OnCreateControl();
    }
}

/// <summary>
/// A regular table panel for content on the form's main content pane.
/// </summary>
public class MyFormMainContentTablePanel : MyTablePanel
{
    public MyFormMainContentTablePanel()
    {
        // The setter of the hiding Padding below is empty, so through this class Padding always
        // reads 16 on every side.
        this.Padding = new Padding(MyFormMainContentTablePanel.defaultPadding);
        this.UseSkinIndents = false;
    }

    protected override Padding DefaultPadding
    {
        get
        {
            return new Padding(MyFormMainContentTablePanel.defaultPadding);
        }
    }

    /// <inheritdoc />
    protected override void OnCreateControl()
    {
        // This runs before base creation, but through the hiding properties it changes neither
        // base value.
        this.Padding = new Padding(MyFormMainContentTablePanel.defaultPadding);
        this.UseSkinIndents = false;
        base.OnCreateControl();
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public new Padding Padding
    {
        get
        {
            return new Padding(MyFormMainContentTablePanel.defaultPadding);
        }
        set
        {
        }
    }

    /// <summary>
    /// Always false through this class. Callers typed as TablePanel reach the base property.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public new bool UseSkinIndents
    {
        get
        {
            return false;
        }
        set
        {
        }
    }

    /// <summary>
    /// Pixels on each side, so a total of 32 horizontally and 32 vertically.
    /// </summary>
    private const int defaultPadding = 16;
}

/// <summary>
/// A regular table panel for content.
/// </summary>
public class MyNormalTablePanel : MyTablePanel
{
    public MyNormalTablePanel()
    {
        // Goes to the hiding property, whose setter discards the value.
        this.UseSkinIndents = false;
    }

    /// <inheritdoc />
    protected override void OnCreateControl()
    {
        this.UseSkinIndents = false;
        base.OnCreateControl();
        // Set both before and after base creation. Both assignments go to the hiding property.
        this.UseSkinIndents = false;
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public new bool UseSkinIndents
    {
        get
        {
            return false;
        }
        set
        {
        }
    }

}

/// <summary>
/// Useful extensions for the <see cref="MyTablePanel"/>.
/// </summary>
public static class TablePanelExtensions
{

    /// <summary>
    /// Get the real height of the row of the specified control.
    /// </summary>
    /// <remarks>
    /// This is approximate because it uses either the MinimumHeight or the actual Height of a control.
    /// Especially when using auto-sized or autly scaled columns the actual result may differ.
    /// </remarks>
    public static int GetTablePanelApproxRealRowHeight(this TablePanel panel, int rowIndex)
    {
        // rowIndex must address an existing row.
        var row = panel.Rows[rowIndex];
        // Separator rows have a fixed unscaled height of 20, which is scaled to the panel's DPI
        // here.
        if (row.Style == TablePanelEntityStyle.Separator)
            return HighDpiFormCalculationHelper.CalculateDpiAwareSize(panel, TablePanelExtensions.GetTablePanelRowSeparatorUnscaledHeight(panel), 0);

        var biggestHeight = 0;
        // Only controls whose starting row is rowIndex count. A control spanning in from an
        // earlier row is ignored, and a row with no controls returns 0 even when it is Absolute.
        foreach (var ctl in panel.Controls.Cast<Control>().Where(x => panel.GetRow(x) == rowIndex).ToList())
        {
            var h = ctl.Height;
            if (ctl.MinimumSize.Height > h)
                h = ctl.MinimumSize.Height;

            // Example: Height 23, MinimumSize.Height 30 and Margin 3/3 give 30 + 6 = 36.
            var totalHeight = h + ctl.Margin.Vertical;

            if (row.Style == TablePanelEntityStyle.Absolute)
                totalHeight = Math.Max(totalHeight, (int)row.Height);

            if (totalHeight > biggestHeight)
                biggestHeight = totalHeight;
        }

        return biggestHeight;
    }

    private static int GetTablePanelRowSeparatorUnscaledHeight(TablePanel panel)
    {
        // Unscaled pixels. CalculateDpiAwareSize scales this value.
        return 20;
    }

    /// <summary>
    /// Sets the visibility of the row (of the parent) containing the specified control.
    /// </summary>
    /// <param name="containedControl">The control which lies in the row to be changed in its visibility.</param>
    /// <param name="visible">The desired visibility.</param>
    /// <param name="self">Whether to also set the visibility of <paramref name="containedControl"/> itself.</param>
    public static void SetParentTablePanelRowVisibility(this Control containedControl, bool visible, bool self = true)
    {
        // The direct parent must be a MyTablePanel or a subclass. A plain TablePanel or no parent
        // throws ArgumentException. This applies to every helper below.
        if (containedControl.Parent is not MyTablePanel myTablePanel)
            throw new ArgumentException("Parent is not MyTablePanel", nameof(containedControl));

        // The row is found from the control's starting row, so for a control spanning several rows
        // only the first row changes.
        var row = myTablePanel.Rows[myTablePanel.GetRow(containedControl)];
        row.Visible = visible;
        // With self false, the control keeps its own Visible value.
        if (self)
            containedControl.Visible = visible;
    }

    /// <summary>
    /// Gets the visibility of the row (of the parent) containing the specified control.
    /// </summary>
    /// <param name="containedControl">The control which lies in the row to get its visibility.</param>
    public static bool GetParentTablePanelRowVisibility(this Control containedControl)
    {
        if (containedControl.Parent is not MyTablePanel myTablePanel)
            throw new ArgumentException("Parent is not MyTablePanel", nameof(containedControl));

        var row = myTablePanel.Rows[myTablePanel.GetRow(containedControl)];
        return row.Visible;
    }

    /// <summary>
    /// Gets the row index (of the parent) containing the specified control.
    /// </summary>
    /// <param name="containedControl">The control which to get its row index.</param>
    public static int GetParentTableRowIndex(this Control containedControl)
    {
        if (containedControl.Parent is not MyTablePanel myTablePanel)
            throw new ArgumentException("Parent is not MyTablePanel", nameof(containedControl));

        return myTablePanel.GetRow(containedControl);
    }

    /// <summary>
    /// Gets the column index (of the parent) containing the specified control.
    /// </summary>
    /// <param name="containedControl">The control which to get its column index.</param>
    public static int GetParentTableColumnIndex(this Control containedControl)
    {
        if (containedControl.Parent is not MyTablePanel myTablePanel)
            throw new ArgumentException("Parent is not MyTablePanel", nameof(containedControl));

        return myTablePanel.GetColumn(containedControl);
    }

    /// <summary>
    /// Gets the column span of the child control, i.e. the number of columns it spans in its parent table.
    /// </summary>
    /// <param name="containedControl">The child control.</param>
    /// <returns>The column span of the child control in the parent table.</returns>
    /// <exception cref="ArgumentException">If the parent control is null or is not a valid <see cref="MyTablePanel"/>.</exception>
    public static int GetParentTableColumnSpan(this Control containedControl)
    {
        if (containedControl.Parent is not MyTablePanel myTablePanel)
            throw new ArgumentException("Parent is not MyTablePanel", nameof(containedControl));

        return myTablePanel.GetColumnSpan(containedControl);
    }

    /// <summary>
    /// Gets the row span of the child control in the parent table, i.e. the number of rows the child applies to in its parent table.
    /// </summary>
    /// <param name="containedControl">The child control.</param>
    /// <returns>The row span of  the child control in the parent table.</returns>
    /// <exception cref="ArgumentException">If the parent control is null or is not a valid <see cref="MyTablePanel"/>.</exception>
    public static int GetParentTableRowSpan(this Control containedControl)
    {
        if (containedControl.Parent is not MyTablePanel myTablePanel)
            throw new ArgumentException("Parent is not MyTablePanel", nameof(containedControl));

        return myTablePanel.GetRowSpan(containedControl);
    }

    /// <summary>
    /// Sets the row index of a control in its parent table panel.
    /// </summary>
    /// <param name="containedControl">The control with its parent of type <see cref="MyTablePanel"/>.</param>
    /// <param name="index">The row index to set.</param>
    public static void SetParentTableRowIndex(this Control containedControl, int index)
    {
        if (containedControl.Parent is not MyTablePanel myTablePanel)
            throw new ArgumentException("Parent is not MyTablePanel", nameof(containedControl));

        // This moves the control to the given row. The index is not checked here.
        myTablePanel.SetRow(containedControl, index);
    }

    /// <summary>
    /// Sets the column index of a control in its parent table panel.
    /// </summary>
    /// <param name="containedControl">The control with its parent of type <see cref="MyTablePanel"/>.</param>
    /// <param name="index">The column index to set.</param>
    public static void SetParentTableColumnIndex(this Control containedControl, int index)
    {
        if (containedControl.Parent is not MyTablePanel myTablePanel)
            throw new ArgumentException("Parent is not MyTablePanel", nameof(containedControl));

        myTablePanel.SetColumn(containedControl, index);
    }

    /// <summary>
    /// Sets the row span of the control in its parent's table panel.
    /// </summary>
    /// <param name="containedControl">The control, which's row span in its parent table
    /// is to be set.</param>
    /// <param name="span">The row span.</param>
    /// <exception cref="ArgumentException">If the parent control is null or is not a valid <see cref="MyTablePanel"/>.</exception>
    public static void SetParentTableRowSpan(this Control containedControl, int span)
    {
        if (containedControl.Parent is not MyTablePanel myTablePanel)
            throw new ArgumentException("Parent is not MyTablePanel", nameof(containedControl));

        myTablePanel.SetRowSpan(containedControl, span);
    }

    /// <summary>
    /// Sets the column span of the control in its parent's table panel.
    /// </summary>
    /// <param name="containedControl">The control, which's column span in its parent table
    /// is to be set.</param>
    /// <param name="span">The column span.</param>
    /// <exception cref="ArgumentException">If the parent control is null or is not a valid <see cref="MyTablePanel"/>.</exception>
    public static void SetParentTableColumnSpan(this Control containedControl, int span)
    {
        if (containedControl.Parent is not MyTablePanel myTablePanel)
            throw new ArgumentException("Parent is not MyTablePanel", nameof(containedControl));

        myTablePanel.SetColumnSpan(containedControl, span);
    }

    /// <summary>
    /// Sets the visibility of the column (of the parent) containing the specified control.
    /// </summary>
    /// <param name="containedControl">The control which lies in the column to be changed in its visibility.</param>
    /// <param name="visible">The desired visibility.</param>
    /// <param name="self">Whether to also set the visibility of <paramref name="containedControl"/> itself.</param>
    public static void SetParentTablePanelColumnVisibility(this Control containedControl, bool visible, bool self = true)
    {
        if (containedControl.Parent is not MyTablePanel myTablePanel)
            throw new ArgumentException($"Parent is not 'MyTablePanel' but '{containedControl.Parent?.GetType()}'.", nameof(containedControl));

        // For a control spanning several columns, only its starting column changes.
        var column = myTablePanel.Columns[myTablePanel.GetColumn(containedControl)];
        column.Visible = visible;
        if (self)
            containedControl.Visible = visible;
    }

    /// <summary>
    /// Gets the visibility of the column (of the parent) containing the specified control.
    /// </summary>
    /// <param name="containedControl">The control which lies in the column to get its visibility.</param>
    public static bool GetParentTablePanelColumnVisibility(this Control containedControl)
    {
        if (containedControl.Parent is not MyTablePanel myTablePanel)
            throw new ArgumentException($"Parent is not 'MyTablePanel' but '{containedControl.Parent?.GetType()}'.", nameof(containedControl));

        var column = myTablePanel.Columns[myTablePanel.GetColumn(containedControl)];
        return column.Visible;
    }

    /// <summary>
    /// Sets the width of the column containing the specified control.
    /// </summary>
    /// <param name="containedControl">The control which lies in the column to be changed in its width.</param>
    /// <param name="width">The desired width.</param>
    public static void SetParentTablePanelColumnWidth(this Control containedControl, int width)
    {
        if (containedControl.Parent is not MyTablePanel myTablePanel)
            throw new ArgumentException($"Parent is not 'MyTablePanel' but '{containedControl.Parent?.GetType()}'.", nameof(containedControl));

        var column = myTablePanel.Columns[myTablePanel.GetColumn(containedControl)];
        // Switching to Absolute discards the previous sizing style. The width is passed through
        // unscaled, unlike the separator height above.
        column.Style = TablePanelEntityStyle.Absolute;
        column.Width = width;
    }

    public static Control GetBottommostControl(this TablePanel panel)
    {
        // Hidden children count too. An empty panel yields null.
        return panel.Controls.Cast<Control>().MaxBy(x => x.Bottom);
    }
}
