// Stand-in for the DevExpress.Data namespace: the small data types the editors and lists use.
namespace DevExpress.Data
{
    public enum ColumnSortOrder { None, Ascending, Descending }
    public enum UnboundColumnType { Bound, Integer, Decimal, DateTime, String, Boolean, Object }

    public interface IDataColumnInfo
    {
        string Caption { get; }
        string FieldName { get; }
        Type FieldType { get; }
        string Name { get; }
    }
}
