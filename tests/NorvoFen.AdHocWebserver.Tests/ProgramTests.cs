using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace NorvoFen.AdHocWebserver.Tests;

public sealed class ProgramTests : IDisposable
{
    private readonly string _root = Directory.CreateTempSubdirectory("zp-ahw-program-").FullName;

    public void Dispose() => Directory.Delete(_root, true);

    /// <summary>The Apache/PHP stand-in of the packaging folder, in the source tree.</summary>
    private static string packagingStandIn([CallerFilePath] string path = "") =>
        Path.GetFullPath(Path.Combine(Path.GetDirectoryName(path)!, "..", "..", "stubs", "Packaging"));

    [Fact]
    public void The_program_is_run_against_the_served_folder_and_its_exit_code_handed_back()
    {
        // The program in a folder six levels below the one whose Bin/Packaging holds Apache and PHP.
        var programFolder = Directory.CreateDirectory(Path.Combine(_root, "1", "2", "3", "4", "5", "6")).FullName;
        foreach (var file in Directory.GetFiles(AppContext.BaseDirectory))
            File.Copy(file, Path.Combine(programFolder, Path.GetFileName(file)));
        var packaging = Path.Combine(Directory.CreateDirectory(Path.Combine(_root, "Bin")).FullName, "Packaging");
        Directory.CreateSymbolicLink(packaging, packagingStandIn());
        var site = Directory.CreateDirectory(Path.Combine(_root, "site")).FullName;
        File.WriteAllText(Path.Combine(site, "sum.php"), "<?php echo 2 + 3;");
        // The program it runs: ends with 3 when the PHP page answers 5 (the PHP stand-in listens a
        // moment after its start, so it asks again for a few seconds).
        var check = Path.Combine(_root, "check.php");
        File.WriteAllText(check, "<?php for ($i = 0; $i < 50; $i++) { if (@file_get_contents($argv[1]) === '5') exit(3); usleep(200000); } exit(4);");
        var php = Environment.GetEnvironmentVariable("PATH")!.Split(':').Select(folder => Path.Combine(folder, "php")).First(File.Exists);

        try
        {
            var start = new ProcessStartInfo(Environment.ProcessPath!) { RedirectStandardOutput = true };
            foreach (var argument in new[] { Path.Combine(programFolder, "zp-ahw.dll"), site, php, check, "#BASEURL#/sum.php" })
                start.ArgumentList.Add(argument);
            using var program = Process.Start(start)!;
            var output = program.StandardOutput.ReadToEndAsync();

            Assert.True(program.WaitForExit(60000), "The program did not end.");
            Assert.True(program.ExitCode == 3, output.Result);
        }
        finally
        {
            Directory.Delete(packaging);
        }
    }

    [Fact]
    public void Apache_is_started_again_after_it_ended_on_its_own()
    {
        var programFolder = Directory.CreateDirectory(Path.Combine(_root, "1", "2", "3", "4", "5", "6")).FullName;
        foreach (var file in Directory.GetFiles(AppContext.BaseDirectory))
            File.Copy(file, Path.Combine(programFolder, Path.GetFileName(file)));
        var packaging = Path.Combine(Directory.CreateDirectory(Path.Combine(_root, "Bin")).FullName, "Packaging");
        Directory.CreateSymbolicLink(packaging, packagingStandIn());
        var site = Directory.CreateDirectory(Path.Combine(_root, "site")).FullName;
        File.WriteAllText(Path.Combine(site, "sum.php"), "<?php echo 2 + 3;");
        // Waits for the page, ends the PHP stand-in that serves the folder (as if Apache ended on its
        // own), then ends with 3 when the page answers again.
        var check = Path.Combine(_root, "check.php");
        File.WriteAllText(check, "<?php function up($u) { for ($i = 0; $i < 50; $i++) { if (@file_get_contents($u) === '5') return true; usleep(200000); } return false; }" +
            " if (!up($argv[1])) exit(4); foreach (glob('/proc/[0-9]*/cmdline') as $f) { $c = (string)@file_get_contents($f);" +
            " if (strpos($c, \"-S\\0\") !== false && strpos($c, $argv[2]) !== false) posix_kill((int)basename(dirname($f)), 9); }" +
            " exit(up($argv[1]) ? 3 : 5);");
        var php = Environment.GetEnvironmentVariable("PATH")!.Split(':').Select(folder => Path.Combine(folder, "php")).First(File.Exists);

        try
        {
            var start = new ProcessStartInfo(Environment.ProcessPath!) { RedirectStandardOutput = true };
            foreach (var argument in new[] { Path.Combine(programFolder, "zp-ahw.dll"), site, php, check, "#BASEURL#/sum.php", site })
                start.ArgumentList.Add(argument);
            using var program = Process.Start(start)!;
            var output = program.StandardOutput.ReadToEndAsync();

            Assert.True(program.WaitForExit(60000), "The program did not end.");
            Assert.True(program.ExitCode == 3, output.Result);
        }
        finally
        {
            Directory.Delete(packaging);
        }
    }
}
