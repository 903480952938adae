namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Symlinks.Core;

/// <summary>The kind of page content element that a symbolic link stands for.</summary>
public enum SymlinkElementType
{
    Article = 0,
    Container = 1,
    Paragraph = 2,
    ParagraphColumn = 3,
    Column = ParagraphColumn,
}
