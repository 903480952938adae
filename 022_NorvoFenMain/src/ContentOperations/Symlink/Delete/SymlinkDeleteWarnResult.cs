/*
 * Choice after a warning about deleting a symlink: continue or cancel.
 */
namespace NorvoFen.Main.ContentOperations.Symlink.Delete;

public enum SymlinkDeleteWarnResult
{
	Continue,
	Cancel,
}
