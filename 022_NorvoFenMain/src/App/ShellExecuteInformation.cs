/*
 * Plain settings holder for starting a process, with file name, arguments, working directory,
 * window style and verb, plus a flag that defaults to true.
 */
using System.Diagnostics;

namespace NorvoFen.Main.App;

public sealed class ShellExecuteInformation
{
    public string FileName { get; set; }
    public string Arguments { get; set; }
    public string WorkingDirectory { get; set; }
    public ProcessWindowStyle WindowStyle { get; set; }
    public string Verb { get; set; }
    public bool UseHttpPostIfApplicable { get; set; } = true;
}
