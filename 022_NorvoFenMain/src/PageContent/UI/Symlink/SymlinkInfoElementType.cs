namespace NorvoFen.Main.PageContent.UI.Symlink;

/// <summary>
/// The kind of linked element the symlink information is shown for.
/// </summary>
public enum SymlinkInfoElementType
{
	Article,
	Column,
	Paragraph,
	Container
}
