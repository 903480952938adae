using System.Diagnostics;
using System.IO;
using IxdeRix;

namespace IxdeRix.Tests;

public class ProcessorTests
{
    [Fact]
    public void A_running_taskbar_buddy_is_asked_to_end_and_then_killed()
    {
        // A stand-in buddy: a copy of sleep under the name the helper looks for.
        var folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "ixderix-" + Guid.NewGuid().ToString("N")));
        var buddyPath = Path.Combine(folder.FullName, $"producer-tbb-{typeof(Processor).Assembly.GetName().Version!.Major}");
        File.Copy("/bin/sleep", buddyPath);
        Process.Start("chmod", $"+x \"{buddyPath}\"")!.WaitForExit();
        using var buddy = Process.Start(new ProcessStartInfo(buddyPath, "120") { UseShellExecute = false })!;
        try
        {
            Processor.Process();

            Assert.True(buddy.WaitForExit(5000));
            Assert.True(File.Exists(Path.Combine(folder.FullName, Path.GetFileName(buddyPath) + "." + buddy.Id + ".terminate")));
        }
        finally
        {
            if (!buddy.HasExited) buddy.Kill();
            folder.Delete(true);
        }
    }
}
