/*
 * Shared base for per-cell field editors of tabular data. It holds the column and cell as two-way
 * bound parameters and exposes the cell's value to derived editors as a string, a date and an
 * integer. Writing any of these typed forms goes through Value. Value stores an invariant-culture
 * string on the cell, then raises CellChanged, ValueChanged and NeedUpdateUi in that order without
 * awaiting them.
 */
using Microsoft.AspNetCore.Components;
using Zeta.VoyagerLibrary.Core.Common;
using NorvoFen.RuntimeBase.Sys;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.TabularData;

namespace NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.TabularData.DataEditing.Fields;

public abstract class TabularDataEditingComponentBase : ComponentBase
{
    #region Column

    private TabularDataColumnModel _column;

    [Parameter]
    public TabularDataColumnModel Column
    {
        get
        {
            return _column;
        }

        set
        {
            // The column is replaced, and ColumnChanged raised, only when the new model differs
            // when both are compared as JSON. Rebinding an equal model therefore does not echo a
            // change back to the parent. The callback is fire-and-forget.
            if (!NorvoFenJsonHelper.EqualsAsJson(_column, value))
            {
                _column = value;
                _ = ColumnChanged.InvokeAsync(_column);
            }
        }
    }
    [Parameter]
    public EventCallback<TabularDataColumnModel> ColumnChanged { get; set; }


    #endregion


    #region Cell

    private TabularDataCellModel _cell;

    [Parameter]
    public TabularDataCellModel Cell
    {
        get
        {
            return _cell;
        }

        set
        {
            // Same JSON-equality guard as Column, so an equal cell raises no CellChanged.
            if (!NorvoFenJsonHelper.EqualsAsJson(_cell, value))
            {
                _cell = value;
                _ = CellChanged.InvokeAsync(_cell);
            }
        }
    }
    [Parameter]
    public EventCallback<TabularDataCellModel> CellChanged { get; set; }


    #endregion
    #region NeedUpdateUi event
    [Parameter]
    public EventCallback<TabularDataEditingComponentNeedUpdateUiEventArgs> NeedUpdateUi { get; set; }

    #endregion
    #region WantFocus

    [Parameter]
    public bool WantFocus { get; set; }

    #endregion

    [Parameter]
    public object Value
    {
        get => Cell?.Value;
        set
        {
            // With no cell assigned, writes are dropped and none of the callbacks fire.
            if (Cell is not null)
            {
                // An integer 42 is stored as "42" and a decimal one and a half as "1.5", whatever
                // the UI culture; a null value becomes an empty string.
                Cell.Value = Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);
                _ = CellChanged.InvokeAsync(Cell);
                _ = ValueChanged.InvokeAsync(value);
                _ = NeedUpdateUi.InvokeAsync(new ()
                {
                    Column = Column,
                    Cell = Cell,
                    
                });
            }
        }
    }

    [Parameter]
    public EventCallback<object> ValueChanged { get; set; }
    
    protected string ValueAsString
    {
        get
        {
            return Value?.ToString();
        }
        set
        {
            Value = value;
        }
    }

    protected DateTime? ValueAsDateTime
    {
        get
        {
            return ConvertHelper.ToDateTimeNullable(Value);
        }
        set
        {
            // Dates are written as two-digit day and month and four-digit year, separated by dots,
            // using German formatting. Clearing the date writes null, which Value then stores as
            // an empty string.
            Value = value.HasValue
                ? value.Value.ToString("dd.MM.yyyy", System.Globalization.CultureInfo.GetCultureInfo("de-DE"))
                : null;
        }
    }

    protected int ValueAsInteger
    {
        get
        {
            return ConvertHelper.ToInt32(Value);
        }
        set
        {
            Value = value;
        }
    }
}

public sealed class TabularDataEditingComponentNeedUpdateUiEventArgs 
{
    public TabularDataColumnModel Column { get; set; }
    public TabularDataCellModel Cell { get; set; }
    /// <summary>
    /// The Value setter never sets this, so its notifications carry false.
    /// </summary>
    public bool IsValidToStore { get; set; }
}
