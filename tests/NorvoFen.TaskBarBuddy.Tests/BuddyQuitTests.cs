using NorvoFen.RuntimeTaskBarBuddy;

namespace NorvoFen.TaskBarBuddy.Tests;

public sealed class BuddyQuitTests
{
    [Fact]
    public void RunningBuddyEndsOnTheMainProgramsStopRequest()
    {
        using var buddy = new BuddyProcess();
        TbbWebProjectHelper.AllProjectsToMonitor = [];
        buddy.Start();
        Assert.True(buddy.WaitFor(() => buddy.Log.Contains("background jobs started"), 60), buddy.Log);

        // What 022 and the setup helpers call: a terminate file beside the running program, named after its process.
        TbbProcessHelper.EnsureStopped();

        Assert.True(buddy.Process!.WaitForExit(15000), buddy.Log);
        Assert.Contains("Program wants to be terminated because of terminate-file", buddy.Log);
        // TerminateMe's exit code (-1246; a Unix process hands on its lowest byte).
        Assert.Equal(-1246 & 0xFF, buddy.Process.ExitCode & 0xFF);
        Assert.Empty(Directory.GetFiles(BuddyProcess.OutputFolder, "producer-tbb-1.*.terminate"));
    }
}
