namespace NorvoFen.Main.Tools.SearchAndReplace;

/// <summary>
/// How the search text is matched: as a part of the text, or as a regular expression (RegEx is another name of it).
/// </summary>
public enum SearchAndReplaceMatchMode
{
	Substring,
	RegularExpression,
	RegEx = RegularExpression
}
