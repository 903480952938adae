/*
 * Options for page deletion; confirmation and recycler notification both default to true.
 */
namespace NorvoFen.Main.Main.ContentOperations.Page.Delete;

internal sealed class PageDeleteInformation
{
	public bool WantConfirm { get; set; } = true;

	public bool WantRecycler { get; set; } = true;
} // PageDeleteInformation
