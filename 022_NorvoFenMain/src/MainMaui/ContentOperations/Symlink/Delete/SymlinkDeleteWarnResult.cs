/*
 * Answer to a symlink delete warning: continue, or cancel.
 */
namespace NorvoFen.Main.MainMaui.ContentOperations.Symlink.Delete;

public enum SymlinkDeleteWarnResult
{
    Continue,
    Cancel
}
