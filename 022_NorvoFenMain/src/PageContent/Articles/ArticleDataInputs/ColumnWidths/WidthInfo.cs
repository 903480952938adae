/*
 * Holds an immutable name, width value and integer divisor, all set once by the constructor and
 * exposed through get-only properties.
 */
namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputs.ColumnWidths
{
    internal sealed class WidthInfo
    {
        public WidthInfo(string name, double value, int divisor)
        {
            Name = name;
            Value = value;
            Divisor = divisor;
        }

        public string Name { get; }

        public double Value { get; }

        public int Divisor { get; }

        /// <summary>
        /// Returns only Name, so Value and Divisor never appear when an instance is converted to
        /// text.
        /// </summary>
        public override string ToString() => Name;
    }
}
