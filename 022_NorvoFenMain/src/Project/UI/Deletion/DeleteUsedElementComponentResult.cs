using NorvoFen.Main.PageContent.UI.ColumnView;

namespace NorvoFen.Main.Project.UI.Deletion;

/// <summary>
///	Model-Klasse für die Rückgabe der Kontrollkomponente zum Löschen von
///	verwendeten Elementem.
/// </summary>
public sealed class DeleteUsedElementComponentResult
{
	#region Properties, Indexers

	/// <summary>
	/// Set when the user chose to jump to a listed usage instead of deleting.
	/// </summary>
	public bool WantGoto { get; set; }
	public int  PageID { get; set; }
	public int  ArticleID { get; set; }
	public AreaNodeType? Type { get; set; }

	#endregion
}
