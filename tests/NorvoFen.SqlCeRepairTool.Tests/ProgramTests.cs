using System.Diagnostics;
using NorvoFen.SqlCeRepair.Tests;

namespace NorvoFen.SqlCeRepairTool.Tests;

/// <summary>
/// Runs NorvoFen.SqlCeRepairTool.exe as a process, the way a user or script starts it.
/// </summary>
public sealed class ProgramTests
{
    private static (int ExitCode, string Output, string Error) Run(params string[] args)
    {
        var exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "NorvoFen.SqlCeRepairTool.exe");
        var onMono = Type.GetType("Mono.Runtime") != null;
        var arguments = string.Join(" ", args.Select(a => "\"" + a + "\""));
        var start = new ProcessStartInfo(onMono ? "mono" : exe, onMono ? $"\"{exe}\" {arguments}" : arguments)
        {
            UseShellExecute = false,
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
            RedirectStandardError = true
        };

        using var process = Process.Start(start)!;
        process.StandardInput.Close();
        var error = process.StandardError.ReadToEndAsync();
        var output = process.StandardOutput.ReadToEnd();
        process.WaitForExit();
        return (process.ExitCode, output, error.Result);
    }

    [Theory]
    [InlineData(new[] { "--bogus", "--non-interactive" }, 3, "Unbekannte Option: --bogus")]
    [InlineData(new[] { "a", "b", "--non-interactive" }, 3, "Bitte nur einen Projektordner oder eine content.sdf angeben.")]
    [InlineData(new[] { "/no/such/folder", "--non-interactive" }, 1, "Es wurde keine gültige content.sdf gefunden.")]
    public void CommandLineErrorsGiveTheirExitCodeAndMessage(string[] args, int exitCode, string message)
    {
        var (code, _, error) = Run(args);

        Assert.Equal(exitCode, code);
        Assert.Contains(message, error);
    }

    [Fact]
    public void HelpListsOptionsAndExitsWithZero()
    {
        var (code, output, _) = Run("--help");

        Assert.Equal(0, code);
        Assert.Contains("--recover-all-or-fail", output);
        Assert.Contains("Ohne Reparatur-Option wird RecoverAllPossibleRows verwendet.", output);
    }

    [Fact]
    public void NonInteractiveRunRepairsTheProjectFolder()
    {
        using var database = new TestDatabase();
        database.DamageIndex();

        var (code, output, error) = Run(database.Folder, "--non-interactive");

        Assert.True(code == 0, error);
        Assert.Contains("Reparatur abgeschlossen.", output);
        Assert.Equal(400, database.CountPages());
    }
}
