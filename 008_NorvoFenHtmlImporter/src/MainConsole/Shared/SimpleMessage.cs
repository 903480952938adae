/*
 * Values has no initializer, so it stays null until it is assigned.
 */
namespace NorvoFen.HtmlImporter.MainConsole.Shared;

public sealed class SimpleMessage
{
    public Dictionary<string, string> Values { get; set; }
}
