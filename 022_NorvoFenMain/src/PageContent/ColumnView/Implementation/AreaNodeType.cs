/*
 * Kinds of area tree nodes; each Description attribute holds the German caption, and None has
 * value zero, so it is the default.
 */
using System.ComponentModel;

namespace NorvoFen.Main.PageContent.ColumnView.Implementation;

public enum AreaNodeType
{
    [Description("Kein")] None,
    [Description("Container")] Container,
    [Description("Absatz")] Paragraph,
    [Description("Spalte")] Column,
    [Description("Artikel")] Article,
    [Description("Projektordner")] ProjectFolder
}
