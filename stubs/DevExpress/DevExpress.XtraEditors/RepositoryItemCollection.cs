// Stand-in for the repository item collection, the invalid-value exception mode and display format of DevExpress WinForms (paid): the editors a grid holds for its columns and how a column formats its values.
using System.Collections.ObjectModel;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemCollection : Collection<RepositoryItem>
    {
        public void AddRange(RepositoryItem[] items) { foreach (var item in items) Add(item); }
    }
}

namespace DevExpress.XtraEditors.Controls
{
    /// <summary>What a view does with an invalid row or value: show the error, throw, or nothing.</summary>
    public enum ExceptionMode { DisplayError, ThrowException, NoAction, Ignore }
}

namespace DevExpress.Utils
{
    /// <summary>Format of a displayed value: a format string applied with an optional format provider.</summary>
    public class FormatInfo
    {
        public FormatType FormatType { get; set; }
        public string FormatString { get; set; } = string.Empty;
        public IFormatProvider Format { get; set; }

        public string GetDisplayText(object value) =>
            value is IFormattable f && FormatType != FormatType.None && !string.IsNullOrEmpty(FormatString)
                ? f.ToString(FormatString, Format)
                : value is IFormattable g && Format != null ? g.ToString(null, Format) : value?.ToString() ?? string.Empty;
    }
}
