/*
 * Compares the page of the first non-null source (container, then paragraph, then column) with the
 * target page by ID. If all are null, the result is true only when Page is null too.
 */
using JetBrains.Annotations;

namespace NorvoFen.Main.Main.ContentOperations.Container.Paste;

internal static class ContainerAddInformationExtensions
{
	public static bool IsOnSamePage(
		[NotNull] this ContainerAddInformation information) =>
		(information.Container?.Page ??
			information.Paragraph?.Page ??
			information.Column?.Page)?.ID
		== information.Page?.ID;
} // ContainerAddInformationExtensions
