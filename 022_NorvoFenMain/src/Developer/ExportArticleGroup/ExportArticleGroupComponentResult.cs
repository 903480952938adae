/*
 * Carries the export dialog's messages, empty by default, and an optional folder path back to the
 * caller.
 */
namespace NorvoFen.Main.Developer.ExportArticleGroup
{
	public sealed class ExportArticleGroupComponentResult
	{
		public string[] Messages { get; init; } = [];

		public string? SavedAsFolderPath { get; init; }
	}
}
