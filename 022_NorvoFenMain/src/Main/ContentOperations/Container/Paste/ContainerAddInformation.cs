/*
 * Carries the target for a container paste or move. It extends AddInformationBase with an optional
 * source container, paragraph or column, any of which may be null.
 */
using JetBrains.Annotations;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Core;

namespace NorvoFen.Main.Main.ContentOperations.Container.Paste;

internal sealed class ContainerAddInformation : AddInformationBase
{
	[CanBeNull]
	public WebContainer Container { get; set; }

	[CanBeNull]
	public WebParagraph Paragraph { get; set; }

	[CanBeNull]
	public WebParagraphColumn Column { get; set; }
} // ContainerAddInformation
