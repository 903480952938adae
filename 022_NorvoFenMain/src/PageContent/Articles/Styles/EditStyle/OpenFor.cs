namespace NorvoFen.Main.PageContent.Articles.Styles.EditStyle;

/// <summary>Why the widget editor is opened: to edit a widget, to create one or to copy one.</summary>
public enum OpenFor
{
	Normal,
	New,
	Copy,
}
