using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using ProducerProtector;

namespace ProducerProtector.Tests;

public class ProcessorTests
{
    [Fact]
    public async Task The_main_program_is_started_under_procdump_and_its_exit_code_returned()
    {
        // A recent procdump64.exe in the download folder (so nothing is downloaded): a script that
        // notes its arguments and ends with 3. The main program is a file beside the protector.
        var dataHome = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "protector-" + Guid.NewGuid().ToString("N")));
        var programFolder = Path.GetDirectoryName(typeof(Processor).Assembly.Location)!;
        var producerExe = Path.Combine(programFolder, "producer.exe");
        var argumentsFile = Path.Combine(programFolder, "procdump-args.txt");
        var noted = Path.Combine(dataHome.FullName, "args.txt");
        var oldDataHome = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
        Environment.SetEnvironmentVariable("XDG_DATA_HOME", dataHome.FullName);
        try
        {
            var procDump = Path.Combine(Directory.CreateDirectory(Path.Combine(dataHome.FullName, "NorvoFen16ProcDump")).FullName, "procdump64.exe");
            File.WriteAllText(procDump, $"#!/bin/sh\necho \"$@\" >> '{noted}'\nexit 3\n");
            Process.Start("chmod", $"+x \"{procDump}\"")!.WaitForExit();
            File.WriteAllText(producerExe, "");

            Assert.Equal(3, await Processor.DoProcess(CancellationToken.None));

            File.WriteAllText(argumentsFile, "-ma ${ProducerExecutableFilePath}\n");
            Assert.Equal(3, await Processor.DoProcess(CancellationToken.None));

            Assert.Equal(new[] { $"-accepteula -e -x NUL {producerExe}", $"-ma {producerExe}" }, File.ReadAllLines(noted));

            File.Delete(producerExe);
            var missing = await Assert.ThrowsAsync<Exception>(() => Processor.DoProcess(CancellationToken.None));
            Assert.Contains("producer.exe' not found", missing.Message);
        }
        finally
        {
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", oldDataHome);
            File.Delete(producerExe);
            File.Delete(argumentsFile);
            dataHome.Delete(true);
        }
    }
}
