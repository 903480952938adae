/*
 * Two choices after a symlink delete warning: Continue or Cancel.
 */
namespace NorvoFen.Main.Main.ContentOperations.Symlink.Delete
{
	public enum SymlinkDeleteWarnResult
	{
		Continue,
		Cancel
	}
}
