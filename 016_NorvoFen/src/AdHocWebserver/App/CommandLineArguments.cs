/*
 * Holds the parsed folder path, program path and forwarded program arguments that Parse produces.
 */
namespace NorvoFen.AdHocWebserver.App;

public sealed class CommandLineArguments
{
    public string SourceFolderPath { get; set; }
    public string ExecutableFilePath { get; set; }
    public string[] ExecutableArguments { get; set; }
}
