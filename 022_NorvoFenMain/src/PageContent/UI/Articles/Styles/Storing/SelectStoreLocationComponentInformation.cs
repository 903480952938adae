namespace NorvoFen.Main.PageContent.UI.Articles.Styles.Storing
{
using System;
using System.Collections.Generic;
using NorvoFen.RuntimeBusinessLogic.Layouts.Scopes;

public sealed class SelectStoreLocationComponentInformation
{
	/// <summary>
	/// Ablageort, der beim Oeffnen der Auswahl vorbelegt wird.
	/// </summary>
	public FolderScope InitialScope { get; init; } = FolderScope.Drafts;

	/// <summary>
	/// Sichtbare und auswaehlbare Ablageorte.
	/// </summary>
	public IReadOnlyCollection<FolderScope> AllowedScopes { get; init; } = Array.Empty<FolderScope>();
}
}
