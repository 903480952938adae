/*
 * Empty object that Process returns when the importer succeeds.
 */
namespace NorvoFen.HtmlImporter.ClientLibrary;

public sealed class HtmlImporterProcessResult
{
}
