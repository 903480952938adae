using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Threading;
using NorvoFen.RuntimeBase.ThreadPooling;

public class ThreadPoolingTests
{
    private sealed class RecordingEnvironment : IThreadPoolEnvironment
    {
        public readonly ConcurrentQueue<Exception> Errors = new();

        public void NotifyAboutException(Exception x) => Errors.Enqueue(x);

        public void ApplyCulture()
        {
        }
    }

    [Fact]
    public void QueuedWorkItemsRunAndAFailingOneIsReportedWithoutStoppingThePool()
    {
        var environment = new RecordingEnvironment();
        var pool = ThreadPoolManager.Instance;
        pool.SetEnvironment(environment);
        pool.Start();

        var ran = new ConcurrentQueue<string>();
        pool.QueueWorkItem("first", p => ran.Enqueue(p.Description));
        pool.QueueWorkItem("failing", _ => throw new InvalidOperationException("broken work item"));
        pool.QueueWorkItem("last", p => ran.Enqueue(p.Description));

        Assert.True(pool.WaitForIdle(TimeSpan.FromSeconds(10)));
        Assert.True(pool.IsIdle);
        Assert.Equal(new[] { "first", "last" }, ran.OrderBy(x => x).ToArray());
        Assert.Equal("broken work item", Assert.Single(environment.Errors).Message);
    }

    [Fact]
    public void WaitForIdleGivesUpAfterTheTimeoutWhileAnItemStillRuns()
    {
        var pool = ThreadPoolManager.Instance;
        pool.Start();

        using var release = new ManualResetEventSlim(false);
        pool.QueueWorkItem("blocking", _ => release.Wait(TimeSpan.FromSeconds(10)));

        Assert.False(pool.WaitForIdle(TimeSpan.FromMilliseconds(200)));

        release.Set();
        Assert.True(pool.WaitForIdle(TimeSpan.FromSeconds(10)));
    }
}
