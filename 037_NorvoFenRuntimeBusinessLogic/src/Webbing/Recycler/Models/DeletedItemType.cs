using System.ComponentModel;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Recycler.Models;

/// <summary>What a recycle bin item holds; the callers name some kinds under two names.</summary>
public enum DeletedItemType
{
    [Description("Seite")]
    Page = 0,

    [Description("Container")]
    Container = 1,
    PageContainer = Container,

    [Description("Reihe")]
    Paragraph = 2,

    [Description("Spalte")]
    Column = 3,
    ParagraphColumn = Column,

    [Description("Artikel")]
    Article = 4,

    [Description("Bild")]
    ImageAsset = 5,

    [Description("Datei")]
    FileAsset = 6,
}
