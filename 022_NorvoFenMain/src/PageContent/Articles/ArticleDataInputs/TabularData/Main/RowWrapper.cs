/*
 * Wraps one table row as an object with fixed properties C0 to C100, each mapped to the cell at
 * the same position in RowCells. Reading a Cn property first grows RowCells with new empty cells
 * as needed. It then converts the stored value by the type string of column n, if the column array
 * reaches that far. Writing stores null as null and anything else as a string, with DateTime
 * values in the German day.month.year form. Both constructors check by reflection that a property
 * C99 exists, and Index doubles as the order position exposed through
 * ZetaAsync.IOrderPositionFloat.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using NorvoFen.ExtendedControls.Core.General;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.TabularData;

namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputs.TabularData.Main;

/// <summary>
/// Diese Klasse agiert als Datenklasse.
/// Die Objekte dieser Klasse kommen direkt ins DataGrid.
/// </summary>
#pragma warning disable IDE1006
public sealed class RowWrapper : ZetaAsync.IOrderPositionFloat
#pragma warning restore IDE1006
{
    #region Fields

    /// <summary>
    /// Column models whose positions line up with RowCells. Only their Type strings are read, and
    /// only for indexes below their length, so an empty array leaves every value unconverted.
    /// </summary>
    private TabularDataColumnModel[] _columns;

    #endregion

    /// <summary>
    /// Konstruktor.
    /// </summary>
    public RowWrapper()
        : this(Array.Empty<TabularDataColumnModel>(), Array.Empty<TabularDataCellModel>(), 0x7FFF_FFFF)
    {
        // The chained constructor stores empty column and cell arrays and the largest int value as
        // Index. Cells only appear once a Cn property is touched or SetRowCells is called, and
        // conversion stays off until SetColumns supplies columns.
        checkThrowDiscretePropertiesPresent();
    }

    /// <summary>
    /// Konstruktor.
    /// </summary>
    /// <param name="columns">Spalten</param>
    /// <param name="rowCells">Zellen</param>
    /// <param name="index">Zeilenindex.</param>
    public RowWrapper(
        TabularDataColumnModel[] columns,
        TabularDataCellModel[] rowCells,
        int index)
    {
        checkThrowDiscretePropertiesPresent();

        // The arrays are kept as given, so a setAt on an existing cell also shows in the caller's
        // array. Once ensureIndex grows RowCells, the row works on its own larger copy instead.
        this._columns = columns;
        this.RowCells = rowCells;
        this.Index = index;
    }

    public TabularDataCellModel[] RowCells { get; private set; }

    /// <summary>
    /// A double, so OrderPosition can write fractional values such as 2.5; the int index from the
    /// constructor converts without loss.
    /// </summary>
    public double Index { get; private set; }
    /// <summary>
    /// Replaces the cells without copying or checking their length; a shorter array is grown again
    /// on the next Cn access.
    /// </summary>
    public void SetRowCells(TabularDataCellModel[] rowCells)
    {
        this.RowCells = rowCells;
    }

    /// <summary>
    /// Needed for rows made by the parameterless constructor. They start with no columns and so
    /// return raw cell values until this is called.
    /// </summary>
    public void SetColumns(TabularDataColumnModel[] columns)
    {
        this._columns = columns;
    }

    /// <summary>
    /// Reads and writes go straight to Index, so reordering through the interface changes the same
    /// value the constructor set.
    /// </summary>
    double ZetaAsync.IOrderPositionFloat.OrderPosition
    {
        get => this.Index;
        set => this.Index = value;
    }

    /// <summary>
    /// Order changes live only in Index on this object; nothing is written anywhere else.
    /// </summary>
    void ZetaAsync.IOrderPositionFloat.StoreOrderPosition(ZetaAsync.OrderPositionStoreInformation information)
    {
        // Do nothing.
    }

    /// <summary>
    /// Each Cn property forwards to getAt and setAt with the number in its name, so C0 to C100 make
    /// 101 cell positions reachable by name. A cell beyond position 100 has no property.
    /// </summary>
    public object C0 {
        get => getAt(0);
        set => setAt(0, value);
    }

    public object C1 {
        get => getAt(1);
        set => setAt(1, value);
    }

    public object C2 {
        get => getAt(2);
        set => setAt(2, value);
    }

    public object C3 {
        get => getAt(3);
        set => setAt(3, value);
    }

    public object C4 {
        get => getAt(4);
        set => setAt(4, value);
    }

    public object C5 {
        get => getAt(5);
        set => setAt(5, value);
    }

    public object C6 {
        get => getAt(6);
        set => setAt(6, value);
    }

    public object C7 {
        get => getAt(7);
        set => setAt(7, value);
    }

    public object C8 {
        get => getAt(8);
        set => setAt(8, value);
    }

    public object C9 {
        get => getAt(9);
        set => setAt(9, value);
    }

    public object C10 {
        get => getAt(10);
        set => setAt(10, value);
    }

    public object C11 {
        get => getAt(11);
        set => setAt(11, value);
    }

    public object C12 {
        get => getAt(12);
        set => setAt(12, value);
    }

    public object C13 {
        get => getAt(13);
        set => setAt(13, value);
    }

    public object C14 {
        get => getAt(14);
        set => setAt(14, value);
    }

    public object C15 {
        get => getAt(15);
        set => setAt(15, value);
    }

    public object C16 {
        get => getAt(16);
        set => setAt(16, value);
    }

    public object C17 {
        get => getAt(17);
        set => setAt(17, value);
    }

    public object C18 {
        get => getAt(18);
        set => setAt(18, value);
    }

    public object C19 {
        get => getAt(19);
        set => setAt(19, value);
    }

    public object C20 {
        get => getAt(20);
        set => setAt(20, value);
    }

    public object C21 {
        get => getAt(21);
        set => setAt(21, value);
    }

    public object C22 {
        get => getAt(22);
        set => setAt(22, value);
    }

    public object C23 {
        get => getAt(23);
        set => setAt(23, value);
    }

    public object C24 {
        get => getAt(24);
        set => setAt(24, value);
    }

    public object C25 {
        get => getAt(25);
        set => setAt(25, value);
    }

    public object C26 {
        get => getAt(26);
        set => setAt(26, value);
    }

    public object C27 {
        get => getAt(27);
        set => setAt(27, value);
    }

    public object C28 {
        get => getAt(28);
        set => setAt(28, value);
    }

    public object C29 {
        get => getAt(29);
        set => setAt(29, value);
    }

    public object C30 {
        get => getAt(30);
        set => setAt(30, value);
    }

    public object C31 {
        get => getAt(31);
        set => setAt(31, value);
    }

    public object C32 {
        get => getAt(32);
        set => setAt(32, value);
    }

    public object C33 {
        get => getAt(33);
        set => setAt(33, value);
    }

    public object C34 {
        get => getAt(34);
        set => setAt(34, value);
    }

    public object C35 {
        get => getAt(35);
        set => setAt(35, value);
    }

    public object C36 {
        get => getAt(36);
        set => setAt(36, value);
    }

    public object C37 {
        get => getAt(37);
        set => setAt(37, value);
    }

    public object C38 {
        get => getAt(38);
        set => setAt(38, value);
    }

    public object C39 {
        get => getAt(39);
        set => setAt(39, value);
    }

    public object C40 {
        get => getAt(40);
        set => setAt(40, value);
    }

    public object C41 {
        get => getAt(41);
        set => setAt(41, value);
    }

    public object C42 {
        get => getAt(42);
        set => setAt(42, value);
    }

    public object C43 {
        get => getAt(43);
        set => setAt(43, value);
    }

    public object C44 {
        get => getAt(44);
        set => setAt(44, value);
    }

    public object C45 {
        get => getAt(45);
        set => setAt(45, value);
    }

    public object C46 {
        get => getAt(46);
        set => setAt(46, value);
    }

    public object C47 {
        get => getAt(47);
        set => setAt(47, value);
    }

    public object C48 {
        get => getAt(48);
        set => setAt(48, value);
    }

    public object C49 {
        get => getAt(49);
        set => setAt(49, value);
    }

    public object C50 {
        get => getAt(50);
        set => setAt(50, value);
    }

    public object C51 {
        get => getAt(51);
        set => setAt(51, value);
    }

    public object C52 {
        get => getAt(52);
        set => setAt(52, value);
    }

    public object C53 {
        get => getAt(53);
        set => setAt(53, value);
    }

    public object C54 {
        get => getAt(54);
        set => setAt(54, value);
    }

    public object C55 {
        get => getAt(55);
        set => setAt(55, value);
    }

    public object C56 {
        get => getAt(56);
        set => setAt(56, value);
    }

    public object C57 {
        get => getAt(57);
        set => setAt(57, value);
    }

    public object C58 {
        get => getAt(58);
        set => setAt(58, value);
    }

    public object C59 {
        get => getAt(59);
        set => setAt(59, value);
    }

    public object C60 {
        get => getAt(60);
        set => setAt(60, value);
    }

    public object C61 {
        get => getAt(61);
        set => setAt(61, value);
    }

    public object C62 {
        get => getAt(62);
        set => setAt(62, value);
    }

    public object C63 {
        get => getAt(63);
        set => setAt(63, value);
    }

    public object C64 {
        get => getAt(64);
        set => setAt(64, value);
    }

    public object C65 {
        get => getAt(65);
        set => setAt(65, value);
    }

    public object C66 {
        get => getAt(66);
        set => setAt(66, value);
    }

    public object C67 {
        get => getAt(67);
        set => setAt(67, value);
    }

    public object C68 {
        get => getAt(68);
        set => setAt(68, value);
    }

    public object C69 {
        get => getAt(69);
        set => setAt(69, value);
    }

    public object C70 {
        get => getAt(70);
        set => setAt(70, value);
    }

    public object C71 {
        get => getAt(71);
        set => setAt(71, value);
    }

    public object C72 {
        get => getAt(72);
        set => setAt(72, value);
    }

    public object C73 {
        get => getAt(73);
        set => setAt(73, value);
    }

    public object C74 {
        get => getAt(74);
        set => setAt(74, value);
    }

    public object C75 {
        get => getAt(75);
        set => setAt(75, value);
    }

    public object C76 {
        get => getAt(76);
        set => setAt(76, value);
    }

    public object C77 {
        get => getAt(77);
        set => setAt(77, value);
    }

    public object C78 {
        get => getAt(78);
        set => setAt(78, value);
    }

    public object C79 {
        get => getAt(79);
        set => setAt(79, value);
    }

    public object C80 {
        get => getAt(80);
        set => setAt(80, value);
    }

    public object C81 {
        get => getAt(81);
        set => setAt(81, value);
    }

    public object C82 {
        get => getAt(82);
        set => setAt(82, value);
    }

    public object C83 {
        get => getAt(83);
        set => setAt(83, value);
    }

    public object C84 {
        get => getAt(84);
        set => setAt(84, value);
    }

    public object C85 {
        get => getAt(85);
        set => setAt(85, value);
    }

    public object C86 {
        get => getAt(86);
        set => setAt(86, value);
    }

    public object C87 {
        get => getAt(87);
        set => setAt(87, value);
    }

    public object C88 {
        get => getAt(88);
        set => setAt(88, value);
    }

    public object C89 {
        get => getAt(89);
        set => setAt(89, value);
    }

    public object C90 {
        get => getAt(90);
        set => setAt(90, value);
    }

    public object C91 {
        get => getAt(91);
        set => setAt(91, value);
    }

    public object C92 {
        get => getAt(92);
        set => setAt(92, value);
    }

    public object C93 {
        get => getAt(93);
        set => setAt(93, value);
    }

    public object C94 {
        get => getAt(94);
        set => setAt(94, value);
    }

    public object C95 {
        get => getAt(95);
        set => setAt(95, value);
    }

    public object C96 {
        get => getAt(96);
        set => setAt(96, value);
    }

    public object C97 {
        get => getAt(97);
        set => setAt(97, value);
    }

    public object C98 {
        get => getAt(98);
        set => setAt(98, value);
    }

    public object C99 {
        get => getAt(99);
        set => setAt(99, value);
    }

    public object C100 {
        get => getAt(100);
        set => setAt(100, value);
    }

    /// <summary>
    /// Even a read can change the row. For a row with 3 cells, reading C5 grows RowCells to 6
    /// cells, adding empty cells at positions 3, 4 and 5, before the cell value is converted by its
    /// column.
    /// </summary>
    private object getAt(int i)
    {
        this.ensureIndex(i);

        return convertValueByColumn(this.RowCells[i].Value, i);
    }

    /// <summary>
    /// Null is stored as null and every other value as the string from convertValue. A typed value
    /// read back later therefore comes from converting that string by the column type.
    /// </summary>
    private void setAt(int i, object value)
    {
        this.ensureIndex(i);

        this.RowCells[i].Value = value == null ? null : convertValue(value);
    }

    /// <summary>
    /// A DateTime becomes a two-digit day, two-digit month and four-digit year joined by dots under
    /// the de-DE culture, the same culture the Date branch uses to read it back. Any other value
    /// uses its own ToString.
    /// </summary>
    private static string convertValue(object value)
    {
        if (value is DateTime dt) {
            return dt.ToString(
                "dd.MM.yyyy",
                new CultureInfo("de-DE"));
        }
        return value?.ToString();
    }

    /// <summary>
    /// Returns the value unchanged when it is null or when no column exists at index, for instance
    /// with an empty column array.
    /// </summary>
    private object convertValueByColumn(object value, int index)
    {
        if (value is null || index >= _columns.Length)
        {
            return value;
        }
        object result;
        // The column Type string is parsed case-insensitively, so "date" and "Date" both select
        // Date. A string naming no member makes Enum.Parse throw, and a parsed value without a
        // case below reaches the default branch.
        switch ((TabularDataColumnType)Enum.Parse(typeof(TabularDataColumnType), _columns[index].Type, true))
        {
            case TabularDataColumnType.Text:
                result = value;
                break;

            // Number cells are handed to ConvertHelper.ToInt32, so the caller gets a converted
            // number instead of the stored string.
            case TabularDataColumnType.Number:
                result = Zeta.VoyagerLibrary.Core.Common.ConvertHelper.ToInt32(value);
                break;

            case TabularDataColumnType.FormattedText:
                result = value;
                break;

            // Parsed with the same de-DE culture that convertValue writes with.
            case TabularDataColumnType.Date:
                result = Zeta.VoyagerLibrary.Core.Common.ConvertHelper.ToDateTime(value, new CultureInfo("de-DE"));
                break;

            case TabularDataColumnType.HyperLink:
                result = value;
                break;

            default:
                throw new ArgumentOutOfRangeException();
        }

        return result;
    }

    /// <summary>
    /// Looks up a property named C99 through ReflectionHelpers.HasProperty and throws a plain
    /// Exception when the lookup fails; the German message names that property. It checks only this
    /// one name, not C0 to C100 as a whole.
    /// </summary>
    private void checkThrowDiscretePropertiesPresent()
    {
        string pName = $"C{99}";
        bool hasProperty = ReflectionHelpers.HasProperty(this, pName);
        if (!hasProperty)
        {
            throw new Exception($"In der Klasse „{nameof(RowWrapper)}“ sind die Eigenschaften unvollständig. Die Eigenschaft „{pName}“ wurde nicht gefunden.");
        }
    }

    /// <summary>
    /// Pads RowCells with new TabularDataCellModel instances until position i exists; an array that
    /// is already long enough is left untouched and not copied. Example: with length 2, i = 4
    /// copies the two cells and appends three new ones, giving length 5.
    /// </summary>
    private void ensureIndex(int i)
    {
        if (this.RowCells.Length <= i)
        {
            List<TabularDataCellModel> l =
                new List<TabularDataCellModel>(this.RowCells);
            while (l.Count <= i)
            {
                l.Add(new TabularDataCellModel());
            }

            // The padded list becomes a new array, so RowCells no longer refers to the array
            // passed to the constructor or to SetRowCells.
            this.RowCells = l.ToArray();
        }
    }
}
