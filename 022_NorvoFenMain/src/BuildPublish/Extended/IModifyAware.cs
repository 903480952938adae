/*
 * Marks objects that track and expose whether they have been modified.
 */
namespace NorvoFen.Main.BuildPublish.Extended;

public interface IModifyAware
{
	bool IsModified { get; set; }
}
