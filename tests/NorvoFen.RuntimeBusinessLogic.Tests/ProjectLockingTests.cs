using System.Globalization;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects.ProjectLocking;

namespace NorvoFen.RuntimeBusinessLogic.Tests;

public sealed class ProjectLockingTests : IDisposable
{
    private readonly ProjectFixture _fixture = new();

    public void Dispose() => _fixture.Dispose();

    [Fact]
    public void OnlyOneWriterHoldsAProjectsUsage()
    {
        using (var first = ProjectUsageHelper.TryAcquire(_fixture.ProjectFolder.FullName)!)
        using (var second = ProjectUsageHelper.TryAcquire(_fixture.ProjectFolder.FullName)!)
        {
            Assert.True(first.HasHandle);
            Assert.False(second.HasHandle);
        }

        using var again = ProjectUsageHelper.TryAcquire(_fixture.ProjectFolder.FullName)!;
        Assert.True(again.HasHandle);
        Assert.Null(ProjectUsageHelper.TryAcquire(Path.Combine(_fixture.Root.FullName, "fehlt")));
    }

    [Fact]
    public void InLockModeAnotherProgramsFreshLockRefusesWriting()
    {
        using var project = _fixture.Open();
        var manager = project.ProjectLockManager;
        var lockFile = Path.Combine(_fixture.ProjectFolder.FullName, "content", ProjectLockManager.LockFileName);
        void foreignLock(DateTime aliveUtc) => File.WriteAllText(lockFile,
            $"<projectLock><owner>anderer-pc\\bob\\1</owner><aliveUtc>{aliveUtc.ToString("o", CultureInfo.InvariantCulture)}</aliveUtc></projectLock>");

        foreignLock(DateTime.UtcNow);
        Assert.False(manager.IsLockedByOther());

        manager.IsLockMode = true;
        Assert.True(manager.IsLockedByOther());
        Assert.True(new ProjectLockManager(null, _fixture.ProjectFolder.FullName).IsLockedByOther());
        Assert.Throws<ProjectLockException>(() => manager.CheckWriteLock());

        foreignLock(DateTime.UtcNow - ProjectLockManager.StaleAfter - TimeSpan.FromMinutes(1));
        manager.CheckWriteLock();
        manager.ProcessProjectLock();
        Assert.Contains(Environment.MachineName, File.ReadAllText(lockFile));
        Assert.False(manager.IsLockedByOther());

        manager.ReleaseOwnLock();
        Assert.False(File.Exists(lockFile));
    }
}
