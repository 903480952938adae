using System.Diagnostics;

namespace NorvoFen.HtmlImporter.Tests;

/// <summary>
/// Stand-in for the console tool, which is not in the first commit: a bash script under the
/// tool's file name. It reads the port from the parameters file and sends messages to the
/// client library's IPC server (4-byte little-endian length, then UTF-8 text; the reply comes
/// back the same way and is printed to stdout).
/// </summary>
internal sealed class FakeTool : IDisposable
{
    public FakeTool(string exeFileName, string body)
    {
        Folder = Path.Combine(Path.GetTempPath(), $"fake-tool-{Guid.NewGuid():N}");
        Directory.CreateDirectory(Folder);
        var path = Path.Combine(Folder, exeFileName);
        File.WriteAllText(path, """
            #!/bin/bash
            port=$(sed -n 's/^port=//p' "$1" | tr -d '\r')
            send() {
              exec 3<>/dev/tcp/127.0.0.1/$port
              n=$(printf '%s' "$1" | wc -c)
              printf "$(printf '\\x%02x\\x%02x\\x%02x\\x%02x' $((n&255)) $((n>>8&255)) $((n>>16&255)) $((n>>24&255)))" >&3
              printf '%s' "$1" >&3
              tail -c +5 <&3
              exec 3<&-
            }

            """.Replace("\r\n", "\n") + body.Replace("\r\n", "\n") + "\n");
        Process.Start("chmod", $"+x \"{path}\"")!.WaitForExit();
    }

    public string Folder { get; }

    public void Dispose() => Directory.Delete(Folder, true);
}
